/*
 * Implements the save, cancel, lookup and entry-time handlers of a jobwork purchase return form.
 * Saving runs a chain of guards: an account chosen in cmbsales, three dates passing
 * MyString.Validate_Date_License, an invoice number and a worker, and a number that is not a
 * duplicate. It then builds ObjInvoice through Set_DataObject and hands it with ObjreferenceMLst
 * to ObjPurchaseDL.Save_JobworkReturn, branching on the shared SaveFlag field ("New" or "Edit").
 * The grid handlers copy footer totals from dataGridView1 into txtP and txtTotal only while the
 * shared blnGridChanged flag is true, and txtTotal changes push that total into DataGridView2.
 * Most handlers catch exceptions, show the formatted message and write it to the exception log
 * instead of letting it propagate.
 */
namespace ABM_6.Forms.InvoiceP
{
    using LorraTor;
    using Weldano;
    using ClassLibrary1;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class frmJobworkPurchaseReturnNew : Form
    {
        /// <summary>
        /// Each failed guard shows a message, usually moves focus to the offending control and
        /// stops without saving. Only when every guard passes does the record reach
        /// ObjPurchaseDL.Save_JobworkReturn, and a positive return value is treated as success.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records the current SaveFlag, so the log shows whether this run
                // was a new save or an update.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // An empty account blocks the save outright; the same combo also drives txtPrefix
                // and txtInvNo through cmbsales_SelectedIndexChanged.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // num keeps the result of Save_JobworkReturn and stays 0 when neither the
                    // "New" nor the "Edit" branch runs, so the grid rebuild further down is
                    // skipped in that case.
                    long num = 0L;
                    string errorMessage = "";
                    // The three dates are checked one after another, and the first failure stops
                    // the chain. errorMessage is passed by ref and shown in the box, so it is
                    // cleared before each check and an earlier check's text cannot carry over.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref errorMessage))
                    {
                        MessageBox.Show(errorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpDate.Focus();
                    }
                    else
                    {
                        errorMessage = "";
                        if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref errorMessage))
                        {
                            MessageBox.Show(errorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            dtpChallanDate.Focus();
                        }
                        else
                        {
                            errorMessage = "";
                            if (!MyString.Validate_Date_License(dtpLrDate.Value, ref errorMessage))
                            {
                                MessageBox.Show(errorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dtpLrDate.Focus();
                            }
                            else
                            {
                                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                                // The inner try covers parsing and saving; for example, int.Parse
                                // on non-numeric txtInvNo text throws FormatException, which is
                                // caught here and shown instead of reaching the outer catch.
                                try
                                {
                                    // The return statements here leave the whole click handler,
                                    // not only the inner try.
                                    if (txtInvNo.Text == "")
                                    {
                                        MessageBox.Show("Enter InvNO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        txtInvNo.Focus();
                                        return;
                                    }
                                    if (alstWorker.SelText == "")
                                    {
                                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        alstWorker.Focus();
                                        return;
                                    }
                                    // The duplicate check uses the prefix, the suffix, the numeric
                                    // invoice number and GvId together, so the same number under a
                                    // different prefix or suffix is judged by the data layer as a
                                    // separate key.
                                    bool flag = this.ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), int.Parse(this.txtInvNo.Text.ToString()), this.GvId);
                                    if (flag)
                                    {
                                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        this.txtInvoiceNo.Focus();
                                    }
                                    else
                                    {
                                        // Set_DataObject copies the controls into ObjInvoice; it
                                        // has to run before InvoiceItemDetail is counted, or the
                                        // count would reflect stale data.
                                        this.Set_DataObject();
                                        // An invoice with no item detail lines is refused with the
                                        // zero-amount message and nothing is written.
                                        if (this.ObjInvoice.InvoiceItemDetail.Count > 0)
                                        {
                                            // For "New", the WhereCondition is empty. For "Edit",
                                            // it becomes "IM_Id=" plus the loaded id; an id of 57
                                            // gives "IM_Id=57", so the data layer can target that
                                            // row.
                                            if (this.SaveFlag == "New")
                                            {
                                                this.ObjInvoice.SaveFlag = "New";
                                                this.ObjInvoice.WhereCondition = "";
                                                num = this.ObjPurchaseDL.Save_JobworkReturn(this.ObjInvoice, this.ObjreferenceMLst);
                                                // After a successful new save the form stays open
                                                // and Clear_Controls readies it for the next entry;
                                                // after a successful edit the form is closed
                                                // instead.
                                                if (num > 0L)
                                                {
                                                    this.LogMessage = "Record Succesfully Saved ";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                    this.Clear_Controls();
                                                }
                                                else
                                                {
                                                    this.LogMessage = "Record Not Saved ";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                }
                                            }
                                            else if (this.SaveFlag == "Edit")
                                            {
                                                // ItemId is taken from the invoice id before the
                                                // update, converting through its string form.
                                                this.ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                                                this.ObjInvoice.SaveFlag = "Edit";
                                                this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                                                this.Set_DataObject();
                                                num = this.ObjPurchaseDL.Save_JobworkReturn(this.ObjInvoice, this.ObjreferenceMLst);
                                                if (num > 0L)
                                                {
                                                    this.LogMessage = "Record Update Successfully";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                    this.Clear_Controls();
                                                    base.Close();
                                                }
                                                else
                                                {
                                                    this.LogMessage = "Record are Not Updated.";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                }
                                            }
                                            // blnGridChanged is lowered before the grids are
                                            // cleared, so the CellValueChanged and
                                            // CurrentCellChanged handlers skip their recalculation
                                            // and footer reads while rows and columns disappear.
                                            this.blnGridChanged = false;
                                            // After any successful save both grids are emptied of
                                            // rows first and then columns, and AddColumns and
                                            // Set_DataGridView rebuild them from scratch.
                                            if (num > 0L)
                                            {
                                                this.dataGridView1.Rows.Clear();
                                                this.dataGridView1.Columns.Clear();
                                                this.DataGridView2.Rows.Clear();
                                                this.DataGridView2.Columns.Clear();
                                                this.AddColumns();
                                                this.Set_DataGridView();
                                            }
                                            this.alstWorker.Focus();
                                            // The end entry is written only on this path; the
                                            // guard returns and the zero-item branch leave no end
                                            // entry.
                                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
                                        }
                                        else
                                        {
                                            MessageBox.Show("You Can Not Save Zero Amount Bill ");
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Log lines follow the format "Err ~ <form> ~ <method>() :
                                    // <message> Source : <source>", and the same text is shown to
                                    // the user and written to the exception log.
                                    this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                                    MessageBox.Show(this.LogMessage);
                                    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                // The outer catch covers the steps before the inner try, such as reading cmbsales
                // and the date pickers.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception2.Message + " Source : " + exception2.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// When the CloseWindowProbing setting reads "T" (the value passed as INIRead's fallback
        /// argument), the user is asked to confirm. With any other value the form closes without
        /// asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Purchase Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than No closes the form; with YesNo buttons that means Yes.
                    if (result != DialogResult.No)
                    {
                        base.Close();
                        if (this.SaveFlag == "Edit")
                        {
                            base.Close();
                        }
                        else if (this.SaveFlag == "View")
                        {
                            base.Close();
                        }
                    }
                }
                else
                {
                    base.Close();
                    if (this.SaveFlag == "Edit")
                    {
                        base.Close();
                    }
                    else if (this.SaveFlag == "View")
                    {
                        base.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty text leaves invNo at 0, so GetInvoiceNumber(0) is still called. Non-numeric text
        /// throws FormatException, and values past Int32 range throw OverflowException; both are
        /// caught and shown.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invNo = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    invNo = Convert.ToInt32(this.txtInvNo.Text);
                }
                this.txtInvoiceNo.Text = this.ObjPurchaseDL.GetInvoiceNumber((long)invNo);
                // txtBaleNo mirrors txtInvNo on every change, including changes made in code by
                // cmbsales_SelectedIndexChanged.
                this.txtBaleNo.Text = this.txtInvNo.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The grid is recalculated only while blnGridChanged is true. The last row acts as the
        /// footer: its columns 0x1c and 0x23 are copied into txtP and txtTotal, and setting
        /// txtTotal in turn fires txtTotal_TextChanged, which updates DataGridView2.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    // rowIndex holds the row count, so the footer is at count minus one; with 5
                    // rows it is row 4. With no rows the index becomes -1, the indexer throws, and
                    // the catch shows the message.
                    int rowIndex = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowIndex - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// A double-click switches btnAdd's caption to "Edit" before Fill_Controls_From_GridView
        /// loads the selected row into the entry controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.btnAdd.Text = "Edit";
                this.Fill_Controls_From_GridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This repeats the CurrentCellChanged logic, so a value edit refreshes the footer totals
        /// without the user first having to leave the cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int rowIndex = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowIndex - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletion is refused while Flag is "E", and also for any row whose column 10 is not "I".
        /// Cancelling the event and setting Row.Visible keeps a refused row in place and shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    long num = this.dataGridView1.Rows.Count;
                    string str = "";
                    int rowIndex = e.Row.Index;
                    // The marker in column 10 is the only thing that decides which rows may be
                    // deleted; this same column also controls which rows can be edited in
                    // dataGridView1_CellEnter.
                    if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        str = "T";
                    }
                    if (str == "T")
                    {
                        // Delete_RowFrom_ItemGridView receives the same sender and event args, so
                        // it works on the row that is about to be removed.
                        this.Delete_RowFrom_ItemGridView(sender, e);
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This runs after the grid has removed the row, so Fill_SequenceNo sees the reduced row
        /// set.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                this.Fill_SequenceNo();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The text box is passed by ref together with the key event, so KeyPressValidation can
        /// read the current text and act on e for this key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This loads keyword group 12 through ObjKeywordDL.FillList and wraps each Keyword as an
        /// AmisysItem, using KeyValue as its text and GrpNo as its value. It shows the list
        /// modally, 20 pixels right of txtTransport in a 320 by 350 box, then copies the chosen
        /// item's text into the field.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                int num;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "Transport";
                list.intKeyNo = 12L;
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (num = 0; num < list2.Count; num++)
                {
                    list3.Add(new AmisysItem(list2[num].KeyValue__Z_KeyValue, (long)list2[num].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.txtTransport.Location.X + 20;
                list.Y_Axis = this.txtTransport.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                this.txtTransport.Text = selItem.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This works like btnTransport_Click but with keyword group 11 and txtDeliveryAt, and the
        /// dialog is anchored beside the delivery field.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                int num;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11L;
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (num = 0; num < list2.Count; num++)
                {
                    list3.Add(new AmisysItem(list2[num].KeyValue__Z_KeyValue, (long)list2[num].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.txtDeliveryAt.Location.X + 20;
                list.Y_Axis = this.txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                this.txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// SelectAll on entry means the first key the user types replaces the whole value instead
        /// of being appended to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The existing rate is selected on entry, so typing a new rate overwrites the figure that
        /// alstItem_SelIndexChanged may have filled in.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// A carriage return is turned into a TAB keystroke, so Enter moves focus to the next
        /// control the way Tab does.
        /// </summary>
        private void frmJobworkPurchaseReturnNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The item list is positioned with a fixed offset inside gbWork and filtered by the group
        /// value of cmbGroup's selected AmisysItem. With nothing selected, the cast yields null,
        /// reading Value throws, and the catch shows it. SearchFlag comes from the ItemFilter
        /// setting, with "false" passed as the fallback.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = this.gbWork.Location.X + 0xa5;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 270;
                this.alstItem.objCmp = Program.MyCmp2;
                this.alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The grid becomes editable only in column 0x22, on rows other than the last (footer) row,
        /// and only where column 10 is not "I"; every other cell leaves the whole grid read-only.
        /// With 6 rows, row 5 is never editable. Rows marked "I" can be deleted but not edited
        /// here, and the reverse holds for the other rows.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell;
            int num2;
            int columnIndex;
            int rowIndex;
            try
            {
                currentCell = this.dataGridView1.CurrentCell;
                num2 = this.dataGridView1.Rows.Count;
                columnIndex = currentCell.ColumnIndex;
                rowIndex = currentCell.RowIndex;
                if ((columnIndex == 0x22) && ((rowIndex != (num2 - 1)) && (this.dataGridView1[10, rowIndex].Value.ToString() != "I")))
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the transport list. A letter A–Z (KeyValue 0x41–90, the Keys.A–Keys.Z
        /// codes) is passed as InputText, so the list opens already seeded with that letter;
        /// KeyCode.ToString gives "A" for Keys.A.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int num;
                // The text is saved before the dialog opens, so it can be restored if the chosen
                // item comes back with empty text.
                string text = this.txtTransport.Text.ToString();
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "Transport";
                list.intKeyNo = 12L;
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (num = 0; num < list2.Count; num++)
                {
                    list3.Add(new AmisysItem(list2[num].KeyValue__Z_KeyValue, (long)list2[num].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.txtTransport.Location.X + 20;
                list.Y_Axis = this.txtTransport.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                // EnterKeyPressed tells the dialog whether it was opened by Enter rather than by a
                // typed letter or other key.
                if (e.KeyCode == Keys.Return)
                {
                    list.EnterKeyPressed = true;
                }
                else
                {
                    list.EnterKeyPressed = false;
                }
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                // SelItem is read into a local before Dispose, so the selection survives the
                // dialog being released.
                list.Dispose();
                this.txtTransport.Text = selItem.Text;
                // TAB is queued to move focus on; the empty-text check after it then puts back the
                // value the field held before the key was pressed.
                SendKeys.Send("{TAB}");
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = text.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This acts only when an item is actually selected (SelId above 0). The rate is filled
        /// only when the item's SaleRate1 is nonzero, so an item with no stored rate leaves the
        /// user's typed rate untouched.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (this.alstItem.SelId > 0L)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    item = Program.ObjItemDL.ReadItem(long.Parse(this.alstItem.SelId.ToString()));
                    if (item.SaleRate1__IM_SRate1 != 0.0)
                    {
                        this.txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This runs each time the form becomes active, not only on first show, and every run
        /// rebuilds the grid columns with AddColumns and resets the fields with Clear_Controls.
        /// Assigning CancelButton makes Esc trigger btnCancel_Click.
        /// </summary>
        private void frmJobworkPurchaseReturnNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                base.CancelButton = this.btnCancel;
                this.AddColumns();
                this.Clear_Controls();
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is "MTRS", so metres is the default unit each time the list is
                // refilled.
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                // A new entry starts at the worker list; any other SaveFlag, such as "Edit" or
                // "View", starts at the LR number.
                if (this.SaveFlag == "New")
                {
                    this.alstWorker.Focus();
                }
                else
                {
                    this.txtLrNo.Focus();
                }
                // Both total boxes are left enabled and writable and are styled in bold maroon
                // Calibri, with the total right-aligned.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                this.Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtMeterQty.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blank text counts as 0 for both the total and the received amount; non-numeric text
        /// throws and is caught. Whenever DataGridView2 has more than one row, the total is written
        /// into column 11 of rows 1 and 2.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double num = 0.0;
                if ((this.txtTotal.Text != null) && (this.txtTotal.Text.ToString() != ""))
                {
                    num = Convert.ToDouble(this.txtTotal.Text.ToString());
                }
                double num2 = 0.0;
                if ((this.txtRecAmt.Text != null) && (this.txtRecAmt.Text.ToString() != ""))
                {
                    num2 = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }
                // When the received amount exceeds the total, the grid is first reset. With total
                // 1000 and received 1500, each middle row marked "P" in column 0 with a nonblank
                // column 11 gets "0" there and false in column 1, then rows 1 and 2 receive
                // "1000". With received 800, only rows 1 and 2 are set.
                if (num2 > num)
                {
                    if (num2 > 0.0)
                    {
                        if (this.DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged is lowered during the loop and then set to true
                            // afterward whatever it held before, which enables recalculation in
                            // the dataGridView1 handlers from then on.
                            this.blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the final row are never reset.
                            for (int i = 1; i < (this.DataGridView2.Rows.Count - 1); i++)
                            {
                                if (this.DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if ((this.DataGridView2[11, i].Value != null) && (this.DataGridView2[11, i].Value.ToString() != ""))
                                    {
                                        this.DataGridView2[11, i].Value = "0";
                                        this.DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            this.blnGridChanged = true;
                            this.DataGridView2[11, 1].Value = num.ToString();
                            this.DataGridView2[11, 2].Value = num.ToString();
                        }
                    }
                }
                else if (this.DataGridView2.Rows.Count > 1)
                {
                    this.DataGridView2[11, 1].Value = num.ToString();
                    this.DataGridView2[11, 2].Value = num.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The selected account's Value is parsed as an int id and its AccountDetail is read. That
        /// detail's ContactPerson1 field becomes the prefix, and GetInvNo for that prefix supplies
        /// the invoice number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int clSr = int.Parse(((AmisysItem)this.cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail detail = new ABM6_Account.AccountDetail();
                detail = this.ObjPurchaseDL.Read((long)clSr);
                this.txtPrefix.Text = detail.ContactPerson1__AD_CtPerson1;
                string str = this.txtPrefix.Text;
                // Setting txtInvNo fires txtInvNo_TextChanged, which already refreshes
                // txtInvoiceNo and txtBaleNo before the following lines set txtInvoiceNo again
                // from the same number.
                this.txtInvNo.Text = Convert.ToString(this.ObjPurchaseDL.GetInvNo(str));
                int invNo = Convert.ToInt32(this.txtInvNo.Text.ToString());
                this.txtInvoiceNo.Text = this.ObjPurchaseDL.GetInvoiceNumber((long)invNo);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
