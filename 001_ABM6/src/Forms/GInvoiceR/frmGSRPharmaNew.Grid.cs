/*
 * Runs the item grid of a pharma invoice form. Double-clicking an item row copies it into the
 * entry controls and puts the form in edit mode; cell edits trigger a grid-wide GST recalculation
 * through AmiGridView; deletions are confirmed, recalculated and renumbered. Column 10 of each row
 * holds a row-type code, and only rows marked "I" are edited, recalculated per row, deleted or
 * numbered. Calculate works back from a tax-inclusive value in column 13 to a rate, then forward
 * to tax amounts, while FillSetChargesAndTotalNew writes an order's charges, taxes and totals into
 * a fixed block of rows at the grid's end. The shared field blnGridChanged stops Calculate's own
 * cell writes from re-entering the recalculation, and Flag set to "E" blocks row deletion while it
 * holds that value.
 */
#region Using
using System;
using System.Windows.Forms;
using Weldano;
using ABM_Challan = ABM6_Challan.Defination.Challan;

#endregion


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        #region Fill Controls & Calculate

       
        /// <summary>
        /// Copies the current grid row into the entry controls and the item and HSN lookups so that
        /// row can be edited. It only acts when the row's column 10 is "I", so a double-click on
        /// any other row leaves the controls untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow oSelectedRow = new DataGridViewRow();
                oSelectedRow = dataGridView1.CurrentRow;
                // A null or empty type cell skips the whole fill, and Flag is not changed.
                if (dataGridView1[10, oSelectedRow.Index].Value != null && dataGridView1[10, oSelectedRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, oSelectedRow.Index].Value.ToString() == "I")
                    {
                        // Keeps the row index and group id in form fields, so they are still
                        // available after this method returns.
                        IntRow = oSelectedRow.Index;
                        // int.Parse throws on an empty or non-numeric cell. The catch below then
                        // reports the error, leaving the controls filled only up to that point.
                        GrpId = int.Parse(dataGridView1[2, oSelectedRow.Index].Value.ToString());
                        string sGroup = dataGridView1[3, oSelectedRow.Index].Value.ToString();
                        cmbGroup.Text = sGroup.ToString();
                        alstItem.SelGroup = sGroup.ToString();
                        alstItem.SelGroupId = GrpId;
                        int id = int.Parse(dataGridView1[4, oSelectedRow.Index].Value.ToString());
                        string sItem = dataGridView1[5, oSelectedRow.Index].Value.ToString();
                        alstItem.SelText = sItem.ToString();
                        alstItem.SelId = id;
                        sItem = dataGridView1[7, oSelectedRow.Index].Value.ToString();
                        cmbbatch.Text = sItem;
                        // Optional cells are copied only when non-empty. An empty cell leaves
                        // whatever the control already showed, which may come from a previously
                        // edited row.
                        if (dataGridView1[16, oSelectedRow.Index].Value != null && dataGridView1[16, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtPacking.Text = dataGridView1[16, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[17, oSelectedRow.Index].Value != null && dataGridView1[17, oSelectedRow.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses the cell text with the current culture, so
                            // the stored text must be in a format that culture accepts.
                            dtpExpdate.Value = Convert.ToDateTime(dataGridView1[17, oSelectedRow.Index].Value.ToString());
                        }
                        if (dataGridView1[18, oSelectedRow.Index].Value != null && dataGridView1[18, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtmrp.Text = dataGridView1[18, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[19, oSelectedRow.Index].Value != null && dataGridView1[19, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtpts.Text = dataGridView1[19, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[20, oSelectedRow.Index].Value != null && dataGridView1[20, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtptr.Text = dataGridView1[20, oSelectedRow.Index].Value.ToString();
                        }
                        // These cells are read without a null check, so a null value throws and
                        // stops the fill here.
                        txtPcs.Text = dataGridView1[14, oSelectedRow.Index].Value.ToString();
                        txtFreeQty.Text = dataGridView1[15, oSelectedRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, oSelectedRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, oSelectedRow.Index].Value.ToString();

                        // The HSN lookup gets its id from column 12 and its text from column 11,
                        // each only when present.
                        if (dataGridView1[12, oSelectedRow.Index].Value != null && dataGridView1[12, oSelectedRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, oSelectedRow.Index].Value.ToString());
                        }

                        if (dataGridView1[11, oSelectedRow.Index].Value != null && dataGridView1[11, oSelectedRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, oSelectedRow.Index].Value.ToString();
                        }
        
                        if (dataGridView1[40, oSelectedRow.Index].Value != null && dataGridView1[40, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, oSelectedRow.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[46, oSelectedRow.Index].Value != null && dataGridView1[46, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[48, oSelectedRow.Index].Value != null && dataGridView1[48, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[50, oSelectedRow.Index].Value != null && dataGridView1[50, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, oSelectedRow.Index].Value.ToString();
                        }

                        if (dataGridView1[42, oSelectedRow.Index].Value != null && dataGridView1[42, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[45, oSelectedRow.Index].Value != null && dataGridView1[45, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, oSelectedRow.Index].Value.ToString();
                        }

                        if (dataGridView1[47, oSelectedRow.Index].Value != null && dataGridView1[47, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[49, oSelectedRow.Index].Value != null && dataGridView1[49, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[51, oSelectedRow.Index].Value != null && dataGridView1[51, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text  = dataGridView1[51, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[52, oSelectedRow.Index].Value != null && dataGridView1[52, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text  = dataGridView1[52, oSelectedRow.Index].Value.ToString();
                        }
                        if (dataGridView1[55, oSelectedRow.Index].Value != null && dataGridView1[55, oSelectedRow.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text  = dataGridView1[55, oSelectedRow.Index].Value.ToString();
                        }
                        
                        // Set only after every read above succeeds, so a failure part-way leaves
                        // the form out of edit mode. UserDeletingRow refuses deletions while this
                        // is "E".
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the running method's name, the
                // exception message and its source, shows it to the user, and writes it to the
                // exception log.
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes before the row-type check inside the fill, so it reads
                // "Edit" even after double-clicking a non-item row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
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
        /// Writes the order's summary values into the last 33 rows of the grid, using offsets from
        /// Rows.Count. Column 3 holds each line's description, column 35 its amount, and
        /// ReversSetChargesPerc receives the row and its percentage. There is no try/catch, so a
        /// grid with fewer than 33 rows throws an out-of-range exception to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count - 33 is the first footer row, holding the first subtotal. Charges 1 to 5
            // follow on offsets 32 down to 28.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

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


            // Second subtotal at offset 27, followed by taxes 1 to 5 at offsets 26 to 22.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();                                   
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


            // Third subtotal at offset 21, followed by charges 6 to 10 at offsets 20 to 16.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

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


            // Fourth subtotal at offset 15, followed by taxes 6 to 10 at offsets 14 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count- 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count- 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count- 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

          
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count- 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

           
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count- 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();


            // Fifth subtotal at offset 9, followed by charges 11 to 15 at offsets 8 to 4.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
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

          
            // The last three rows hold the sixth subtotal, the round-off and, in the final row,
            // the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
          
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
          
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        /// <summary>
        /// Recomputes one item row. It backs the tax out of the tax-inclusive value in column 13 to
        /// get a per-unit rate, then rebuilds the taxable amount, the CGST, SGST and IGST amounts,
        /// the total tax and the net amount from quantity times rate. Every figure is rounded to
        /// two decimals away from zero, so 0.125 becomes 0.13 rather than 0.12.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Rows that are not items are ignored, so footer rows are never rewritten by this
                // method.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Writing cells below raises CellValueChanged. With this flag false, that
                    // handler skips its grid-wide recalculation until this row is finished.
                    blnGridChanged = false;

                    double dblQty = 0;
                    double dblrate = 0;
                    double dblTaxableAmt = 0;
                    double dblcgst = 0;
                    double dblsgst = 0;
                    double dbligst = 0;
                    double dblTotGst = 0;
                    double dblNetAmt = 0;
                    double dblDisc = 0;
                    double dblDiscPer = 0;
                    // A quantity of zero is replaced by 1 in the cell itself, but an empty
                    // quantity cell stays 0 and gives a taxable amount of 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblQty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (dblQty == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                            dblQty = 1;
                        }
                    }

                    double dblRate = 0;
                    double dblavamt = 0;
                    double dblcgstper = 0;
                    double dblsgstper = 0;
                    double dblIgstper = 0;
                    double dblcgstper1 = 0;
                    double dblsgstper1 = 0;
                    double dblIgstper1 = 0;
                    double dblportion1 =0;
                    // Missing cells count as 0, so a row with no tax percentages ends up with a
                    // rate equal to its column 13 value.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblavamt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblcgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblsgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIgstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    // The divisor is 1 plus the three rates as fractions. For example, 112 with
                    // CGST 6 and SGST 6 gives 112 / 1.12 = 100.
                    dblcgstper1 = dblcgstper / 100;
                    dblsgstper1 = dblsgstper / 100;
                    dblIgstper1 = dblIgstper / 100;
                    dblportion1 = dblcgstper1 + dblsgstper1 + dblIgstper1 + 1;
                    dblrate = dblavamt / dblportion1;
                    // Only the displayed rate is rounded here. The unrounded rate is used for the
                    // taxable amount on the next line.
                    dataGridView1[34, rowindex].Value = Math.Round(dblrate,2,MidpointRounding.AwayFromZero).ToString();

                    
                    // Continuing the example with quantity 3: taxable = 3 × 100 = 300.
                    dblTaxableAmt =Math.Round( dblQty * dblrate,2,MidpointRounding.AwayFromZero);
                   
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblcgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is taxable × percent / 100, rounded separately. In the example CGST
                    // and SGST are each 18.00 and IGST is 0.
                    dblcgst = ((dblTaxableAmt * dblcgstper) / 100);
                    dblcgst = Math.Round(dblcgst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = dblcgst.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblsgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    dblsgst = ((dblTaxableAmt * dblsgstper) / 100);
                    dblsgst = Math.Round(dblsgst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = dblsgst.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIgstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    dbligst = ((dblTaxableAmt * dblIgstper) / 100);
                    dbligst = Math.Round(dbligst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = dbligst.ToString();

                    // The total tax is the sum of the already-rounded parts, so it always matches
                    // the amounts shown in columns 47, 49 and 51 (36.00 in the example).
                    double dblporation =dblcgst + dblsgst + dbligst;

                    dblporation = Math.Round(dblporation, 2, MidpointRounding.AwayFromZero);

                    // Net is taxable plus total tax: 300 + 36 = 336.00 in the example.
                    dblNetAmt = dblTaxableAmt + dblporation;

                    dblNetAmt = Math.Round(dblNetAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value =dblporation.ToString();
                    dataGridView1[55, rowindex].Value = dblNetAmt.ToString();

                    // Re-enables the grid-wide recalculation once all of this row's cells are
                    // written.
                    blnGridChanged = true;

                }
            }
            catch (Exception)
            {
                // Errors are swallowed without a message, but the flag is restored so later edits
                // still trigger recalculation.
                blnGridChanged = true;
            }
        }

        /// <summary>
        /// After any cell edit, recalculates the whole grid through AmiGridView and copies the last
        /// row's quantity (column 28) and net amount (column 55) into the summary text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // False while Calculate is writing cells, which keeps the recalculation from
                // running on a half-updated row.
                if (blnGridChanged)
                {
                    // The bale count is handed to AmiGridView before the recalculation.
                    // Non-numeric text makes int.Parse throw, so the catch shows an error and
                    // nothing is recalculated.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // Passed by ref, so the helper works directly on this form's grid field.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // Reads the last row as it stands after the recalculation. A null in either
                    // cell throws and is reported by the catch.
                    int rco = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rco - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rco - 1].Value.ToString();


                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Controls & Calculate
        #region UserDeletedRow / UserDeletingRow / SetSequence

        /// <summary>
        /// Runs before the grid removes a row. It refuses the deletion while in edit mode or when
        /// the row is not an item, and otherwise asks Delete_RowFrom_ItemGridView for confirmation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Cancelling and setting Visible back to true keeps the row in the grid.
                if (Flag == "E")
                {

                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int SelectedRow;
                string RowType = "";
                SelectedRow = e.Row.Index;
                // A null type cell throws here, and the catch reports it. Because no cancel has
                // been set, the deletion then goes ahead.
                if (dataGridView1[10, SelectedRow].Value.ToString() == "I")
                {
                    RowType = "T";
                }

                // "T" is only a local marker meaning the row is an item and may be deleted.
                if (RowType == "T" )
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Non-item rows such as the footer block are never deleted by the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Runs after the confirmation whether the answer was Yes or No. Since this event
                // fires before removal, the row is still counted; UserDeletedRow recalculates
                // again once it is gone.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting an item row. Yes lets the deletion proceed, after a
        /// grid recalculation when blnGridChanged is true; No cancels it through the event args and
        /// keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult iResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (iResult)
                {
                    case DialogResult.Yes:
                        // This recalculation runs while the row is still present. The totals that
                        // exclude it come from UserDeletedRow.
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel on the shared event args tells the grid not to remove the
                        // row once the deleting handler returns.
                        e.Cancel = true;

                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Numbers the item rows by writing each row's own grid index into column 0. Rows that are
        /// not items are skipped, so numbers follow grid position: with items at rows 0, 1 and 3,
        /// they get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // A null type cell anywhere throws and stops the loop, so rows after it keep
                    // their old numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs after the grid has removed a row. It recalculates the totals without that row, then
        /// renumbers the remaining items.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The recalculation comes first, so the totals are already updated even if the
                // renumbering fails.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
