/*
 * Drives the invoice item grid on this form. Double-clicking an item row loads it into the entry
 * controls and puts the form into edit mode by setting Flag to "E". That flag blocks row deletion.
 * Calculate works back from the amount in column 13 to a pre-GST rate, then builds the CGST, SGST
 * and IGST amounts and the line total. FillSetChargesAndTotalNew writes ObjOrder's charges, taxes
 * and totals into a fixed block of rows at the bottom of the grid. Cell edits and row deletions
 * rerun the grid-wide GST calculation only while blnGridChanged is true. Rows whose column 10
 * holds "I" are item rows, and most handlers act only on those.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ObbeNix;
using ABM6_Challan.Defination;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {

        /// <summary>
        /// Looks up the invoice number for the typed number and copies it into the invoice and bale
        /// fields. The parsed number itself goes into the challan field.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                Int32 deletChallan=0;
                // An empty box leaves deletChallan at 0, so the lookup still runs, with 0, and the
                // challan field shows "0".
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number, or is outside the Int32 range, throws here.
                    // The catch then shows and logs the error, and the three fields keep their
                    // earlier values.
                    deletChallan = Convert.ToInt32(txtInvNo.Text);
                }


                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(deletChallan);
                this.txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                this.txtChallanNo.Text = deletChallan.ToString();

            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the method name, the exception message
                // and its source. The same text is shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the grid's current item row into the group, item, design, quantity, rate, HSN,
        /// discount and GST entry controls. It then marks the form as editing that row.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dw = new DataGridViewRow();
                // If the grid has no current row, dw is null and dw.Index throws. The catch shows
                // that as an error message.
                dw = this.dataGridView1.CurrentRow;
                // Column 10 holds the row-type marker. Only rows marked "I" are item rows that can
                // be loaded, so charge, tax and total rows are ignored.
                if (dataGridView1[10, dw.Index].Value != null)
                {
                    if (dataGridView1[10, dw.Index].Value.ToString() != "")
                    {

                        if (dataGridView1[10, dw.Index].Value.ToString() == "I")
                        {
                            // Stores the row index in IntRow so a later save can write back into
                            // the same row.
                            this.IntRow = dw.Index;

                            // int.Parse throws if the group id cell is empty or not numeric. In
                            // that case nothing after this line is loaded.
                            this.GrpId = int.Parse(this.dataGridView1[2, dw.Index].Value.ToString());
                            string grpname = this.dataGridView1[3, dw.Index].Value.ToString();
                            this.cmbGroup.Text = grpname.ToString();
                            // The group is set on alstItem before the item name and id, matching
                            // the order the item list is filtered in.
                            this.alstItem.SelGroup = grpname.ToString();
                            this.alstItem.SelGroupId = this.GrpId;

                            int ItemId = int.Parse(this.dataGridView1[4, dw.Index].Value.ToString());
                            string ItemName = this.dataGridView1[5, dw.Index].Value.ToString();

                            this.alstItem.SelText = ItemName.ToString();
                            this.alstItem.SelId = ItemId;


                            this.txtDesign.Text = this.dataGridView1[7, dw.Index].Value.ToString();
                            // Columns 21, 23, 28, 29 and 30 are read without a null check. A null
                            // cell in any of them throws and stops the load partway.
                            txtItemRemarks.Text = this.dataGridView1[21, dw.Index].Value.ToString();
                            txtTrnasBaleNo.Text = this.dataGridView1[23, dw.Index].Value.ToString();

                            this.txtPcs.Text = this.dataGridView1[28, dw.Index].Value.ToString();
                            this.txtMtrs.Text = this.dataGridView1[29, dw.Index].Value.ToString();
                            this.txtRate1.Text = this.dataGridView1[30, dw.Index].Value.ToString();

                            this.txtRD.Text = this.dataGridView1[32, dw.Index].Value.ToString();
                            // Column 31 holds the unit code. "P" selects PCS, and any other value,
                            // including an empty string, selects MTRS.
                            if (this.dataGridView1[31, dw.Index].Value.ToString() == "P")
                            {
                                this.cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                this.cmbPCSMtrs.Text = "MTRS";
                            }

                            this.txtRate.Text = this.dataGridView1[34, dw.Index].Value.ToString();


                            // The HSN id and text are set only when their cells are non-empty.
                            // Otherwise the HSN selector keeps whatever the previous row or entry
                            // left in it.
                            if (this.dataGridView1[12, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[12, dw.Index].Value.ToString() != "")
                                {
                                    this.alstHSNCode.SelId = long.Parse(this.dataGridView1[12, dw.Index].Value.ToString());
                                }
                            }
                            if (this.dataGridView1[11, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[11, dw.Index].Value.ToString() != "")
                                {
                                    this.alstHSNCode.SelText = this.dataGridView1[11, dw.Index].Value.ToString();
                                }
                            }


                            // The discount and the three GST percentages follow the same rule. An
                            // empty or null cell leaves the text box with its previous value
                            // instead of clearing it.
                            if (this.dataGridView1[40, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[40, dw.Index].Value.ToString() != "")
                                {
                                    this.txtDiscper.Text = this.dataGridView1[40, dw.Index].Value.ToString();
                                }
                            }

                            if (this.dataGridView1[46, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[46, dw.Index].Value.ToString() != "")
                                {
                                    this.txtcgstper.Text = this.dataGridView1[46, dw.Index].Value.ToString();
                                }
                            }
                            if (this.dataGridView1[48, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[48, dw.Index].Value.ToString() != "")
                                {
                                    this.txtsgstper.Text = this.dataGridView1[48, dw.Index].Value.ToString();
                                }
                            }
                            if (this.dataGridView1[50, dw.Index].Value != null)
                            {
                                if (this.dataGridView1[50, dw.Index].Value.ToString() != "")
                                {
                                    this.txtIgstPer.Text = this.dataGridView1[50, dw.Index].Value.ToString();
                                }
                            }

                            // "E" marks an edit in progress. dataGridView1_UserDeletingRow refuses
                            // every row deletion while Flag holds this value.
                            this.Flag = "E";


                        }//end if Prefix value 'I'


                    }//end prefix check

                }//end if for prefix

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the double-clicked row for editing. The loading itself is done by
        /// Fill_Controls_From_GridView.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes to "Edit" before the row is checked. A double-click on a
                // non-item row still relabels the button, but loads nothing and leaves Flag
                // unchanged.
                this.btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler has no body, so the event it is wired to has no effect here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// This handler has no body, so editing the challan number triggers nothing in this file.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the last 33 grid rows with ObjOrder's values. Column 3 gets each description and
        /// column 35 each amount. From the top, the block is: a subtotal, five charges, a subtotal,
        /// five taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, five charges,
        /// a subtotal, the round-off and the bill amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows are counted back from the end. With 40 rows, Count - 33 is 7, so row 7 gets
            // TotalAmt01 and rows 0–6 are left to items. A grid with fewer than 33 rows gives a
            // negative index, which throws.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Passes the row index and the stored percentage to ReversSetChargesPerc for this
            // charge row. The description and amount cells on either side are written here
            // directly.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // This subtotal row sits between the first five charges and the first five taxes. Only
            // its amount cell is written, not a description.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();


            // This subtotal follows the first five taxes and comes before charges 6–10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // This subtotal follows charges 6–10 and comes before taxes 6–10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // This subtotal follows taxes 6–10 and comes before the last five charges, 11–15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows hold the final subtotal, the round-off and the bill amount. That
            // puts the bill amount in column 35 of the grid's last row.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Works out one item row's pre-GST rate, GST amounts and line total from its GST-inclusive
        /// amount in column 13. Rows not marked "I" in column 10 are skipped.
        /// </summary>
        public void Calculate(int rowindex)
        {
            // This Method is used for rate and GST calculation 
            try
            {
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // Turning blnGridChanged off first makes dataGridView1_CellValueChanged
                        // ignore the cell writes below. Without it, each write would rerun the
                        // grid-wide recalculation.
                        blnGridChanged = false;
                        double dblqty = 0;
                        double dblrate = 0;
                        double dblTaxableAmt = 0;
                        double dblCGSTAmt = 0;
                        double dblSGSTAmt = 0;
                        double dblIGSTAmt = 0;
                        double dblCGSTPercent = 0;
                        double dblCGSTRate = 0;
                        double dblSGSTPercent = 0;
                        double dblSGSTRate = 0;
                        double dblIGSTPercent = 0;
                        double dblIGSTRate = 0;
                        double dblGSTAmt = 0;
                        double dblTotalAmom = 0;

                        if (dataGridView1[28, rowindex].Value != null)
                        {
                            if (dataGridView1[28, rowindex].Value.ToString() != "")
                            {
                                dblqty = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                                // A quantity of 0 is written back to the cell as "1". The local
                                // dblqty stays 0, so the taxable amount computed below uses 0.
                                if (dblqty == 0)
                                {
                                    dataGridView1[28, rowindex].Value = "1";
                                }
                            }
                        }

                        double dblBamount = 0;



                        // Column 13 holds the amount including GST. An empty or null cell leaves
                        // it at 0, and every amount below then comes out as 0.
                        if (dataGridView1[13, rowindex].Value != null)
                        {
                            if (dataGridView1[13, rowindex].Value.ToString() != "")
                            {
                                dblBamount = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                            }
                        }

                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                dblCGSTPercent = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                dblSGSTPercent = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[50, rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                dblIGSTPercent = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }


                        dblCGSTRate = dblCGSTPercent / 100;
                        dblSGSTRate = dblSGSTPercent / 100;
                        dblIGSTRate = dblIGSTPercent / 100;

                        // The divisor is 1 plus all three GST rates. With CGST 6% and SGST 6% it
                        // is 1.12, so an amount of 112 gives a rate of 100.
                        double dblGVDenominator = dblCGSTRate + dblSGSTRate + dblIGSTRate + 1;

                        // rate = mrp / (1+cgst+sgst+igst)
                        dblrate = dblBamount / dblGVDenominator;
                        // Only the displayed rate is rounded. The taxable amount uses the
                        // unrounded rate. For example, 100 / 1.18 shows as 84.75, but 3 units give
                        // a taxable amount of 254.24 rather than 254.25.
                        dataGridView1[34, rowindex].Value = System.Math.Round(dblrate, 2, MidpointRounding.AwayFromZero).ToString();

                        // The taxable amount is quantity times rate, rounded to 2 places with
                        // halves away from zero. For example, 2 × 100 gives 200.
                        dblTaxableAmt = System.Math.Round(dblqty * dblrate, 2, MidpointRounding.AwayFromZero);

                        // This reads the same CGST cell as before. Nothing has written to column
                        // 46 since then, so the percentage is unchanged.
                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                dblCGSTPercent = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }


                        // Each GST amount is rounded on its own before they are added together. At
                        // 6% of 200, CGST is 12.00.
                        dblCGSTAmt = dblTaxableAmt * dblCGSTPercent / 100;
                        dblCGSTAmt = System.Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();

                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                dblSGSTPercent = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }

                        // SGST follows the same rule as CGST. At 6% of 200, it is 12.00 and is
                        // written to column 49.
                        dblSGSTAmt = dblTaxableAmt * dblSGSTPercent / 100;
                        dblSGSTAmt = System.Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();



                        if (dataGridView1[50, rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                dblIGSTPercent = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }



                        dblIGSTAmt = dblTaxableAmt * dblIGSTPercent / 100;
                        dblIGSTAmt = System.Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[50, rowindex].Value = dblIGSTAmt.ToString();




                        // With CGST 12 and SGST 12 on a taxable amount of 200, the GST total is 24
                        // and the line total is 224. These go to columns 52 and 55.
                        dblGSTAmt = (dblCGSTAmt + dblSGSTAmt + dblIGSTAmt);
                        dblGSTAmt = System.Math.Round(dblGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dblTotalAmom = (dblTaxableAmt + dblGSTAmt);
                        dblTotalAmom = System.Math.Round(dblTotalAmom, 2, MidpointRounding.AwayFromZero);

                        dataGridView1[52, rowindex].Value = dblGSTAmt.ToString();
                        dataGridView1[55, rowindex].Value = dblTotalAmom.ToString();
                       
                        // Turns grid-change handling back on once every computed cell has been
                        // written.
                        blnGridChanged = true;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reruns the grid-wide GST calculation after any cell edit. It then copies the last row's
        /// quantity and total cells into the summary text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // This stays off while Calculate writes cells, so those writes do not start a
                // recalculation of their own.
                if (blnGridChanged == true)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // The bale count is handed to AmiGridView before the calculation.
                        // Non-numeric text throws here and skips the recalculation.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // The grid is passed by reference, and the calculation reads and writes its
                    // cells directly.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int ttlrows = dataGridView1.Rows.Count;
                    // The last row is read as the totals row. If either cell is null, ToString
                    // throws and the catch reports it.
                    txtP.Text = dataGridView1[28, ttlrows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, ttlrows - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a row the user is deleting may be removed. While an edit is open, or for
        /// any row not marked "I", the deletion is cancelled and the row kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Flag is "E" after an item row has been loaded for editing. Deleting rows then
                // could break the link between IntRow and the row being edited.
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Cancelling alone is not relied on to keep the row shown, so it is made
                    // visible again explicitly.
                    e.Row.Visible = true;
                    return;
                }

                int IntRow = e.Row.Index;
                string slectvalue = "";

                // Only item rows can be deleted. Charge, tax and total rows are protected by the
                // else branch below.
                if (this.dataGridView1[10, IntRow].Value.ToString() == "I")
                {
                    slectvalue = "T";
                }

                if (slectvalue == "T")
                {
                    // What gets logged is the current cell's formatted text. That is whatever
                    // column has focus, not necessarily the item name.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());

                    Delete_RowFrom_ItemGridView(sender, e);


                }
                else
                {
                    // Any row that is not an item row is kept in place and stays visible.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation before an item row is deleted. "No" cancels the deletion, and
        /// "Yes" reruns the GST calculation while the row is still in the grid.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:

                        // This runs before the row is actually removed.
                        // dataGridView1_UserDeletedRow recalculates again once the row is gone.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }

                        break;
                    case DialogResult.No:

                        // Setting Cancel tells the grid to keep the row. The check below is then
                        // always true, so the row is also made visible again.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Writes each item row's grid index into column 0 as its sequence number. Rows of other
        /// types are left unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                long num_rows = this.dataGridView1.Rows.Count;

                // The row count is read once before the loop. A null marker cell in column 10
                // throws, and numbering stops at that row.
                for (int loop = 0; loop < num_rows; loop++)
                {
                    if (this.dataGridView1[10, loop].Value.ToString() == "I")
                    {
                        // The number is the row's own index, not a running count. Item rows at 0,
                        // 1 and 3 with a charge row at 2 are numbered 0, 1 and 3.
                        this.dataGridView1[0, loop].Value = loop;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after a row has been removed from the grid, so both calls see the grid without it.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                // Totals are recalculated first and the item rows renumbered second. Gaps left by
                // the deleted row are closed as each remaining item takes its new index.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }




    }
}
