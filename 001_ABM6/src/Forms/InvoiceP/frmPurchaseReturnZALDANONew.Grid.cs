/*
 * Moves data between the purchase return item grid and the form: it loads a selected item row into
 * the entry controls for editing, asks before a row is deleted and recalculates totals afterward,
 * numbers item rows, and writes the loaded invoice's charges, taxes and totals into a fixed
 * summary block at the bottom of the grid. All methods share dataGridView1 and the form's state
 * fields: IntRow, Flag, LogMessage, alstItem and ObjInvoice. Column 10 holds a row-type marker,
 * and only rows marked "I" are edited or numbered here. FillSetChargesAndTotal expects ObjInvoice
 * to be filled and the grid to already contain its last 33 summary rows. Each method catches its
 * own exceptions, so a failure shows a message box and is logged instead of reaching the caller.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using System.Reflection;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        /// <summary>
        /// Copies the current grid row back into the entry controls so the line can be edited. It
        /// only acts when column 10 is "I" and column 1 does not contain "T". When it finishes,
        /// IntRow holds the row index and Flag is "E". Other rows are ignored and leave the
        /// controls unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                // A null or empty type marker means the row is skipped entirely.
                if (dataGridView1[10, dgr.Index].Value != null && dataGridView1[10, dgr.Index].Value.ToString() != "")
                {
                    // A null column 1 cell makes ToString throw, and the catch block reports it
                    // before any control changes.
                    if (!dataGridView1[1, dgr.Index].Value.ToString().Contains("T"))
                    {
                        if (dataGridView1[10, dgr.Index].Value.ToString() == "I")
                        {
                            // Flag is set to "E" at the end, and together with this index it
                            // records which row is being edited.
                            this.IntRow = dgr.Index;

                            // A non-integer group id makes int.Parse throw. The load stops here
                            // with IntRow already changed and no other control updated.
                            this.GrpId = int.Parse(dataGridView1[2, dgr.Index].Value.ToString());
                            string group = dataGridView1[3, dgr.Index].Value.ToString();
                            // The group name and id are given to both the combo and alstItem so
                            // the item list selection matches the row.
                            cmbGroup.Text = group.ToString();
                            this.alstItem.SelGroup = group.ToString();
                            this.alstItem.SelGroupId = this.GrpId;

                            int id = int.Parse(dataGridView1[4, dgr.Index].Value.ToString());
                            string text = dataGridView1[5, dgr.Index].Value.ToString();
                            this.alstItem.SelText = text.ToString();
                            this.alstItem.SelId = id;
                            // The barcode is only overwritten when the cell has a value. Otherwise
                            // the text box keeps whatever it held before.
                            if (dataGridView1[9, dgr.Index].Value != null && dataGridView1[9, dgr.Index].Value.ToString() != "")
                            {
                                this.txtBarCode.Text = dataGridView1[9, dgr.Index].Value.ToString();
                            }
                            // These cells are read without a null check. A null cell throws part
                            // way through, which leaves some controls updated and others not, and
                            // Flag is not set.
                            this.txtColour.Text = dataGridView1[11, dgr.Index].Value.ToString();
                            this.txtTrnasBaleNo.Text = dataGridView1[23, dgr.Index].Value.ToString();
                            this.txtItemRemarks.Text = dataGridView1[24, dgr.Index].Value.ToString();
                            this.txtPcs.Text = dataGridView1[28, dgr.Index].Value.ToString();
                            this.txtMeterQty.Text = dataGridView1[29, dgr.Index].Value.ToString();
                            string pcsmtrs = dataGridView1[31, dgr.Index].Value.ToString();
                            // Any value other than "P", including an empty string, selects MTRS.
                            if (pcsmtrs == "P")
                            {
                                this.cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                this.cmbPCSMtrs.Text = "MTRS";
                            }
                            this.txtRate.Text = dataGridView1[34, dgr.Index].Value.ToString();
                            // Text is appended, so LogMessage grows by one entry for each row
                            // loaded.
                            this.LogMessage += " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString() ;
                            this.Flag = "E";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and written to the exception log, and the other catch
                // blocks in this file use the same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Its signature matches a row-deleting handler. Answering Yes lets the deletion go ahead.
        /// Answering No cancels it and keeps the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // With YesNo buttons only these two results can come back, so the switch covers
                // every answer.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record" + "", "Confirmation Delete" + ""
                                                                       , MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Once the row is gone, totals are recalculated only when the grid has
                        // unsaved changes. The "F" argument is passed through to the grid
                        // calculation as is.
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            // blnGridChanged is read when the queued delegate runs, not when the
                            // user confirms.
                            if (this.blnGridChanged == true)
                            {
                                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                            }
                        });
                        break;
                    case DialogResult.No:
                        // The inner check is then always true, so a kept row is also forced
                        // visible.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each "I" row's zero-based grid position into column 0. Rows of other types keep
        /// their column 0 value and leave gaps: marker rows "I", "X", "I" get 0 and 2. A null type
        /// cell throws, which stops the numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once before the loop, and the loop body adds or removes no
                // rows.
                long maxIdWindow = dataGridView1.Rows.Count;
                for (int i = 0; i < maxIdWindow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Returns input focus to the item list so the next line can be chosen. A failure is
        /// reported in the same way as the other methods.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a string of five comma-separated parts (description, percent, amount, account id,
        /// operator) and writes them into columns 31, 5, 34 and 2 of intRow. For example,
        /// "Freight,2.5,100,17,+" gives description "Freight", percent 2.5, amount "100", account
        /// "17" and operator "+".
        /// </summary>
        private void ReversSetChargesPerc(System.Int32 intRow, string strPerc)
        {
            try
            {
                string strValue = "";
                strValue = strPerc;
                // Each step takes the text before the next comma and keeps the rest. With fewer
                // than four commas, IndexOf returns -1 and Substring throws. Any commas after the
                // fourth stay inside the operator part.
                string strPercDesc = strValue.Substring(0, strValue.IndexOf(','));
                // The length is the remaining length minus the part just taken minus its comma.
                // For "Freight,2.5,100,17,+" (20 characters), 20 − 7 − 1 = 12 leaves
                // "2.5,100,17,+".
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercDesc.Length - 1);

                string strPercPerc = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercPerc.Length - 1);
                double dblPrec = Convert.ToDouble(strPercPerc);
                string strPercAmt = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercAmt.Length - 1);

                string strPercOp, strPercAcId;
                strPercAcId = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercAcId.Length - 1);
                strPercOp = strValue;
                this.dataGridView1[31, intRow].Value = strPercDesc;
                this.dataGridView1[5, intRow].Value = dblPrec.ToString();
                // The branch below sets the final value of column 34.
                this.dataGridView1[34, intRow].Value = strPercAmt;
                this.dataGridView1[2, intRow].Value = strPercAcId;
                // "#" means there is no operator, so column 34 keeps the bare amount. Any other
                // operator is appended: "100" and "+" give "100+".
                if (strPercOp == "#")
                {
                    this.dataGridView1[34, intRow].Value = strPercAmt;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strPercAmt + strPercOp;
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
        /// Writes the saved invoice header into the last 33 grid rows, always counted back from
        /// Rows.Count. The layout is one subtotal row followed by five charge rows, repeated five
        /// times (charges 1–5, taxes 1–5, charges 6–10, taxes 6–10, charges 11–15), then a sixth
        /// total, the round-off and the bill amount. Column 3 holds each description,
        /// ReversSetChargesPerc fills columns 31, 5, 34 and 2, and column 35 holds the amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With 40 rows, this first write goes to row 7 and the bill amount goes to row 39.
                // With fewer than 33 rows the index is negative, so this write throws and nothing
                // is filled.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
          

                // ReversSetChargesPerc catches its own errors. A badly formed percent string shows
                // a message but does not stop the rows after it. A null header property here does
                // stop them, because its ToString throws in this method.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows only receive an amount in column 35 and have no description or
                // percent.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Taxes 1–5 take rows Count−26 to Count−22, using the same description, percent
                // and amount pattern as the charges.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // The third subtotal separates taxes 1–5 from charges 6–10.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Taxes 6–10 take rows Count−14 to Count−10.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // The fifth subtotal comes before the last charge group, charges 11–15.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // The last three rows hold the sixth total, the round-off and the final bill
                // amount, in that order.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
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
