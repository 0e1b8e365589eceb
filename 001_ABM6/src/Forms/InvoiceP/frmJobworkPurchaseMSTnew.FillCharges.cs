/*
 * Loads a saved invoice into the grid dataGridView1. It numbers item rows, moves focus to the item
 * list, and fills the fixed block of 33 summary rows at the bottom of the grid from ObjInvoice:
 * charges, taxes, subtotals, round-off and bill amount. FillSetChargesAndTotal writes each
 * description into column 3 and each amount into column 35. It passes each packed percentage
 * string to ReversSetChargesPerc, which splits it into five comma-separated parts and writes them
 * to columns 31, 5, 34 and 2. Each method catches its own exceptions, shows the message, logs it
 * through Program.oGlobal.objLog and returns without rethrowing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ExpandableGridView;
using ABM6_Invoice;
using ObbeNix;
using Weldano;
using ABM6_Reference;
using ABM6_Account;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using IxveRix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
    {
        /// <summary>
        /// Writes the row index into column 0 of each row whose column 10 holds "I"; other rows
        /// keep their column 0 value. Numbers follow grid position and are not renumbered: if rows
        /// 0 and 2 are "I" and row 1 is not, they get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The row count is read once before the loop, so the bound is fixed while cells
                // are being written.
                long maxRows = dataGridView1.Rows.Count;
                for (int i = 0; i < maxRows; i++)
                {
                    // A row whose column 10 Value is null makes ToString throw. The loop then ends
                    // through the catch, and later rows stay unnumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                #region ##### PUBLIC METHOD FOR EVERY FORM TO WRITE LOG IN TEXT FILE #####

                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user before it is written to the exception log,
                // so the log entry waits until the box is closed.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Puts keyboard focus on alstItem. Any exception is reported and logged in the same way as
        /// the other methods.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

     
        /// <summary>
        /// Expects strPerc as five comma-separated parts: ledger code, numeric value, sign,
        /// condition ledger ID and condition. For example, "12,18,+,7,#" puts "12" in column 31,
        /// "18" in column 5, "7" in column 2 and "+" in column 34. Every part is parsed before any
        /// cell is written, so a parse failure leaves the row untouched.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strRangeVal = "";
                strRangeVal = strPerc;

                // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException, which the catch reports. A null strPerc fails here
                // with NullReferenceException.
                string strLedgercCode = strRangeVal.Substring(0, strRangeVal.IndexOf(','));
                // Keeps everything after the first comma: the length is the total length minus the
                // part and its comma. For "12,18,+,7,#" (11 chars) this is Substring(3, 8), giving
                // "18,+,7,#". Each later step repeats the same peel.
                strRangeVal = strRangeVal.Substring(strRangeVal.IndexOf(',') + 1, strRangeVal.Length - strLedgercCode.Length - 1);

                string strChargesVal = strRangeVal.Substring(0, strRangeVal.IndexOf(','));
                strRangeVal = strRangeVal.Substring(strRangeVal.IndexOf(',') + 1, strRangeVal.Length - strChargesVal.Length - 1);
                double douValue = Convert.ToDouble(strChargesVal);

                string strSignVal = strRangeVal.Substring(0, strRangeVal.IndexOf(','));
                strRangeVal = strRangeVal.Substring(strRangeVal.IndexOf(',') + 1, strRangeVal.Length - strSignVal.Length - 1);

                string strConditionLdgID = strRangeVal.Substring(0, strRangeVal.IndexOf(','));
                strRangeVal = strRangeVal.Substring(strRangeVal.IndexOf(',') + 1, strRangeVal.Length - strConditionLdgID.Length - 1);

                // Whatever follows the fourth comma, including any further commas, becomes the
                // condition text.
                string strCondVal = strRangeVal;

                dataGridView1[31, intRow].Value = strLedgercCode;
                dataGridView1[5, intRow].Value = douValue.ToString();
                dataGridView1[34, intRow].Value = strSignVal;
                dataGridView1[2, intRow].Value = strConditionLdgID;
                // "#" marks no condition, so column 34 gets the sign alone. Otherwise it gets the
                // sign followed by the condition, so "-" with "A" becomes "-A".
                if (strCondVal == "#")
                {
                    dataGridView1[34, intRow].Value = strSignVal;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSignVal + strCondVal;
                }

            }
            catch (Exception ex)
            {
                #region ##### PUBLIC METHOD FOR EVERY FORM TO WRITE LOG IN TEXT FILE #####

                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Every target row is an offset from Rows.Count, so the summary block must be the last 33
        /// rows. From the top, the block holds TotalAmt01, charges 1–5, TotalAmt02, taxes 1–5,
        /// TotalAmt03, charges 6–10, TotalAmt04, taxes 6–10, TotalAmt05, charges 11–15, TotalAmt06,
        /// round-off and bill amount. With 40 rows, TotalAmt01 lands on row 7 and the bill amount
        /// on row 39. With fewer than 33 rows, the first index is negative and the grid indexer
        /// throws.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Subtotal rows get only an amount in column 35. They have no description and no
                // percentage breakdown.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row is filled in three steps: description, then percentage
                // parts, then amount. ReversSetChargesPerc handles its own errors, so a bad
                // percentage string shows a message but does not stop the rows that follow.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // The stored amount is written as it is. It is not recalculated from the parsed
                // percentage in column 5.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                // A null description or amount property makes ToString throw here or on any
                // similar line. The rest of the fill stops, and rows already written keep their
                // new values.
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // This subtotal row sits between charges 1–5 and taxes 1–5, at the seventh row of
                // the block.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // TotalAmt03 separates taxes 1–5 from charges 6–10.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // TotalAmt04 separates charges 6–10 from taxes 6–10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // TotalAmt05 separates taxes 6–10 from the last charge group, charges 11–15.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // The last three rows of the grid hold the final subtotal, the round-off and the
                // bill amount, in that order. Each receives only column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
             catch (Exception ex)
            {
                #region ##### PUBLIC METHOD FOR EVERY FORM TO WRITE LOG IN TEXT FILE #####

                // Exceptions from the summary fill are reported and logged here. Ones raised
                // inside ReversSetChargesPerc are handled in that method and never reach this
                // catch.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

    }
}
