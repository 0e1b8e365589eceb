/*
 * Drives the purchase-return form: saving a return, reacting to edits in the item grid, and
 * filling text boxes from pop-up lookup lists. The save handler checks its inputs in a fixed order
 * and copies the controls into ObjInvoice through Set_DataObject. It hands that object and
 * ObjreferenceMLst to ObjPurchaseDL, then loads the next invoice number and rebuilds the grids.
 * The grid handlers recalculate only while blnGridChanged is true and copy values from the last
 * grid row into txtP and txtTotal. The lookup handlers fill a frmList from a keyword list, show it
 * modally and copy the chosen text back. Every handler catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
namespace ABM_6.Forms.InvoiceP
{
    using ABM_6.MDI;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using LorraTor;
    using ABM6_Reference.Defination;
    using ABM6_Reports;
    using ABM6_Reports.Defination;
    using ABM6_Voucher.Defination;
    using Weldano;
    using ClassLibrary1;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Runs the checks one at a time; the first that fails shows a message, moves focus to the
        /// control at fault and returns before anything is written. Once all checks pass it saves
        /// in "New" or "Edit" mode. It then refreshes the invoice number and clears and rebuilds
        /// the grids after a positive result. Apart from the early returns, the refresh steps run
        /// whatever the save result was.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Holds the return code of Save_PurchaseReturn. It stays 0 when SaveFlag is neither
            // "New" nor "Edit", so the grids are then left alone but the invoice number is still
            // reloaded.
            long num;
            string strMessage;
            long num3;
            string strSupplierInvoiceNo;
            int num4;
            bool flag;
            bool flag2;
            try
            {
                // The start entry records SaveFlag, so the log shows which branch a save took.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                // The purchase-return account in cmbsales is required only for the "TaxFree" tax
                // type; other types skip this check.
                if (this.cmbtaxtype.Text == "TaxFree")
                {
                    if (this.cmbsales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                num = 0L;
                strMessage = "";
                // Each of the three dates goes through the same license check. strMessage is reset
                // before each call, so the text shown is the one the failing check filled in.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpDate.Focus();
                    return;
                }
                strMessage = "";
                if (!MyString.Validate_Date_License(this.dtpChallanDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpChallanDate.Focus();
                    return;
                }
                strMessage = "";
                if (!MyString.Validate_Date_License(this.dtpLrDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpLrDate.Focus();
                    return;
                }
                if (this.txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtInvNo.Focus();
                    return;
                }
                if (this.alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstCustomer.Focus();
                    return;
                }
                if (this.txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtPurchaseInvNo.Focus();
                    return;
                }
                // A non-numeric invoice number makes Convert.ToInt32 throw, so a value like "12A"
                // ends in the catch block instead of a validation message.
                num3 = this.alstCustomer.SelId;
                strSupplierInvoiceNo = this.txtPurchaseInvNo.Text.ToString();
                // ItemId is read from ObjInvoice before Set_DataObject copies the controls into
                // it, so it carries the id already held on the object.
                this.ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                num4 = Convert.ToInt32(this.txtInvNo.Text.ToString());
                // The invoice-number check matches on prefix, suffix, number and GvId. The
                // supplier-invoice check below matches on supplier id, supplier invoice number,
                // prefix and the current invoice id.
                flag = this.ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), num4, this.GvId);
                if (flag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtInvNo.Focus();
                    return;
                }
                flag2 = this.ObjPurchaseDL.IsDuplicate_Record(num3, strSupplierInvoiceNo, this.txtPrefix.Text.ToString(), this.ItemId);
                if (flag2)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtPurchaseInvNo.Focus();
                    return;
                }
                // Must run before the item-count and amount checks, because both read ObjInvoice
                // rather than the controls.
                this.Set_DataObject();
                if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cmbGroup.Focus();
                    return;
                }
                // A bill of 0 or less is refused. A payment equal to the bill is allowed: with a
                // bill of 500, a received amount of 500 saves, while 501 is refused.
                if (this.ObjInvoice.BillAmt__IM_BillAmt <= 0.0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A new record is saved with an empty WhereCondition. Only the Edit branch names a
                // target row.
                if (this.SaveFlag == "New")
                {
                    this.ObjInvoice.SaveFlag = "New";
                    this.ObjInvoice.WhereCondition = "";
                    num = this.ObjPurchaseDL.Save_PurchaseReturn(this.ObjInvoice, this.ObjreferenceMLst);
                    // A return code of 9 means the bill number is already taken. With num4 = 15,
                    // answering Yes writes 16 into txtInvNo, which also fires
                    // txtInvNo_TextChanged, and then runs this whole handler again with every
                    // check. If 16 also comes back as 9 the question is asked again for 17. The
                    // outer call returns straight after, so the refresh steps run once, inside the
                    // innermost call.
                    if (num == 9L)
                    {
                        strMessage = "Bill No " + num4 + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + num4 + " to " + (num4 + 1) + " ???";
                        switch (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                this.txtInvNo.Text = (num4 + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // In New mode any positive return code counts as saved, and only then are the
                    // entry controls cleared.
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
                    // Targets the stored row by its id: an Id of 42 gives the condition
                    // "IM_Id=42". Set_DataObject runs again after SaveFlag and WhereCondition are
                    // set, just before the save call.
                    this.ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                    this.ObjInvoice.SaveFlag = "Edit";
                    this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                    this.Set_DataObject();
                    num = this.ObjPurchaseDL.Save_PurchaseReturn(this.ObjInvoice, this.ObjreferenceMLst);
                    // In Edit mode a duplicate bill number is only reported; no increment is
                    // offered, because changing the number is left to the user.
                    if (num == 9L)
                    {
                        strMessage = "Bill No " + num4 + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMessage);
                        this.txtInvNo.Focus();
                        return;
                    }
                    // Edit treats only results above 1 as updated. A result of exactly 1 takes the
                    // not-updated branch but still passes the num > 0 test further down, so the
                    // grids are rebuilt. A successful update also closes the form.
                    if (num > 1L)
                    {
                        this.LogMessage = "Record Update Successfully";
                        MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        this.Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        this.LogMessage = "Record are Not Updated.";
                        MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    }
                }
                // Reloads the next number for the current prefix. Writing it to txtInvNo fires
                // txtInvNo_TextChanged, which refreshes txtInvoiceNo and txtBaleNo.
                int invNo = 0;
                invNo = this.ObjPurchaseDL.GetInvNo(this.txtPrefix.Text);
                this.txtInvNo.Text = invNo.ToString();
                // Turning the flag off stops the CellValueChanged and CurrentCellChanged handlers
                // from recalculating while rows and columns are being cleared.
                this.blnGridChanged = false;
                // Columns are removed along with rows, so AddColumns has to rebuild the layout
                // before the grid can be used again.
                if (num > 0L)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    this.DataGridView2.Columns.Clear();
                    this.AddColumns();
                }
                // When DirectFlag is "T" the form closes after a save attempt instead of staying
                // open for the next entry.
                if (this.DirectFlag == "T")
                {
                    this.Close();
                }
                this.alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception exception)
            {
                // Every failure in the handler, conversion errors included, ends here. Controls
                // already changed before the failing step keep their new values.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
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
        /// Asks for confirmation only when the company INI setting CloseWindowProbing is "T", which
        /// is also the value used when the key is absent. Any other value closes the form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    if (MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
                if ((this.SaveFlag == "Edit") || (this.SaveFlag == "View"))
                {
                    this.Close();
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
        /// Runs on every change to txtInvNo, including the ones made in code during a save. Empty
        /// text is sent to GetInvoiceNumber as 0, and non-numeric text throws and is reported.
        /// txtBaleNo copies the raw text unchanged.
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
        /// The grid becomes editable only in column 0x22, never on the last row (the row the
        /// recalculation handlers read totals from), and only when column 10 of the row is not "I".
        /// Column 10 is read only when the first two tests pass, and a null value there throws and
        /// is reported.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
                int cRows = this.dataGridView1.Rows.Count;
                int currentColInd = currentCell.ColumnIndex;
                int currentRowInd = currentCell.RowIndex;
                if (((currentColInd == 0x22) && (currentRowInd != (cRows - 1))) && (this.dataGridView1[10, currentRowInd].Value.ToString() != "I"))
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
        /// Recalculation runs only while blnGridChanged is set. After InvoiceGridCalculate, the
        /// last row's columns 0x1c and 0x23 are copied into txtP and txtTotal. An empty grid gives
        /// index -1, which throws and is reported.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int count = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, count - 1].Value.ToString();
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
        /// Same recalculation as on value change, so the totals also refresh when the selection
        /// moves to another cell.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int count = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, count - 1].Value.ToString();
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
        /// Sets the Add button's caption to "Edit" before Fill_Controls_From_GridView copies the
        /// double-clicked row into the entry controls.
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
        /// Renumbers the remaining rows once a deletion has finished, so sequence numbers stay
        /// continuous.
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
        /// While Flag is "E" no row may be deleted, so a row being edited can't be removed.
        /// Otherwise only rows whose column 10 holds "I" are handed to Delete_RowFrom_ItemGridView.
        /// Any other row has the deletion cancelled and stays visible. The end log entry is written
        /// only on the deleting path.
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
                    string str = "";
                    int currentRow = e.Row.Index;
                    if (this.dataGridView1[10, currentRow].Value.ToString() == "I")
                    {
                        str = "T";
                    }
                    if (str == "T")
                    {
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
        /// KeyPressValidation gets the text box by reference together with the key event. It
        /// decides which keystrokes txtPcs and txtRate accept.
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
        /// Fills a frmList from keyword list 12 and opens it modally just to the right of
        /// txtTransport. The selection is read before the list is disposed, then its text replaces
        /// the box's contents.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList list = new frmList();
                list.strKeyCode = "Transport";
                list.intKeyNo = 12L;
                List<Keyword> keywords = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> items = new List<AmisysItem>();
                foreach (Keyword keyword in keywords)
                {
                    items.Add(new AmisysItem(keyword.KeyValue__Z_KeyValue, (long)keyword.GrpNo__Z_GrpNo));
                }
                list.Myitems = items;
                list.X_Axis = this.txtTransport.Location.X + 20;
                list.Y_Axis = this.txtTransport.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                list.Dispose();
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
        /// Same lookup as the transport button, but built from keyword list 11 under key code
        /// "DeliveryAt" and placed beside txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList list = new frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11L;
                List<Keyword> keywords = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> items = new List<AmisysItem>();
                foreach (Keyword keyword in keywords)
                {
                    items.Add(new AmisysItem(keyword.KeyValue__Z_KeyValue, (long)keyword.GrpNo__Z_GrpNo));
                }
                list.Myitems = items;
                list.X_Axis = this.txtDeliveryAt.Location.X + 20;
                list.Y_Axis = this.txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                list.Dispose();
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
        /// Selecting all the text on entry lets the next keystroke replace the old value instead of
        /// adding to it.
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
        /// An Enter keystroke is turned into Tab, so Enter moves focus to the next control.
        /// </summary>
        private void frmPurchaseReturnBELSAREXNew_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// The supplier list gets the same Enter-to-Tab handling as the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Each run applies the theme and user rights, sets Cancel as the form's cancel button,
        /// rebuilds the grid columns and clears the controls, then chooses where focus starts.
        /// </summary>
        private void frmPurchaseReturnBELSAREXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                base.CancelButton = this.btnCancel;
                this.AddColumns();
                this.Clear_Controls();
                // Outside New mode, an INI custmoreFlag of "T" locks the supplier list and starts
                // focus at txtLrNo. Any other value, including the default "F", leaves the
                // supplier list editable and focused.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (this.SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else if (str == "T")
                {
                    this.alstCustomer.Enabled = false;
                    this.txtLrNo.Focus();
                }
                else
                {
                    this.alstCustomer.Enabled = true;
                    this.alstCustomer.Focus();
                }
                // These settings come after the theme and user-rights calls, so they override
                // whatever those calls gave txtTotal and txtP.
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

        /// <summary>
        /// Any key opens the transport list. For letter keys A to Z (KeyValue 0x41 to 90) the key
        /// name is passed as InputText, so typing "R" sends "R". Enter sets EnterKeyPressed
        /// instead. The list is placed relative to gbWork, not next to the text box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = this.txtTransport.Text.ToString();
                frmList list = new frmList();
                list.strKeyCode = "Transport";
                list.intKeyNo = 12L;
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list2 = new List<Keyword>();
                list2 = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.gbWork.Location.X + 650;
                list.Y_Axis = this.gbWork.Location.Y + 15;
                list.W_Width = 320;
                list.H_Height = 350;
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
                list.Dispose();
                // Focus is moved on with Tab after a selection. If the selection leaves the box
                // empty, the text saved before the list opened is put back: "ABC" stays "ABC" when
                // nothing is chosen.
                this.txtTransport.Text = selItem.Text;
                SendKeys.Send("{TAB}");
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = str.ToString();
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
        /// Does nothing unless a real item is selected (SelId above 0). When ItemRateFlag is "T",
        /// the item is read so its purchase rate and unit can be used. When the flag is "F" or
        /// missing, Pcs and Meter quantity are reset to "0" instead.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (this.alstItem.SelId > 0L)
                {
                    string str = "ItemRateFlag";
                    str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (str == "T")
                    {
                        Item item = new Item();
                        item = Program.ObjItemDL.ReadItem(long.Parse(this.alstItem.SelId.ToString()));
                        // A purchase rate of 0 leaves whatever rate is already in txtRate, so only
                        // a nonzero stored rate overwrites it.
                        if (item.PurchaseRate1__IM_PRate1 != 0.0)
                        {
                            this.txtRate.Text = item.PurchaseRate1__IM_PRate1.ToString();
                        }
                        this.UnitType = item.UnitName;
                    }
                    else
                    {
                        this.txtPcs.Text = "0";
                        this.txtMeterQty.Text = "0";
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
        /// Places the item list relative to gbWork and limits it to the group chosen in cmbGroup.
        /// With no group selected the cast gives null, and reading Value throws and is reported.
        /// The search mode comes from the INI key ItemFilter, which defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = this.gbWork.Location.X + 180;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 290;
                this.alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;
                this.alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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
