/*
 * Copies the footer totals, charges and taxes held in ObjInvoice into a fixed block of 33 rows at
 * the bottom of dataGridView1, addressing each row by its distance from Rows.Count rather than by
 * an absolute index. Each charge or tax row gets its description in the Text column, its
 * percentage passed to ReversSetChargesPerc along with the row index, and its amount in the
 * TotalAmount column. Subtotal, round-off and bill rows get only an amount. Nothing here adds
 * rows, so the grid must already hold those 33 footer rows before this runs. Any exception is
 * shown to the user and written to the exception log.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using IxveRix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Fills the footer from Rows.Count - 33 down to Rows.Count - 1 in this order: a subtotal,
        /// five charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes,
        /// a subtotal, five charges, a subtotal, the round-off, then the bill amount. The offsets
        /// depend only on the current row count, so the item rows above the footer can grow or
        /// shrink without changing this method. The footer itself must stay exactly 33 rows.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try block covers every assignment, so an exception on any row stops the fill at
            // that row. Rows already written keep their new values, and later rows keep whatever
            // they showed before.
            try
            {
                // Worked example: with 50 rows in the grid, this line writes row 17 (50 - 33), and
                // the last assignment in the block writes row 49. With fewer than 33 rows the
                // index is negative, the grid indexer throws, and the catch below reports it
                // before anything is written.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // First charge row. The description goes into the Text column, and every value is
                // converted with ToString, so the grid cells hold strings rather than numbers.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Receives the same row index as the description and amount on either side of it.
                // It runs after the description is set and before the amount is written.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc); //Perc Charges01
                // The amount is taken as stored on ObjInvoice rather than recomputed from the
                // percentage, so the grid shows whatever pair the invoice object holds.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc); //Perc Charges02
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc); //Perc Charges03
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc); //Perc Charges04
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc); //Perc Charges05
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Second subtotal, placed right after the fifth charge. Like every subtotal row,
                // it writes only the TotalAmount column and leaves the Text cell as it was.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // First tax block, Tax01 to Tax05 at offsets 26 to 22, following the same
                // description, percentage and amount pattern as the charges.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc); //Perc Tax01
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc); //Perc Tax02
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc); //Perc Tax03
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc); //Perc Tax04
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc); //Perc Tax05
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Third subtotal, at offset 21, separates the first tax block from the second
                // charge block.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges06 to Charges10 fill offsets 20 to 16.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc); //Perc Charges06
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc); //Perc Charges07
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc); //Perc Charges08
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc); //Perc Charges09
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc); //Perc Charges10
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Fourth subtotal, at offset 15, sits ahead of the second tax block.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Tax06 to Tax10 fill offsets 14 to 10, with the same three steps per row.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc); //Perc Tax06
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc); //Perc Tax07
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc); //Perc Tax08
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc); //Perc Tax09
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc); //Perc Tax10
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Fifth subtotal, at offset 9, sits ahead of the last charge block.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges11 to Charges15 fill offsets 8 to 4. These are the last rows that carry a
                // description and a percentage.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc); //Perc Charges11
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc); //Perc Charges12
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc); //Perc Charges13
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc); //Perc Charges14
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.Text, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc); //Perc Charges15
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // Sixth and final subtotal, at offset 3.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off amount goes into the second-to-last row, between the final
                // subtotal and the bill amount.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount is written to whatever row is last. If a row were appended below
                // the footer, it would receive the bill amount, and every other footer value would
                // land one row lower than intended.
                dataGridView1[(int)GInvoiceItemGrid.enmInvoice.TotalAmount, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Builds the message from the form's Name, the running method's name taken by
                // reflection, and the exception's Message and Source, joined with ~ separators.
                // LogMessage is not a local, so this replaces whatever value it held.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the dialog. The exception is not rethrown, so the caller carries on
                // with a partly filled footer.
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
