    /*
     * Copies the stored charge, tax and total figures of ObjInvoice into a fixed block of 33 rows
     * at the bottom of dataGridView1. Every row is addressed by counting back from Rows.Count, so
     * the block always ends on the grid's last row. Text labels go in column 3 and amounts in
     * column 35, and each percentage is handed to ReversSetChargesPerc with the row it belongs to.
     * The block alternates subtotal rows with groups of five rows, charges and taxes in turn, and
     * ends with a round-off row and a bill amount row. Any exception is reported in a message box
     * and then written to the global log.
     */
    using System;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {
        /// <summary>
        /// Fills the summary rows from ObjInvoice. The grid must already hold at least 33 rows,
        /// because the lowest offset used is Rows.Count - 33. For example, with 40 rows the first
        /// subtotal lands in row 7 and the bill amount in row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try block covers every write, so a failure stops the fill partway. Rows written
            // before the failing line keep their new values, and the rows after it keep whatever
            // they held before.
            try
            {
                // The first subtotal row has only an amount in column 35 and no description.
                // Rows.Count is read again on every line, so the offsets only line up if the row
                // count stays the same for the whole method. If a property here were a null
                // reference, ToString would throw and the catch below would take over.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Charges 1 to 5 use rows Rows.Count - 32 to - 28, one row each. The description
                // goes in column 3 and the amount in column 35 of the same row.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage is passed as is, without ToString, together with the target row
                // index. How it is placed in the row depends on ReversSetChargesPerc.
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // The amount is written after the percentage call for the same row. Each of the
                // charge and tax rows below keeps this order: description, then percentage, then
                // amount.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // The second subtotal at Rows.Count - 27 sits between the first charge group and
                // the first tax group.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Taxes 1 to 5 use rows Rows.Count - 26 to - 22. They follow the same description,
                // percentage and amount pattern as the charge rows.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // The third subtotal sits at Rows.Count - 21, just after tax 5.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 6 to 10 use rows Rows.Count - 20 to - 16.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // The fourth subtotal sits at Rows.Count - 15, just after charge 10.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Taxes 6 to 10 use rows Rows.Count - 14 to - 10. The same pattern of three writes
                // per row still holds.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // The fifth subtotal sits at Rows.Count - 9, just after tax 10.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges 11 to 15 use rows Rows.Count - 8 to - 4, the last group of five.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // The sixth subtotal sits at Rows.Count - 3. Only the round-off and bill amount
                // rows follow it.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off value goes in the second-to-last row, with an amount only.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always takes the very last row of the grid, Rows.Count - 1.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception exception1)
            {
                // The caught exception is also the cause when the grid has fewer than 33 rows. In
                // that case a negative row index makes the indexer throw before any value is
                // written.
                Exception exception = exception1;
                // The message is built from the form's Name, the name of this method found through
                // reflection, and the exception's Message and Source. It is stored in LogMessage,
                // so the same text is used for the message box and the log entry.
                this.LogMessage = string.Concat("Err ~ ", this.Name, " ~  ", System.Reflection.MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source);
                // MessageBox.Show is modal, so the log write below only runs after the user closes
                // the box.
                MessageBox.Show(this.LogMessage);
                // The error is written to the shared log object on Program.oGlobal. The method
                // then returns normally, so the caller gets no sign that the grid was only partly
                // filled.
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
