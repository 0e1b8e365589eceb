/*
 * Handles saving and the control events of a jobwork purchase entry form. The Save handler checks
 * the header fields and looks for duplicates through ObjPurchaseDL. It then calls Set_DataObject
 * and checks the item count and amounts on ObjInvoice. Next it calls Save_InJobwork with SaveFlag
 * set to New or Edit, and afterwards reloads the next invoice number and the grid. The grid
 * handlers recalculate totals only while blnGridChanged is true, and they allow edits or deletes
 * only by the marker in column 10. The form-wide state read here is SaveFlag, EditId, Flag,
 * blnGridChanged, UnitType and ObjInvoice, and most handlers wrap their work in a catch that shows
 * the error and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using IxveRix;
using IxveRix.Defination;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkNew : Form
    {

        #region User Defined Methods ----------------------------------------------

        /// <summary>
        /// Runs in a fixed order: license date, header fields, duplicate lookups, then building
        /// ObjInvoice and checking its items and amounts, and only then the save. Each failed check
        /// shows a message, focuses the control at fault and returns before anything is written. A
        /// non-numeric bill number makes Convert.ToInt32 throw, and the catch at the end reports
        /// it. The method can also call itself once per accepted bill-number increment.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long RecordCount = 0;
                string Msg = "";

                // Msg is passed by ref so the date check can supply the text shown when it fails;
                // every later check is skipped if the date is refused.
                bool bndateflag = MyString.Validate_Date_License(dtpDate.Value, ref Msg);
                if (bndateflag == false)
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                #region Validation

                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                if (alstCustomer.SelText == "")
                {
                    
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Purchase Invoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // An empty amount is first turned into "0" so the next check can reject it along
                // with a typed zero.
                if (txtAmount.Text != null && txtAmount.Text.ToString() != "")
                { }
                else
                {
                    txtAmount.Text = "0";
                }

                // This is an exact text comparison, so entries such as "0.00" get past it; the
                // numeric test on ObjInvoice.BillAmt__IM_BillAmt further down still blocks a zero
                // total.
                if (txtAmount.Text == "0")
                {
                    MessageBox.Show("Enter Bill Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAmount.Focus();
                    return;
                }
                // Without a value in this combo the save stops here, with only a message and no
                // focus change.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C OR Packing A/C ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;   
                }

                long AcId = alstCustomer.SelId;
                string InvoiceNo = txtPurchaseInvNo.Text.ToString();
                // InvNo1 is kept for the duplicate check and for the increment prompt below. For
                // example, 15 here gives the offer to move to 16.
                int InvNo1 = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate lookup uses prefix, suffix, numeric bill number and EditId.
                // The second one, below, uses the supplier id, the purchase invoice text, the
                // prefix and EditId. Both show the same message, but each one focuses a different
                // box.
                bool chk = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo1, EditId);
                if (chk == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                bool check2 = ObjPurchaseDL.IsDuplicate_Record(AcId, InvoiceNo.ToString(), txtPrefix.Text.ToString(), EditId);
                if (check2 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                #endregion //------------

                #region Save Purchase
                // The item-count and amount checks that follow read ObjInvoice as it stands after
                // this call, so they must stay below it.
                Set_DataObject();                        

                {
                    // An invoice with no item lines is refused before any call to Save_InJobwork.
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }

                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill ");
                        return;
                    }


                    // The received amount may equal the bill amount but not exceed it. For
                    // example, a bill of 1000 with 1200 received is refused, and 1000 with 1000
                    // received goes ahead.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }


                    {
                        // Only "New" and "Edit" reach Save_InJobwork; any other SaveFlag value,
                        // such as "View", skips both branches and goes straight to the refresh
                        // steps below.
                        if (SaveFlag == "New")
                        {
                            ObjInvoice.SaveFlag = "New";
                            // A new record goes out with an empty WhereCondition, while the Edit
                            // branch sets it to "IM_Id=" plus the record id.
                            ObjInvoice.WhereCondition = "";                            
                            RecordCount = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                            // A return value of 9 is handled as the bill number already existing.
                            // On Yes, the number box is raised by one and the whole handler runs
                            // again, repeating every validation. Each further 9 asks again, so 15
                            // becomes 16, then 17, and so on. On No, focus goes back to the number
                            // box and nothing is saved.
                            if (RecordCount == 9)
                            {
                                string Msg1;
                                Msg1 = "Bill No " + InvNo1.ToString() + "   Already Exists " + Environment.NewLine;
                                Msg1 = Msg1 + " Do you want to incerement bill no from " + InvNo1.ToString() + " to " + (InvNo1 + 1).ToString() + " ???";
                                DialogResult result = MessageBox.Show(Msg1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                switch (result)
                                {
                                    case DialogResult.No:
                                        txtInvNo.Focus();
                                        return;

                                    case DialogResult.Yes:
                                        txtInvNo.Text = (InvNo1 + 1).ToString();
                                        btnSave_Click(sender, e);
                                        return;

                                }
                            }

                            // In the New branch any positive count other than 9 counts as saved,
                            // and the controls are cleared. Zero or a negative count shows the
                            // not-saved message and leaves the entries in place.
                            if (RecordCount > 0)
                            {
                                LogMessage = "Record Succesfully Saved ";
                                
                                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);                                

                                
                                Clear_Controls();
                            }
                            else
                            {
                                LogMessage = "Record Not Saved ";
                                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                        }
                        else if (this.SaveFlag == "Edit")
                        {
                            // In the Edit branch SaveFlag and WhereCondition are set before
                            // Set_DataObject is called a second time, and that call comes after
                            // the checks above have already passed.
                            ObjInvoice.SaveFlag = "Edit";
                            ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                            Set_DataObject();

                            RecordCount = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                            // In Edit, a 9 only shows the message and returns; unlike the New
                            // branch, it offers no increment.
                            if (RecordCount == 9)
                            {
                                string Msg1;
                                Msg1 = "Bill No " + InvNo1.ToString() + "   Already Exists " + Environment.NewLine;
                                MessageBox.Show(Msg1);
                                txtInvNo.Focus();
                                return;
                            }

                            // In Edit, success needs a count above 1; a count of exactly 1 falls
                            // through to the not-updated message. On success the form is cleared
                            // and closed, and the method then goes on to the refresh steps.
                            if (RecordCount > 1)
                            {
                                LogMessage = "Record Update Successfully";                                

                                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                Program.oGlobal.objLog.WriteLog(LogMessage);

                                
                                Clear_Controls();
                                this.Close();
                            }
                            else
                            {
                                LogMessage = "Record are Not Updated.";
                                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                        }
                    }   

                    #region prefresh
                    // The refresh runs after both branches, whether or not the save worked. The
                    // next number is always fetched again for the current prefix, so the number
                    // box shows the value the data layer returns even after a failed save.
                    int New_InvoiceNo = 0;
                        New_InvoiceNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                        txtInvNo.Text = (New_InvoiceNo).ToString();

                        // Clearing blnGridChanged stops the grid handlers from recalculating while
                        // the grid is rebuilt. Columns are dropped and recreated only when
                        // something was saved or updated.
                        blnGridChanged = false;
                        if (RecordCount > 0)
                        {
                            dataGridView1.Rows.Clear();
                            dataGridView1.Columns.Clear();

                            AddColumns();
                        }
                        #endregion

                    #region Blank Selling Rate
                        // fillDefaultGrid runs on every path that gets this far, including when
                        // RecordCount is zero and the old columns were kept.
                        fillDefaultGrid();
                        #endregion

                        txtPurchaseInvNo.Focus();
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
                }

                #endregion //END SAVE PURCHASE    
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name found by reflection, and the
                // exception's message and source. The same line goes to the dialog and to the
                // exception log, and partial changes made before the failure are not undone here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        #endregion

        #region Events Of Bottom Buttons ----------------------------------------

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No leaves the form open and keeps all entered data.
                DialogResult dr = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) { return; }

                Close();
                if (this.SaveFlag == "Edit" | this.SaveFlag == "View")
                {
                    this.Close();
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

        #region Events Of Controls In This Form -------------------------------


        #region Bill No. Related Events


        /// <summary>
        /// An empty box maps to bill number 0 rather than raising an error. The formatted invoice
        /// number shown in txtInvoiceNo comes from ObjPurchaseDL.GetInvoiceNumber, and the bale
        /// number box is kept as a copy of the raw text. Non-numeric text throws in
        /// Convert.ToInt32, and the catch reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invNo = 0;
                //Checking blank not happen in textbox
                if (txtInvNo.Text.Length > 0)
                {
                    invNo = Convert.ToInt32(txtInvNo.Text);
                }
                //Assigning Invoice No
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)invNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Data Grid View Events

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, which the Save handler turns off
        /// after it rebuilds the grid. After InvoiceGridCalculate, the totals are read from columns
        /// 28 and 35 of the last row into txtP and txtTotal. An empty grid gives row index -1, so
        /// the read throws and the catch reports it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowCounts = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, intRowCounts - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowCounts - 1].Value.ToString();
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
        /// Switches the Add button to Edit mode and loads the clicked row back into the entry
        /// controls. Any row click, including the last row, goes through this path.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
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

        /// <summary>
        /// Performs the same recalculation and totals copy as CurrentCellChanged, so an edit to a
        /// cell updates the totals without moving to another cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowCounts = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, intRowCounts - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowCounts - 1].Value.ToString();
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
        /// Delete rules: while Flag is "E", meaning a row is loaded for editing, every delete is
        /// refused. Otherwise only rows whose column 10 holds "I" are removed, through
        /// Delete_RowFrom_ItemGridView. Any other row is refused. Refusing sets e.Cancel and keeps
        /// the row visible, so it stays in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                string deleteRow = "";
                int intRowIndex = e.Row.Index;

                // A null value in column 10 throws here, and the catch reports it; the row's
                // delete is then not cancelled by this handler.
                if (dataGridView1[10, intRowIndex].Value.ToString() == "I")
                {
                    deleteRow = "T";
                }

                if (deleteRow == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name is taken from the current cell after deletion, so it may not
                    // belong to the row that was removed.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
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
        /// Runs only after a row delete has gone through, so Fill_SequenceNo sees the grid without
        /// that row.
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

        #endregion

        #region Item Proper Section Events

        #region Qty Section

        /// <summary>
        /// The box is passed by ref so KeyPressValidation can decide on each key for this box;
        /// txtRate_KeyPress below uses the same routine.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Rate Section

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

        #endregion
       

        #endregion

        #region Remarks Section Events

        /// <summary>
        /// Loads keyword list 12 and shows it in a modal picker placed just right of the Transport
        /// box. The picker's selected text replaces the box's text. Each keyword's value becomes
        /// the item text and its group number becomes the item's number.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList objfrmList1 = new frmList();
                AmisysItem objAmisysItem1;
                objfrmList1.strKeyCode = "Transport";
                objfrmList1.intKeyNo = 12;

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, (long)items[i].GrpNo__Z_GrpNo));
                }
                objfrmList1.Myitems = Lstitems;
                objfrmList1.X_Axis = txtTransport.Location.X + 20;
                objfrmList1.Y_Axis = txtTransport.Location.Y;
                objfrmList1.W_Width = 320;
                objfrmList1.H_Height = 350;
                objfrmList1.ShowDialog();

                // The picked item's Text is read straight after the dialog closes, with no check
                // for a missing selection; a null SelItem would throw here and the catch would
                // report it.
                objAmisysItem1 = objfrmList1.SelItem;

                txtTransport.Text = objAmisysItem1.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same flow as the Transport button but loads keyword list 11 into the
        /// Delivery At box.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList objfrmList1 = new frmList();
                AmisysItem objAmisysItem1;
                objfrmList1.strKeyCode = "DeliveryAt";
                objfrmList1.intKeyNo = 11;

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, (long)items[i].GrpNo__Z_GrpNo));
                }
                objfrmList1.Myitems = Lstitems;
                objfrmList1.X_Axis = txtDeliveryAt.Location.X + 20;
                objfrmList1.Y_Axis = txtDeliveryAt.Location.Y;
                objfrmList1.W_Width = 320;
                objfrmList1.H_Height = 350;
                objfrmList1.ShowDialog();

                objAmisysItem1 = objfrmList1.SelItem;

                txtDeliveryAt.Text = objAmisysItem1.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Enter Events

        /// <summary>
        /// Selecting all the text on entry means the next typed value replaces the old one instead
        /// of being appended; the other Enter handlers below do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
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

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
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
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region KeyPress Events For Auto Tab

        /// <summary>
        /// Turns the Enter key into a Tab, so pressing Enter moves focus to the next control. The
        /// Enter key itself is still passed on, since e.Handled is not set.
        /// </summary>
        private void frmJobwork_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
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
                if (e.KeyChar == Convert.ToChar(13))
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

        #endregion

        /// <summary>
        /// Fills the item picker from the group chosen in cmbGroup. The picker opens 150 pixels
        /// right of and 80 pixels below the control. A null group selection makes the cast or the
        /// Value read throw, and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = ((Control)alstItem).Location.X + 150;
                alstItem.Y_Axis = ((Control)alstItem).Location.Y + 80;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;

                Item oItem = new Item();
                AmisysItem oGroup = (AmisysItem)cmbGroup.SelectedItem;
                oItem.GroupNo__IM_GrpNo = Convert.ToInt32(oGroup.Value);

                List<Item> items = new List<Item>();
                // Items are fetched for the group with the "I" filter, and each one is listed by
                // name with its id converted to a 32-bit value, so ids beyond the int range would
                // throw.
                items = Program.ObjItemDL.comboItem((long)oItem.GroupNo__IM_GrpNo, "I");

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                // An empty group clears any earlier item list and sends focus back to the group
                // combo, so a stale list from another group cannot be picked.
                if (items.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }

                for (int i = 0; i < items.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(items[i].Name__IM_ItemName, (long)Convert.ToInt32(items[i].Id__IM_ItemId)));
                }
                alstItem.Items = Lstitems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Editing is allowed on a single cell type: column 34, on any row except the last, and
        /// only where column 10 is not "I". For example, row 2 column 34 with "X" in column 10 can
        /// be edited, while the same cell with "I", any other column, or the last row is made
        /// read-only. ReadOnly is set on the whole grid, so the cell just entered sets it for every
        /// cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = this.dataGridView1.CurrentCell;
                int RowsCount = dataGridView1.Rows.Count;
                int ColIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;

                if (ColIndex != 34 || RowIndex == RowsCount - 1 || dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                   
                    dataGridView1.ReadOnly = false;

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
        /// Any key pressed in the Transport box opens the keyword 12 picker. A letter key, with a
        /// key value of 65 to 90 (A to Z), is passed in as the starting search text, and Return is
        /// flagged with EnterKeyPressed. The picker is disposed once its selection has been read.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string substr = txtTransport.Text.ToString();
                AmisysItem objAmisysItem1;
                frmList objfrmList1 = new frmList();
                objfrmList1.strKeyCode = "Transport";
                objfrmList1.intKeyNo = 12;

                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objfrmList1.InputText = e.KeyCode.ToString();
                }

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, (long)items[i].GrpNo__Z_GrpNo));
                }
                objfrmList1.Myitems = Lstitems;
                objfrmList1.X_Axis = txtTransport.Location.X + 20;
                objfrmList1.Y_Axis = txtTransport.Location.Y;
                objfrmList1.W_Width = 320;
                objfrmList1.H_Height = 350;
                
                if (e.KeyCode == Keys.Return)
                    objfrmList1.EnterKeyPressed = true;
                else
                    objfrmList1.EnterKeyPressed = false;

                objfrmList1.ShowDialog();

                objAmisysItem1 = objfrmList1.SelItem;
                objfrmList1.Dispose();

                txtTransport.Text = objAmisysItem1.Text;

                // Focus moves on with a Tab after the pick. If the pick left the box empty, the
                // text that was there before the key press is put back.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = substr.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ------------------------------------------------------------------

        /// <summary>
        /// Loads the chosen item. Its first purchase rate fills the rate box only when it is not
        /// zero, so a manually typed rate stays when the item has none. The item's unit name is
        /// stored in UnitType for later use.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Item oItem = new Item();
                oItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                if (oItem.PurchaseRate1__IM_PRate1 != 0)
                {
                    txtRate.Text = oItem.PurchaseRate1__IM_PRate1.ToString();
                }

                UnitType = oItem.UnitName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Global Events ---------------------------------------------------------

        /// <summary>
        /// Applies the theme and user rights, makes btnCancel the form's Cancel button, rebuilds
        /// the grid columns, clears the controls and fills the sales combo. Focus then goes to the
        /// date for new entries and to the purchase invoice number otherwise. Each time this runs,
        /// the clear and rebuild steps happen again.
        /// </summary>
        private void frmJobwork_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                AddColumns();

                Clear_Controls();

                fill_comboSales();

                if (this.SaveFlag == "New")
                {
                    dtpDate.Focus();
                }
                else
                {
                    txtPurchaseInvNo.Focus();
                }

                Fill_PrintPreview_CheckBox();

                // Reads StockSaveFlag from the company INI file under the PurchasejobworkNew
                // section, and uses "T" if the key is absent.
                ProcessStockSaveFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion --------------------------------------------------------

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
