/*
 * Copies the loaded order's charges, taxes and totals into the summary rows at the bottom of the
 * invoice grid, and totals the quantities of the bales the user has checked.
 * FillSetChargesAndTotalNew writes descriptions, percentages and amounts from ObjOrder into a
 * fixed block of 33 rows counted back from the grid's last row. fill_TransactionData asks
 * Program.ObjInvoiceDL for the quantities of each checked bale of the selected item and writes the
 * sums into the quantity and history text boxes. A change of selection in the bale list reruns it,
 * and so does the space key. Dispose releases the designer's components container and then the
 * base form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ObbeNix;
using Microsoft.VisualBasic.FileIO;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWELNEFENNew : Form
    {
        /// <summary>
        /// Every row is addressed as Rows.Count minus an offset, so the block always takes the
        /// grid's last 33 rows however many item rows sit above it. With fewer than 33 rows the
        /// index goes negative and the grid throws. The layout from the top is TotalAmt01, charges
        /// 1-5, TotalAmt02, taxes 1-5, TotalAmt03, charges 6-10, TotalAmt04, taxes 6-10,
        /// TotalAmt05, charges 11-15, TotalAmt06, round-off and bill amount. For example, in a
        /// 40-row grid TotalAmt01 lands on row 7 and the bill amount on row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // set Charges without discount
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row takes the same three steps: the description goes in column 3,
            // the row index and percentage go to ReversSetChargesPerc, and the amount goes in
            // column 35.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // set Charges With Discount and Means AmountBeforeTax
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            //set tax
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // Taxes 1-5 fill rows Count-26 to Count-22, between the TotalAmt02 and TotalAmt03
            // rows.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // set Charges with and after tax
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 6-10 fill rows Count-20 to Count-16, just after TotalAmt03.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // set Charges with Amount Before Tax after Tax 
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            //Tax 06 <-
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            // Taxes 6-10 fill rows Count-14 to Count-10, just after TotalAmt04.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // TotalAmt05 sits on row Count-9 and closes the taxes 6-10 group.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            //Tax06 ->

            //Charges 11 <-
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // Charges 11-15 fill rows Count-8 to Count-4, and TotalAmt06 follows on row Count-3.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            //Charges 11 ->

            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The grid's last row holds the bill amount and the row above it the round-off; in a
            // 40-row grid these are rows 39 and 38.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void txtOrefNo_TextChanged(object sender, EventArgs e)
        {

        }


        private void txtNoOfBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text box goes by reference together with the key event, so KeyPressValidation
            // decides whether the typed character is accepted.
            KeyPressValidation(ref txtNoOfBale, e);
        }

        private void lstBaleNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change of selection in the bale list recomputes the bale totals.
            fill_TransactionData();
        }

        private void frm_GotFocus(object sender, EventArgs e)
        {
            // Each time the form gains focus, the customer selection is reset to id 0 with this
            // text, which overwrites any customer picked before.
            alstCustomer.SelId = 0; alstCustomer.SelText = "Sample Customer";
        }

        /// <summary>
        /// Sums quantities over the checked bales of the selected item. The bale-level sums come
        /// from each list item's Text3 (booked) and Value3 (after). The other sums come from
        /// Read_QtyPerBale's two outputs. Each result goes to a text box.
        /// </summary>
        public void fill_TransactionData()
        {
            double BookedQty = 0;
            double AfterQty = 0;
            double RemainingQty = 0;
            double RetBookedQty = 0;
            double RetAfterQty = 0;

            // These resets only stay visible if the loop throws, for example on a bad Text3;
            // otherwise the lines after the loop overwrite them.
            txtMeterQty.Text = "0";
            txtHistory.Text = "";
            txtPcsHistory.Text = "";
            for (int i = 0; i < lstBaleNo.Items.Count; i++)
            {
                // Unchecked bales are skipped, so only checked ones count toward any total.
                if (lstBaleNo.GetItemChecked(i) == false) continue;
                // The per-bale outputs are zeroed on every pass, so a bale that Read_QtyPerBale
                // leaves unset adds 0 and does not repeat the previous bale's figures.
                double AllRetBookedQty = 0;
                double AllRetAfterQty = 0;
                // The lookup is keyed by the selected item's id and the bale's display text. The
                // booked figure it returns is then stored back on the list item as Value4.
                Program.ObjInvoiceDL.Read_QtyPerBale((long)alstItem.SelId, ((Weldano.AmisysItem)lstBaleNo.Items[i]).Text.ToString(), ref AllRetBookedQty, ref AllRetAfterQty);
                ((Weldano.AmisysItem)lstBaleNo.Items[i]).Value4 = AllRetBookedQty;
                // Running totals of the looked-up booked and after quantities, later shown in
                // txtPcs and txtPcsHistory.
                RetBookedQty = RetBookedQty + AllRetBookedQty; RetAfterQty = RetAfterQty + AllRetAfterQty;
                // double.Parse throws FormatException on empty or non-numeric Text3, which stops
                // the whole recalculation partway through.
                BookedQty = BookedQty + double.Parse(((Weldano.AmisysItem)lstBaleNo.Items[i]).Text3.ToString());
                AfterQty = AfterQty + ((Weldano.AmisysItem)lstBaleNo.Items[i]).Value3;
                // Recomputed on each pass, so after the loop it equals total after minus total
                // booked, and it stays 0 when nothing is checked. Example: bales with Value3 100
                // and 50 and Text3 30 and 20 give AfterQty 150, BookedQty 50 and RemainingQty 100.
                RemainingQty = AfterQty - BookedQty;
            }
            txtNoOfBale.Text = lstBaleNo.CheckedItems.Count.ToString();
            txtMeterQty.Text = AfterQty.ToString();
            txtPcs.Text = RetBookedQty.ToString();
            // Shown as booked-after=difference; booked 12 and after 5 give "12-5=7".
            txtPcsHistory.Text = RetBookedQty.ToString() + "-" + double.Parse(RetAfterQty.ToString()) + "=" + (RetBookedQty - RetAfterQty).ToString();
            // Shown as after-booked=remaining; the example above gives "150-50=100".
            txtHistory.Text = AfterQty.ToString() + "-" + double.Parse(BookedQty.ToString()) + "=" + RemainingQty.ToString();
        }

        private void lstBaleNo_Click(object sender, EventArgs e)
        {
        }

        private void lstBaleNo_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }

        private void lstBaleNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the space key reruns the totals; other keys leave them as they are.
            if (e.KeyChar == ' ')
                fill_TransactionData();
        }

        private void lstBaleNo_CursorChanged(object sender, EventArgs e)
        {
        }

        private void txtBales_TextChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, and only if the designer
            // created it; the base form is disposed in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
