/*
 * Part of the purchase form that keeps the item grid, its totals and the entry controls in step.
 * FillSetChargesAndTotalNew copies the saved order's charges, taxes, subtotals, round-off and bill
 * amount into the last 33 grid rows. Cell edits and deletions call
 * AmiGridView.InvoiceGridCalculate, but only while blnGridChanged is true. A deletion passes
 * through UserDeletingRow, which allows only rows marked "I" in column 10, then a Yes/No prompt,
 * and finally UserDeletedRow, which renumbers the item rows and recalculates. The remaining
 * handlers do one-time setup on activation, Enter-to-Tab movement, select-all on focus, the item
 * pop-up list and per-cell grid locking.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Challan;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : Form
    {
        
        /// <summary>
        /// Writes the summary block from ObjOrder into fixed rows counted back from the grid's end,
        /// so it needs at least 33 rows already present. Column 3 takes a description, column 35 an
        /// amount, and the percentage for a row goes through ReversSetChargesPerc. The block is a
        /// subtotal, five charges, a subtotal, five taxes, a subtotal, five charges, a subtotal,
        /// five taxes, a subtotal, five charges, a subtotal, round-off and the bill amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // All writes share one try block, so the first failure stops the rest and leaves the
            // later summary rows as they were. A null order value makes ToString throw, and so
            // does a grid with fewer than 33 rows, because its row index goes negative.
            try
            {
                // Row Count - 33 is the first summary row and holds only the first subtotal, with
                // no description or percentage. With 40 rows it is row 7 and the bill amount lands
                // in row 39.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row gets three writes in this order: description, percentage,
                // amount.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
                // The row index is passed with the stored percentage so ReversSetChargesPerc works
                // on the same row that receives the description and amount.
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

                // The second subtotal closes the first charge group (rows Count - 32 to Count -
                // 28) and sits directly above the first tax group.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

                // Rows Count - 26 to Count - 22 take taxes 1 to 5.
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

                // The third subtotal follows the first tax group, and charges 6 to 10 fill rows
                // Count - 20 to Count - 16.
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

                // The fourth subtotal follows the second charge group, and taxes 6 to 10 fill rows
                // Count - 14 to Count - 10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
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

                // The fifth subtotal follows the second tax group, and charges 11 to 15 fill rows
                // Count - 8 to Count - 4.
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

                // The sixth subtotal is the last one, two rows above the bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

                #region For Round Off
                // Round-off has only an amount in column 35. It sits between the last subtotal and
                // the bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
                #endregion
                // The final grid row holds the bill amount. CellValueChanged reads this same row
                // back into txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The error text holds the form name, the running method's name (found through
                // reflection), the exception message and its source. It is shown to the user and
                // then written to the exception log. The method then returns normally, so the
                // caller carries on after a failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While blnGridChanged is false, cell edits change no totals and the text boxes
                // are left alone.
                if (blnGridChanged)
                {
                    // The grid is passed by ref with the "F" argument, the same call made after
                    // deletions, so totals are computed the same way on both paths.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int NoOfRows = dataGridView1.Rows.Count;

           
                    // Both text boxes read the last grid row after the recalculation, which is the
                    // bill-amount row. Column 28 feeds txtP and column 35 feeds txtTotal. A null
                    // value in either cell throws, and the error is reported through the catch
                    // block.
                    txtP.Text = dataGridView1[28, NoOfRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, NoOfRows - 1].Value.ToString();




                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        #region Function to Delete the Row from Item Grid

        /// <summary>
        /// This runs once for each row the user deletes, before the grid removes it. Setting
        /// e.Cancel keeps the row. Making the row visible again undoes the grid's hiding of a row
        /// that is being deleted.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" no row can be deleted. The user gets a warning and the row
                // stays.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long NoOfRows = dataGridView1.Rows.Count;
                string MyItemType = "";

                // The item check uses the row being deleted, so each row of a multi-row selection
                // is judged on its own.
                int MyRowIndex = e.Row.Index;
                // A null column 10 on that row throws here, and the deletion is not
                // cancelled by this method.
                if (dataGridView1[10, MyRowIndex].Value.ToString() == "I")
                {
                    // Only rows with "I" in column 10 can be deleted. Summary and other rows are
                    // kept without any message.
                    MyItemType = "T";
                }

                if (MyItemType == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name is the grid's current cell, read after the confirmation
                    // prompt. It is logged even when the user answered No.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());

                }
                else
                {
                    // A non-item row is refused here, before any confirmation prompt is shown.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The End entry is also written after Delete_RowFrom_ItemGridView whichever answer
                // the user gave. Only the early returns for edit mode and non-item rows skip it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The prompt offers only Yes and No. Each answer is handled below, and e.Cancel
                // decides whether the grid goes ahead.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    // On Yes, e.Cancel stays false, so the grid removes the row once the event
                    // returns.
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // This recalculation runs during UserDeletingRow, before the grid has
                            // actually removed the row; UserDeletedRow recalculates once it is gone.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    // On No, the deletion is cancelled and the row is shown again, matching how
                    // UserDeletingRow refuses a deletion.
                    case DialogResult.No:
                        // If not then cancel deleting      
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own grid index into column 0. Item rows at indexes 0, 1 and 2 get
        /// 0, 1 and 2. If a non-item row sat at index 1, the items would get 0 and 2. Rows without
        /// "I" in column 10 keep their column 0 value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long NoOfRows = dataGridView1.Rows.Count;
                // The row count is read once, before the loop, and the loop adds or removes no
                // rows, so it holds for the whole pass.
                for (int RowNo = 0; RowNo < NoOfRows; RowNo++)
                {
                    // A null column 10 value on any row throws. Because the try wraps the whole
                    // loop, that row and all rows after it stay unnumbered.
                    if (dataGridView1[10, RowNo].Value.ToString() == "I")
                    {
                        dataGridView1[0, RowNo].Value = RowNo;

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
        #endregion

        /// <summary>
        /// Renumbers the item rows and recalculates the totals once a deletion has finished, so
        /// the sequence and totals close over the removed row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Renumbering runs after every completed deletion, even when blnGridChanged is
                // false and no recalculation follows.
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Set true only at the end of the first-activation block. If AddColumns, Clear_Controls or
        /// Fill_PrintPreview_CheckBox throws, the flag stays false and the whole setup runs again
        /// on the next activation.
        /// </summary>
        private bool blnFactoryFormInitialised = false;

        /// <summary>
        /// Runs every time the form is activated. Theme and user rights are applied on each
        /// activation; columns, cleared controls and the print check box are set up only on the
        /// first activation.
        /// </summary>
        private void frmNewpurchaseForFactory_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                 // With btnCancel as the form's CancelButton, pressing Esc clicks that button.
                 CancelButton = btnCancel;
               
                // The guard keeps columns from being added twice and stops later activations from
                // clearing what the user has entered.
                if (!blnFactoryFormInitialised)
                {
                    AddColumns();

                    // Clear_Controls runs on the first activation, after AddColumns.
                    Clear_Controls();
                    Fill_PrintPreview_CheckBox();
                    blnFactoryFormInitialised = true;
                }



                // Reads the custmoreFlag key from the SalesInvoiceNew section of the company INI
                // file. The value is a string that defaults to "F" when the key is missing.
                string blnGridRights = ClassLibrary1.INIAccess.INIRead (Program.oGlobal.CompanyIni , "SalesInvoiceNew", "custmoreFlag", "F");
                // A new record puts focus on the customer list and leaves its enabled state as it
                // is. Any other SaveFlag value puts focus on txtlrno and applies the INI flag to
                // the customer list.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtlrno.Focus();
                    // Only an exact "T" locks the customer list. Every other value, including the
                    // default "F", enables it.
                    if (blnGridRights == "T")
                    {

                       alstCustomer.Enabled = false;
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Focus_Function()
        {
            try
            {
                // Used to send focus back to the item list, for example once an item row has been
                // handled.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref with the key event, so KeyPressValidation can use both
                // the text box and the key. Rate entry uses the same call.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on focus means the first key typed replaces the old value
                // instead of adding to it. The other Enter handlers below do the same for their
                // boxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtlrno_Enter(object sender, EventArgs e)
        {
            try
            {
                txtlrno.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmNewpurchaseForFactory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the Enter key. Sending {TAB} turns Enter into a move to the next
                // control in tab order. The form's KeyPress sees keys typed into child controls
                // only when the form's KeyPreview is on.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list gets its own Enter-to-Tab handler, so Enter also moves focus
                // from that control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
         /// <summary>
         /// Fills the item pop-up with the items of the group chosen in cmbGroup. The list is
         /// placed 190 pixels below the top of gbWork, lined up with its left edge, at 250 by 300.
         /// </summary>
         private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X;
                alstItem.Y_Axis = gbWork.Location.Y + 190;
                alstItem.W_Width = 250;
                alstItem.H_Height = 300;

                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // If no group is selected, SelectedItem is null and reading Value throws. The
                // catch block reports it and the list is left as it was.
                AmisysItem ObjGrp = (AmisysItem)cmbGroup.SelectedItem;
                ObjItem.GroupNo__IM_GrpNo = Convert.ToInt32(ObjGrp.Value);
                List<ABM6_Item.Item> LstItem = new List<ABM6_Item.Item>();

                // Items are fetched for the chosen group number with the "I" argument. The result
                // replaces the list created on the line before.
                LstItem = Program.ObjItemDL.comboItem(ObjItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> MyItem = new List<AmisysItem>();

                // An empty group clears any items left from an earlier group and sends focus back
                // to the group box, so the user can choose again.
                if (LstItem.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }

                // Each item becomes an AmisysItem pairing its name with its id, converted to int.
                // The list keeps the order in which the items were returned.
                for (int i = 0; i < LstItem.Count; i++)
                {
                    MyItem.Add(new AmisysItem(LstItem[i].Name__IM_ItemName, Convert.ToInt32(LstItem[i].Id__IM_ItemId)));
                }
                // The list is handed over only once it is fully built, so a conversion error
                // partway through leaves the old items in place.
                alstItem.Items = MyItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Celldg = dataGridView1.CurrentCell;
                int NoOfRows = dataGridView1.Rows.Count;
                int colIndex = Celldg.ColumnIndex;
                int rowIndex = Celldg.RowIndex;
                // ReadOnly applies to the whole grid, so it is reset on every cell entry. Column
                // 34 is editable only off the last row and where column 10 is not "I". A charge
                // row's column 34 unlocks the grid, but an item row or the bill-amount row keeps
                // it locked. Column 10 is read only once the first two checks pass, so a null
                // there throws only for column 34 cells.
                if (colIndex == 34 && rowIndex != NoOfRows - 1 && dataGridView1[10, rowIndex].Value.ToString() != "I")
                {

                    // Unlocking the grid here makes the current column 34 cell editable. The next
                    // cell entered locks the grid again unless it passes the same test.
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }
    }
}
