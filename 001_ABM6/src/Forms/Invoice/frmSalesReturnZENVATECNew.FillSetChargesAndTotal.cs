/*
 * Copies a stored invoice's charges, taxes, running totals, round-off and bill amount into the
 * bottom 33 rows of dataGridView1, counted back from the grid's last row. The rows form a fixed
 * block: a subtotal row, then five charge rows, a subtotal, five tax rows, and so on through six
 * subtotals, followed by a round-off row and a final bill row. Each charge or tax row gets its
 * account id in column 4 and its description in column 3. It then passes through
 * ReversSetChargesPerc with its percentage and gets its amount in column 35. ObjInvoice must be
 * loaded and the grid built before the call. The first charge row may be overridden by a
 * sales-return amount read through Program.ObjInvoiceDL for GvId, which also sets
 * ObjInvoice.SrFlag.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; it reads ObjInvoice and GvId and writes grid
        /// cells and ObjInvoice.SrFlag. Every row index is Rows.Count minus a fixed offset, so the
        /// block always sits at the end of the grid whatever item rows come above it. With 40 rows,
        /// the first subtotal lands on index 7 and the bill amount on index 39. With exactly 33
        /// rows, the block fills the grid from index 0.
        /// </summary>
        private void FillSetChargesAndTotal()        
        {
            // Any exception stops filling at the row where it happens. Rows already written keep
            // their new values, later rows keep their old ones, and the error message is shown. A null
            // description or account id on the invoice, or a grid with fewer than 33 rows, ends
            // the fill this way.
            try
            {

                // The first subtotal sits at Count-33, the topmost row of the block, and only
                // column 35 is filled. Values are stored as strings from ToString(), so numbers
                // take the current culture's format.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Charge rows 1 to 5 occupy Count-32 through Count-28, one row per charge, in the
                // same column order each time.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc receives the row index and the stored percentage. Column 35
                // is assigned on the next line, after this call, so when the row is done that cell
                // holds the invoice's stored amount, whatever the call did to it.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // This assignment happens before the sales-return check below, so that check can
                // still replace it.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                // The lookup runs once per fill, keyed on GvId. Its result affects only the first
                // charge row and SrFlag.
                Double MaYAmt = Program.ObjInvoiceDL.Get_SalesReturnAmt(GvId);
                // A zero or negative result leaves the first charge row as written from the
                // invoice and SrFlag unchanged.
                if (MaYAmt > 0)
                {
                    // The override applies only when the invoice has no amount of its own for the
                    // first charge. For example, Charges01Amt 0 with a lookup of 12.5 puts "12.5"
                    // in columns 34 and 35. Charges01Amt 8 with the same lookup keeps "8" in
                    // column 35 and leaves column 34 alone.
                    if (ObjInvoice.Charges01Amt__IM_Charges01Amt == 0)
                    {
                        // Column 34 is written only here in this method, so it holds the lookup
                        // value only in the override case.
                        dataGridView1[34, dataGridView1.Rows.Count - 32].Value = MaYAmt.ToString();
                        dataGridView1[35, dataGridView1.Rows.Count - 32].Value = MaYAmt.ToString();
                    }
                    // Set whenever the lookup is positive, even when the invoice's own first
                    // charge amount was kept.
                    ObjInvoice.SrFlag = "T";
                }
                // Charges 2 to 5 follow the same pattern with no override step.
                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal at Count-27 closes the first charge group; like every
                // subtotal row, it gets only column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows 1 to 5 occupy Count-26 through Count-22, filled the same way as charge
                // rows.
                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The third subtotal at Count-21 sits between the first tax group and the second
                // charge group.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 occupy Count-20 through Count-16.
                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal at Count-15 follows the second charge group.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6 to 10 occupy Count-14 through Count-10.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal at Count-9 is followed directly by charges 11 to 15 at
                // Count-8 through Count-4.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The sixth and last subtotal sits at Count-3, just above the round-off row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row at Count-2 gets an account id and an amount but no description
                // or percentage step.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount goes in the grid's last row, the only cell the fill writes
                // there.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown. The method then returns normally, so the
                // caller cannot tell whether the fill finished.
                MessageBox.Show(ex.Message);
            }

        }
    }
}
