/*
 * Copies the footer section of the invoice grid into ObjInvoice. SetChargesAndTotal reads a fixed
 * block of 33 rows counted back from the end of dataGridView1 and writes quantities, grand totals,
 * charge and tax lines, subtotals, round-off and bill amount into the matching ObjInvoice
 * properties. For each charge and tax line it calls SetChargesPerc, which packs that row's id,
 * amount, operator value, description and operator symbol into one comma-separated string. Both
 * methods depend on fixed row order and column positions, since every cell is addressed by number.
 * Both catch any exception, show it in a message box and write it to the exception log, so a bad
 * cell stops the copy part-way instead of reaching the caller.
 */
using System;
using ABM6_Account;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {
        /// <summary>
        /// To set Charges And Total
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Rows are addressed relative to Rows.Count, so the grid needs at least 33 rows and
            // only its last 33 are read; with 40 rows the summary row is index 7, Charges01 is
            // index 8 and BillAmt comes from index 39. Going down from the summary row the layout
            // is five charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, five
            // taxes, a subtotal, five charges, a subtotal, then round-off and bill amount.
            try
            {
                // The round flag defaults to "T" and stays so unless the flag cell on the
                // round-off row holds a value.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the second-to-last row, the round-off row, carries the flag; both
                // null and an empty string leave the default in place.
                if ((dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null) && (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != ""))
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case; any
                    // other text throws FormatException, which the catch below reports, leaving
                    // every later ObjInvoice property unset.
                    bool blnflag = System.Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    // The boolean is stored as the single letter "T" or "F", not as a bool.
                    if (blnflag)
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    else
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                }
                // Rows.Count - 33 is the summary row above the first charge block; columns 28 and
                // 29 give pieces and metres, and the later columns give the grand totals.
                if ((dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.Pcs__IM_Pcs = System.Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                // Each summary read is skipped on a null or empty cell, so the property keeps
                // whatever value it held before this call instead of being reset to zero.
                if ((dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = System.Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GTaxable__IM_GTaxable = System.Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GCGST__IM_GCGST = System.Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GSGST__IM_GSGST = System.Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GIGST__IM_GIGST = System.Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                if ((dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GST__IM_GST = System.Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                // Column 55 of the summary row feeds both GNetAmt here and TotalAmt01 just below.
                if ((dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                    ObjInvoice.GNetAmt__IM_GNetAmt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                // Unlike the reads above, TotalAmt01 is forced to 0 when the cell is null or
                // empty, so it never keeps an earlier value.
                if ((dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == ""))
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                // From here on each line row gives its description from column 3, a packed string
                // from SetChargesPerc and its amount from column 55; the description read needs a
                // non-null cell, otherwise the NullReferenceException ends the method in the
                // catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc property receives the whole comma-separated string built by
                // SetChargesPerc, or null if that method failed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null))
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null))
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null))
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null))
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                // Subtotal rows such as this one supply no description or packed string; only the
                // column 55 amount is taken, and a null cell here throws.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Tax01 starts the first tax block at Rows.Count - 26, directly after the first
                // subtotal row.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null))
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null))
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if ((dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null))
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward the amount is converted without a null check, so every
                // remaining line row must hold a numeric value in column 55.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                // Second subtotal, read from the row between the first tax block and the second
                // charge block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges06 to Charges10 occupy Rows.Count - 20 down to Rows.Count - 16.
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
                // Third subtotal, sitting between the second charge block and the second tax
                // block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Tax06 to Tax10 occupy Rows.Count - 14 to Rows.Count - 10; four of them, Tax07 to
                // Tax10, get fixed account ids at the end of the method.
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
                // Fourth subtotal, just above the third charge block.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges11 to Charges15 occupy Rows.Count - 8 to Rows.Count - 4; Charges11 is
                // bound to the TCS account below.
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
                // Last subtotal, directly above the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // The second-to-last row holds the round-off amount in column 55 as well as the
                // round flag read from column 0 at the start.
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The final row of the grid holds the bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Account ids come from Program.oGlobal rather than the grid and are bound to
                // fixed slots: Charges11 to TCSAcc, Tax07 to CESSAcc, Tax08 to CGSTAcc, Tax09 to
                // SGSTAcc, Tax10 to IGSTAcc and round-off to RoundOffSales; these run only if
                // every grid read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The log line names the form, this method, the exception message and its source;
                // assignments made before the failing cell stay on ObjInvoice, later ones are
                // skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The user sees the same text that is then written to the log.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// To Set Charges Perc
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Builds the descriptor for one charge or tax row at absolute index intRow, as id,
            // amount, operator value, description and operator symbol joined by commas; for id 7,
            // amount 1000, operator text "18%" and description "Freight" the result is
            // "7,1000,18,Freight,%". The doubles are turned into text by string concatenation, so
            // they follow the current culture's number format.
            try
            {
                // Column 31 holds the id; a null cell throws here and the method returns null.
                string strId = dataGridView1[31, intRow].Value.ToString();
                double dblAmount;
                // A missing column 5 value is packed as 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmount = 0;
                }
                else
                {
                    dblAmount = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblExp;
                string strOperator;
                // Column 34 holds the operator text, a number optionally followed by a symbol; a
                // null cell is treated as no operator at all.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strOperator = "";
                    dblExp = 0;
                }
                else
                {
                    strOperator = dataGridView1[34, intRow].Value.ToString();
                }
                string strExpItem;
                // Column 2 supplies the description packed into the result, separate from the
                // column 3 text the caller stores as Desc.
                string strDesc = dataGridView1[2, intRow].Value.ToString();
                strExpItem = " ";
                dblExp = 0;
                // Operator text longer than one character may end in a symbol that has to be split
                // off before parsing.
                if (strOperator.Length > 1)
                {
                    string strEnd;
                    strEnd = strOperator.Substring(strOperator.Length - 1, 1);
                    // Only *, x, X, % and = count as symbols; the rest of the text must then parse
                    // as a number, so "18%" gives symbol % and value 18, and "2.5x" gives x and
                    // 2.5.
                    if (strEnd == "*" | strEnd == "x" | strEnd == "X" | strEnd == "%" | strEnd == "=")
                    {
                        strExpItem = strEnd;
                        dblExp = double.Parse(strOperator.Substring(0, strOperator.Length - 1));
                    }
                    else
                    {
                        // Text with no recognised trailing symbol is parsed whole and marked "#",
                        // so "12.5" gives # and 12.5, while text such as "18a" makes double.Parse
                        // throw.
                        strExpItem = "#";
                        dblExp = double.Parse(strOperator.ToString());
                    }
                }
                else if (strOperator.Length == 1)
                {
                    // A single character must be a digit: "5" gives 5 with "#", whereas a lone "%"
                    // makes double.Parse throw and the method returns null.
                    dblExp = double.Parse(strOperator);
                    strExpItem = "#";
                }
                else
                {
                    // An empty or null operator yields value 0 marked "#".
                    dblExp = 0;
                    strExpItem = "#";
                }
                string chargesdat;
                // Fields are joined in the fixed order id, amount, operator value, description,
                // symbol, with no quoting or escaping.
                chargesdat = strId + "," + dblAmount + "," + dblExp + "," + strDesc + "," + strExpItem;
                return chargesdat;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal carry on with the next row; the Perc
                // property for this row is then set to null.
                return null;
            }
        }
    }
}
