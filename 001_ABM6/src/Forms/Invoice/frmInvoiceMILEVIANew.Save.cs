/*
 * Validates and saves a sales invoice from this form, and handles the grid, lookup and key events
 * that feed the save. btnSave_Click checks the dates, invoice number, customer and duplicates,
 * then calls Set_DataObject to copy the controls into ObjInvoice. It passes ObjInvoice to
 * Program.ObjInvoiceDL.Save_MILEVIA in "New" or "Edit" mode, reacts to the returned code, then
 * refreshes the next invoice number and rebuilds the grid. The grid handlers share blnGridChanged:
 * they recalculate totals only while it is true, and the save clears it before the grid is
 * emptied. Every handler catches its own exceptions, shows them and writes them to the exception
 * log.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using System.Diagnostics;
using Weldano;
using ABM_6.MDI;
using LorraTor;
using ABM6_Invoice;
using IxveRix;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using ABM6_Item;
using Microsoft.Office.Interop.Excel;
using ABM6_Item.Defination;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        /// <summary>
        /// Runs all three checks rather than stopping at the first, so one call can show several
        /// warnings. The last failing control keeps the focus. Returns true only when the customer
        /// is chosen, the customer reference is filled in and the number is not a duplicate.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool resutl = true;

                long custId = alstCustomer.SelId;
                string PurInvNo = txtPurchaseInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    resutl = false;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter CustomerRefNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    resutl = false;
                }

                // The duplicate test uses prefix, suffix, number and GvId together. An empty or
                // non-numeric txtInvNo makes int.Parse throw, so the catch below returns false
                // instead of reaching this test.
                bool result = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (result)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    resutl = false;
                }

                return resutl;
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form> ~ <method>() : <message> Source : <source>", shows it, logs
                // it and returns false, so a failed check never counts as a valid entry.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; ;
            }
        }      

        /// <summary>
        /// Save runs through fixed steps, and each failed check returns before anything is written.
        /// The steps are the date checks, the invoice number and customer checks, the duplicate
        /// number test, Set_DataObject, the item and amount checks, and the save for the current
        /// SaveFlag. Afterwards the next number is fetched and the grid reset.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start." + "  SaveFlag : " + SaveFlag);
                long Result = 0;
                long result;
                string resultMsg = "";

                // Validate_Date_License reports failure by returning false and filling resultMsg,
                // which is shown as-is. The invoice, challan and LR dates are each checked in
                // turn, and resultMsg is reset before each call so no text carries over.
                if (MyString.Validate_Date_License(dtpDate.Value, ref resultMsg) == false)
                {
                    MessageBox.Show(resultMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                resultMsg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref resultMsg) == false)
                {
                    MessageBox.Show(resultMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                resultMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref resultMsg) == false)
                {
                    MessageBox.Show(resultMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                // Parsed before the duplicate test and kept in bno for the "already exists"
                // messages. Non-numeric text throws here and ends in the catch, with nothing
                // saved.
                int bno = int.Parse(txtInvNo.Text.ToString());

                // This test runs before Set_DataObject, so a number already in use stops the save
                // before ObjInvoice is built. The id passed is GvEditId.
                bool result11 = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (result11)  //============= Duplicate_Receipt_No=========================//
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Copies the form's controls into ObjInvoice, which the checks below read. The
                // item count and bill amounts are only known after this call.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // With no order number the bill amount itself must be positive. With an order
                // number, the check relies on resultFlag1, which is set elsewhere.
                if (txtOrderNo.Text == "")  ////////////If InvoiceNote
                {
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill ");
                        return;
                    }
                }
                else
                {
                    if (resultFlag1)  //////////////If Bale Save Button
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill");
                        alstItem.Focus();
                        return;
                    }
                }

                // The amount received may not exceed the bill. For example, a bill of 1000 with
                // 1200 received is refused, while 1000 against 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only "New" and "Edit" save anything. Any other SaveFlag, such as "View", leaves
                // Result at 0 and goes straight to the clean-up steps below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert. The edit branch fills it with the
                    // key of the row to update.
                    ObjInvoice.WhereCondition = "";

                    Result = Program.ObjInvoiceDL.Save_MILEVIA(ObjInvoice, OldSelectedOrderId, DeleteFlag);

                    // A return of 9 is handled as the bill number already being taken. This test
                    // must come before the Result > 0 test, because 9 is positive and would
                    // otherwise be reported as a success.
                    if (Result == 9)
                    {
                        string ResultMsg = "Bill No " + bno.ToString() + "   Already Exists " + Environment.NewLine;
                        ResultMsg += " Do you want to incerement bill no from " + bno.ToString() + " to " + (bno + 1).ToString() + " ???";

                        DialogResult res1 = MessageBox.Show(ResultMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (res1)
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                // For example, if bno is 105 the box becomes 106. Setting Text
                                // fires txtInvNo_TextChanged, which updates txtInvoiceNo and
                                // txtBaleNo. The handler then calls itself and runs every check
                                // again with 106, repeating until a free number is found or the
                                // user answers No.
                                txtInvNo.Text = (bno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        }
                    }

                    // Any other positive result counts as a saved record. The controls are cleared
                    // so the form is ready for the next invoice.
                    if (Result > 0)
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
                    // The edit works on the record whose id is in ObjInvoice.Id__IM_Id. For
                    // example, an id of 42 gives the WhereCondition "IM_Id=42". Set_DataObject is
                    // called again after SaveFlag and WhereCondition are set, before the save.
                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    Result = Program.ObjInvoiceDL.Save_MILEVIA(ObjInvoice, OldSelectedOrderId, DeleteFlag);
                    // In edit mode a taken number is only reported. No increment is offered,
                    // because an existing record keeps the number it was edited with.
                    if (Result == 9)
                    {
                        string ResultMsg = "Bill No " + bno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(ResultMsg);
                        txtInvNo.Focus();
                        return;
                    }

                    // Edit treats only results above 1 as success, while New accepts any positive
                    // value. On success the form clears and closes itself.
                    if (Result > 1)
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

                // The next free number for the prefix is fetched again, except after a failed
                // edit, so the box never keeps the number that was just used.
                if (SaveFlag != "Edit" || Result > 1)
                {
                    bno = 0;
                    bno = Program.ObjInvoiceDL.GetInvNoTypeWise(txtPrefix.Text);
                    txtInvNo.Text = bno.ToString();
                }

                // Cleared before the grid is emptied, so the CurrentCellChanged and
                // CellValueChanged handlers skip recalculation while the rows and columns are
                // removed.
                blnGridChanged = false;

                // Any positive Result empties both rows and columns, and AddColumns then rebuilds
                // the columns for a fresh invoice.
                if (Result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                result = Result;

                // When DirectFlag is "T" the form closes after a save attempt instead of staying
                // open for the next entry.
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks before closing only when the company INI key Common/CloseWindowProbing reads "T",
        /// which is also the default when the key is absent. Any answer but Yes keeps the form
        /// open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult DR2 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DR2 == DialogResult.Yes) { }
                    else return;
                }

                this.Close();

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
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
        /// Keeps the formatted invoice number and the bale number in step with the raw number box.
        /// An empty box is passed as 0, and non-numeric text makes Convert.ToInt32 throw into the
        /// catch. txtBaleNo copies the typed text unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int bno = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    bno = System.Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(bno);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid only while blnGridChanged is set. It then copies the P and Amount
        /// cells of the last row into txtP and txtTotal. With no rows, IND - 1 is -1 and the
        /// indexer throws into the catch.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int IND = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)Invoice_Enum.P, IND - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)Invoice_Enum.Amount, IND - 1].Value.ToString();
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
        /// Loads the clicked row back into the entry controls for editing and renames the Add
        /// button to "Edit". This is allowed only for invoices that are neither direct dyeing sales
        /// nor linked to an order number.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (chkDirectDyeingsale.Checked == false)
                {
                    if (txtOrderNo.Text == "")
                    {
                        btnAdd.Text = "Edit";
                        Fill_Controls_From_GridView();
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
        /// Does the same recalculation as CurrentCellChanged, so a changed cell value updates txtP
        /// and txtTotal at once, without waiting for the user to leave the cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int IND = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)Invoice_Enum.P, IND - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)Invoice_Enum.Amount, IND - 1].Value.ToString();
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
        /// Deletion passes only when all of these hold: not a direct dyeing sale, no order number,
        /// no edit in progress (Flag is not "E"), and a row ContentType of "I". Each refusal sets
        /// e.Cancel and keeps the row visible. Only the direct dyeing and edit cases show a
        /// message.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                if (chkDirectDyeingsale.Checked)
                {
                    MessageBox.Show("You Can Not Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                if (txtOrderNo.Text != "")
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long RowCount = dataGridView1.Rows.Count;
                int p = e.Row.Index;
                string Item_Type = "";
                if (dataGridView1[(int)Invoice_Enum.ContentType, p].Value.ToString() == "I") Item_Type = "T";

                if (Item_Type == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the original event arguments. The log
                    // line after it records whichever cell is current at that moment.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After the grid has removed a row, Fill_SequenceNo renumbers the remaining rows so the
        /// sequence has no gap.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the pieces box is delegated to KeyPressValidation. It receives the
        /// text box by ref and can accept or reject the key through e.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ////////////////////Button Help

        /// <summary>
        /// Opens the shared pick list on keyword group 12, with the same number passed to
        /// fList.intKeyNo and to FillList so both refer to one group. Each Keyword becomes an
        /// AmisysItem of its value and group number. The chosen text then replaces txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem selItem;

                frmList fList = new frmList();
                fList.strKeyCode = "Transport";
                fList.intKeyNo = 12;

                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    MyList.Add(new AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = MyList;
                fList.X_Axis = txtTransport.Location.X + 20;
                fList.Y_Axis = txtTransport.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                fList.ShowDialog();
                selItem = fList.SelItem;

                txtTransport.Text = selItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like btnTransport_Click, but on keyword group 11 and the DeliveryAt text box. The
        /// list opens 20 pixels right of the box, and the selection overwrites its text.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem selItem;

                frmList fList = new frmList();
                fList.strKeyCode = "DeliveryAt";
                fList.intKeyNo = 11;

                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    MyList.Add(new AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = MyList;
                fList.X_Axis = txtDeliveryAt.Location.X + 20;
                fList.Y_Axis = txtDeliveryAt.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                fList.ShowDialog();
                selItem = fList.SelItem;

                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Selecting the whole content on entry lets a typed value replace the old number instead
        /// of being appended to it. The Rate, item remarks and LR number boxes below do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the Enter key (character 13) into a Tab, so pressing Enter moves focus to the next
        /// control. alstCustomer_KeyPress below applies the same rule to the customer list.
        /// </summary>
        private void frmInvoiceMILEVIANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Prepares the item list before it opens. It places the list relative to gbWork, limits it
        /// to the group picked in cmbGroup, and takes SearchFlag from the INI key
        /// Common/ItemFilter, default "false". If cmbGroup has no selection, the cast of its
        /// SelectedItem fails into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly for the whole grid each time a cell is entered. The grid becomes editable
        /// only in the DiscPerPc, P, Rate and Remarks columns, and never on the last row. Rows
        /// whose ContentType cell is null leave the previous ReadOnly state unchanged.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = dataGridView1.CurrentCell;

                int RowCount = dataGridView1.Rows.Count;
                int ColIndex = CurCell.ColumnIndex;
                int RowIndex = CurCell.RowIndex;

                if (dataGridView1[(int)Invoice_Enum.ContentType, RowIndex].Value != null)
                {
                    if (ColIndex == (int)Invoice_Enum.DiscPerPc
                     || ColIndex == (int)Invoice_Enum.P
                     || ColIndex == (int)Invoice_Enum.Rate
                     || ColIndex == (int)Invoice_Enum.Remarks)

                    {
                        if (RowIndex == RowCount - 1 )
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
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
        /// Any key opens the transport list. A letter key (key values 65 to 90) seeds the list's
        /// search with its key name, so pressing T starts with "T". Enter is passed on as
        /// EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TransName = txtTransport.Text.ToString();
                Weldano.AmisysItem selItem;

                frmList fList = new frmList();
                fList.strKeyCode = "Transport";
                fList.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    MyList.Add(new AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = MyList;
                fList.X_Axis = gbWork.Location.X + 650;
                fList.Y_Axis = gbWork.Location.Y + 15;
                fList.W_Width = 320;
                fList.H_Height = 350;

                if (e.KeyCode == Keys.Return) fList.EnterKeyPressed = true;
                else fList.EnterKeyPressed = false;

                fList.ShowDialog();
                selItem = fList.SelItem;

                txtTransport.Text = selItem.Text;
                // Focus moves on after the pick. If the pick left the box empty, the text from
                // before the key press is put back, so an empty pick never wipes an existing
                // transport name.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = TransName.ToString();
                    return;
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
        /// Publishes the chosen item id in Program.oGlobal.SelectedItemId and responds only to a
        /// real selection (SelId &gt; 0). When SalesInvoiceNew/ItemRateFlag is "T", the item is
        /// read, its purchase rate is copied into txtRate and its unit name is kept in UnitType.
        /// Otherwise the pieces and meter quantity boxes are reset to "0".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    string ItemRateFlag = "ItemRateFlag";
                    ItemRateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateFlag", "F");

              if (ItemRateFlag == "T")
               {
                ABM6_Item.Item Itm = new ABM6_Item.Item();
                Itm = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                // A purchase rate of 0 leaves whatever rate is already in txtRate, so an item
                // without a stored rate does not blank a rate typed by the user.
                if (Itm.PurchaseRate1__IM_PRate1 != 0) txtRate.Text = Itm.PurchaseRate1__IM_PRate1.ToString();

                 UnitType = Itm.UnitName;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
