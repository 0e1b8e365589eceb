/*
 * Copies the invoice's stored summary figures from ObjInvoice into the last 33 rows of
 * dataGridView1, addressing each row by its offset from the final row rather than by an absolute
 * index. Running subtotals alternate with groups of five charges or five taxes, and the round-off
 * and bill amount come last. For each charge or tax row, the description goes in column 3, the
 * percentage goes through ReversSetChargesPerc with that row's index, and the amount goes in
 * column 35. Any exception stops the fill, then the message is shown and logged.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ObbeNix;
using ABM6_Utilites;
using Weldano;

namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : Form
    {
        /// <summary>
        /// Needs the grid to already hold at least 33 rows at the bottom. Rows.Count is read again
        /// on every line, so rows must not be added or removed during the fill, or later writes
        /// would land on different rows.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // With fewer than 33 rows the first index goes negative and the indexer throws; the
            // catch below then reports it and nothing is written. An exception partway through
            // leaves the rows written before it holding new values and the later rows holding old
            // ones.
            try
            {
                // Offset 32 is the topmost footer row, so it holds the first subtotal. For
                // example, with 40 rows, 40 - 1 - 32 = 7, so this method writes rows 7 through 39.
                // Subtotal rows only set column 35 and leave column 3 as it was.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 32].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Charges 1 to 5 take offsets 31 down to 27, one row each. ToString() is called
                // directly on each value, so a null description throws here and ends the whole
                // fill.
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 31].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage is handed to ReversSetChargesPerc together with the same row
                // index, instead of being written to a cell here. The description and amount on
                // either side of it use that same row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 31, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Column 35 is the amount column for every row this method touches, including
                // subtotals, round-off and bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 31].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 30].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 30, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 30].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 29].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 29, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 29].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 28].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 28, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 28].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 27].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 27, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 27].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal sits directly after charge 5, at offset 26.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 26].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Taxes 1 to 5 take offsets 25 down to 21 and follow the same description,
                // percentage and amount pattern as the charges.
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 25].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 25, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 25].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 24].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 24, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 24].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                // The description for tax 3 is read from Tax03Des__IM_Tax03Desc, unlike the
                // DescDesc-style names used for the other taxes.
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 23].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 23, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 23].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 22].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 22, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 22].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 21].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 21, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 21].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The third subtotal follows tax 5 at offset 20.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 20].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 take offsets 19 down to 15.
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 19].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 19, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 19].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 18].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 18, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 18].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 17].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 17, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 17].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 16].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 16, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 16].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 15].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 15, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 15].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal follows charge 10 at offset 14.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 14].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6 to 10 take offsets 13 down to 9. Their description properties start with
                // a lowercase "tax", while their percentage and amount properties use "Tax".
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 13].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 13, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 13].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 12].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 12, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 12].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 11].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 11, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 11].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 10].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 10, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 10].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 9].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 9, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 9].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal follows tax 10 at offset 8.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 8].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 take offsets 7 down to 3, which is the last charge group before
                // the closing rows.
                dataGridView1[3, dataGridView1.Rows.Count - 1 - 7].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 7, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 7].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 6].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 6, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 6].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 5].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 5, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 5].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 4].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 4, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 4].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1 - 3].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 1 - 3, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 3].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The sixth and last subtotal sits at offset 2, just above the round-off row.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 2].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off value goes in the second-to-last row, with no description or
                // percentage written.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 1].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // Offset 0 is the final grid row, so the bill amount always lands on the very last
                // row however many item rows sit above the footer.
                dataGridView1[35, dataGridView1.Rows.Count - 1 - 0].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message is built from the form's Name, the name of the running method found
                // through reflection, and the exception's message and source. This lets the log
                // entry identify where the failure happened without a hard-coded string.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log write below runs only after the user closes
                // it.
                MessageBox.Show(LogMessage);
                // The exception is not rethrown. Callers get no signal that the fill failed, apart
                // from the message shown and the log entry.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
