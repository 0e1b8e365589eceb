/*
 * Copies the stored charge, tax and total figures of the invoice object ObjInvoice into the bottom
 * 33 rows of dataGridView1. Every row is addressed relative to Rows.Count, so the block always
 * ends on the grid's last row, whatever number of rows sit above it. Description text goes to
 * column 3, amounts go to column 35, and each percentage is handed to ReversSetChargesPerc
 * together with its row index. Any exception stops the fill and is reported through a message box
 * and the global exception log.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Reflection;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        #region Global Methods


        /// <summary>
        /// Writes fixed offsets from the end of the grid, so it needs at least 33 rows. For
        /// example, with Rows.Count = 40 it writes rows 7 through 39 and leaves rows 0 through 6
        /// unchanged. With fewer than 33 rows, the first index is negative and the indexer throws,
        /// which falls into the catch below.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // The assignments run in sequence and are not rolled back. If one value fails part
            // way, for example a null reference on ToString, the rows written before it keep their
            // new values and the later rows keep their old ones.
            try
            {
                ////------------ Total Amount01 & Charges01 - 05 -----------

                dataGridView1[35, dataGridView1.Rows.Count - 33].Value =
                       ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge and tax line uses one row and three steps: description to column 3,
                // percentage through ReversSetChargesPerc, and amount to column 35. Charges 01 to
                // 05 fill Rows.Count-32 down to Rows.Count-28.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();

                // The percentage is not written to a cell directly here. The row index and the
                // stored percentage are passed to ReversSetChargesPerc, so where and how it
                // appears depends on that method.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);

                // The amount in column 35 is written after the percentage call. Anything
                // ReversSetChargesPerc places in column 35 of this row is therefore replaced by
                // the stored amount.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value =
                      ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value =
                      ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 31].Value =
                      ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value =
                      ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 30].Value =
                      ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value =
                      ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 29].Value =
                      ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value =
                      ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 28].Value =
                      ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // A subtotal row has only an amount in column 35 and no description or percentage.
                // Total02 sits at Rows.Count-27, straight after charge 05.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value =
                      ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Taxes 01 to 05 use Rows.Count-26 down to Rows.Count-22, in the same three-step
                // pattern as the charges.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value =
                              ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 26].Value =
                              ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value =
                              ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 25].Value =
                              ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value =
                              ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 24].Value =
                              ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value =
                              ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 23].Value =
                              ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value =
                              ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 22].Value =
                              ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // Total03 at Rows.Count-21 closes the first tax group. The groups alternate
                // between charges and taxes, with a total row between each pair.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value =
                              ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 06 to 10 occupy Rows.Count-20 down to Rows.Count-16.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 20].Value =
                      ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value =
                      ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 19].Value =
                      ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value =
                      ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 18].Value =
                      ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value =
                      ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 17].Value =
                      ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value =
                      ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 16].Value =
                      ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Total04 at Rows.Count-15 separates the second charge group from the second tax
                // group.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value =
                             ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 06 to 10 occupy Rows.Count-14 down to Rows.Count-10. Their description
                // properties are read through the lowercase-prefixed names as they stand.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value =
                              ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 14].Value =
                              ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value =
                              ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 13].Value =
                              ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value =
                              ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 12].Value =
                              ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value =
                              ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 11].Value =
                              ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value =
                              ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 10].Value =
                              ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Total05 at Rows.Count-9 follows the second tax group.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value =
                              ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 occupy Rows.Count-8 down to Rows.Count-4, leaving the last
                // three rows for the closing figures.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 8].Value =
                      ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value =
                      ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 7].Value =
                      ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value =
                      ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 6].Value =
                      ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value =
                      ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 5].Value =
                      ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value =
                      ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();

                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 4].Value =
                      ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                ////------------------ Net Total & Rnd Off & Bill Amot ---------------

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value =
                      ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off value sits on the second-to-last row, between Total06 at
                // Rows.Count-3 and the bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value =
                      ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount always lands on the grid's final row, at index Rows.Count-1.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value =
                      ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message combines the form name, the current method name from reflection, the
                // exception message and its source, so each log entry points back to this routine.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal and blocks until the user closes it, so the log write
                // below happens only after the dialog is dismissed.
                MessageBox.Show(LogMessage);
                // The same text is written through the shared logger on Program.oGlobal. The
                // exception is not rethrown, so the caller carries on with a grid that may be only
                // partly filled.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
