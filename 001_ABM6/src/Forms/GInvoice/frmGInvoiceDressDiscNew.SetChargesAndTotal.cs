/*
 * Copies the computed figures of an invoice grid into ObjInvoice, reading fixed positions counted
 * back from the last grid row rather than searching for labelled rows. The bottom 33 rows form a
 * footer: the item total row, then groups of five charge or tax rows, each group preceded by a
 * running total row, ending with the round-off and bill amount rows. For each charge or tax row,
 * SetChargesPerc packs that row's account, rate, percent and operator into one comma-separated
 * string, stored beside the row's description and amount. Both methods catch any exception, show
 * it and log it, then return, so ObjInvoice can be left partly filled. Ledger account ids from
 * Program.oGlobal are attached only after all grid reads succeed.
 */
using System;
using System.Data.OleDb;
namespace ABM_6.Forms.GInvoice
{
  public partial class frmGInvoiceDressDiscNew : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Expects the grid to hold at least 33 rows in the footer layout; with fewer rows a
        /// negative index throws and the catch reports it. Worked positions: with 40 rows, the item
        /// total row is index 7 (40 - 33), the first charge row is index 8 and the bill amount row
        /// is index 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                #region Calculate Rounding
              
               // Rounding defaults to on, so a null or empty flag cell leaves "T"; only a filled
               // cell can switch it off.
               ObjInvoice.RndFlag__IM_RndFlag = "T";

                // The flag sits in column 0 of the second-to-last row, the same row whose column
                // 55 is added to the round-off near the end.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case; any
                    // other text throws FormatException, and the catch then skips every later
                    // assignment.
                    bool intRndFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());

                    if (intRndFlag == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }

                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }

                }
                #endregion
                #region Set Pcs,Mtrs and Amount

                // Each item total below is copied only when its cell has text; a blank cell leaves
                // the previous ObjInvoice value in place rather than writing zero.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[44, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[44, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GDiscAmt1__IM_GDiscAmt1 = Convert.ToDouble(dataGridView1[44, dataGridView1.Rows.Count - 33].Value.ToString());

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


                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                #endregion
                #region Set Charges and Total
                // Column 55 of the item total row also serves as the first running total; unlike
                // the block above, a null or empty cell here writes zero.
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // Charge rows take their description from column 3, while SetChargesPerc puts the
                // column 2 text into its packed string; a null column 3 cell throws here.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                ObjInvoice.Charges02Amt__IM_Charges02Amt = dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                ObjInvoice.Charges03Amt__IM_Charges03Amt = dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                ObjInvoice.Charges04Amt__IM_Charges04Amt = dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                ObjInvoice.Charges05Amt__IM_Charges05Amt = dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());

                #region Tax Line-1
                // From here on most amount reads have no null guard, so a null column 55 cell
                // throws NullReferenceException and the catch leaves every later field with its
                // previous value.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Tax01 to Tax03 amounts keep the null-to-zero guard; Tax04 and Tax05 below do
                // not.
                ObjInvoice.Tax01Amt__IM_Tax01Amt = dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                ObjInvoice.Tax02Amt__IM_Tax02Amt = dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());


                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                ObjInvoice.Tax03Amt__IM_Tax03Amt = dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // A null amount here throws, ending the method before the remaining rows are read.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                #endregion
                #region Tax Line-23
                // Running total after tax rows 1 to 5; charge rows 6 to 10 follow it at offsets 20
                // down to 16.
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
                #endregion
                #region Tax Line-3
                // Running total after charge rows 6 to 10, read before tax rows 6 to 10 at offsets
                // 14 down to 10.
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
                #endregion
                #region Charges Line-4
                // Running total after tax rows 6 to 10, read before charge rows 11 to 15.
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
                // The Charges15 row supplies a description and percent, but its column 55 amount
                // is stored as the first part of RoundOff instead of a Charges15 amount.
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                #endregion
                #region Final Amounts

                // Running total after the last charge group, read before the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // RoundOff ends as the sum of the Charges15 row amount and the round-off row
                // amount; for example 0.40 and -0.10 give 0.30. The assignment at the Charges15
                // row must run first, or this sum would start from whatever RoundOff held before.
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.RoundOff__IM_RndOff + Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last grid row holds the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                #endregion
                #endregion

                //======================== Save Ledger Ids

                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                // These ledger ids, like the Charges11 one just above, come from global settings
                // rather than the grid and are reached only when every grid read succeeded, so an
                // earlier exception leaves them unchanged.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the current method's name and the exception's
                // message and source; it is shown in a modal box before being logged, so the call
                // waits until the user dismisses it.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the packed string for one footer row as account id, rate, percent, description
        /// and operator separated by commas, splitting a trailing operator symbol off the percent
        /// text in column 34.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 holds the account id; a null cell throws, and the method then returns
                // null.
                string strAccId = dataGridView1[31, intRow].Value.ToString();
                double dblRate;
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblRate = 0;
                }
                else
                {
                    dblRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }


                double dblPercent;
                string Percent;
                // A null percent cell becomes empty text, which falls through to the zero-percent
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    Percent = "";
                    dblPercent = 0;
                }
                else
                {
                    Percent = dataGridView1[34, intRow].Value.ToString();
                }
                string Oper;
                // The description is read from column 2; a null cell throws and the method returns
                // null.
                string Desc = dataGridView1[2, intRow].Value.ToString();

                // Operator and percent are reset here, so the zero set in the null branch above
                // has no further effect.
                Oper = " ";
                dblPercent = 0;

                // Text of two or more characters may end with an operator: "18%" gives 18 with
                // "%", and "2.5x" gives 2.5 with "x"; text ending in a digit, such as "12.5", is
                // parsed whole with operator "#".
                if (Percent.Length > 1)
                {
                    string s=Percent.Substring(Percent.Length-1,1);
                    if (s == "*" | s == "x" | s == "X" | s == "%" | s == "=")
                    {
                        Oper = s;
                        // The part before the operator must be a number; "%%" or "abc%" makes
                        // double.Parse throw, and the method returns null.
                        dblPercent = double.Parse(Percent.Substring(0, Percent.Length - 1));
                    }
                    else
                    {
                        Oper = "#";
                        // Any other last character stays in the number, so "12a" throws rather
                        // than being treated as an operator.
                        dblPercent =double.Parse(Percent.ToString());
                    }
                }
                else if (Percent.Length==1)
                {
                    // A single character must be a digit such as "5"; a lone "%" or "x" throws
                    // here, because the operator split only applies to longer text.
                    dblPercent = double.Parse(Percent);
                    Oper = "#";
                }
                else
                {
                    // No percent text means zero with the default "#" operator.
                    dblPercent = 0;
                    Oper = "#";
                }

                // Rate and percent are concatenated with default number formatting, so account
                // 200, rate 0, text "18%" and description "Freight" give "200,0,18,Freight,%".
                string ChargesString ="" + strAccId + "," + dblRate + "," + dblPercent + "," + Desc + "," + Oper + "";
                //CoAccId		NetRate01	 DblPerc01		Desc1	Oper1				
                //161,0,-1,ddd,X
                return ChargesString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned after the error is shown, and SetChargesAndTotal stores that
                // null as the row's percent string and carries on with the next row.
                return null;
            }
        }
        #endregion

    }
}
