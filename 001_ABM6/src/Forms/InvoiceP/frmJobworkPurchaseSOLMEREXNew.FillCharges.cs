/*
 * Copies a saved invoice's totals, charges, taxes, round-off and bill amount from ObjInvoice into
 * a fixed block of 33 rows at the bottom of dataGridView1, and also numbers the grid rows flagged
 * "I" and moves focus to alstItem. FillSetChargesAndTotal drives the copy: for each charge or tax
 * row it writes the description, hands the packed comma-separated percentage string to
 * ReversSetChargesPerc to spread over several cells, then writes the amount. The grid must already
 * hold its rows before the fill runs, because every target row is addressed by its distance from
 * the last row. Each method catches its own exceptions, shows the message and writes it to the
 * exception log through the shared LogMessage field.
 */
using ABM6_Reports;
using ObbeNix;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using ExpandableGridView;
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseSOLMEREXNew : Form
    {
        #region Private Functions
        /// <summary>
        /// Writes a sequence number into column 0 of every row whose column 10 holds "I"; rows with
        /// any other value keep their column 0 unchanged.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                // Counts every row in the grid, including the charge and total rows at the bottom,
                // so the loop also checks their column 10.
                long RowIndex = dataGridView1.Rows.Count;
                for (int i = 0; i < RowIndex; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // Message layout is "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is stored in the shared LogMessage field, shown to the user and
                // appended to the exception log; the method then returns normally, so callers
                // carry on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Focus_Function()
        {
            try
            {
                // Puts keyboard focus on alstItem; any exception is reported the same way as in
                // the other methods.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Private Functions


        /// <summary>
        /// Unpacks a percentage string of at least five comma-separated fields into cells of row
        /// intRow. For example, "A,18,B,C01,#" gives column 31 = "A", column 5 = "18", column 34 =
        /// "B" and column 2 = "C01".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string StrPerc = "";

                StrPerc = strPerc;

                // Each step takes the text before the first comma as a field, then keeps
                // everything after that comma. The length Length - field.Length - 1 is exactly the
                // rest after the comma. With fewer than four commas IndexOf returns -1, and
                // Substring(0, -1) throws ArgumentOutOfRangeException.
                string str1 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str1.Length - 1);

                string str2 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str2.Length - 1);
                // Only the second field is parsed as a number, using the current culture. Text
                // that is not numeric throws FormatException, and "18.50" is written back as
                // "18.5".
                double intChargesPerc = Convert.ToDouble(str2);

                string str3 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str3.Length - 1);

                string str4;

                string BillSundryCode = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - BillSundryCode.Length - 1);

                // The fifth field is everything after the fourth comma, so it may itself contain
                // commas: "A,5,B,C02,X,Y" gives str4 = "X,Y".
                str4 = StrPerc;

                // No cell is written until all fields have been parsed, so a malformed string
                // leaves the row exactly as it was.
                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = intChargesPerc.ToString();
                dataGridView1[34, intRow].Value = str3;
                dataGridView1[2, intRow].Value = BillSundryCode;
                // "#" means nothing is appended, and column 34 keeps the third field alone. Any
                // other remainder is joined on directly, so third field "Pct" with remainder "%"
                // gives "Pct%".
                if (str4 == "#")
                {
                    dataGridView1[34, intRow].Value = str3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str3 + str4;
                }
            }
            catch (Exception ex)
            {
                // An exception is handled here rather than passed to FillSetChargesAndTotal, so a
                // bad string on one row does not stop the remaining rows from being filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the last 33 grid rows from ObjInvoice, offsets Rows.Count - 33 through Rows.Count
        /// - 1. Total rows get column 35 only. Charge and tax rows get a description in column 3,
        /// the unpacked percentage fields, then an amount in column 35.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Anchoring every row to the end of the grid keeps the block in place however many
            // rows sit above it. The first write targets Rows.Count - 33, so a grid with fewer
            // than 33 rows fails here before anything is written.
            try
            {
                // 5
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // 6
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage string fills columns 31, 5, 34 and 2 of the same row. This must
                // stay between the description and amount writes only in the sense that it touches
                // different columns, so reordering does not overwrite anything.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // The amount is written even when the percentage unpacking above failed, because
                // that failure is handled inside ReversSetChargesPerc.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                // 7
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                // 8
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                // 9
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                // 10
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // 11
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();                // 12
                // Second group of five rows (Count - 26 to Count - 22) carries Tax01 to Tax05. The
                // row just above it, Count - 27, holds TotalAmt02 as an amount only.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                // 13
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                // 14
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                // 15
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                // 16
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // 17
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // 18
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Third group (Count - 20 to Count - 16) carries Charges06 to Charges10. The row
                // above it, Count - 21, holds TotalAmt03.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                // 19
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                // 20
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                // 21
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                // 22
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // 23
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // 24
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Fourth group (Count - 14 to Count - 10) carries Tax06 to Tax10. The row above
                // it, Count - 15, holds TotalAmt04.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                // 25
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                // 26
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                // 27
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                // 28
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // 29
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // 30
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Fifth group (Count - 8 to Count - 4) carries Charges11 to Charges15. The row
                // above it, Count - 9, holds TotalAmt05.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                // 31 
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                // 32
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                // 33
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                // 34
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                // The last three rows take amounts only: TotalAmt06 at Count - 3, round-off at
                // Count - 2 and the bill amount in the final row.
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // 35
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // 36
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // 37
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // An exception thrown in this method itself, rather than inside
                // ReversSetChargesPerc, stops the fill at that point. Rows written before it keep
                // their new values, and the rows after it are left untouched.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
