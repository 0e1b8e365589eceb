/*
 * Saves a purchase invoice entered on the form and handles the form's grid, lookup and keyboard
 * events. btnSave_Click validates the header fields and checks for duplicates through
 * ObjPurchaseDL. It then fills ObjInvoice with Set_DataObject and passes it to ObjPurchaseDL.Save,
 * in insert or update mode chosen by SaveFlag, and afterwards resets the invoice number and grid.
 * The grid handlers recalculate through AmiGridView.InvoiceGridCalculate only while blnGridChanged
 * is true, and copy the last row's quantity and amount into txtP and txtTotal. The transport and
 * delivery lookups fill a modal frmList from keyword lists 12 and 11, and frmPurchase_Activated
 * does its one-time setup behind blnFirstActivationDone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using Weldano;
using LorraTor;
using ABM_6.MDI;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        /// <summary>
        /// Checks run in a fixed order: licence date, invoice number, supplier, purchase invoice
        /// number, amount, sales account, the two duplicate checks, then item count and amounts
        /// after Set_DataObject. Each failed check shows a message, moves focus to the control at
        /// fault and returns before anything is saved. Any exception is caught, shown and written
        /// to the exception log, so a failure never leaves the handler unhandled.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string stDate = "";
                long lngVouNo = 0;
                string strMessage;
                // Validate_Date_License fills stDate through ref with the text to show when it
                // returns false, and that text becomes the warning message.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref stDate))
                {
                    MessageBox.Show(stDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus(); return;
                }
            
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus(); return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Purchase Invoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // An empty amount box is turned into "0" so that the next check treats empty and
                // zero the same way. Only the exact text "0" is caught here; the bill amount on
                // ObjInvoice is checked again after Set_DataObject.
                if (txtAmount.Text == null || txtAmount.Text.ToString() == "")
                {
                    txtAmount.Text = "0";
                }
                if (txtAmount.Text == "0")
                {
                    MessageBox.Show("Enter Bill Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmount.Focus();
                    return;
                }
                // The selected cmbsales entry is cast to AmisysItem; if nothing is selected,
                // reading Value throws and the catch block reports it.
                long lngSalesAc = ((AmisysItem)cmbsales.SelectedItem).Value;
                // Choosing one of these three global accounts does not block the save; the user
                // only has to confirm it, and answering No returns focus to cmbsales.
                if (lngSalesAc == Program.oGlobal.PurchaseRDAcc ||
                    lngSalesAc == Program.oGlobal.PurchaseReturnedAcc || lngSalesAc == Program.oGlobal.jobworkpurchaseAcc)
                {
                    DialogResult result1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record",
                        "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        cmbsales.Focus();
                        return;
                    }
                }
                long Cust_Id = alstCustomer.SelId;
                string PurInvoiceNo = txtPurchaseInvNo.Text.ToString();
                // ItemId is read from ObjInvoice before Set_DataObject runs, so it holds whatever
                // id ObjInvoice already carries at this point.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Convert.ToInt32 throws on non-numeric or out-of-range text, and that exception
                // ends the save through the catch block.
                int iInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                // The first duplicate check uses prefix, suffix and invoice number together with
                // GvId.
                bool DupRecordInvNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), iInvNo, GvId);
                if (DupRecordInvNo == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); 
                    return;
                }

                // The second duplicate check uses the supplier id, the supplier's purchase invoice
                // number and the prefix, so the same supplier bill cannot be entered twice under
                // one prefix.
                bool DupRecordPurInvNo = ObjPurchaseDL.IsDuplicate_Record(Cust_Id, PurInvoiceNo.ToString(), txtPrefix.Text.ToString(), GvId);
                if (DupRecordPurInvNo == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus(); 
                    return;
                }
                // Set_DataObject copies the form into ObjInvoice. The item count, bill amount and
                // received amount checks below read ObjInvoice, so they must come after this call.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // A received amount equal to the bill amount is allowed; only a larger one blocks
                // the save.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                { 
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only "New" and "Edit" reach Save. With any other SaveFlag no save happens, but
                // the reset steps after this if/else still run.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag, while the edit branch sets
                    // a condition on IM_Id.
                    ObjInvoice.WhereCondition = "";
                    lngVouNo = ObjPurchaseDL.Save(ObjInvoice);
                    // A result of 9 is handled as an already-existing bill number, as the message
                    // states. Answering Yes writes the next number into txtInvNo and calls
                    // btnSave_Click again, so every check runs again with the new number; for
                    // example 120 becomes 121. The return after that call stops this outer call
                    // from running the reset steps a second time.
                    if (lngVouNo == 9)
                    {
                        strMessage = "Bill No " + iInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strMessage = strMessage + " Do you want to incerement bill no from " + 
                            iInvNo.ToString() + " to " + (iInvNo+1).ToString() + " ???"; 
                        DialogResult result1 = MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result1)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (iInvNo+1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive result counts as saved and the controls are cleared; zero
                    // or a negative result is reported as not saved.
                    if (lngVouNo > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // In edit mode ItemId is re-read and the update is limited to the row whose
                    // IM_Id matches ObjInvoice. Set_DataObject is then called again after the flag
                    // and condition are set, just before Save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    lngVouNo = ObjPurchaseDL.Save(ObjInvoice);
                    // In edit mode a result of 9 is only reported; there is no offer to move to
                    // the next bill number.
                    if (lngVouNo == 9)
                    {
                        strMessage = "Bill No " + iInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMessage);
                        txtInvNo.Focus();
                        return;
                    }
                    // Only a result above 1 is reported as updated. The form is then cleared and
                    // closed.
                    if (lngVouNo > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // After every attempt that gets this far, saved or not, the next invoice number
                // for the current prefix is loaded into txtInvNo. That fires txtInvNo_TextChanged,
                // which refreshes txtInvoiceNo and txtBaleNo.
                int iNoinvno = 0;
                iNoinvno = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = iNoinvno.ToString();
                // The flag is cleared before the grid is rebuilt, so the CellValueChanged and
                // CurrentCellChanged handlers skip recalculation while rows and columns are
                // removed and added.
                blnGridChanged = false;
                // Columns are rebuilt only after a positive save result, while fillDefaultGrid
                // runs in every case.
                if (lngVouNo > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                fillDefaultGrid(); 
                txtPurchaseInvNo.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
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
        /// <summary>
        /// Answering No keeps the form open; answering Yes closes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) { return; }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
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
        /// Empty text sends 0 to GetInvoiceNumber. Non-numeric text throws on the conversion, so
        /// the error message appears on the keystroke that caused it. txtBaleNo always mirrors the
        /// raw text of txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int iInvoiceNo = 0;
                if(txtInvNo.Text.Length >0)
                {
                    iInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(iInvoiceNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates only while blnGridChanged is true, then copies the quantity and amount
        /// cells of the last grid row into txtP and txtTotal. With no rows, iRow - 1 is -1 and the
        /// indexer throws; a null cell value also throws, and both cases are caught below.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)Purchase_Grid.Qnt, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)Purchase_Grid.Amt, iRow - 1].Value.ToString();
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
        /// Does the same recalculation as dataGridView1_CurrentCellChanged, but runs once for each
        /// committed cell value change.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)Purchase_Grid.Qnt, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)Purchase_Grid.Amt, iRow - 1].Value.ToString();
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
        /// Deletion is refused while Flag is "E". Otherwise only rows whose itemType cell is "I"
        /// may be deleted. Setting e.Cancel keeps the row in the grid, and Visible is forced back
        /// to true so the row stays shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // itemType "I" maps to "T"; any other value, such as an empty string, leaves
                // itemtype empty and the deletion is cancelled.
                string itemtype = "";
                int currentrow = e.Row.Index;
                if (dataGridView1[(int)Purchase_Grid.itemType, currentrow].Value.ToString() == "I")
                {
                    itemtype = "T";
                }

                if (itemtype == "T")
                {
                    // Delete_RowFrom_ItemGridView runs while the grid row is still present.
                    // Sequence numbers and totals are redone afterwards in UserDeletedRow.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Logs the formatted value of the grid's current cell after the item row has
                    // been handled.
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
        /// Runs after the row is gone: sequence numbers are always renumbered, and totals are
        /// recalculated only while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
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
        /// Character filtering for the pieces box is done by KeyPressValidation, which gets the
        /// text box by ref together with the key event.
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
        /// <summary>
        /// The rate box uses the same KeyPressValidation filtering as the pieces box.
        /// </summary>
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
        /// <summary>
        /// Each keyword from list 12 becomes an AmisysItem holding its value text and group number.
        /// The modal frmList is placed just right of txtTransport. If no item is selected, SelItem
        /// is null, reading Text throws, and the catch block reports it. The selected item is read
        /// before Dispose, and its Text afterwards.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList ObjfrmLst = new frmList();
                ObjfrmLst.strKeyCode = "Transport";

                ObjfrmLst.intKeyNo = 12;
                List<ABM6_Item.Keyword> Listkeywords = new List<ABM6_Item.Keyword>();
                Listkeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> l2 = new List<AmisysItem>();
                for (int i = 0; i < Listkeywords.Count; i++)
                {
                    l2.Add(new AmisysItem(Listkeywords[i].KeyValue__Z_KeyValue, (long)Listkeywords[i].GrpNo__Z_GrpNo));
                }
                ObjfrmLst.Myitems = l2;
                ObjfrmLst.X_Axis = txtTransport.Location.X + 20;
                ObjfrmLst.Y_Axis = txtTransport.Location.Y;
                ObjfrmLst.W_Width = 320;
                ObjfrmLst.H_Height = 350;
                ObjfrmLst.ShowDialog();
                AmisysItem ObjSelItem = (AmisysItem)ObjfrmLst.SelItem;
                ObjfrmLst.Dispose();
                txtTransport.Text = ObjSelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Follows the same pattern as btnTransport_Click, but uses keyword list 11 and writes the
        /// choice into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList ObjfrmLst = new frmList();
                ObjfrmLst.strKeyCode = "DeliveryAt";
                ObjfrmLst.intKeyNo = 11;
                List<ABM6_Item.Keyword> Listkeywords = new List<ABM6_Item.Keyword>();
                Listkeywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> l2 = new List<AmisysItem>();
                for (int i = 0; i < Listkeywords.Count; i++)
                {
                    l2.Add(new AmisysItem(Listkeywords[i].KeyValue__Z_KeyValue, (long)Listkeywords[i].GrpNo__Z_GrpNo));
                }
                ObjfrmLst.Myitems = l2;
                ObjfrmLst.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjfrmLst.Y_Axis = txtDeliveryAt.Location.Y;
                ObjfrmLst.W_Width = 320;
                ObjfrmLst.H_Height = 350;
                ObjfrmLst.ShowDialog();
                AmisysItem ObjSelItem = (AmisysItem)ObjfrmLst.SelItem;
                ObjfrmLst.Dispose();
                txtDeliveryAt.Text = ObjSelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry means the first keystroke replaces the old value instead of
        /// adding to it.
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
        /// <summary>
        /// Selects the whole rate on entry so that typing replaces it.
        /// </summary>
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
        /// <summary>
        /// Selects the whole remark on entry so that typing replaces it.
        /// </summary>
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
        /// <summary>
        /// Selects the whole LR number on entry so that typing replaces it.
        /// </summary>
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
        /// <summary>
        /// Turns Enter into Tab so Enter moves focus to the next control.
        /// </summary>
        private void frmPurchase_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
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
      
        /// <summary>
        /// The supplier list gets the same Enter-to-Tab handling, so pressing Enter after picking a
        /// supplier moves on to the next field.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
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
        /// <summary>
        /// Positions the item popup offset from alstItem and loads only the items of the group
        /// selected in cmbGroup, with type "I". An empty result clears the old entries, warns the
        /// user and sends focus back to cmbGroup, so the list never keeps another group's items.
        /// Item ids are converted to int for each AmisysItem.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.alstItem.Location.X + 150;
                alstItem.Y_Axis = this.alstItem.Location.Y + 80;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                AmisysItem ObjItem = (AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(ObjItem.Value);
                List<ABM6_Item.Item> ListItems = new List<ABM6_Item.Item>();
                ListItems = Program.ObjItemDL.comboItem(objItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> l2 = new List<AmisysItem>();
                if (ListItems.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < ListItems.Count; i++)
                {
                    l2.Add(new AmisysItem(ListItems[i].Name__IM_ItemName, Convert.ToInt32(ListItems[i].Id__IM_ItemId)));
                }
                alstItem.Items = l2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The whole grid is made editable only when the cell is in the Remarks column, is not in
        /// the last row, and its row's itemType is not "I"; every other cell sets the grid
        /// read-only. Example with 5 rows: Remarks in row index 2 with itemType "T" is editable,
        /// while Remarks in row index 4 is not, since 4 equals 5 - 1.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ObjCell = dataGridView1.CurrentCell;
                int totalcount = dataGridView1.Rows.Count;
                int colindex = ObjCell.ColumnIndex;
                int currentRow = ObjCell.RowIndex;
                if (colindex == (int)Purchase_Grid.Remarks && 
                    currentRow != totalcount - 1 && dataGridView1[(int)Purchase_Grid.itemType, currentRow].Value.ToString() != "I")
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
        /// <summary>
        /// Any key that reaches KeyDown opens the transport list. For letter keys, whose key values
        /// run from 65 to 90, KeyCode.ToString() gives the letter (for example "A"), which is
        /// passed as InputText. Enter is passed through EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTransport = txtTransport.Text.ToString();
                frmList ObjfrmLst = new frmList();
                ObjfrmLst.strKeyCode = "Transport";
                ObjfrmLst.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Listkeywords = new List<ABM6_Item.Keyword>();
                Listkeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> l2 = new List<AmisysItem>();
                for (int i = 0; i < Listkeywords.Count; i++)
                {
                    l2.Add(new AmisysItem(Listkeywords[i].KeyValue__Z_KeyValue, (long)Listkeywords[i].GrpNo__Z_GrpNo));
                }
                ObjfrmLst.Myitems = l2;
                ObjfrmLst.X_Axis = txtTransport.Location.X + 20;
                ObjfrmLst.Y_Axis = txtTransport.Location.Y;
                ObjfrmLst.W_Width = 320;
                ObjfrmLst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ObjfrmLst.EnterKeyPressed = true;
                else
                    ObjfrmLst.EnterKeyPressed = false;
                ObjfrmLst.ShowDialog();
                AmisysItem ObjSelItem = (AmisysItem)ObjfrmLst.SelItem;
                ObjfrmLst.Dispose();
                // After the choice is written, Tab moves focus on. If the chosen item's text is
                // empty, the text the box held before the key press is put back.
                txtTransport.Text = ObjSelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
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
        /// Loads the chosen item by SelId. A nonzero purchase rate overwrites txtRate, while a zero
        /// rate keeps whatever rate is already typed. UnitType takes the item's unit name in both
        /// cases.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (objItem.PurchaseRate1__IM_PRate1 != 0)
                {
                    txtRate.Text = objItem.PurchaseRate1__IM_PRate1.ToString();
                }
                UnitType = objItem.UnitName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Starts false and is set to true on the first activation; nothing in this code resets it.
        /// </summary>
        private bool blnFirstActivationDone = false;
        /// <summary>
        /// Activated fires every time the form regains focus, not only when it first opens. The
        /// columns are added and the controls are cleared only on the first activation.
        /// </summary>
        private void frmPurchase_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme, user rights and CancelButton are applied on every activation.
                // CancelButton makes Escape press btnCancel, which runs btnCancel_Click.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                    fill_comboSales();
                    Fill_PrintPreview_CheckBox();
                }
                // New invoices start at the date; any other mode starts at the purchase invoice
                // number.
                if (SaveFlag == "New")
                {
                    dtpDate.Focus(); 
                }
                else
                {
                    txtPurchaseInvNo.Focus();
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
    }
}
