/*
 * Copies the invoice footer figures from the bottom rows of dataGridView1 into ObjInvoice.
 * SetChargesAndTotal addresses every row relative to Rows.Count, so the last 33 rows form a fixed
 * block: one totals row, then groups of five charge or tax rows each followed by a running-total
 * row, then the round-off and bill-amount rows. For each charge or tax row it stores the
 * description from column 3 and the amount from column 55, plus a comma-joined string built by
 * SetChargesPerc from that row's name, id, rate and Dr/Cr cells. Both methods catch any exception,
 * show and log it, and carry on, so ObjInvoice can end up only partly filled. The method sets
 * ledger account ids for six fields from Program.oGlobal last, only if every read before them
 * succeeded.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Reports;
using IxveRix;
using ABM6_Challan;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Attendence;

using System.Net.Mail;
using ObbeNix;
using System.Reflection;
using Microsoft.VisualBasic;
using System.Web.Script.Serialization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        #region Save Invoice
        /// <summary>
        /// Fields are assigned strictly top to bottom, and the first exception jumps to the catch,
        /// so every later property keeps whatever value it had before. The grid needs at least 33
        /// rows, otherwise Rows.Count - 33 is negative and the indexer throws. For example, with 40
        /// rows the totals row is index 7, charges 1 is index 8 and the bill amount is index 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Defaults to "T", so a null or blank flag cell in the round-off row counts as
                // true.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Row Rows.Count - 2 is the same round-off row whose column 55 is read into
                // RoundOff further down; column 0 of that row holds the flag.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case;
                    // any other text throws FormatException, and the catch then leaves every later
                    // field unset.
                    bool Flag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (Flag == true) { ObjInvoice.RndFlag__IM_RndFlag = "T"; } else { ObjInvoice.RndFlag__IM_RndFlag = "F"; }
                }

                // These read the totals row at Rows.Count - 33. Each checks for null and empty, so
                // a blank cell leaves the ObjInvoice property at its previous value instead of
                // setting it to 0.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString()); }//TotalPcs
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString()); }//TotalMtrs

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }//GTotalAmt01
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString()); }//GDiscAmt
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString()); }//GTaxable
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString()); }//GCGST
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString()); }//GSGST
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString()); }//GIGST
                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString()); }//GST
                // Column 55 is the amount column that every footer row below is read from as well.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString()); }//GNetAmt

                // Reads the same column-55 cell as GNetAmt above, but a blank cell here sets
                // TotalAmt01 to 0 rather than leaving it unchanged.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "") { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; } else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString()); }
                // Description cells are read with Value.ToString(), so a null description in any
                // footer row throws and stops the remaining assignments.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when its own reads fail, so this property can be
                // null while this method carries on normally.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();

                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null) { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; } else { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString()); }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null) { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; } else { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString()); }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null) { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; } else { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString()); }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null) { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; } else { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString()); }

                // Running-total rows (Rows.Count - 27, -21, -15, -9 and -3) are read with no null
                // check, so each must hold a number.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Taxes 1 to 5 occupy rows Rows.Count - 26 through Rows.Count - 22, directly below
                // the running-total row.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();

                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                // Taxes 1 to 3 map a null amount to 0, the same as charges 1 to 5.
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null) { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; } else { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString()); }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null) { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; } else { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString()); }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null) { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; } else { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString()); }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward the amounts have no null check; a null cell raises
                // NullReferenceException, which the catch reports before ending the method.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 sits at Rows.Count - 21, and charges 6 to 10 follow at Rows.Count -
                // 20 through Rows.Count - 16.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                // TotalAmt04 sits at Rows.Count - 15, and taxes 6 to 10 follow at Rows.Count - 14
                // through Rows.Count - 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                // TotalAmt05 sits at Rows.Count - 9, and charges 11 to 15 follow at Rows.Count - 8
                // through Rows.Count - 4.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // TotalAmt06 is the last running total, in the row just above round-off.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round-off amount comes from row Rows.Count - 2, the row whose column 0 set
                // RndFlag at the start.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last grid row, Rows.Count - 1, carries the bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // These account ids come from Program.oGlobal, not from the rows' column 5.
                // Charges11 gets TCSAcc, Tax07 to Tax10 get CESSAcc, CGSTAcc, SGSTAcc and IGSTAcc,
                // and round-off gets RoundOffSales.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name from reflection,
                // ex.Message and ex.Source. It is shown and logged but not rethrown, so the caller
                // gets no sign that the copy stopped part way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one footer row into "name,id,rate,DrCr,op". For example, name Freight, id 12, rate
        /// cell "5%" and Dr/Cr cell "Dr" give "Freight,12,5,Dr,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 supplies the name; a null cell throws here and the method returns
                // null.
                string AccName = dataGridView1[31, intRow].Value.ToString();
                double AccId;
                if (dataGridView1[5, intRow].Value == null) { AccId = 0; } else { AccId = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double AccPerc;
                string AccFlag;
                // Column 34 holds the rate text, optionally ending in an operator character; a
                // null cell is treated as an empty string.
                if (dataGridView1[34, intRow].Value == null) { AccFlag = "";AccPerc = 0; } else { AccFlag = dataGridView1[34, intRow].Value.ToString(); }
                
                // Column 2 supplies the Dr/Cr text and must not be null.
                string DrCr = dataGridView1[2, intRow].Value.ToString();
                string intValue; AccPerc = 0;
                // The three branches split on length: two or more characters may carry a suffix, a
                // single character must be a bare number, and an empty string yields 0.
                if (AccFlag.Length > 1)
                {
                    // intValue holds the last character, and it stays as the operator field only
                    // when it is a recognised suffix.
                    intValue = AccFlag.Substring(AccFlag.Length - 1, 1);
                    if (intValue == "*" | intValue == "x" | intValue == "X" | intValue == "%" | intValue == "=")
                    {
                        // The recognised suffix is cut off and the rest is parsed, so "5%" gives 5
                        // with "%". Text such as "ab%" makes double.Parse throw.
                        AccPerc = double.Parse(AccFlag.Substring(0, AccFlag.Length - 1));
                    }
                    else { intValue = "#"; AccPerc = double.Parse(AccFlag.ToString()); }

                }
                else if (AccFlag.Length == 1)
                {
                    // A single character must parse as a number, so "7" gives 7 with "#", while a
                    // lone "%" throws FormatException and the method returns null.
                    AccPerc = double.Parse(AccFlag);
                    intValue = "#";
                }
                else 
                {
                    // Reached for a null or empty rate cell, giving rate 0 and operator "#".
                    AccPerc = 0;
                    intValue = "#";
                }
                // The fields are joined with plain commas and no escaping, so a comma inside the
                // name adds an extra field to the string. "#" marks a rate with no operator
                // suffix.
                string strCharges = AccName + "," + AccId + "," + AccPerc + "," + DrCr + "," + intValue;
                return strCharges;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null after logging lets SetChargesAndTotal store null in the Perc
                // property and continue with the next row.
                return null;
            }
        }
        #endregion
    }
}
