/*
 * Copies the footer of the purchase grid dataGridView1 into ObjInvoice. The footer is a summary
 * row 33 rows from the bottom, followed by 32 charge, tax, subtotal, round-off and bill rows, each
 * found by its distance from the last row. SetChargesAndTotal drives the copy and calls
 * SetChargesPerc once per charge or tax row. SetChargesPerc packs that row's ledger id, reference
 * amount, rate, group type and rate operator into one comma-separated string. Both methods rely on
 * this fixed tail layout and these column positions, so adding or moving a footer row or column
 * shifts every mapping. Errors in either method are shown in a message box and written to the
 * exception log, not rethrown.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Weldano;
using ABM6_Invoice.Defination;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        #region component

        /// <summary>
        /// Fills the summary, charge, tax and total fields of ObjInvoice from the grid's last 33
        /// rows, then assigns fixed posting accounts from Program.oGlobal. Tail layout: Count-32 to
        /// Count-28 are charges 1 to 5, Count-27 subtotal 2, Count-26 to Count-22 taxes 1 to 5,
        /// Count-21 subtotal 3, Count-20 to Count-16 charges 6 to 10, Count-15 subtotal 4, Count-14
        /// to Count-10 taxes 6 to 10, Count-9 subtotal 5, Count-8 to Count-4 charges 11 to 15,
        /// Count-3 subtotal 6, Count-2 round-off and Count-1 bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The grid needs at least 33 rows; with fewer, the first negative row index throws and
            // the catch below reports it before any amount is copied, with only the rounding flag
            // already set.
            try
            {
                // Rounding defaults to on; only a check cell on the round-off row that parses as
                // false turns it off, so a null or empty cell leaves "T".
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case here;
                    // other text throws FormatException and the rest of the copy is skipped.
                    bool Ch = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (Ch)
                    { ObjInvoice.RndFlag__IM_RndFlag = "T"; }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Row Count-33 is the summary row. Each of its fields is copied only when the cell
                // is non-empty, so an empty cell leaves that ObjInvoice field at its earlier value
                // rather than zeroing it. With 40 grid rows, for example, the summary is row 7 and
                // the bill amount row 39.
                if ( dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null &&dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[54, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.CessAmt__IM_CessAmt = Convert.ToDouble(dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString());

                // Column 55 of the summary row feeds both GNetAmt here and TotalAmt01 below.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // Unlike GNetAmt, TotalAmt01 is reset to 0 when the cell is empty, so an empty
                // cell leaves GNetAmt at its earlier value while TotalAmt01 becomes 0.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // Each charge or tax row maps column 3 to the description, SetChargesPerc to the
                // packed rate string and column 55 to the amount. Column 3 must hold a value; a
                // null there throws and ends the copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc catches its own errors and returns null, so a bad rate cell
                // stores null here and the copy carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                // Subtotal rows carry only an amount in column 55; no description or rate is read
                // for them, and the amount cell must hold a number.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward the amount cell is converted without a null check, so every
                // remaining footer row must have a value in column 55 or the copy stops here.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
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
                // Subtotal 6 sits just above the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // Column 55 of row Count-2 holds the round-off amount; column 0 of the same row
                // set RndFlag above.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Posting accounts come from Program.oGlobal, not the grid: charge 11 gets
                // TCSAcc_P, tax 7 CESSAcc_P, taxes 8 to 10 CGSTAcc_P, SGSTAcc_P and IGSTAcc_P, and
                // the round-off RoundOffPurchase. They are assigned only when every read above
                // succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // A failure ends the copy at the failing line: fields assigned before it keep
                // their new values and later fields keep what they held. The message joins the
                // form name, method name, exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only afterwards.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the packed rate string for one footer row as
        /// ledgerId,amountRef,rate,groupType,operator from columns 31, 5, 34 and 2. For example,
        /// ledger L7 with reference amount 1000, group G and rate text 18% gives L7,1000,18,G,%.
        /// Returns null on any failure, after showing and logging it.
        /// </summary>
        private String SetChargesPerc(Int32 intRow)
        {
            try
            {
                // Columns 31 and 2 are read without null checks; a null in either throws, and the
                // method returns null.
                string strChargesLedgerId = dataGridView1[31, intRow].Value.ToString();
                double AmountRef;
                double RateNode;
                string strRateNodeText;
                string strGrType = dataGridView1[2, intRow].Value.ToString();
                string strOpText;
                // A null reference amount counts as 0; an empty string fails conversion and leads
                // to a null result.
                if (dataGridView1[5, intRow].Value == null)
                    AmountRef = 0;
                else
                    AmountRef = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                // A null rate cell is treated as empty text, which the last branch below turns
                // into rate 0 with operator #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strRateNodeText = "";
                    RateNode = 0;
                }
                else
                {
                    strRateNodeText = dataGridView1[34, intRow].Value.ToString();
                }
                strOpText = " ";
                // RateNode is reset here on every path, and each branch below sets both the rate
                // and the operator.
                RateNode = 0;
                // When text of two or more characters ends in *, x, X, % or =, that character
                // becomes the operator and the rest is parsed as the rate. So 18% gives rate 18
                // with %, and 2x gives rate 2 with x.
                if (strRateNodeText.Length > 1)
                {
                    string strTemp = strRateNodeText.Substring(strRateNodeText.Length - 1, 1);
                    if (strTemp == "*" | strTemp == "x" | strTemp == "X" | strTemp == "%" | strTemp == "=")
                    {
                        strOpText = strTemp;
                        // If the part before the operator is not a number, as in a%, double.Parse
                        // throws and the method returns null.
                        RateNode = double.Parse(strRateNodeText.Substring(0, strRateNodeText.Length - 1));
                    }
                    else
                    {
                        // Without an operator suffix the whole text is the rate and # marks a
                        // plain value, so 12.5 gives rate 12.5 with #, since its last character 5
                        // is not an operator.
                        strOpText = "#";
                        RateNode = double.Parse(strRateNodeText.ToString());;
                    }
                }
                else if (strRateNodeText.Length == 1)
                {
                    // A single character must parse as a number, so a lone operator such as %
                    // makes double.Parse throw and the method return null.
                    RateNode = double.Parse(strRateNodeText);
                    strOpText = "#";
                }
                else
                {
                    // Empty or null rate text gives rate 0 with #.
                    RateNode = 0;
                    strOpText = "#";
                }


                // The doubles use default ToString formatting, so an amount of 1000.0 appears as
                // 1000 and a rate of 12.50 as 12.5.
                string Temp = strChargesLedgerId + "," + AmountRef + "," + RateNode + "," +strGrType  +","+ strOpText;
                return Temp;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller that no rate string could be built; SetChargesAndTotal
                // stores it in the Perc field as is.
                return null;
            }
        }
        #endregion
    }
}
