/*
 * Copies the footer block of dataGridView1, a fixed stack of 33 rows at the end of the grid, into
 * the charge, tax and total fields of ObjInvoice, finding each row by its distance from
 * Rows.Count. From Count-33 to Count-1 the rows hold, in order: the item totals, five charges, a
 * subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, five
 * charges, a subtotal, the round-off row and the bill amount. Column 55 holds each row's amount
 * and column 3 its description, while SetChargesPerc packs further cells of each charge or tax row
 * into one comma-joined string. An exception thrown directly in SetChargesAndTotal ends the copy
 * in its catch block and raises blnSetDataFailed, so the grid must already hold its computed
 * footer values when the copy runs.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using LorraTor;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using IxveRix;
using ABM6_Item;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {
        #region ~CALCULATIONS...

        /// <summary>
        /// Starts false, and each call to SetChargesAndTotal resets it first, so it only ever
        /// reflects the most recent call.
        /// </summary>
        private bool blnSetDataFailed = false;

        /// <summary>
        /// Reads the footer from top to bottom by offset from Rows.Count. With a grid of 40 rows,
        /// Count-33 is row 7, so rows 7 to 39 form the footer and rows 0 to 6 come before it. With
        /// fewer than 33 rows the first offset is negative, the indexer throws, and control goes
        /// straight to the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops the copy at that point. Fields already assigned keep their new
            // values, and the remaining fields keep whatever they held before. The error is shown
            // and logged, and blnSetDataFailed tells btnSave_Click to stop instead of saving a
            // partial copy.
            blnSetDataFailed = false;
            try
            {
                #region..OTHER CHARGES & TAXES...

                // Defaults to "T", so a null or empty checkbox cell in the next test leaves
                // rounding on.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the round-off row (Count-2) is parsed with Convert.ToBoolean, which
                // accepts only "True" or "False" in any letter case and throws on any other text;
                // true stores "T", false stores "F".
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                { bool b = System.Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString()); if (b) { ObjInvoice.RndFlag__IM_RndFlag = "T"; } else { ObjInvoice.RndFlag__IM_RndFlag = "F"; } }
                // Row Count-33 holds the item totals. Each of these fields is assigned only when
                // its cell is non-null and non-empty, and otherwise keeps the value ObjInvoice
                // already had.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.Pcs__IM_Pcs = System.Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "") {  ObjInvoice.GDiscAmt__IM_GDiscAmt = System.Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GTaxable__IM_GTaxable = System.Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "") {  ObjInvoice.GCGST__IM_GCGST = System.Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "") {  ObjInvoice.GSGST__IM_GSGST = System.Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "") {  ObjInvoice.GIGST__IM_GIGST = System.Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "") {  ObjInvoice.GST__IM_GST = System.Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString()); }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "") { ObjInvoice.GNetAmt__IM_GNetAmt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString()); }

                // Column 55 of the totals row is read a second time. GNetAmt above keeps its old
                // value on an empty cell, but TotalAmt01 is forced to 0, so the two can differ
                // after the call.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "") { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString()); } 

                // Description cells have no null check, so a null in column 3 throws a
                // NullReferenceException and ends the copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc catches its own exceptions and returns null. A bad cell in that
                // row shows a message but leaves blnSetDataFailed false and stores null in the
                // Perc field.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 02-05, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null) { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else { ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString()); }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null) { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else { ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString()); }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null) { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else { ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString()); }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null) { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else { ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString()); }

                // Subtotal rows are converted with no null check, so a null cell here throws and
                // stops the copy before any tax row is read.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null) { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else { ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString()); }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null) { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else { ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString()); }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null) { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString()); }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward the amount cells have no null guard, so every remaining row,
                // subtotals included, must hold numeric text in column 55.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03= System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // Column 55 of row Count-2 holds the round-off amount; column 0 of the same row
                // supplied RndFlag above.
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row carries the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // These account ids come from Program.oGlobal rather than the grid, and are set
                // only for Charges11, Tax07 to Tax10 and round-off; no other account id is touched
                // here. They are reached only when every read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

                #endregion..OTHER CHARGES & TAXES...

            }
            catch (Exception Ex)
            {
                // Builds "Err ~ <form name> ~  SetChargesAndTotal()  :   <message> Source :
                // <source>", shows it in a message box and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnSetDataFailed = true;
            }
        }
        #endregion / CALCULATIONS...

        #region -- COMMON USED MODULS AND FUNCTIONS --

        /// <summary>
        /// Builds a comma-joined summary of one grid row: the column 31 text, the column 5 amount,
        /// the number taken from column 34, the column 2 text, and a one-character unit code. With
        /// column 31 "Freight", column 5 holding 500, column 34 "12.5%" and column 2 "A", it
        /// returns "Freight,500,12.5,A,%". The doubles use default ToString formatting in the
        /// current culture.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {

                // Columns 31 and 2 have no null check; a null in either throws, and the method
                // returns null.
                string Desc = dataGridView1[31, intRow].Value.ToString();
                double dblAmt;if (dataGridView1[5, intRow].Value == null) { dblAmt = 0; } else { dblAmt = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                string p, PercUName;
                // A null percentage cell becomes the empty string, which takes the last branch
                // below. The dblPerc set here is overwritten by the reset further down.
                double dblPerc; if (dataGridView1[34, intRow].Value == null) { p = ""; dblPerc = 0; } else { p = dataGridView1[34, intRow].Value.ToString(); }
                string fvC = dataGridView1[2, intRow].Value.ToString();
                PercUName = " ";//Charges Type...
                dblPerc = 0;
                string strUnitLoc;
                // The unit "#" marks a plain number. It is also used for a one-character value,
                // which is parsed whole, so "7" gives 7 and "#", while a lone "%" makes
                // double.Parse throw. An empty value gives 0 and "#".
                if (p.Length > 1)
                {
                    strUnitLoc = p.Substring(p.Length - 1, 1);
                    // When the last character is one of *, x, X, % or =, it becomes the unit and
                    // only the text before it is parsed: "5%" gives 5 and "%", and "2.5x" gives
                    // 2.5 and "x". Any other ending parses the whole text, so "18" gives 18 and
                    // "#".
                    if (strUnitLoc == "*" | strUnitLoc == "x" | strUnitLoc == "X" | strUnitLoc == "%" | strUnitLoc == "=")
                    { PercUName = strUnitLoc; dblPerc = double.Parse((p.Substring(0, p.Length - 1))); }
                    else { PercUName = "#"; dblPerc = double.Parse((p.ToString())); }
                }
                else if (p.Length == 1)
                { dblPerc = double.Parse(p); PercUName = "#"; }
                else
                { dblPerc = 0; PercUName = "#"; }

                string retStr = Desc + "," + dblAmt + "," + dblPerc + "," + fvC + "," + PercUName;
                return retStr;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returning null hands the caller a null Perc value instead of an exception, so
                // SetChargesAndTotal carries on with the next field.
                return null;
            }
        }

        #endregion -- COMMON USED MODULS AND FUNCTIONS --
    }
}
