/*
 * Copies an invoice's summary figures from ObjInvoice into the last 33 rows of dataGridView1, the
 * footer block under the item rows. The rows run as 5 charges, 5 taxes, 5 charges, 5 taxes and 5
 * charges, with a subtotal row before each group and after the last one, then round-off and bill
 * amount. In each charge or tax row, column 3 gets the description, ReversSetChargesPerc gets the
 * row index and percentage, and column 35 gets the amount. Subtotal, round-off and bill-amount
 * rows fill only column 35. Any exception is shown to the user and written to the exception log.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Item.Defination;


using Weldano;
using Microsoft.VisualBasic;

using System.Reflection;
using System.Data.OleDb;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        /// <summary>
        /// Every row is found by counting back from Rows.Count, so the footer must already be the
        /// last 33 rows when this runs. For example, with 40 rows the block spans rows 7 to 39, and
        /// row 7 takes TotalAmt01. Any item rows added below the footer would shift every write by
        /// that many rows.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try covers every assignment, so the first failure stops the fill. Rows already
            // written keep their new values and the rows after it keep their old ones.
            try
            {
                // Row Count-33 is the first row of the block, and it takes the first subtotal in
                // column 35. With fewer than 33 rows this index is negative, the grid indexer
                // throws, and the catch reports it before anything is written.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // First charge row, Count-32. Column 3 holds the description text shown next to
                // the amount.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The row index is passed, not a cell, so ReversSetChargesPerc works out for
                // itself which cell of that row takes the percentage.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);//2
                // Column 35 is the amount column that every row in the block uses, subtotal rows
                // included.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);//3
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);//4
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);//5
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);//6
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Second subtotal, one row below the fifth charge, Count-28. It closes the first
                // charges group and sits just above the first tax group.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // First tax group, Count-26 to Count-22. It uses the same three-step pattern as
                // the charges: description, percentage, amount.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);//7
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);//8
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);//9
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);//10
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);//11
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // Third subtotal, at Count-21, between the first tax group and the second charges
                // group.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 06 to 10 fill Count-20 to Count-16, in the same column layout as charges
                // 01 to 05.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);//12
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);//13
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);//14
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);//15
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);//16
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Fourth subtotal, at Count-15, ahead of the second tax group.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Taxes 06 to 10 fill Count-14 to Count-10. Their description properties start
                // with a lowercase tax prefix, unlike the amount and percentage properties.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);//17
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);//18
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);//19
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);//20
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);//21
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Fifth subtotal, at Count-9, before the last charges group.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // The charge 11 percentage is read into a local first. It then reaches
                // ReversSetChargesPerc the same way the other percentages do.
                string PP11 = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                // Charges 11 to 15 take Count-8 to Count-4, the last five rows before the closing
                // totals.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, PP11);//22
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);//23
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);//24
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);//25
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);//26
                // Count-4 is the last percentage-bearing row. The three rows below it carry only
                // amounts.
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // Sixth subtotal, at Count-3. It is followed by the round-off and the final bill
                // amount.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The second-to-last row holds the round-off value from ObjInvoice as is. It is
                // not computed here.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The very last row of the grid always gets the bill amount, whatever the grid's
                // total row count.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message is built from the form's Name, the current method name taken by
                // reflection, and the exception's Message and Source. The same text is then used
                // for both the dialog and the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // A modal box tells the user the fill failed. Execution pauses here until it is
                // dismissed.
                MessageBox.Show(LogMessage);
                // The same text is also written through the program-wide log object, so the
                // failure is kept after the dialog closes.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
