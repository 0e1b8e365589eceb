/*
 * Handles the purchase-return form's buttons, grid and lookup events. The save button validates
 * the dates, the invoice number, duplicate numbers, that items exist and that a supplier is
 * chosen, then calls Set_DataObject and passes ObjInvoice and ObjreferenceMLst to
 * ObjPurchaseDL.Save_PurchaseReturn; the numeric result decides the message, a retry with the next
 * bill number, clearing, closing, or rebuilding the grids. The grid handlers recompute totals
 * through AmiGridView only while blnGridChanged is true, copy two last-row totals into txtP and
 * txtTotal, and limit editing and deletion by the value in column 10. The lookup buttons and the
 * transport key handler fill text boxes from keyword groups shown in an MDI.frmList popup.
 * Activated does its one-time setup only on the first activation, guarded by blnActivatedInit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_reference;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Collections.Generic;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    using Invoice = ABM6_Invoice.Defination.Invoice;
    using Item = ABM6_Item.Item;
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        #region ............Butoon Controls...............

        /// <summary>
    /// btnSave_Click Function save The data into Database
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSave_Click(object sender, EventArgs e)
        {
            // Most handlers here use this same try/catch: the catch builds "Err ~ form ~ method()
            // : message Source : source", shows it and writes it to the exception log, so an
            // exception ends the handler with a message box instead of leaving it.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // For the TaxFree tax type, cmbsales must hold a value. This check runs before any
                // other validation, so with an empty account nothing else is examined.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbsales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                #region ..... Local Declaration .............

                // Holds the result of Save_PurchaseReturn. It stays 0 when SaveFlag is neither
                // "New" nor "Edit", and then the grid rebuild near the end is skipped.
                long SetSaveFlag = 0;
                // Validate_Date_License writes its message into this string by ref. The string is
                // cleared before each later date check, so each call starts from an empty message.
                String CheckDateErr = "";

                #endregion

                #region ....... Validation Section -----

                //******* Validate Purchase Return Date
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref CheckDateErr))
                {
                    // Shows the message the validator wrote and puts focus on the picker that
                    // failed, so the user lands on the bad date.
                    MessageBox.Show(CheckDateErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                CheckDateErr = "";
                //******* Validate Challan Date
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref CheckDateErr))
                {
                    MessageBox.Show(CheckDateErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                CheckDateErr = "";
                //******* Validate LR Date
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref CheckDateErr))
                {
                    MessageBox.Show(CheckDateErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                List < Invoice > _List = new List<Invoice>();           
                // Only empty text is caught here. Non-numeric text reaches int.Parse below,
                // throws, and ends in the catch block with the error message.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The duplicate lookup uses the prefix, the suffix, the parsed number and GvId
                // together. The same number under a different prefix or suffix is passed to the
                // data layer as a different key.
                Boolean isDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(),
                    txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);
                // iBillNo is kept for the messages and for the retry below; for example, text
                // "105" gives 105, and the retry offers 106.
                int iBillNo = Convert.ToInt32(txtInvNo.Text.ToString());
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // ObjInvoice is read right after this call, both for the item count and by the
                // save calls below, so keep this call ahead of them.
                Set_DataObject();

                //************ Validate Invoice Detail
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                #endregion

                // SaveFlag selects insert ("New") or update ("Edit"). Any other value, such as
                // "View", passes all validation above but saves nothing and leaves SetSaveFlag at
                // 0.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // A new record is sent with an empty WhereCondition, while an edit sends
                    // "IM_Id=" plus the record id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    SetSaveFlag = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // The code treats a result of 9 as a bill number that already exists, as the
                    // message says. This check must come before the "> 0" test below, or 9 would
                    // be reported as a successful save.
                    if (SetSaveFlag == 9)
                    {
                        // With iBillNo 105, the question reads "Bill No 105 Already Exists" and
                        // offers to change it from 105 to 106.
                        string nmsg = "Bill No " + iBillNo.ToString() + "   Already Exists " +
                            System.Environment.NewLine + " Do you want to incerement bill no from " + iBillNo.ToString() + " to " + (iBillNo + 1).ToString() + " ???";
                        DialogResult dr = MessageBox.Show(nmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                // Setting the text fires txtInvNo_TextChanged, which refreshes
                                // txtInvoiceNo and txtBaleNo. The handler then re-runs in full, so
                                // every validation and the duplicate lookup repeat for the new
                                // number. Each further Yes adds one more nested call, and the
                                // return stops the outer call from also showing a result message.
                                txtInvNo.Text = (iBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }

                    }
                    // In New mode, any positive result counts as saved. Clear_Controls resets the
                    // entry fields and the form stays open for the next return.
                    if (SetSaveFlag > 0)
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
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // ItemId is taken from the loaded record's Id__IM_Id before the update.
                    // Convert.ToInt64 on its string form throws into the catch if that value is
                    // not numeric.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // With an id of 42, the condition becomes "IM_Id=42". It is set before
                    // Set_DataObject runs again and before the save.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    SetSaveFlag = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode, a result of 9 only shows the message and focuses the number.
                    // No increment is offered, unlike New mode.
                    if (SetSaveFlag == 9)
                    {
                        String nmsg = "Bill No " + iBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(nmsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // Edit success requires a result above 1, while New accepts anything above 0.
                    // A result of exactly 1 here shows "Record are Not Updated.", yet the grid
                    // rebuild below still runs because it tests "> 0".
                    if (SetSaveFlag > 1)
                    {
                        LogMessage = "Record Update Successfully";                        
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        
                        // A successful update clears the controls and then closes the form.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The flag is cleared so the CurrentCellChanged and CellValueChanged handlers skip
                // recalculation while the grids are emptied and rebuilt below.
                blnGridChanged = false;

                // For any positive result, both grids lose all rows and columns. AddColumns and
                // Set_DataGridView then recreate them, in that order, because the columns must
                // exist before the grid is set up.
                if (SetSaveFlag > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                // Focus returns to the supplier list after every save attempt that gets this far,
                // including the not-saved cases.
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, String PrintFlag)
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation depends on the CloseWindowProbing key in the Common section of the
                // company INI file. A missing key defaults to "T" and asks; any other value closes
                // without asking.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Drstatus = MessageBox.Show("Do You want to Close the Purchase Return ",
                               " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Drstatus)
                    {
                        case DialogResult.No:
                            // Do not Close
                            return;

                        case DialogResult.Yes:
                            break;
                    }
                }
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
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

        /// <summary>
        /// An empty box maps to 0, so GetInvoiceNumber is still called. Non-numeric text makes
        /// Convert.ToInt32 throw, and the catch shows an error on that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int value = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    value = Convert.ToInt32(txtInvNo.Text);
                }

                // txtInvoiceNo receives whatever the data layer returns for the number, while
                // txtBaleNo copies the raw text unchanged.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(value);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation only runs while blnGridChanged is true, so the flag must be set by
                // whatever code edits the grid.
                if (blnGridChanged == true)
                {
                    // After InvoiceGridCalculate with "F", the last row's columns 28 and 35 are
                    // read into txtP and txtTotal. With 4 rows, index is 4 and row 3 is read. An
                    // empty grid gives row -1, which throws into the catch.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int index = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, index - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, index - 1].Value.ToString();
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
                // The caption changes to "Edit" before Fill_Controls_From_GridView copies the
                // chosen row into the entry controls. Flag "E", checked when deleting rows, is not
                // set in this handler.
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

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // This is the same recalculation as in CurrentCellChanged, so both handlers must
                // use the same column numbers and mode "F".
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int index = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, index - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, index - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            #region ------ Local Declaration

            long RowCount;
            String sAddDeleted;
            #endregion

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //---- If Edit Flag is on then Prompt Msg fo Add New Record
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                
                //**** Fill Variables from GridView 
                RowCount = dataGridView1.Rows.Count;
                sAddDeleted = "";
                int SelRow = e.Row.Index;
                // Only rows whose column 10 holds "I" may be deleted; every other row is kept by
                // cancelling the event. If column 10 is empty, ToString on a null value throws
                // into the catch.
                if (dataGridView1[10, SelRow].Value.ToString() == "I")
                {
                    sAddDeleted = "T";
                }

                #region ....... Ask For Deleting the CurrentRow -----
                if (sAddDeleted == "T") //-- New Record Only
                {
                    // The row is removed through Delete_RowFrom_ItemGridView, using the same
                    // deleting-event arguments. The log then records the formatted value of
                    // whatever cell is current after that call.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());                    
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Fill_SequenceNo runs after every completed user deletion, once the row has left
                // the grid.
                Fill_SequenceNo();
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
                // The text box is passed by ref to the shared KeyPressValidation, which decides on
                // e whether the key is accepted. txtRate uses the same routine.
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

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList _ListPop = new MDI.frmList();
                // Keyword group 12 is loaded into AmisysItem pairs of KeyValue and GrpNo. The
                // popup opens 20 pixels right of txtTransport, and after the modal ShowDialog
                // returns, the selected item's text replaces the box.
                _ListPop.strKeyCode = "Transport";
                _ListPop.intKeyNo = 12;
                List<Keyword> LstKeywords = new List<Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstKeySend = new List<AmisysItem>();
                for (int ii = 0; ii < LstKeywords.Count; ii++)
                {
                    LstKeySend.Add(new AmisysItem(LstKeywords[ii].KeyValue__Z_KeyValue, LstKeywords[ii].GrpNo__Z_GrpNo));
                }
                _ListPop.Myitems = LstKeySend;
                _ListPop.X_Axis = txtTransport.Location.X + 20;
                _ListPop.Y_Axis = txtTransport.Location.Y;
                _ListPop.W_Width = 320;
                _ListPop.H_Height = 350;
                _ListPop.ShowDialog();
                AmisysItem item = _ListPop.SelItem;
                txtTransport.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList _ListPop = new MDI.frmList();
                // This is the same popup pattern as the transport button, but with keyword group
                // 11 and placed beside txtDeliveryAt.
                _ListPop.strKeyCode = "DeliveryAt";
                _ListPop.intKeyNo = 11;
                List<Keyword> LstKeywords = new List<Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LstKeySend = new List<AmisysItem>();
                for (int ii = 0; ii < LstKeywords.Count; ii++)
                {
                    LstKeySend.Add(new AmisysItem(LstKeywords[ii].KeyValue__Z_KeyValue, LstKeywords[ii].GrpNo__Z_GrpNo));
                }
                _ListPop.Myitems = LstKeySend;
                _ListPop.X_Axis = txtDeliveryAt.Location.X + 20;
                _ListPop.Y_Axis = txtDeliveryAt.Location.Y;
                _ListPop.W_Width = 320;
                _ListPop.H_Height = 350;
                _ListPop.ShowDialog();
                AmisysItem item = _ListPop.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // The whole text is selected on entry, so typing replaces the value instead of
                // adding to it. The other Enter handlers below do the same for their boxes.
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

        private void frmPurchaseReturnNewZALMEVEL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter, which is turned into a Tab keystroke so that Enter moves
                // focus to the next control across the form.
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

        }

        private void alstItem_ShowList()
        {
            try
            {
                // The item list is placed at a fixed offset from gbWork and filtered to the group
                // in cmbGroup. With nothing selected, the cast gives null and reading Value throws
                // into the catch.
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // The ItemFilter key in the Common section of the company INI file sets the search
                // mode, and defaults to "false" when absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell SelCell = dataGridView1.CurrentCell;
                int Rcount = dataGridView1.Rows.Count;
                int Selcol = SelCell.ColumnIndex;
                int SelRow = SelCell.RowIndex;
                // A cell is editable only in column 34, on any row but the last, and only when
                // column 10 is not "I". For example, with 5 rows, cell (34, 2) with "X" in column
                // 10 is editable, while (34, 4), the last row, stays read-only.
                if ((Selcol == 34 && SelRow != Rcount - 1) && (dataGridView1[10, SelRow].Value.ToString() != "I"))
                {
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

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first, so an empty selection from the popup can
                // restore it afterwards.
                String sTransport = txtTransport.Text.ToString();
                MDI.frmList _ListPop = new MDI.frmList();
                _ListPop.strKeyCode = "Transport";
                _ListPop.Text = "Transport";
                _ListPop.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. The key's name, such as "K", becomes
                // the popup's starting search text; other keys open it with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _ListPop.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstKeywords = new List<Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstKeySend = new List<AmisysItem>();
                for (int ii = 0; ii < LstKeywords.Count; ii++)
                {
                    LstKeySend.Add(new AmisysItem(LstKeywords[ii].KeyValue__Z_KeyValue, LstKeywords[ii].GrpNo__Z_GrpNo));
                }
                _ListPop.Myitems = LstKeySend;
                _ListPop.X_Axis = gbWork.Location.X + 700;
                _ListPop.Y_Axis = gbWork.Location.Y + 70;
                _ListPop.W_Width = 300;
                _ListPop.H_Height = 350;
                // Pressing Enter sets EnterKeyPressed on the popup, while every other key clears
                // it. Any key that reaches this handler opens the popup.
                if (e.KeyCode == Keys.Return) _ListPop.EnterKeyPressed = true; else _ListPop.EnterKeyPressed = false;
                _ListPop.ShowDialog();
                AmisysItem item = _ListPop.SelItem;
                txtTransport.Text = item.Text;
                // The Tab moves focus past txtTransport once a value is chosen. If the chosen text
                // is empty, the previous value is restored afterwards.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = sTransport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Only a positive SelId is looked up. The item's SaleRate1 replaces txtRate only
                // when it is non-zero, so a zero rate keeps whatever rate was already typed.
                if (alstItem.SelId > 0)
                {
                    Item ObjItem = new Item();
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (ObjItem.SaleRate1__IM_SRate1 != 0.0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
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
        /// Only the first Activated call sets this to true in the shown code, and nothing here sets
        /// it back. Later activations stop right after the theme, rights and cancel-button steps.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Activated fires every time the form becomes active, not only on first show, so the
        /// columns, Clear_Controls and focus below run only on the first activation.
        /// </summary>
        private void frmPurchaseReturnNewZALMEVEL_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme, user rights and CancelButton are applied on every activation, before
                // the guard. Setting CancelButton lets Esc trigger btnCancel, with its close
                // confirmation.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                //-------- Initialize All Local Controls
                AddColumns();
                Clear_Controls();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is "MTRS", so metres is the default unit for each new entry.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // A new return starts at the supplier list, while any other mode starts at the LR
                // number field.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // txtP and txtTotal are left enabled and editable, and styled in bold maroon
                // Calibri 10. txtTotal is right-aligned, though the grid handlers overwrite both
                // boxes on each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();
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
                // Same select-all-on-entry behaviour as the other quantity and rate boxes.
                txtMeterQty.SelectAll();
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

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
