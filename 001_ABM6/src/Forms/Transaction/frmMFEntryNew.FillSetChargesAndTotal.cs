/*
 * Copies the stored totals, charges, taxes, round-off and bill amount of the form's invoice object
 * into the bottom 33 rows of dataGridView1. Each target row is found by counting back from
 * Rows.Count, so the block lands on the grid's last 33 rows however many rows sit above it.
 * Descriptions go into column 3 and amounts into column 35, while each charge or tax percentage is
 * passed with its row index to ReversSetChargesPerc. The grid needs at least 33 rows and
 * ObjInvoice must be loaded before the call; any exception is shown to the user and written to the
 * exception log, not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.Windows.Forms;
using ObbeNix;
using ABM_6;
using ABM6_Challan;
using ABM6_Reports;
using Weldano;


using LorraTor;
using ABM6_Account;
using ABM6_Invoice;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// Row layout, counted from the end of the grid: a subtotal row at Count-33, then five
        /// charge rows, subtotal, five tax rows, subtotal, five charge rows, subtotal, five tax
        /// rows, subtotal, five charge rows, then the sixth subtotal, round-off and bill amount in
        /// the last three rows. That is 6 subtotals + 25 line rows + 2 = 33 rows.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Cells are written one after another with no rollback, so an exception part-way
            // leaves the earlier rows updated and the later rows as they were before the call.
            try
            {
                // With 40 grid rows this writes row 7 (40 - 33), and the same arithmetic puts the
                // bill amount in row 39. With fewer than 33 rows the index goes negative, the
                // DataGridView indexer throws, and control jumps to the catch before any cell is
                // written.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Subtotal rows set only column 35. Each charge or tax row sets column 3 with its
                // description and column 35 with its amount, and its percentage is handled between
                // those two writes.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage is not written to a cell here; it goes with the same row index to
                // ReversSetChargesPerc, so whatever that call fills belongs to the row whose
                // description and amount are set on either side of it.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Amounts are stored as the text returned by ToString, so code that reads column
                // 35 back gets a string, not a number.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Second subtotal, at Count-27, directly under the fifth charge row; each subtotal
                // row sits six rows below the previous one.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // The first tax block, Count-26 through Count-22, uses the same three steps as the
                // charge rows: description, percentage call, amount.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // Third subtotal at Count-21, closing the first tax block.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 06 to 10 take rows Count-20 through Count-16; with 40 grid rows that is
                // rows 20 to 24.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Fourth subtotal at Count-15.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Second tax block, rows Count-14 through Count-10, filled in the same three-step
                // order.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Fifth subtotal at Count-9, above the last group of five charge rows.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges 11 to 15 fill rows Count-8 through Count-4.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // Sixth subtotal at Count-3, the last of the six subtotal rows.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // Round-off sits in the second-to-last row and, like the subtotals, sets only
                // column 35.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always lands in the grid's final row; with 40 rows that is row
                // 39.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                // The log text joins the form's Name, the running method's name read through
                // reflection, and the exception's message and source, and is kept in the form's
                // LogMessage member, which also feeds the message box and the log call below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user closes it, so the log entry below is
                // written only after the dialog is dismissed.
                MessageBox.Show(LogMessage);
                // After logging, the exception goes no further; the caller carries on as if the
                // fill had finished and gets no return value or exception to show that it stopped
                // early.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
