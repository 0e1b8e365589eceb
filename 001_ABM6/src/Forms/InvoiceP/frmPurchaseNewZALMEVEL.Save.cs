/*
 * A purchase invoice form's save path and its input handlers: btnSave_Click validates dates,
 * numbers, supplier and account, fills ObjInvoice through Set_DataObject, checks amounts and hands
 * the invoice to ObjPurchaseDL.Save in either "New" or "Edit" mode. After a save it fetches the
 * next invoice number for the prefix and rebuilds the item grid. The grid handlers recalculate
 * through Weldano.AmiGridView and copy cells of the last grid row into txtP and txtTotal, but only
 * while blnGridChanged is true. Keyword pick-lists come from Program.ObjKeywordDL and open in a
 * modal frmList. Every handler catches all exceptions, shows the message and writes it to the
 * exception log, so a failing conversion stops the action without crashing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Reports;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewZALMEVEL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the invoice in the mode named by SaveFlag. Each failed check shows a warning,
        /// focuses the offending control and returns before anything is written, so the checks run
        /// in a fixed order and only the first failure is reported.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Logs the start together with the current SaveFlag, so the log shows which mode
                // the save ran in.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long LastInsertedRow_Id = 0;
                // Check Validation
                string MessageToShow = "";

                // The invoice, challan and LR dates each go through the same license date check.
                // MessageToShow is cleared before each call so that a message from an earlier
                // check is not shown again.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref MessageToShow))
                {
                    System.Windows.Forms.MessageBox.Show(MessageToShow, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                MessageToShow = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref MessageToShow))
                {
                    System.Windows.Forms.MessageBox.Show(MessageToShow, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                MessageToShow = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref MessageToShow))
                {
                    System.Windows.Forms.MessageBox.Show(MessageToShow, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> Objlstinvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // The three required text fields are checked only for being empty. A value of
                // spaces passes here and fails later only if it cannot be converted.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter InvNO", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

                // AcCode and InvNo are the supplier id and the supplier's invoice number, used
                // below for the duplicate check on the supplier's number.
                long AcCode = alstCustomer.SelId;
                string InvNo = txtPurchaseInvNo.Text.ToString();
                // ItemId is taken from the invoice object before Set_DataObject runs, so it holds
                // the id loaded into ObjInvoice when the form was filled, not a value rebuilt from
                // the controls.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                // A non-numeric or too-large invoice number throws here, and the outer catch shows
                // the error instead of a validation message.
                int vInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                // First duplicate check: the prefix, suffix and numeric invoice number together,
                // with GvId also passed in.
                bool IsRecordExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), vInvNo, GvId);
                if (IsRecordExist)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Second duplicate check: the same supplier invoice number for the same supplier
                // and prefix, with ItemId also passed in.
                bool IsRePurchaseNumber = ObjPurchaseDL.IsDuplicate_Record(AcCode, InvNo, txtPrefix.Text.ToString(), ItemId);
                if (IsRePurchaseNumber)
                {
                    System.Windows.Forms.MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // "---" is the combo's empty entry. It leaves SalesAcCode at 0, as does an item
                // whose Value is 0, and both lead to the prompt below.
                long SalesAcCode = 0;
                if (cmbsales.Text != "---")
                {
                    SalesAcCode = ((AmisysItem)cmbsales.SelectedItem).Value;
                }

                if (SalesAcCode == 0)
                {
                    MessageBox.Show("Please Select Any Purchase Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbsales.Focus();
                    return;
                }

                // Set_DataObject copies the form into ObjInvoice. It has to run before the item
                // count and amount checks, because those read ObjInvoice and not the controls.
                Set_DataObject();

                // At least one item row is required. Focus goes to the group combo, where a new
                // item is started.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A bill amount of zero or less is rejected. ReceivedAmount is converted to double
                // so it can be compared with BillAmt below.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // The received amount may equal the bill amount but not exceed it. For example, a
                // bill of 1000 with 1200 received is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt < Convert.ToDouble(ObjInvoice.ReceivedAmount))
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The string compare is case-sensitive. Only "New" and "Edit" save anything. Any
                // other SaveFlag skips both branches and goes straight to the invoice number
                // refresh below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // New mode sends an empty WhereCondition, so Save is given no row filter.
                    LastInsertedRow_Id = ObjPurchaseDL.Save(ObjInvoice);
                    // A return value of exactly 9 leads to the "already exists" question. Because
                    // 9 is also greater than 0, this check must stay before the success check, or
                    // that result would be reported as saved.
                    if (LastInsertedRow_Id == 9)
                    {
                        string msgString = "Bill No " + vInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        msgString = msgString + " Do you want to incerement bill no from " + vInvNo.ToString() + " to " + (vInvNo + 1).ToString() + " ???";
                        System.Windows.Forms.DialogResult MyDialogResult = MessageBox.Show(msgString, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (MyDialogResult)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            // On Yes the number goes up by one, for example 15 to 16. Setting the
                            // text also fires txtInvNo_TextChanged, which refreshes txtInvoiceNo
                            // and txtBaleNo. Then the whole save reruns from the first check, so
                            // the new number passes the duplicate checks again. The return stops
                            // the outer call from going on.
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (vInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // Any other positive return counts as success and clears the controls. Zero or
                    // a negative value reports that nothing was saved, and the form keeps its data
                    // for a retry.
                    if (LastInsertedRow_Id > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit mode reloads ItemId and builds a WhereCondition from the current id.
                    // For example, an id of 42 gives "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs again here, after SaveFlag and WhereCondition have been
                    // set on the object.
                    Set_DataObject();

                    LastInsertedRow_Id = ObjPurchaseDL.Save(ObjInvoice);
                    // In edit mode a return of 9 only shows the message, because renumbering an
                    // existing bill is not offered.
                    if (LastInsertedRow_Id == 9)
                    {
                        string msgString = "Bill No " + vInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msgString);
                        txtInvNo.Focus();
                        return;
                    }
                    // On success the controls are cleared and the form is closed. The statements
                    // after this branch still run within this call.
                    if (LastInsertedRow_Id > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // This step is reached after either branch and after any SaveFlag other than New
                // or Edit, unless a return fired first. It puts the next invoice number for the
                // current prefix into txtInvNo, which fires txtInvNo_TextChanged.
                int IntInvNo = 0;
                IntInvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = IntInvNo.ToString();
                // Clearing blnGridChanged stops the grid handlers from recalculating while the
                // grid is rebuilt below.
                blnGridChanged = false;

                // The grid's rows and columns are both removed and AddColumns recreates them, but
                // only when the save returned a positive value.
                if (LastInsertedRow_Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    AddColumns();
                }

                long GetIdFromSave = LastInsertedRow_Id;
                // When DirectFlag is "T", the form closes after every save attempt that gets this
                // far.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception err)
            {
                // The message names the form and the method, which GetCurrentMethod resolves at
                // run time, and is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form, asking first only when the company INI says to.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Common/CloseWindowProbing setting defaults to "T" when it is missing, so the
                // confirmation is shown unless it is set to another value.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps txtInvoiceNo and txtBaleNo in step with the numeric invoice number on every
        /// change, including changes made in code during save.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Puc_Number = 0;
                // Empty text passes 0 to GetInvoiceNumber. Non-numeric text throws, the catch
                // reports it, and both dependent boxes keep their old values.
                if (txtInvNo.Text.Length > 0)
                {
                    Puc_Number = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Puc_Number);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs while the user moves between cells, so the totals follow edits as soon as the cell
        /// is left.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // blnGridChanged gates the work, so grid changes made while it is false cause no
                // recalculation.
                if (blnGridChanged)
                {
                    // InvoiceGridCalculate receives the grid by ref, with "F" as its second
                    // argument. Afterwards, columns 28 and 35 of the last row are copied into txtP
                    // and txtTotal.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int irow = dataGridView1.Rows.Count;
                    // Rows.Count - 1 is the last row. On an empty grid the index becomes -1, and
                    // the catch reports the failure.
                    txtP.Text = dataGridView1[28, irow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, irow - 1].Value.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A double-click loads the selected row back into the entry controls and relabels btnAdd
        /// to "Edit", so the next add replaces that row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does the same recalculation as CurrentCellChanged, so a value edited in place updates
        /// the totals without leaving the cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int irow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, irow - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, irow - 1].Value.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides whether a row the user deletes may go. Setting e.Cancel keeps the row, and the
        /// code sets it visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", a row is being edited from the controls, and every deletion
                // is refused until that edit is added back.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long NoOfRows = dataGridView1.Rows.Count;
                string IsBCD = "";
                int RowIndex = e.Row.Index;
                // Only rows whose column 10 holds "I" may be deleted. Every other row is kept by
                // the else branch.
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    IsBCD = "T";
                }
                if (IsBCD == "T")
                {
                    // Delete_RowFrom_ItemGridView gets the same sender and event args. The log
                    // line after it records the formatted value of whatever cell is current at
                    // that point.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the grid has removed the row, so Fill_SequenceNo works on the rows that
        /// remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The pieces and rate boxes hand every keystroke to KeyPressValidation, passing the box by
        /// ref together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal keyword list for transport, filled from keyword list 12 and placed just to
        /// the right of txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> myitems = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem, built from its key value and its group
                // number, in the order FillList returns them.
                myitems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> my_item_list = new List<AmisysItem>();
                for (int i = 0; i < myitems.Count; i++)
                    my_item_list.Add(new AmisysItem(myitems[i].KeyValue__Z_KeyValue, myitems[i].GrpNo__Z_GrpNo));

                frm.Myitems = my_item_list;
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem holds the final choice when
                // the next line reads it.
                frm.ShowDialog();

                AmisysItem Selitem = frm.SelItem;
                // The choice replaces the text box content without any check. Compare
                // txtTransport_KeyDown, which restores the old text when the choice is empty.
                txtTransport.Text = Selitem.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the transport picker but uses keyword list 11 and fills txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> myitems = new List<ABM6_Item.Keyword>();
                myitems = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> my_item_list = new List<AmisysItem>();
                for (int i = 0; i < myitems.Count; i++)
                    my_item_list.Add(new AmisysItem(myitems[i].KeyValue__Z_KeyValue, myitems[i].GrpNo__Z_GrpNo));

                frm.Myitems = my_item_list;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();

                AmisysItem Selitem = frm.SelItem;
                txtDeliveryAt.Text = Selitem.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old one instead of adding to
        /// it. The same holds for the rate, item remarks and LR number boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter into Tab at form level, so Enter moves focus to the next control.
        /// </summary>
        private void frmPurchaseNewZALMEVEL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return that the Enter key produces.
                if (e.KeyChar == (Char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gives the supplier list the same Enter-to-Tab behaviour, so it moves on to the next
        /// field.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item list before it is shown: its position relative to gbWork, the group
        /// taken from cmbGroup, the company object and the filter mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // Casting SelectedItem fails when no group is selected. The catch then reports it,
                // and the settings after this line are skipped.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Common/ItemFilter defaults to "false" when the company INI has no entry for it.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each time a cell is entered, the read-only state of the whole grid is set again, so only
        /// one kind of cell can ever be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell SelectedCell = dataGridView1.CurrentCell;

                int irow = dataGridView1.Rows.Count;
                int icol = SelectedCell.ColumnIndex;
                int iRowNo = SelectedCell.RowIndex;

                // Editing is allowed only in column 34, not in the last row and not in rows whose
                // column 10 is "I". For example, column 34 of a non-"I" row above the last one is
                // editable, while the same column in the last row is not.
                if (icol == 34 && iRowNo != irow - 1 && dataGridView1[10, iRowNo].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens the transport list at a fixed offset from gbWork.
        /// The text box's current value is kept in OldData first.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string OldData = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                // Values 65 to 90 are the letter keys A to Z. The key's name, such as "T", is
                // passed as the list's starting input, so the first letter typed begins the
                // search.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> myitems = new List<ABM6_Item.Keyword>();
                myitems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> my_item_list = new List<AmisysItem>();
                for (int i = 0; i < myitems.Count; i++)
                    my_item_list.Add(new AmisysItem(myitems[i].KeyValue__Z_KeyValue, myitems[i].GrpNo__Z_GrpNo));

                frm.Myitems = my_item_list;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 72;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // EnterKeyPressed tells the list whether it was opened by Enter or by another key.
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();

                AmisysItem Selitem = frm.SelItem;
                txtTransport.Text = Selitem.Text;
                // The Tab is queued after the selection is applied, so focus moves on once the
                // picker closes.
                System.Windows.Forms.SendKeys.Send("{TAB}");

                // An empty selection puts the earlier text back, so cancelling the picker does not
                // wipe the field.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = OldData.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reacts to a new item choice. Depending on the company setting, it either pre-fills the
        /// rate and unit from the item record or resets the quantities.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or less means no item is chosen, and nothing changes.
                if (alstItem.SelId > 0)
                {
                    string ItemRateFlag = "ItemRateFlag";
                    // PurchaseInvoiceNew/ItemRateFlag defaults to "F", so the rate lookup runs
                    // only when the company INI sets it to "T".
                    ItemRateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");

                    if (ItemRateFlag == "T")
                    {
                        ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                        ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                        // A purchase rate of 0 leaves txtRate unchanged, so a rate typed earlier
                        // survives items that have no stored rate.
                        if (ObjItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = ObjItem.PurchaseRate1__IM_PRate1.ToString();
                        }

                        // UnitType is set from the item record whenever the lookup runs, even when
                        // the rate was zero.
                        UnitType = ObjItem.UnitName;
                    }
                    else
                    {
                        // Without the rate lookup, pieces and meter quantity are reset to "0" for
                        // each newly chosen item.
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
