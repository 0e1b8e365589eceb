/*
 * Copies the summary block at the bottom of the invoice grid into the ObjInvoice fields. Each row
 * is found by its distance from the last grid row, so the layout is fixed. A totals row sits 33
 * rows from the end. Below it come blocks of charge and tax rows, each block followed by a running
 * subtotal, and the round-off and bill amount fill the last two rows. Each charge and tax row also
 * passes through SetChargesPerc, which packs several of that row's cells into one comma-separated
 * string. Both methods catch every exception, show it in a message box and write it to the
 * exception log, so a failure leaves ObjInvoice partly updated instead of reaching the caller.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ABM6_Complaint;
using LorraTor;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Fills ObjInvoice in grid order from top to bottom. The grid must have at least 33 rows.
        /// With fewer rows, an index such as Rows.Count - 33 is negative, the grid indexer throws,
        /// and control goes straight to the catch before any total is copied.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {   //Round Off
                // The flag defaults to "T" and stays "T" when the column 0 cell of the second-last
                // row is null or empty, so a blank cell counts as rounding on.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                if (dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value != null && dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString() != "")
                {
                    // Convert.ToBoolean on the cell text accepts only "True" or "False", in any
                    // letter case and with surrounding whitespace. Any other text throws a
                    // FormatException, which skips every assignment below.
                    Boolean _var01 = Convert.ToBoolean(dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString());
                    if (_var01) { ObjInvoice.RndFlag__IM_RndFlag = "T"; }
                    else { ObjInvoice.RndFlag__IM_RndFlag = "F"; }
                }
                //TOTAL
                if (dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    // Row Rows.Count - 33 is the totals row. This cell and the other totals
                    // columns (28, 29, 35, 42, 45, 47, 49, 51, 52 and 55) are copied only when the
                    // cell is neither null nor empty, so a blank total leaves the value ObjInvoice
                    // already held for that field.
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                //GTotal
                if (dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    // Column 55 of the totals row feeds both GNetAmt and TotalAmt01, but they
                    // differ on a blank cell. GNetAmt keeps its previous value, while the next
                    // block resets TotalAmt01 to 0.
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value == null || dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() == "")
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                //CHARGES01 - ROW32
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // SetChargesPerc returns null instead of throwing when its row cannot be read, so
                // a bad cell there leaves this field null and the copy carries on. A null in
                // description column 3 throws on ToString instead and ends the copy at that row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value.ToString());
                //CHARGES02
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                // Charges 01 to 05 and taxes 01 to 03 treat a null amount as 0. The other charge,
                // tax and subtotal rows convert the cell directly, so a null value there throws
                // and stops the remaining assignments.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }
                //CHAREGES03
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value == null)
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                //CHARGES04
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value == null)
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                //CHARGE05
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value == null)
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                //TOTALAMT02
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 27)].Value.ToString());
                //TAX01 - ROW26
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                // Row Rows.Count - 27, read just above, is the first running subtotal. After it
                // the layout repeats as five rows followed by one subtotal row: taxes at -26 to
                // -22 with a subtotal at -21, charges at -20 to -16 with -15, taxes at -14 to -10
                // with -9, and charges at -8 to -4 with -3. Every row reads its description from
                // column 3 and its amount from column 55.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value == null) { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                //TAX02
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value == null) { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                //TAX03
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value == null) { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                //TAX04
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 23)].Value.ToString());
                //TAX05
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 22)].Value.ToString());
                //TOTAL AMT03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 21)].Value.ToString());
                //CHARGES06
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 20)].Value.ToString());
                //CHARGES07
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 19)].Value.ToString());
                //CHARGES08
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 18)].Value.ToString());
                //CHARGES09
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 17)].Value.ToString());
                //CHARGES10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 16)].Value.ToString());
                //TOTAL AMT04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 15)].Value.ToString());
                //TAX06
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 14)].Value.ToString());
                //TAX07
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 13)].Value.ToString());
                //TAX08
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 12)].Value.ToString());
                //TAX09
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 11)].Value.ToString());
                //TAX10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 10)].Value.ToString());
                //TOTAL AMT05
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 9)].Value.ToString());
                //CHARGES11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 8)].Value.ToString());
                //CHARGES12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 7)].Value.ToString());
                //CHARGES13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 6)].Value.ToString());
                //CHARGES14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 5)].Value.ToString());
                //CHARGES15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 4)].Value.ToString());
                //TOTALAMT06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 3)].Value.ToString());
                //ROUNDOFF
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 2)].Value.ToString());
                //BILLAMT
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 1)].Value.ToString());

                //Account ID 
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                // These account ids, together with Charges11AccId just above, come from
                // Program.oGlobal rather than the grid. They sit after the last grid conversion in
                // the same try, so they are set only when every read above succeeded.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The message joins the form name, this method's name taken through reflection,
                // the exception text and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // closes it.
                MessageBox.Show(LogMessage);
                // Nothing is rethrown and the method returns void, so the caller cannot tell that
                // the copy stopped partway.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //SET PERCENTAGE ON CHARGES AND TAXES
        private string SetChargesPerc(int intRow)
        {
            // Builds one string from the given row: the column 31 text, the column 5 number, the
            // number parsed from column 34, the column 2 text and an operator character. Any
            // exception is logged and turns the result into null.
            try
            {
                // Columns 31 and 2 are read with ToString and no null check, so an empty cell in
                // either throws and the method returns null.
                string _varOrder = dataGridView1[31, intRow].Value.ToString();
                double _varSlNo;
                // A null column 5 cell becomes 0. Otherwise the text is parsed as a double and
                // later written back with the double's default formatting, so a cell of "3.0"
                // appears as "3".
                if (dataGridView1[5, intRow].Value == null) { _varSlNo = 0; } else { _varSlNo = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double _varPerc;
                string _varBlank;
                // A null column 34 cell is treated as an empty string, which takes the last branch
                // below and yields 0 with "#".
                if (dataGridView1[34, intRow].Value == null) { _varBlank = ""; _varPerc = 0; }
                else { _varBlank = dataGridView1[34, intRow].Value.ToString(); }

                string _var01;
                string _varCharges = dataGridView1[2, intRow].Value.ToString();
                _var01 = " ";
                // Both the operator and the number are reset here, so only the branches below
                // decide the returned values.
                _varPerc = 0;

                // Three cases by length: text longer than one character may end in an operator, a
                // single character must be a digit, and empty text gives 0.
                if (_varBlank.Length > 1)
                {
                    // The last character decides the split. When it is "*", "x", "X", "%" or "=",
                    // it becomes the operator and the text before it is parsed. For example, "18%"
                    // gives 18 and "%", and "2.5x" gives 2.5 and "x".
                    string _varLast = _varBlank.Substring((_varBlank.Length) - 1, 1);
                    if (_varLast == "*" | _varLast == "x" | _varLast == "X" | _varLast == "%" | _varLast == "=")
                    {
                        _var01 = _varLast;
                        _varPerc = Double.Parse(_varBlank.Substring(0, _varBlank.Length - 1));
                    }
                    else
                    {
                        // Any other last character means no operator was typed, and "#" marks that
                        // case. The whole text must then parse: "12.5" gives 12.5 and "#", while
                        // "12a" throws and the method returns null.
                        _var01 = "#";
                        _varPerc = Double.Parse(_varBlank.ToString());
                    }
                }
                else if (_varBlank.Length == 1)
                {
                    // A single character is parsed whole, so "5" gives 5 and "#". An operator
                    // alone, such as "%", makes Double.Parse throw and the method return null.
                    _varPerc = Double.Parse(_varBlank);
                    _var01 = "#";
                }
                else
                {
                    // Empty text, including a null cell, needs no parsing and always gives 0 with
                    // "#".
                    _varPerc = 0;
                    _var01 = "#";
                }

                string _varString;

                // Worked example: column 31 "2", column 5 "1", column 34 "9%" and column 2
                // "Freight" give "2,1,9,Freight,%". The parts are joined with plain commas and no
                // quoting. Double.Parse above and the number formatting here both follow the
                // current culture.
                _varString = _varOrder + "," + _varSlNo + "," + _varPerc + "," + _varCharges + "," + _var01;
                return _varString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal go on to its next row. The field it
                // assigns receives null after this method has shown its own message box and
                // written its own log entry.
                return null;
            }
        }
    }
}
