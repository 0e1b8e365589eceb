/*
 * Drives the line-item grid of an invoice form. It loads a chosen item row back into the entry
 * controls, recomputes tax amounts on a row, writes the stored charges, taxes and totals into the
 * bottom rows of the grid, and guards, confirms and follows up row deletion. A value of "I" in
 * column 10 marks the rows that editing, per-row calculation, deletion and sequence numbering act
 * on; other rows are refused or skipped. The shared flag blnGridChanged gates the grid-wide
 * recalculation in the CellValueChanged handler, so Calculate clears it while writing cells and
 * sets it back afterwards. Loading a row for editing sets Flag to "E", and while it holds that
 * value every user deletion is cancelled.
 */
namespace ABM_6.Forms.GInvoice
{
    using System;
    using System.Windows.Forms;
    using Weldano;
    using ClassLibrary1;

    public partial class frmGInvoiceDressNew : Form
    {
        /// <summary>
        /// Closes the form, asking first only when the company INI value CloseWindowProbing in
        /// section Common reads "T". Any other value closes the form at once, and answering No
        /// leaves it open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown in a message box and then written to the exception log,
                // and the same three steps end most handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the invoice, bale and challan numbers whenever the typed invoice number
        /// changes. Empty text counts as 0, so clearing the box still calls GetInvoiceNumber with
        /// 0. Text that is not a whole number makes Convert.ToInt32 throw; the catch reports it and
        /// leaves all three boxes unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invno = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    invno = Convert.ToInt32(txtInvNo.Text);
                }
                // The bale number below copies this looked-up text, not the raw number typed into
                // txtInvNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);

                // The bale number mirrors the invoice number only when the SalesGInvoiceNew/BaleNo
                // INI value reads "T". Otherwise txtBaleNo keeps whatever it held.
                string StrBaleNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, @"SalesGInvoiceNew", @"BaleNo", "T");
                if (StrBaleNo == "T")
                {
                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                }

                // The challan number is the parsed integer, not the typed text, so leading zeros
                // drop out: "0042" gives challan "42", and an empty box gives "0".
                txtChallanNo.Text = invno.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the grid's current row back into the entry controls so the item can be edited. It
        /// acts only when column 10 of that row reads "I"; any other or empty marker leaves the
        /// controls and Flag untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr;
                dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow is null when no row is current, which makes dr.Index throw and lands
                // in the catch.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // IntRow is set before any other cell is read. A failure further down
                        // therefore still leaves it pointing at this row, while Flag stays
                        // unchanged.
                        IntRow = dr.Index;

                        // Columns 2 to 5, 7, 16, 21, 28, 29, 31 and 34 are read without a null
                        // check, so an empty cell in any of them throws. int.Parse also throws on
                        // a non-numeric id. In both cases the catch reports the error after the
                        // controls filled so far have already changed.
                        GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        String itemDesc = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = itemDesc.ToString();
                        alstItem.SelGroup = itemDesc.ToString();
                        alstItem.SelGroupId = GrpId;

                        int sizeId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        String sizeDesc = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = sizeDesc.ToString();
                        alstItem.SelId = sizeId;

                        txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();

                        // An empty stock cell sets the combo to "Y". The godown combo below
                        // instead keeps its previous text when its cell is empty.
                        if (dataGridView1[8, dr.Index].Value != null && dataGridView1[8, dr.Index].Value.ToString() != "")
                        {
                            cmbStock.Text = dataGridView1[8, dr.Index].Value.ToString();
                        }
                        else
                        {
                            cmbStock.Text = "Y";
                        }

                        txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();

                        txtTrnasBaleNo.Text = dataGridView1[16, dr.Index].Value.ToString();

                        if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                        {
                            cmbGoDown.Text = dataGridView1[17, dr.Index].Value.ToString();
                        }

                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                        // Column 31 holds the unit code: exactly "P" selects PCS, and any other
                        // value, including an empty string, selects MTRS.
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                        // The HSN id and text, discount and the three GST percentages are copied
                        // only when present. An empty cell leaves the control showing its prior
                        // value.
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }

                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }

                        // Discount
                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();

                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();

                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();

                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();

                        // Flag "E" puts the form into edit mode, and dataGridView1_UserDeletingRow
                        // refuses every deletion while it holds this value.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button is relabelled "Edit" before the row is loaded. It therefore reads
                // "Edit" even when the current row is not an item row and nothing is loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes ObjOrder's charges, taxes and running totals into the last 33 grid rows, counting
        /// back from Rows.Count, so the grid must already end with them in this order: total 1,
        /// five charges, total 2, five taxes, total 3, five charges, total 4, five taxes, total 5,
        /// five charges, gross total, round off, then bill amount last. Column 3 gets each
        /// description and column 35 each amount; total rows get only column 35. With no try/catch,
        /// fewer than 33 rows makes a negative index throw to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            #region Charges & Tax

            //Total Amt 1
            this.dataGridView1[35, dataGridView1.Rows.Count - 33].Value = this.ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            //Charges Desc1
            this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge or tax row also passes its own row index and percentage to
            // ReversSetChargesPerc, between writing the description and the amount.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            //Charges Amt 1
            this.dataGridView1[35, dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            //Charges Desc2
            this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            //Charges Amt 2
            this.dataGridView1[35, dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            //Charges Desc3
            this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            //Charges Amt 3
            this.dataGridView1[35, dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            //Charges Desc4
            this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            //Charges Amt 4
            this.dataGridView1[35, dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            //Charges Desc5
            this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            //Charges Amt 5
            this.dataGridView1[35, dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            //Total Amt 2
            this.dataGridView1[35, dataGridView1.Rows.Count - 27].Value = this.ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            //Tax Desc1
            this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            //Tax Amt1
            this.dataGridView1[35, dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            //Tax Desc2
            this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            //Tax Amt2
            this.dataGridView1[35, dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            //Tax Desc3
            this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            //Tax Amt3
            this.dataGridView1[35, dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            //Tax Desc4
            this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            //Tax Amt4
            this.dataGridView1[35, dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            //Tax Desc5
            this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            //Tax Amt5
            this.dataGridView1[35, dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            //Total Amt 3
            this.dataGridView1[35, dataGridView1.Rows.Count - 21].Value = this.ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            //Charges Desc6
            this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            //Charges Amt 6
            this.dataGridView1[35, dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            //Charges Desc7
            this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            //Charges Amt 7
            this.dataGridView1[35, dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            //Charges Desc8
            this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            //Charges Amt 8
            this.dataGridView1[35, dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            //Charges Desc9
            this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            //Charges Amt 9
            this.dataGridView1[35, dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            //Charges Desc10
            this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            //Charges Amt 10
            this.dataGridView1[35, dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            //Total Amt 4
            this.dataGridView1[35, dataGridView1.Rows.Count - 15].Value = this.ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            //Tax Desc6
            this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = this.ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            //Tax Amt6
            this.dataGridView1[35, dataGridView1.Rows.Count - 14].Value = this.ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            //Tax Desc7
            this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = this.ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            //Tax Amt7
            this.dataGridView1[35, dataGridView1.Rows.Count - 13].Value = this.ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            //Tax Desc8
            this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = this.ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            //Tax Amt8
            this.dataGridView1[35, dataGridView1.Rows.Count - 12].Value = this.ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            //Tax Desc9
            this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = this.ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            //Tax Amt9
            this.dataGridView1[35, dataGridView1.Rows.Count - 11].Value = this.ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            //Tax Desc10
            this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = this.ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            //Tax Amt10
            this.dataGridView1[35, dataGridView1.Rows.Count - 10].Value = this.ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            //Total Amt 5
            this.dataGridView1[35, dataGridView1.Rows.Count - 9].Value = this.ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            //Charges Desc11
            this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            //Charges Amt 11
            this.dataGridView1[35, dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            //Charges Desc12
            this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            //Charges Amt 12
            this.dataGridView1[35, dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            //Charges Desc13
            this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            //Charges Amt 13
            this.dataGridView1[35, dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            //Charges Desc14
            this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            //Charges Amt 14
            this.dataGridView1[35, dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            //Charges Desc15
            this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            //Charges Amt 15
            this.dataGridView1[35, dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            //Total Amt 6 - Gross Total
            this.dataGridView1[35, dataGridView1.Rows.Count - 3].Value = this.ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            //Round Off
            this.dataGridView1[35, dataGridView1.Rows.Count - 2].Value = this.ObjOrder.RoundOff__IM_RndOff.ToString();
            //Bill Amt
            this.dataGridView1[35, dataGridView1.Rows.Count - 1].Value = this.ObjOrder.BillAmt__IM_BillAmt.ToString();

            #endregion
        }

        /// <summary>
        /// Works a tax-inclusive amount back into rate, taxable value and GST amounts for one item
        /// row. Column 13 is read as the amount including tax, and dividing it by 1 plus the summed
        /// GST fractions gives the rate stored in column 34. Quantity times that rate, rounded to 2
        /// places, is the taxable amount on which each GST amount is computed. Rows whose column 10
        /// is null or not "I" are left untouched.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (this.dataGridView1[10, rowindex].Value != null)
                {
                    if (this.dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // Writing cells raises CellValueChanged for each one. Clearing
                        // blnGridChanged first keeps that handler from running the grid-wide
                        // recalculation on a half-updated row.
                        blnGridChanged = false;
                        double qty = 0, rate = 0, amt = 0;
                        double IgstPer = 0, CgstPer = 0, SgstPer = 0;
                        double Igstamt = 0, CgstAmt = 0, SgstAmt = 0;
                        double TaxAmt = 0;
                        double Amount = 0;

                        //Pcs/Qty
                        if (this.dataGridView1[28, rowindex].Value != null && this.dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            // A quantity of zero puts "1" into the cell, and the local qty used
                            // below becomes 1 as well.
                            qty = System.Convert.ToDouble(this.dataGridView1[28, rowindex].Value.ToString());
                            if (qty == 0)
                            {
                                this.dataGridView1[28, rowindex].Value = "1";
                                qty = 1;
                            }
                        }

                        // Net Amount 
                        double netAmt = 0, PerCGSTAmt = 0, perSGSTAmt = 0,perIGSTAmt = 0,TaxPer=0;

                        // An empty amount cell leaves netAmt at 0, which makes the rate, taxable
                        // amount and every tax amount 0. An empty quantity cell likewise keeps qty
                        // at 0 and zeroes amt.
                        if (this.dataGridView1[13, rowindex].Value != null && this.dataGridView1[13, rowindex].Value.ToString() != "")
                        {
                            netAmt = System.Convert.ToDouble(this.dataGridView1[13, rowindex].Value.ToString()); // Amount of Grid Column
                        }

                        if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
                        {
                            PerCGSTAmt = System.Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());

                        }

                        if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            perSGSTAmt = System.Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
                        }

                        if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            perIGSTAmt = System.Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
                        }


                        // Worked example: CGST 9, SGST 9 and IGST 0 give TaxPer = 0.09 + 0.09 + 0
                        // + 1 = 1.18, so an amount of 1180 gives a rate of 1000.00.
                        TaxPer = ((PerCGSTAmt / 100) + (perSGSTAmt / 100) + (perIGSTAmt / 100)) + 1;    // Total Tax Percentage
                        
                        

                        //G/Amount Includeing Tax   ( netAmt / TaxPer ) 
                        rate = (netAmt / TaxPer);  // Amount / Tax Percentage
                        // Only the stored text is rounded; the unrounded rate is what is
                        // multiplied by qty. For example, a rate of 333.333… shows as 333.33,
                        // while qty 3 gives amt 1000.00 rather than 999.99.
                        this.dataGridView1[34, rowindex].Value = Math.Round(rate, 2, MidpointRounding.AwayFromZero).ToString();

                        // Taxable Amount (Net Amount)    ( Quantity * Rate )
                        amt = Math.Round((qty * rate), 2, MidpointRounding.AwayFromZero);


                        // CGST
                        if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
                        {
                            // Columns 46, 48 and 50 are read again as the percentages, so the tax
                            // split uses the same rates that were divided out of the amount above.
                            CgstPer = System.Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
                        }
                        //CGST Amount  ( Amount * Tax Per / 100 )
                        CgstAmt = (amt * CgstPer) / 100;
                        CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);
                        // Continuing the example with qty 2, amt is 2000.00. CGST at 9 percent
                        // gives 180.00 in column 47, SGST gives 180.00 in column 49 and IGST at 0
                        // gives 0 in column 51.
                        this.dataGridView1[47, rowindex].Value = CgstAmt.ToString();


                        // SGST
                        if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            SgstPer = System.Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
                        }
                        //SGST Amount
                        SgstAmt = (amt * SgstPer) / 100;
                        SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);
                        this.dataGridView1[49, rowindex].Value = SgstAmt.ToString();

                        // IGST
                        if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            IgstPer = System.Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
                        }
                        //IGST Amount
                        Igstamt = (amt * IgstPer) / 100;
                        Igstamt = Math.Round(Igstamt, 2, MidpointRounding.AwayFromZero);
                        this.dataGridView1[51, rowindex].Value = Igstamt.ToString();

                        // Total Tax Amount = CGST + SGST + IGST
                        TaxAmt = CgstAmt + SgstAmt + Igstamt;
                        // Each component was rounded before summing, so TaxAmt equals the sum of
                        // the stored amounts. In the example this is 180 + 180 + 0 = 360, giving
                        // an Amount of 2000 + 360 = 2360.
                        TaxAmt = Math.Round(TaxAmt, 2, MidpointRounding.AwayFromZero);

                        // Amount = Taxable Amount + Tax Amount
                        Amount = amt + TaxAmt;
                        Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);

                        // Total tax goes to column 52 and the line amount including tax to column
                        // 55. The CellValueChanged handler reads column 55 from the last row for
                        // txtTotal.
                        this.dataGridView1[52, rowindex].Value = TaxAmt.ToString();
                        this.dataGridView1[55, rowindex].Value = Amount.ToString();
                        // This is reached only when no exception occurred above. The catch
                        // below reports any parse failure and sets it back to true.
                        blnGridChanged = true;

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere above must still re-enable recalculation. Otherwise
                // CellValueChanged would stay silenced for every later edit.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While blnGridChanged is true, any cell change reruns the whole-grid GST calculation in
        /// AmiGridView. The grid is passed by reference along with the TDS and TCS round-off flags.
        /// Afterwards the handler shows the last row's column 28 in txtP and its column 55 in
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count is pushed into AmiGridView.BaleNo before recalculation. An
                    // empty box keeps the previous BaleNo, while non-numeric text makes int.Parse
                    // throw, so the catch runs and no recalculation happens.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);

                    int RowCount = dataGridView1.Rows.Count;

                    // The last row is read without a null check, so a null in column 28 or 55
                    // there throws into the catch after the recalculation has already run.
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a user deletion may go ahead. It refuses while Flag is "E" and refuses
        /// any row whose column 10 is not "I"; in both cases it sets e.Cancel and keeps the row
        /// visible. Item rows go to Delete_RowFrom_ItemGridView for confirmation, and the grid is
        /// then recalculated whether or not that confirmation cancelled the deletion.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {


            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // During this event the row is still in the grid, so its cells can be read through
                // e.Row.Index.
                int index = e.Row.Index;
                string itemRemarks = "";
                if (dataGridView1[10, index].Value.ToString() == "I")
                {
                    itemRemarks = "T";
                }
                if (itemRemarks == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Because the row has not been removed yet, this recalculation still includes it.
                // dataGridView1_UserDeletedRow recalculates again once the row is gone.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm an item deletion. Yes lets it go ahead and, when blnGridChanged
        /// is true, recalculates the grid while the row is still present. No cancels the deletion
        /// and keeps the row visible, and any other result does nothing.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0 as its sequence number. The index counts
        /// every row, not only item rows, so items at rows 0, 1 and 3 with a non-item row at 2 get
        /// the numbers 0, 1 and 3. A null in column 10 throws and stops the numbering at that row,
        /// and the catch reports it.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Rows = dataGridView1.Rows.Count;
                for (int i = 0; i < Rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the row has been removed. The grid is recalculated first, and then the item
        /// rows are renumbered so that column 0 matches the new row positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps dtpTime showing the current time on every timer tick.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Any exception here is discarded without a message box or log entry, unlike in the
            // other handlers of this form.
            try
            {
                dtpTime.Value = System.DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {

            }
        }
    }
}
