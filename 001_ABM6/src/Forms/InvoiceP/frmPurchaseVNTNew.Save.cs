/*
 * Saves a purchase invoice and handles this form's other events: the save button, cancel,
 * invoice-number changes, the item grid, the Transport and DeliveryAt pickers, Enter-to-Tab keys
 * and the bale-number list. btnSave_Click checks the three dates and the header fields, asks
 * ObjPurchaseDL for duplicates, builds ObjInvoice through Set_DataObject, checks the amounts, and
 * then calls Save_VNT in "New" or "Edit" mode based on SaveFlag. After a save it fetches the next
 * invoice number and rebuilds the grid. The grid handlers share blnGridChanged, Flag and IntRow
 * with the save path, and Fill_ListBox reads grid rows marked "I" to hide bale numbers that are
 * already used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        /// <summary>
        /// Function Save Click which save bill in the DataBase.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Declared but not read anywhere in this method.
            string LOG = "";
            try
            {
                // The entry log records SaveFlag, which decides below whether the save inserts
                // ("New") or updates ("Edit"); any other value skips both branches but still runs
                // the refresh steps at the end.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Holds the Save_VNT result; it stays 0 if neither branch runs, so the grid
                // rebuild under the later SessionId > 0 test is skipped.
                long SessionId = 0;
                string Err = "";

                #region============================ Validation

                // Each of the three dates goes through the same check; on failure the message
                // returned through Err is shown, focus moves to that picker, and the save stops
                // before anything is written.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Err))
                { MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return; }
                // Err is cleared before each check so a message from an earlier call cannot carry
                // over.
                Err = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref Err))
                { MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpChallanDate.Focus(); return; }
                Err = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Err))
                { MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpLrDate.Focus(); return; }
                List<ABM6_Invoice.Defination.Invoice> objarraylist = new List<ABM6_Invoice.Defination.Invoice>();

                // The next four checks each stop the save on the first problem found and put focus
                // on the field to correct.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                long PId = alstCustomer.SelId;
                string InvNo = txtPurchaseInvNo.Text.ToString();
                // This throws on non-numeric text such as "12A"; the outer catch then shows and
                // logs the error and the save does not go on.
                int InvoNum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate test keys on our own bill number: prefix, suffix, number and
                // GvId.
                bool IsExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvoNum, GvId);
                if (IsExist)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The second duplicate test keys on the supplier's bill: supplier id PId, the
                // supplier's invoice text, prefix and GvId; it moves focus to txtPurchaseInvNo
                // instead.
                bool IsDuplicate = ObjPurchaseDL.IsDuplicate_Record(PId, InvNo, txtPrefix.Text.ToString(), GvId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                #endregion

                // The checks that follow read ObjInvoice, so this call has to come after the
                // header validation and before them.
                Set_DataObject();

                // A bill with no item lines is refused, and focus goes to the group combo where
                // items are added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Zero and negative totals are both refused; this message uses the default
                // MessageBox buttons, unlike the others.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // The received amount may equal the bill but not exceed it: bill 1000 with 1200
                // received is refused, while 1000 with 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag is compared as exact, case-sensitive text.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag on ObjInvoice; the "Edit"
                    // branch fills it with the row key.
                    ObjInvoice.WhereCondition = "";
                    SessionId = ObjPurchaseDL.Save_VNT(ObjInvoice);
                    // This return code is tested before the > 0 success test, because 9 is also
                    // positive and would otherwise count as a success; the form treats it as "bill
                    // number already exists", as its message shows.
                    if (SessionId == 9)
                    {
                        string mf = "Bill No " + InvoNum.ToString() + "   Already Exists " + Environment.NewLine;
                        mf = mf + " Do you want to incerement bill no from " + InvoNum.ToString() + " to " + (InvoNum + 1).ToString() + " ???";
                        // With YesNo buttons only these two results can come back, and both cases
                        // return, so the success and failure code below never runs for a 9 result.
                        switch (MessageBox.Show(mf, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Setting the text fires txtInvNo_TextChanged, which refreshes
                                // txtInvoiceNo and txtBaleNo to the new number before the save is
                                // tried again.
                                txtInvNo.Text = (InvoNum + 1).ToString();
                                // The handler calls itself, so every validation and duplicate
                                // check runs again on the new number; for example bill 41 already
                                // taken becomes 42, and if 42 is also taken the same prompt offers
                                // 43.
                                btnSave_Click(sender, e);
                                return;

                        }
                    }

                    // Any positive result other than 9 counts as saved here; the form is cleared,
                    // but execution still goes on to the shared refresh code after the branches.
                    if (SessionId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls runs only on success, so after a failed save the entered
                        // data stays on screen for another try.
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
                    // The invoice key is kept in the ItemId field before the update; it is parsed
                    // from its string form, so a non-numeric value throws into the outer catch.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is scoped by the invoice key, e.g. an Id__IM_Id of 57 gives
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs a second time here, after SaveFlag and WhereCondition
                    // have been set on ObjInvoice.
                    Set_DataObject();
                    SessionId = ObjPurchaseDL.Save_VNT(ObjInvoice);
                    // In edit mode the same 9 result is only reported and the save stops; no
                    // renumbering is offered.
                    if (SessionId == 9)
                    {
                        string mf = "Bill No " + InvoNum.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(mf);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (SessionId > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this handler, so the next-number, grid and list
                        // refresh below still run after a successful update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                int InvNo1 = 0;
                // This runs after every save attempt that reached a branch, success or not, and
                // replaces txtInvNo with the number from GetInvNo for the current prefix; the
                // change fires txtInvNo_TextChanged.
                InvNo1 = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = InvNo1.ToString();
                // Turned off before the grid is cleared, so the CellValueChanged and
                // CurrentCellChanged handlers skip their recalculation while rows and columns are
                // removed and rebuilt.
                blnGridChanged = false;
                if (SessionId > 0)
                {
                    // The grid is rebuilt only after a positive save result; after a failed save
                    // the rows stay so they can be saved again.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    // Columns are cleared along with rows, so AddColumns must run again before the
                    // grid can take new lines.
                    AddColumns();
                }

                // Refreshes the bale list and blanks the quantity boxes for the item still
                // selected in alstItem.
                Fill_ListBox();
                long SavedId = SessionId;
                // Closing on DirectFlag "T" does not return either; the focus call and the end log
                // still run.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // Any exception in the save path lands here: it is shown and written to the
                // exception log, and nothing saved before the exception is undone here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt is shown when the CloseWindowProbing key is "T" or missing, since "T"
                // is the default passed to INIRead; answering No keeps the form open and skips the
                // INI writes.
                if ((INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T"))
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // The three Temp keys SuppId, SAgentId and ItemId are each set to "0" in the
                // company INI before the form closes.
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "SuppId", "0");
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "SAgentId", "0");
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "ItemId", "0");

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

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                // Empty text is treated as invoice number 0 instead of failing the conversion;
                // non-numeric text throws and is reported by the catch below.
                if (txtInvNo.Text.Length > 0)
                {
                    i = Convert.ToInt32(txtInvNo.Text);
                }
                // The display number comes from GetInvoiceNumber for the numeric value, and the
                // bale number box mirrors the raw text, so both follow every edit, including the
                // ones made by the save path.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(i);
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
                // Recalculation runs only while blnGridChanged is true; the save path clears it
                // before rebuilding the grid so these events do nothing then.
                if (blnGridChanged == true)
                {
                    // The grid goes by ref to InvoiceGridCalculate with the "F" argument; after
                    // that, columns 28 and 35 of the last row are copied into txtP and txtTotal.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The last row is at index Count - 1; with no rows the index is -1 and the
                    // cell access throws into the catch.
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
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
                // The Add button caption switches to "Edit" before the controls are filled from
                // the double-clicked grid row.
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
                // Same recalculation as CurrentCellChanged, here after a cell value is edited; it
                // is also gated by blnGridChanged.
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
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
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" (a grid line is being edited), any user delete is cancelled
                // and the row is made visible again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long RowCount = dataGridView1.Rows.Count;
                string Flag1 = "";
                int i = e.Row.Index;

                // Only rows whose column 10 holds "I" can be deleted, and they go through
                // Delete_RowFrom_ItemGridView; every other row has its delete cancelled.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    Flag1 = "T";
                }
                if (Flag1 == "T")
                {
                    // The original sender and event args are passed on, so the called method sees
                    // the same row and can still set Cancel.
                    Delete_RowFrom_ItemGridView(sender, e);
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

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the grid has removed the row, so Fill_SequenceNo works on the
                // remaining rows.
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
                // The text box goes by ref to the shared KeyPressValidation together with the
                // event args, so that method decides whether the key is accepted.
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
                // Same shared key filtering as the pieces box, applied to the rate box.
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
                // The picker is loaded from the keyword list FillList(12), and intKeyNo is set to
                // the same 12 so the list and the picker agree.
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> AL = new List<ABM6_Item.Keyword>();
                AL = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LItem = new List<AmisysItem>();
                for (int i = 0; i < AL.Count; i++)
                {
                    // Each keyword is wrapped as an AmisysItem built from its key value and group
                    // number.
                    LItem.Add(new AmisysItem(AL[i].KeyValue__Z_KeyValue, AL[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = LItem;
                // The popup opens 20 pixels right of the Transport box, at the same height, with a
                // fixed size of 320 by 350.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog is modal, so SelItem is read only after the picker closes, and its
                // Text overwrites txtTransport.
                frm.ShowDialog();
                AmisysItem ai = frm.SelItem;
                txtTransport.Text = ai.Text;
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
                // Same picker flow as Transport, but with keyword list 11 and the DeliveryAt key
                // code, and the result goes into txtDeliveryAt.
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> AL = new List<ABM6_Item.Keyword>();
                AL = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LItem = new List<AmisysItem>();
                for (int i = 0; i < AL.Count; i++)
                {
                    LItem.Add(new AmisysItem(AL[i].KeyValue__Z_KeyValue, AL[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = LItem;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem ai = frm.SelItem;
                txtDeliveryAt.Text = ai.Text;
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
                // Selecting the whole entry on focus lets a typed value replace the old one
                // instead of being added to it.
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

        private void frmPurchaseVNTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character code 13 is Enter; it is turned into a Tab keystroke so Enter moves to
                // the next control.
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
                // The supplier list gets the same Enter-to-Tab handling as the form.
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

        private void alstItem_ShowList()
        {
            try
            {
                // The item list is placed relative to the gbWork group box, 180 pixels right and
                // 290 down from its corner.
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // The group filter is the Value of the item selected in cmbGroup; with no
                // selection or a non-AmisysItem entry the cast or ToString throws and the catch
                // reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is passed as the raw INI text, defaulting to "false" when ItemFilter
                // is missing.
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
                DataGridViewCell dvcell = this.dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int CIndex = dvcell.ColumnIndex;
                int RIndex = dvcell.RowIndex;

                // The grid is editable only in column 34, never in the last row, and only when
                // column 10 is not "I"; for example column 34 of row 2 in a 5-row grid with flag
                // "X" is editable, while the same column in row 4 is read-only.
                if (CIndex == 34 && RIndex != RowCount - 1 && dataGridView1[10, RIndex].Value.ToString() != "I")
                {
                    // ReadOnly is set on the whole grid, not on one cell, so this test runs again
                    // on every cell entered.
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                    return;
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
                // The current text is kept so it can be put back if the picker returns an empty
                // selection.
                string a = "";
                a = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 through 90 are the letter keys A to Z; the key name, such as "K",
                // becomes the picker's starting search text, while other keys open the picker with
                // none.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AL = new List<ABM6_Item.Keyword>();
                AL = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LItem = new List<AmisysItem>();
                for (int i = 0; i < AL.Count; i++)
                {
                    LItem.Add(new AmisysItem(AL[i].KeyValue__Z_KeyValue, AL[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = LItem;
                // Unlike the Transport button, this popup is placed relative to gbWork, 650 pixels
                // right and 15 down.
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 15;

                frm.W_Width = 320;
                frm.H_Height = 350;
                // Enter is passed on as EnterKeyPressed so the picker can tell it apart from a
                // letter key that opened it.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();

                AmisysItem ai = frm.SelItem;
                txtTransport.Text = ai.Text;
                // The Tab moves focus on after a pick; the text check below still runs in this
                // handler.
                SendKeys.Send("{TAB}");
                // An empty pick puts back the text the box held before the key was pressed.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = a.ToString();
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
                // Nothing happens to the rate or quantity boxes unless an item is selected (SelId
                // greater than 0); the bale list is refreshed either way.
                if (alstItem.SelId > 0)
                {
                    string strRate = "ItemRateFlag";
                    // ItemRateFlag defaults to "T", so when the key is missing the item's purchase
                    // rate is loaded.
                    strRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "T");
                    if (strRate == "T")
                    {
                        ABM6_Item.Item objItem = new ABM6_Item.Item();
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A purchase rate of 0 is not copied, so whatever rate is already in
                        // txtRate stays.
                        if (objItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = objItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                    }
                    else
                    {
                        // With the flag off, the rate is left alone and the pieces and meter boxes
                        // are set to "0".
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
                    }
                }
                // Fill_ListBox blanks txtPcs and txtMeterQty again while rebuilding the bale list
                // for the selected item.
                Fill_ListBox();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /**
         * <summary>Fill Bale No Of Seleted Item</summary>
         * */
        public void Fill_ListBox()
        {
            try
            {
                // The list and the four history and quantity boxes are cleared first, so with no
                // item selected the form is left with an empty bale list.
                lstBaleNo.Items.Clear();

                txtHistory.Text = "";
                txtPcsHistory.Text = "";
                txtMeterQty.Text = "";
                txtPcs.Text = "";

                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // dt receives every bale for the selected item within GvId; the loops below
                    // remove bales already placed on grid lines before the list is shown.
                    ObjPurchaseDL.ReadALL_BaleNo(alstItem.SelId, ref dt, GvId);

                    // Every grid row except the last is scanned, and only rows marked "I" in
                    // column 10 take part.
                    for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            // Column 23 of a grid row holds the roll number that is matched
                            // against S_RollNo.
                            string S_RollNo = dataGridView1[23, j].Value.ToString();
                            int a = 0;
                            while (a < dt.Rows.Count)
                            {
                                // While a grid line is being edited (Flag "E"), that line, IntRow,
                                // is left out of the removal, so its own bale stays in the list
                                // for re-selection.
                                if ((Flag == "E") && (j == IntRow))
                                {
                                }
                                else
                                {
                                    if (S_RollNo == dt.Rows[a]["S_RollNo"].ToString())
                                        dt.Rows.RemoveAt(a);
                                }
                                a++;
                            }
                        }
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each remaining bale is added with its roll number, rate and quantity;
                        // Qty is parsed as a double, so a non-numeric value throws into the catch.
                        lstBaleNo.Items.Add(new AmisysItem(dt.Rows[i]["S_RollNo"].ToString(), 0, dt.Rows[i]["S_Rate"].ToString(), double.Parse(dt.Rows[i]["Qty"].ToString()), "0.00", 0));
                    }
                    // When any bale remains, the first one becomes the list's text; an empty table
                    // leaves the list blank.
                    if (dt.Rows.Count > 0)
                    {
                        lstBaleNo.Text = this.lstBaleNo.Items[0].ToString();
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
    }
}
