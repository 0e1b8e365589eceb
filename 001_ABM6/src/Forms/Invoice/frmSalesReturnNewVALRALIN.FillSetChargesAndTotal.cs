/*
 * Copies the charge, tax, total, round-off and bill-amount values of the form's current invoice
 * object into a fixed block of 33 summary rows at the bottom of dataGridView1. Each row is found
 * by its offset from Rows.Count: a total, then three cycles of five charges, a total, five taxes
 * and a total, except that the last cycle is five charges and a total only, then round off and
 * bill amount. Charge and tax rows get a description in column 3, a percentage through
 * ReversSetChargesPerc and an amount in column 35. Total rows fill only column 35. The grid must
 * already hold these rows, and any exception ends the fill early and is shown and logged.
 */
#region Namespace:
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using ABM_6;
using ABM6_Utilites;

using ABM6_Account;
using ABM6_Complaint;
using ABM6_Challan;
using ABM6_Invoice;
using IxveRix;
using ABM6_Quote;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Reports;
using ABM6_Item;
using LorraTor;

using ABM6_Invoice.Defination;

#endregion


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {
        #region FillSetChargesAndTotal
        // Summary rows occupy the last 33 rows of the grid; column 3 holds the description, column 35 the amount.
        private void FillSetChargesAndTotal()
        {
            // One try block covers all 33 rows, so a failure at any cell skips every later row
            // while rows already written keep their new values; nothing is rolled back.
            try
            {
                // ObjInvoice is read once into a local, so every cell below comes from the same
                // invoice object.
                BaseInvoice oBaseInvoice = ObjInvoice;

                // Rows.Count - 33 is the first summary row: with 50 rows in the grid it is row 17,
                // and the block runs to row 49. A grid with fewer than 33 rows gives a negative
                // index, the DataGridView indexer throws, and the catch block runs before any cell
                // is set. Rows.Count is read again for each cell, so the offsets line up only
                // while the row count stays unchanged during the call.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = oBaseInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Charges 01 - 05
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = oBaseInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage is handed over with the row index instead of being written here,
                // so how it appears in the row is left to ReversSetChargesPerc; it runs between
                // the description and the amount for every charge and tax row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, oBaseInvoice.Charges01Perc__IM_Charges01Perc);
                // Each value goes in through ToString, so the cell holds text, not a number; if a
                // property returned null, ToString would throw and the remaining rows would keep
                // their old contents.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = oBaseInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = oBaseInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, oBaseInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = oBaseInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = oBaseInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, oBaseInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = oBaseInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = oBaseInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, oBaseInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = oBaseInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = oBaseInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, oBaseInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = oBaseInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Total rows carry only an amount in column 35; their description column is left
                // as it was.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = oBaseInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax 01 - 05
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = oBaseInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same three-cell pattern and the same ReversSetChargesPerc call
                // as charge rows, so one helper serves both kinds.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, oBaseInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = oBaseInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = oBaseInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, oBaseInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = oBaseInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = oBaseInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, oBaseInvoice.Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = oBaseInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = oBaseInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, oBaseInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = oBaseInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = oBaseInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, oBaseInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = oBaseInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Offset 21 closes the first ten detail rows; each later group again has five
                // detail rows followed by one total row.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = oBaseInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 06 - 10
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = oBaseInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 06 to 10 start at offset 20, one row below the total at offset 21; with
                // 50 rows that is grid rows 30 to 34.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, oBaseInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = oBaseInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = oBaseInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, oBaseInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = oBaseInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = oBaseInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, oBaseInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = oBaseInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = oBaseInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, oBaseInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = oBaseInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = oBaseInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, oBaseInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = oBaseInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // With 50 rows this total lands on row 35, between charges 10 at row 34 and tax 06
                // at row 36.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = oBaseInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Tax 06 - 10
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = oBaseInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, oBaseInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = oBaseInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = oBaseInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, oBaseInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = oBaseInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = oBaseInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, oBaseInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = oBaseInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = oBaseInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, oBaseInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = oBaseInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = oBaseInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, oBaseInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = oBaseInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Offset 9 is the total after taxes 06 to 10; with 50 rows that is row 41.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = oBaseInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 - 15
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = oBaseInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // The last charge group, 11 to 15, fills offsets 8 down to 4, that is rows 42 to
                // 46 of a 50-row grid.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, oBaseInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = oBaseInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = oBaseInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, oBaseInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = oBaseInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = oBaseInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, oBaseInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = oBaseInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = oBaseInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, oBaseInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = oBaseInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = oBaseInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, oBaseInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = oBaseInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // TotalAmt06 at offset 3 is the last total before round off and bill amount, which
                // take the final two rows.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = oBaseInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // Round off and bill amount
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = oBaseInvoice.RoundOff__IM_RndOff.ToString();
                // When the fill completes, the bill amount sits in the very last row of the grid,
                // Rows.Count - 1, regardless of how many item rows lie above the summary block.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = oBaseInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                // The message joins the form's name, this method's name taken by reflection, and
                // the exception's message and source, separated by tildes and a colon; it replaces
                // whatever LogMessage held before.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // dismisses the dialog.
                MessageBox.Show(LogMessage);

                // The exception is logged and not rethrown, so the caller carries on as if the
                // fill had finished.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion FillSetChargesAndTotal
    }
}
