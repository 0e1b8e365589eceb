/*
 * Saves a purchase invoice entered on this form and handles the grid, lookup and keyboard events
 * around that entry. btnSave_Click validates the dates, required fields and duplicates through
 * ObjPurchaseDL, and calls Set_DataObject before checking ObjInvoice's items and amounts. It then
 * saves in New or Edit mode according to SaveFlag, treating a return of 9 as a bill number already
 * taken. While blnGridChanged is true, grid edits rerun AmiGridView.InvoiceGridCalculate and copy
 * the last row's figures into txtP and txtTotal; row deletion is limited by Flag and by column 10,
 * and sequence numbers are refilled afterwards. The transport and delivery pickers build modal
 * frmList dialogs from keyword lists 12 and 11, and several steps are switched by keys in the
 * company INI file.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        /// <summary>
        /// Runs its checks in a fixed order and stops at the first failure, showing a message and
        /// focusing the control concerned; only when every check passes does it call
        /// ObjPurchaseDL.Save, in New or Edit mode as chosen by SaveFlag. Any exception, including
        /// a FormatException from a non-numeric txtInvNo at the conversion below, ends in the catch
        /// at the bottom.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long ret;
            string strMessage;
            List<ABM6_Invoice.Defination.Invoice> OldList = new List<ABM6_Invoice.Defination.Invoice>();
            long SuppId;
            string PurchNo;
            int p;
            bool dup;
            bool dup1;
            string m;
            int inv_No;
            long Res;
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   Start.  SaveFlag : " + SaveFlag);
                ret = 0;
                strMessage = "";
                // Each of the three dates (invoice, challan, LR) goes through
                // Validate_Date_License, which fills strMessage with the text shown on failure;
                // strMessage is reset before each call so text left by an earlier check is not
                // carried into the next one.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage) == false)
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                strMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strMessage) == false)
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                strMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMessage) == false)
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                OldList = new List<ABM6_Invoice.Defination.Invoice>();
                // Required fields are checked before any database lookup: the invoice number, a
                // selected supplier (alstCustomer.SelText), then the supplier's purchase invoice
                // number.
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
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // SuppId and PurchNo feed the second duplicate check below. ItemId is taken from
                // whatever Id ObjInvoice holds at this point, before Set_DataObject runs.
                SuppId = alstCustomer.SelId;
                PurchNo = txtPurchaseInvNo.Text.ToString();
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Convert.ToInt32 throws on text that is not a whole number, which ends the save
                // in the catch block; p is reused later in the taken-bill-number prompt.
                p = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check uses prefix, suffix, numeric invoice number and GvId;
                // the second uses supplier, purchase invoice number, prefix and ItemId. A true
                // result from either stops the save with a warning focused on the field concerned.
                dup = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), p, GvId);
                if (dup == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                dup1 = ObjPurchaseDL.IsDuplicate_Record(SuppId, PurchNo, txtPrefix.Text.ToString(), ItemId);
                if (dup1 == true)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The checks that follow read ObjInvoice's item detail list and amounts, so they
                // must come after Set_DataObject. An invoice with no item rows, a bill amount of
                // zero or less, or a received amount above the bill amount is refused; for example
                // a bill of 1000 with 1200 received is refused, while 1000 received is accepted.
                Set_DataObject();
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
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show(("You Can Not Save this Record... " + Environment.NewLine) + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // SaveFlag selects the branch. Any other value, such as "View", skips both
                // branches with ret still 0, but the invoice number refresh and the focus steps
                // after them still run.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // New mode sends an empty WhereCondition, while Edit mode sends the key filter
                    // built further down.
                    ObjInvoice.WhereCondition = "";
                    ret = ObjPurchaseDL.Save(ObjInvoice);
                    // A return of 9 is treated as the bill number already being taken. Answering
                    // Yes writes p + 1 into txtInvNo and calls btnSave_Click again, so every
                    // validation runs afresh on the new number and this call returns at once; for
                    // example p = 15 becomes 16, and if 16 is also taken the prompt repeats with
                    // 16 to 17. Setting the text also fires txtInvNo_TextChanged.
                    if (ret == 9)
                    {
                        m = "Bill No " + p.ToString()
                                        + "   Already Exists " + Environment.NewLine;
                        m = m + " Do you want to incerement bill no from " + p.ToString() + " to " + (p + 1).ToString() + " ???";
                        switch (MessageBox.Show(m, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (p + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive return counts as saved and the controls are cleared; zero
                    // or a negative value is reported as not saved, and both outcomes are written
                    // to the log.
                    if (ret > 0)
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
                    // Edit mode refreshes ItemId, marks the object for update and limits the
                    // update to this invoice's row, e.g. Id 42 gives the condition "IM_Id=42";
                    // Set_DataObject is then called again, after those two fields are set and just
                    // before Save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    ret = ObjPurchaseDL.Save(ObjInvoice);
                    // In Edit mode a return of 9 only reports the clash and focuses txtInvNo, with
                    // no offer to increment the number.
                    if (ret == 9)
                    {
                        m = "Bill No " + p.ToString()
                                    + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(m);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (ret > 1)
                    {
                        // Success in Edit mode needs ret greater than 1, so a return of exactly 1
                        // falls to the not-updated message. On success the form is cleared and
                        // closed, yet the steps after this branch still run within the same call.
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
                // Both 9 paths return before this point. Otherwise the next invoice number for the
                // current prefix is fetched and written to txtInvNo, which fires
                // txtInvNo_TextChanged, even when the save failed. blnGridChanged is then cleared
                // so the grid handlers do not recalculate while the grid is rebuilt.
                inv_No = 0;
                inv_No = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = inv_No.ToString();
                blnGridChanged = false;
                // Only a positive return removes all grid rows and columns and lets AddColumns
                // rebuild the layout.
                if (ret > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Res = ret;
                // DirectFlag "T" closes the form after every save attempt that reaches this point,
                // whether or not it succeeded.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~  End.");
            }
            catch (Exception ex)
            {
                // Each try block in this class ends in this same catch: the form name, method
                // name, exception message and source are joined into LogMessage, shown to the user
                // and written with WriteExceptionLog, so no exception leaves the handler.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is asked unless CloseWindowProbing under Common in the company
                // INI file holds something other than "T"; the default "T" means a missing key
                // still asks. Answering No leaves the form open.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult resultt;
                    resultt = System.Windows.Forms.MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultt == System.Windows.Forms.DialogResult.No)
                    {
                        return;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Mirrors txtInvNo into two fields on every change: txtInvoiceNo gets the text
        /// GetInvoiceNumber returns for the number, and txtBaleNo gets the raw text. Empty text
        /// passes 0; non-numeric text throws and the catch reports it, leaving both fields
        /// unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates only while blnGridChanged is true. InvoiceGridCalculate with "F" receives
        /// the grid by reference, then columns 28 and 35 of the last row are copied into txtP and
        /// txtTotal. An empty grid gives row index -1 and an empty cell a null Value; either throws
        /// and ends in the catch.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int Rc = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rc - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // btnAdd is switched to "Edit" before Fill_Controls_From_GridView is called for
                // the double-clicked grid.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same recalculation as dataGridView1_CurrentCellChanged, run on each cell value change,
        /// so both edits and cell moves refresh txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int Rc = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rc - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   Start.");
                // While Flag is "E" no row may be deleted; setting e.Cancel keeps the row, and
                // Visible is forced back to true.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long Rc = dataGridView1.Rows.Count;
                string DeleteCurrentRow = "";
                int index = e.Row.Index;
                // Only rows whose column 10 holds "I" may be deleted; all other rows, including
                // the totals row, are protected. The check uses the row being deleted, e.Row.
                if (dataGridView1[10, index].Value.ToString() == "I")
                {
                    DeleteCurrentRow = "T";
                }
                if (DeleteCurrentRow == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the same sender and event args; the log
                    // then records the current cell's formatted value, which is the cell under the
                    // cursor rather than a fixed column.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the grid has already removed the row, so Fill_SequenceNo works on the
                // remaining rows only.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both key handlers pass their own text box by reference, together with the key
                // event, to KeyPressValidation.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the pick list from keyword list 12, one AmisysItem per keyword made from its
        /// value and group number, shows it as a modal frmList beside txtTransport, and writes the
        /// chosen item's text back. SelItem is read before Dispose, while the dialog object is
        /// still alive.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ami;
                MDI.frmList frm1 = new MDI.frmList();
                frm1.strKeyCode = "Transport";
                frm1.intKeyNo = 12;
                List<Keyword> mykeyword1 = new List<Keyword>();
                mykeyword1 = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < mykeyword1.Count; i++)
                {
                    mylist.Add(new Weldano.AmisysItem(mykeyword1[i].KeyValue__Z_KeyValue, mykeyword1[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = mylist;
                frm1.X_Axis = txtTransport.Location.X + 20;
                frm1.Y_Axis = txtTransport.Location.Y;
                frm1.W_Width = 320;
                frm1.H_Height = 350;
                frm1.ShowDialog();
                ami = frm1.SelItem;
                frm1.Dispose();
                txtTransport.Text = ami.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker as btnTransport_Click, but over keyword list 11 and placed beside
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ami;
                MDI.frmList frm1 = new MDI.frmList();
                frm1.strKeyCode = "DeliveryAt";
                frm1.intKeyNo = 11;
                List<Keyword> mykeyword1 = new List<Keyword>();
                mykeyword1 = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < mykeyword1.Count; i++)
                {
                    mylist.Add(new Weldano.AmisysItem(mykeyword1[i].KeyValue__Z_KeyValue, mykeyword1[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = mylist;
                frm1.X_Axis = txtDeliveryAt.Location.X + 20;
                frm1.Y_Axis = txtDeliveryAt.Location.Y;
                frm1.W_Width = 320;
                frm1.H_Height = 350;
                frm1.ShowDialog();
                ami = frm1.SelItem;
                frm1.Dispose();
                txtDeliveryAt.Text = ami.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets a typed value replace the old one instead of
                // being added to it; txtRate, txtLrNo and txtMeterQty do the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmPurchaseNewBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter into Tab so Enter moves focus to the next control; alstCustomer has
                // its own copy of this handler.
                if (e.KeyChar == (char)Keys.Enter)
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_ShowList()
        {
            try
            {
                // Prepares alstItem before its list opens: a position offset from gbWork, the
                // group from cmbGroup's selected item, the company object, and the search mode
                // from ItemFilter (default "false"). With nothing selected in cmbGroup, the cast
                // and the Value access throw and the catch reports it.
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Makes the whole grid editable only while the current cell is in column 34, is
                // not in the last row, and its row's column 10 is not "I"; entering any other cell
                // sets ReadOnly back to true. Here irow holds the column index and icol the row
                // index.
                DataGridViewCell selCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int irow = selCell.ColumnIndex;
                int icol = selCell.RowIndex;
                if (irow == 34 && icol != (RowCount - 1) && dataGridView1[10, icol].Value.ToString() != "I")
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key pressed in txtTransport opens the transport picker over keyword list 12.
                // The current text is kept in Tbus_park first, so it can be put back if the choice
                // comes back empty.
                string Tbus_park = txtTransport.Text.ToString();
                AmisysItem ami;
                MDI.frmList frm1 = new MDI.frmList();
                frm1.strKeyCode = "Transport";
                frm1.intKeyNo = 12;
                // Letter keys, KeyValue 65 to 90 (A to Z), are passed on as the starting search
                // text; for example pressing K gives "K".
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mykeyword1 = new List<Keyword>();
                mykeyword1 = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < mykeyword1.Count; i++)
                {
                    mylist.Add(new Weldano.AmisysItem(mykeyword1[i].KeyValue__Z_KeyValue, mykeyword1[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = mylist;
                frm1.X_Axis = gbWork.Location.X + 650;
                frm1.Y_Axis = gbWork.Location.Y + 15;
                frm1.W_Width = 320;
                frm1.H_Height = 350;
                // Enter sets EnterKeyPressed on the picker, and all other keys clear it.
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    frm1.EnterKeyPressed = true;
                else
                    frm1.EnterKeyPressed = false;
                frm1.ShowDialog();
                ami = frm1.SelItem;
                frm1.Dispose();
                txtTransport.Text = ami.Text;
                // After the choice a Tab is queued to move on, and an empty result restores the
                // text saved before the dialog opened.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Tbus_park.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                string strItemrateFlag = "ItemRateFlag";
                // Acts only when an item with a SelId above 0 is selected.
                if (alstItem.SelId > 0)
                {
                    // With ItemRateFlag "T" in the PurchaseInvoiceNew section, the item is read;
                    // its first purchase rate fills txtRate unless that rate is 0, which keeps the
                    // rate already typed, and UnitType takes the item's unit name. With any other
                    // value, txtPcs and txtMeterQty are reset to "0".
                    strItemrateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (strItemrateFlag == "T")
                    {
                        ABM6_Item.Item o = new ABM6_Item.Item();
                        o = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (o.PurchaseRate1__IM_PRate1 != 0.0)
                        {
                            txtRate.Text = o.PurchaseRate1__IM_PRate1.ToString();
                        }
                        UnitType = o.UnitName;
                    }
                    else
                    {
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmPurchaseNewBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated is raised each time the form becomes the active window, not only when
                // it first opens, so the theme, user rights, AddColumns, Clear_Controls and the
                // focus choice below are applied again on every activation.
                Program.oGlobal.objLog.WriteFormLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                Clear_Controls();
                // In any mode but New, custmoreFlag "T" locks the supplier list and starts at
                // txtLrNo; otherwise the supplier list stays enabled and gets focus.
                string cusFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (cusFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }
                // txtP and txtTotal, which the grid handlers fill from the last row, are made
                // editable and shown in bold maroon Calibri 10, with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
