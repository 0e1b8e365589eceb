/*
 * Moves data between the invoice item grid and the entry controls and keeps the grid's bookkeeping
 * in step. Fill_Controls_From_GridView copies the current item row into the text boxes, pickers
 * and form fields and then sets Flag to "E". While Flag is "E" the deleting handler refuses every
 * deletion. Deleting an item row asks for confirmation and may rerun the grid calculation, and
 * once the row is gone the sequence column is renumbered. The fixed block of 33 charge, tax and
 * total rows at the bottom of the grid is filled from ObjOrder by offsets from the last row, and a
 * change of invoice date is copied to the other date pickers.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.Common;
using Weldano;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : Form
    {
        #region Class Function & Methods
        /// <summary>
        /// Loads the grid's current row into the entry controls, but only for item rows: column 10
        /// must hold "I" and column 1 must not contain 'T'. Any other row leaves the controls and
        /// Flag untouched. A failed parse or a null cell raises an exception that the catch block
        /// reports. Controls set before that point keep their new values, and Flag is not set.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. With no current row, the
                // Index reads below throw, and the catch block reports the error.
                DataGridViewRow oDataGridView = new DataGridViewRow();
                oDataGridView = dataGridView1.CurrentRow;

                // An empty or null row-type cell in column 10 skips the row entirely.
                if (dataGridView1[10,oDataGridView.Index].Value != null && dataGridView1[10, oDataGridView.Index].Value.ToString() != "")
                {
                   
                    // This test calls ToString on column 1 without a null check, so a null id cell
                    // there ends up in the catch block.
                    if (!(dataGridView1[1, oDataGridView.Index].Value.ToString().Contains('T')))      //for charges and total rows
                    {
                        // Only rows marked "I" are loaded. Any other value in column 10 falls
                        // through with no effect.
                        if (dataGridView1[10, oDataGridView.Index].Value.ToString() == "I")          //normal rows
                        {
                            // Introw keeps the grid index of the row being edited, and GvId keeps
                            // column 1 parsed as a 64-bit number. A non-numeric id throws here,
                            // before any control has been changed.
                            Introw= oDataGridView.Index;
                            GvId = Convert.ToInt64(dataGridView1[1, oDataGridView.Index].Value.ToString());
                            // The group id and item id are parsed as int from columns 2 and 4, so
                            // a blank or non-numeric cell throws and stops the load partway.
                            GrpId = int.Parse(dataGridView1[2, oDataGridView.Index].Value.ToString());
                            string sGroupName = dataGridView1[3, oDataGridView.Index].Value.ToString();
                            //Group Name
                            cmbGroup.Text = sGroupName.ToString();
                            // The group name and id are pushed into alstItem as well as cmbGroup,
                            // so the item picker and the group box show the same selection.
                            alstItem.SelGroup = sGroupName.ToString();
                            alstItem.SelGroupId = GrpId;
                            //Item Name
                            int ItemId = int.Parse(dataGridView1[4, oDataGridView.Index].Value.ToString());
                            string sItemName = dataGridView1[5, oDataGridView.Index].Value.ToString();
                            // alstItem's SelText and SelId are set together from columns 5 and 4,
                            // so the displayed name and the id stay paired.
                            alstItem.SelText = sItemName.ToString();
                            alstItem.SelId = ItemId;
                            // Group and item can be changed only when no order is chosen ("----").
                            // With an order linked, both pickers are locked to the row's values.
                            if (cmbOANo.Text == "----")
                            {
                                this.alstItem.Enabled = true;
                                cmbGroup.Enabled = true;
                            }
                            else
                            {
                                this.alstItem.Enabled = false;
                                cmbGroup.Enabled = false;
                            }
                            // The barcode box is overwritten only when column 9 has a value.
                            // Otherwise it keeps whatever text it already held.
                            if (dataGridView1[9, oDataGridView.Index].Value != null && dataGridView1[9, oDataGridView.Index].Value.ToString() != "")
                            {
                                txtBarCode.Text = dataGridView1[9, oDataGridView.Index].Value.ToString();
                            }
                            //Pcs                            
                            txtPcs.Text = dataGridView1[28, oDataGridView.Index].Value.ToString();
                            //Rate
                            txtRate.Text = dataGridView1[34, oDataGridView.Index].Value.ToString();
                            // With an order linked, order and received quantities come from
                            // columns 17 and 18; without one, from columns 19 and 20. Empty cells
                            // leave the boxes blank.
                            txtOrderqty.Text = "";
                            // Both quantity boxes are cleared first, so a blank source cell leaves
                            // them empty rather than showing the previous row's numbers.
                            txtrcvdqty.Text = "";
                            // cmbOANo.Text is either "----" or something else, so one of these
                            // first two branches always runs and the final else is never reached.
                            if (cmbOANo.Text != "----")
                            {
                                if (dataGridView1[17, oDataGridView.Index].Value != null && dataGridView1[17, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[17, oDataGridView.Index].Value.ToString();
                                }
                                if (dataGridView1[18, oDataGridView.Index].Value != null && dataGridView1[18, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[18, oDataGridView.Index].Value.ToString();
                                }
                            }
                            else if (cmbOANo.Text == "----")
                            {
                                if (dataGridView1[19, oDataGridView.Index].Value != null && dataGridView1[19, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[19, oDataGridView.Index].Value.ToString();
                                }
                                if (dataGridView1[20, oDataGridView.Index].Value != null && dataGridView1[20, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[20, oDataGridView.Index].Value.ToString();
                                }
                            }
                            else
                            {
                                if (dataGridView1[17, oDataGridView.Index].Value != null && dataGridView1[17, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[17, oDataGridView.Index].Value.ToString();
                                }
                                if (dataGridView1[18, oDataGridView.Index].Value != null && dataGridView1[18, oDataGridView.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[18, oDataGridView.Index].Value.ToString();
                                }
                            }
                            // These four fields are parsed straight from columns 17 to 20 whatever
                            // the order state. Each is assigned only when its cell is non-empty,
                            // so an empty cell leaves the value from an earlier row in place.
                            if (dataGridView1[17, oDataGridView.Index].Value != null && dataGridView1[17, oDataGridView.Index].Value.ToString() != "")
                            {
                                orderQty1 = Convert.ToDouble(dataGridView1[17, oDataGridView.Index].Value.ToString());
                            }
                            if (dataGridView1[19, oDataGridView.Index].Value != null && dataGridView1[19, oDataGridView.Index].Value.ToString() != "")
                            {
                                gatepassqty = Convert.ToDouble(dataGridView1[19, oDataGridView.Index].Value.ToString());
                            }
                            if (dataGridView1[18, oDataGridView.Index].Value != null && dataGridView1[18, oDataGridView.Index].Value.ToString() != "")
                            {
                                ProceeOrderQty = Convert.ToDouble(dataGridView1[18, oDataGridView.Index].Value.ToString());
                            }
                            if (dataGridView1[20, oDataGridView.Index].Value != null && dataGridView1[20, oDataGridView.Index].Value.ToString() != "")
                            {
                                ProcessChallanQty = Convert.ToDouble(dataGridView1[20, oDataGridView.Index].Value.ToString());
                            }
                            // A null remarks cell clears the box. A non-null cell, even an empty
                            // string, is copied as text.
                            if (dataGridView1[16, oDataGridView.Index].Value == null)
                            {
                                txtItemRemarks.Text = "";
                            }
                            else
                            {
                                txtItemRemarks.Text = dataGridView1[16, oDataGridView.Index].Value.ToString();
                            }

                            // Column 7 goes to the design box and is treated the same way: null
                            // clears it, anything else is copied.
                            if (dataGridView1[7, oDataGridView.Index].Value == null)
                            {
                                txtDesign.Text = "";
                            }
                            else
                            {
                                txtDesign.Text = dataGridView1[7, oDataGridView.Index].Value.ToString();
                            }
                            double dOrderQty = 0, dgatepassqty = 0;
                            if (txtOrderqty.Text != null && txtOrderqty.Text != "")
                            {
                                dOrderQty = Convert.ToDouble(txtOrderqty.Text);
                            }
                            if (txtrcvdqty.Text != null && txtrcvdqty.Text != "")
                            {
                                dgatepassqty = Convert.ToDouble(txtrcvdqty.Text);
                            }
                            
                            // Pending is order minus received, as filled above. For example 10 and
                            // 4 give "6", a blank received box with an order of 10 gives "10", and
                            // both blank give "0". Received above order gives a negative value
                            // such as "-2".
                            double pendingqty = dOrderQty - dgatepassqty;
                            txtpendingqty.Text = pendingqty.ToString();  
                            // Flag is set last, so it becomes "E" only when every step above has
                            // succeeded. From then on the deleting handler cancels all row
                            // deletions.
                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the running method's name, the
                // exception message and its source. The text is shown to the user and written to
                // the exception log, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own grid index into column 0. Rows not marked "I" keep whatever
        /// column 0 already holds.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The row count is read once before the loop, and the loop does not add or remove
                // rows.
                long ogvrows = dataGridView1.Rows.Count;

                for (int i = 0; i < ogvrows; i++)
                {
                    // ToString is called without a null check, so a row with a null type cell
                    // throws. The catch block then reports it, and later rows are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The number is the absolute row index, not a running count of item rows.
                        // For example, items at rows 0, 1 and 3 with another row at 2 are numbered
                        // 0, 1 and 3.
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
        #endregion

        /// <summary>
        /// Runs after the grid has actually removed a row. Numbering at this point means the
        /// remaining item rows get their new indexes.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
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
        /// Decides whether a user's row deletion may go ahead. It raises before WinForms removes
        /// the row, so setting e.Cancel keeps the row in place.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While a row is loaded for editing, no row may be deleted. The user is told to
                // add the record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    // Along with cancelling, the row is made visible again so it stays on screen.
                    e.Row.Visible = true;
                    return;
                }

                // Uses the row being deleted.
                int i = e.Row.Index;
                string sRecordType = "";

                // Only item rows can be deleted. The "I" marker is mapped to "T", which selects
                // the confirmation path below.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    sRecordType = "T";
                }

                //-------------------for item 
                if (sRecordType == "T")
                {
                    // Logs the formatted value of the grid's current cell, which may differ from
                    // the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on so the confirmation dialog can cancel the
                    // deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Deletion of any row not marked "I" is always cancelled without asking, which
                    // keeps the 33 fixed charge, tax and total rows in place.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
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

        /// <summary>
        /// Asks the user to confirm deleting an item row. This runs from the deleting event, so on
        /// Yes the row is still in the grid while it runs.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        {
                            // Perform Delete
                            if (blnGridChanged == true)
                            {
                                // Recalculation happens only when blnGridChanged is true.
                                // DeleteFlag is set to "T" before the call, and the grid is passed
                                // by ref with the argument "F".
                                DeleteFlag = "T"; 
                                AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                            }
                        }
                        break;
                    // Any answer other than Yes cancels the deletion and keeps the row shown.
                    case DialogResult.No:
                        {
                            e.Cancel = true;

                            // This check is always true, since e.Cancel was set on the line
                            // before.
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;
                            }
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
        
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key codes 48 to 57 are the digits '0' to '9', and 8 is Backspace. Any other key is
            // marked handled, so the character never reaches the text box.
            try
            {
                // Allow only numeric key presses and preventing further processing.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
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
        /// <summary>
        /// Fills the last 33 grid rows from ObjOrder, working from the end of the grid, so at least
        /// 33 rows must exist. For example, with 40 rows the first total goes to row 7 and the bill
        /// amount to row 39. Charge and tax rows get a description in column 3, a percentage set
        /// through ReversSetChargesPerc, and an amount in column 35. Total, round-off and bill rows
        /// get only column 35. The method has no catch block, so errors reach its caller.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            //01	total row
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            //02	chrgs1 row	
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is written for the same row offset as the description and amount, so
            // each charge's three values stay in one row.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            //03	chrgs2 row
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            //04	chrgs3 row
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            //05	chrgs4 row
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            //06	chrgs5 row
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            //07	total2 row
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            //08	tax1 row	
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            //09	tax2 row
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            //10	tax3 row
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            //11	tax4 row
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            //12	tax5 row
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            //13	total3 row
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            //14	chrgs6 row	
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            //15	chrgs7 row	
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            //16	chrgs8 row	
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            
            //17	chrgs9 row	
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            //18	chrgs10 row	
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            //19	total4 row
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            //20	tax6 row
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            //21	tax7 row
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            //22	tax8 row
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            //23	tax9 row
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            //24	tax10 row
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            //25	total5 row
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            //26	chrgs11 row
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            //27	chrgs12 row	
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            //28	chrgs13 row		
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            //29	chrgs14 row	
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            //30	chrgs15 row		
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            //31	total6 row
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            //32	RndOff row
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            //33	BillAmt row
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Uses the same digits-and-Backspace filter as the payment days box, so only those keys
        /// can be typed into the invoice number.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allow only numeric key presses and preventing further processing.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the chosen invoice date into the order, OA, challan and LR date pickers. Setting
        /// each picker's Value fires that picker's own ValueChanged event.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The date is converted to text and back with the current culture, so the copy
                // keeps the time only to the second shown by ToString.
                dtporderdate.Value = Convert.ToDateTime( dtpInvoiceDate.Value.ToString());
                dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                // The challan picker is assigned twice with the same value. Its ValueChanged event
                // fires only once, because the second assignment makes no change.
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
