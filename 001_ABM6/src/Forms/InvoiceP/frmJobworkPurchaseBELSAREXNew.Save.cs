/*
 * Loads stored jobwork records into the purchase form, saves the finished invoice, and keeps the
 * item grid and its totals in step while the user edits. Fill_DirectData_FromJobworkNew pre-fills
 * the header and one grid row from the records. btnSave_Click checks dates, required fields and
 * duplicates, builds ObjInvoice through Set_DataObject and saves it as new or edited according to
 * SaveFlag. The grid handlers recompute the grid only while blnGridChanged is true, then copy
 * columns 28 and 35 of the last row into txtP and txtTotal. The Activated handler rebuilds the
 * columns and clears the controls each time it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;

using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseBELSAREXNew : Form
    {
        /// <summary>
        /// Fetches the jobwork records for Id and JID and pre-fills the form from them. Header
        /// fields come from the first record only, while the challan, bale and job id boxes get
        /// comma-joined values from all records. An empty result makes LstInvoice[0] throw before
        /// any control is touched, so the catch reports it and the form keeps its old values.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id,string JID)
        {
            try
            {
                List<Jobwork> LstInvoice = new List<Jobwork>();
                Jobwork ObjInvoice = new Jobwork();
                LstInvoice = ObjJobworkDL.Read_JobworkNewForDirectNew_BELSAREX(Id, JID);
                ObjInvoice = LstInvoice[0];
                string InvNo = "";
                string JobID = "";
                string BaleNo = "";
                int t = 0;
                // Each pass appends a value and a trailing comma; for example, invoice numbers 12
                // and 15 build "12,15," before the trim below.
                for (t = 0; t < LstInvoice.Count; t++)
                {
                    InvNo = InvNo + LstInvoice[t].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + LstInvoice[t].BaleNo__IM_BaleNo + ",";
                    JobID = JobID + LstInvoice[t].Id__IM_Id.ToString() + ",";
                }
                // The trailing comma is cut only when something was appended, so "7,9," becomes
                // "7,9" and an empty string stays empty instead of failing in Substring.
                if (JobID.Length > 0)
                {
                    JobID = JobID.Substring(0, JobID.Length - 1);
                    txtJobID.Text = JobID;
                }

                if (InvNo.Length > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = InvNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();

                // The customer list control is set through both SelId and SelText, taken from the
                // first record.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpChallanDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                // The Suffix field is kept equal to txtSuffix because
                // cmbsales_SelectedIndexChanged passes Suffix, not the text box, when it fetches
                // the next invoice number.
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The row is inserted at index 1 and numbered 1 in column 0. Rows.Insert needs an
                // index no greater than the current row count, so at least one row must already
                // exist; otherwise Insert throws and the catch reports it.
                int row = 0;
                dataGridView1.Rows.Insert(row + 1, 1);
                dataGridView1[0, row + 1].Value = row + 1;
                dataGridView1[3, row + 1].Value = ObjInvoice.Customer2Name.ToString();
                dataGridView1[4, row + 1].Value = ObjInvoice.HasteId__IM_HasteId.ToString();
                dataGridView1[5, row + 1].Value = ObjInvoice.HasteName.ToString();
                // The "I" in column 10 is the marker the other grid handlers test: only "I" rows
                // may be deleted, and CellEnter and EditingControlShowing treat "I" rows
                // differently from the rest.
                dataGridView1[10, row + 1].Value = "I";
                dataGridView1[6, row + 1].Value = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                // Chrg1Amt goes into columns 7, 28, 32 and 33, Chrg5Amt into column 34 and BillAmt
                // into column 35.
                dataGridView1[7, row + 1].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();
                dataGridView1[31, row + 1].Value = "P";
                dataGridView1[33, row + 1].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();

                dataGridView1[28, row + 1].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();
                dataGridView1[32, row + 1].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();
                dataGridView1[33, row + 1].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();
                dataGridView1[34, row + 1].Value = ObjInvoice.Chrg5Amt__IM_Chrg5Amt.ToString();
                dataGridView1[35, row + 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // Totals are read from the grid's last row, index Count - 1. Its columns 28 and 35
                // feed txtP and txtTotal, the same pair that the grid change handlers refresh.
                int GridCnt = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, GridCnt].Value.ToString();
                txtTotal.Text = dataGridView1[35, GridCnt].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates, builds and saves the invoice. Each failed check shows a message, moves focus
        /// to the field at fault where there is one, and returns before anything is written. The
        /// save path is chosen by SaveFlag, and any exception is logged and shown by the catch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.  SaveFlag : " + SaveFlag);
                Int64 RetValue = 0;

                string ReturnMsg = "";
                // The invoice, challan and LR dates are each checked by Validate_Date_License in
                // turn. ReturnMsg is reset before every call so a message from one check cannot
                // show up for the next.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ReturnMsg))
                {
                    MessageBox.Show(ReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpDate.Focus();
                    return;
                }
                ReturnMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ReturnMsg))
                {
                    MessageBox.Show(ReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpChallanDate.Focus();
                    return;
                }
                ReturnMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ReturnMsg))
                {
                    MessageBox.Show(ReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> LstPurchase = new List<ABM6_Invoice.Defination.Invoice>();
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtPurchaseInvNo.Focus();
                    return;
                }
                Int64 CustId = alstCustomer.SelId;
                string CpurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                // ItemId is taken from the current ObjInvoice and passed to both duplicate checks
                // below.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // txtInvNo is known to be non-empty here, but int.Parse still throws on non-digit
                // text or on a value beyond the int range; the catch reports that and nothing is
                // saved.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
                    // The invoice number check is keyed on prefix, suffix and number. The purchase
                    // invoice check after it is keyed on customer, purchase invoice number and
                    // prefix.
                    bool Ret = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, ItemId);
                    if (Ret)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvNo.Focus();
                        return;
                    }
                    bool Retpurinv = ObjPurchaseDL.IsDuplicate_Record(CustId, CpurchaseInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                    if (Retpurinv)
                    {
                        MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPurchaseInvNo.Focus();
                        return;
                    }


                // ObjInvoice must be built from the form before the checks below, since they read
                // its InvoiceItemDetail count, BillAmt and ReceivedAmount.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A bill of zero or less is refused. A received amount above the bill is refused
                // too; for example, a bill of 1000 with 1200 received stops the save.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A new record gets the current user and year and an empty WhereCondition. The
                // edit path instead sets WhereCondition to "IM_Id=" plus the record id, for
                // example "IM_Id=42".
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                        ObjInvoice.Year__IM_Year = Program.CurrentYear;
                        RetValue = ObjPurchaseDL.Save_InJobworkForBELSAREX(ObjInvoice);
                        // For a new record any return above 0 counts as saved and the controls are
                        // cleared for the next entry.
                        if (RetValue > 0)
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    RetValue = ObjPurchaseDL.Save_InJobworkForBELSAREX(ObjInvoice);
                    // In the edit path only a return above 1 is reported as updated; on success
                    // the controls are cleared and the form is closed.
                    if (RetValue > 1)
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
                // A RetValue of 0 or less ends the method here. That covers a failed save and also
                // a SaveFlag that is neither "New" nor "Edit", where RetValue keeps its initial 0.
                int Invno = 0;
                if (RetValue <= 0)
                {
                    return;
                }
                this.Close();
                    // The next free invoice number for the current prefix and suffix is fetched
                    // and shown again.
                    Invno = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                txtInvNo.Text = Invno.ToString();

                // blnGridChanged is cleared before the grid is emptied. CellValueChanged and
                // CurrentCellChanged then skip recalculation while the rows and columns are
                // removed and rebuilt by AddColumns.
                blnGridChanged = false;
                if (RetValue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }


                Int64 Finretvalue = RetValue;
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + "End.");
            }
            catch (Exception ex)
            {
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
        /// <summary>
        /// Asks for confirmation first; answering No leaves the form open with its data intact.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult diag = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (diag == DialogResult.No)
                {
                    return;
                }
                else
                {
                    this.Close();
                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        this.Close();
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
        /// Recomputes the displayed invoice number on every change. Empty text maps to 0, so
        /// GetInvoiceNumber still runs. Non-numeric text makes Convert.ToInt32 throw, and the catch
        /// reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int val = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    val = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(val);
                // The bale number follows the invoice number text, so any later change here
                // replaces a bale list written by Fill_DirectData_FromJobworkNew.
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
        /// Runs only while blnGridChanged is true. InvoiceGridCalculate recomputes the grid passed
        /// by ref with flag "F", and the last row's columns 28 and 35 are then copied into txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int cnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, cnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, cnt - 1].Value.ToString();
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
        /// A double click switches the Add button to "Edit" and loads the selected grid row into
        /// the entry controls.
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
        /// Same recalculation as CurrentCellChanged, so both editing a cell and moving between
        /// cells refresh the totals.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int cnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, cnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, cnt - 1].Value.ToString();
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
        /// Deletion is blocked while Flag is "E". Otherwise only rows marked "I" in column 10 are
        /// removed through Delete_RowFrom_ItemGridView; any other row is cancelled and kept
        /// visible. Convert.ToString turns a null marker cell into "", so such a row counts as not
        /// "I" instead of throwing.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int64 cnt = dataGridView1.Rows.Count;
                string Status = "";
                int CIndex = e.Row.Index;
                if (Convert.ToString(dataGridView1[10, CIndex].Value) == "I")
                {
                    Status = "T";
                }
                if (Status == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Once a row is gone, Fill_SequenceNo renumbers the remaining rows.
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
        /// Pieces and rate keystrokes both go through KeyPressValidation, which gets the text box
        /// by ref together with the key event.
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
        /// Entering a field selects all its text, so the first key typed replaces the old value
        /// rather than adding to it.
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
        }
        /// <summary>
        /// Enter, char 13, is turned into a Tab so that pressing Enter moves focus to the next
        /// control; the customer list does the same below.
        /// </summary>
        private void frmJobworkPurchaseBELSAREXNew_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the item list relative to gbWork and limits it to the group selected in cmbGroup.
        /// SearchFlag is read from the company INI, section "Common", key "ItemFilter", with
        /// "false" as the default. With no group selected, reading Value from the null item throws
        /// and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 150;
                alstItem.Y_Axis = this.gbWork.Location.Y + 280;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The whole grid is made editable only when the current cell is in column 34, is not in
        /// the last row, and its row is not marked "I". Every other cell turns the grid read-only;
        /// for example, column 34 of an "I" row stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int RowsCount = dataGridView1.Rows.Count;
                int ColIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;


                if (ColIndex == 34 && RowIndex != RowsCount - 1 && dataGridView1[10, RowIndex].Value.ToString() != "I")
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
        /// Opens the keyword picker for list 12 next to txtTransport, seeding the search with a
        /// letter key A to Z when one was pressed. EnterKeyPressed tells the list whether Return
        /// opened it. The old text is saved in selText and put back if the pick comes back empty,
        /// and a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string selText = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frmRet = new ABM_6.MDI.frmList();
                frmRet.strKeyCode = "Transport";
                frmRet.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmRet.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int K = 0; K < LstKeyword.Count; K++)
                {
                    LstItems.Add(new AmisysItem(LstKeyword[K].KeyValue__Z_KeyValue, LstKeyword[K].GrpNo__Z_GrpNo));
                }
                frmRet.Myitems = LstItems;
                frmRet.X_Axis = txtTransport.Location.X + 20;
                frmRet.Y_Axis = txtTransport.Location.Y;
                frmRet.W_Width = 320;
                frmRet.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmRet.EnterKeyPressed = true;
                else
                    frmRet.EnterKeyPressed = false;
                frmRet.ShowDialog();
                AmisysItem SelItem = frmRet.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = selText.ToString();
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
        /// Sale rate 1 of the chosen item is copied into the rate box only when it is non-zero, so
        /// a zero rate leaves the user's entry as it was.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (ObjItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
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
        /// Runs on every activation. It applies the theme and user rights, makes btnCancel the Esc
        /// button, rebuilds the grid columns and clears the controls. Focus then goes to the
        /// customer list in "New" mode and to the LR number in any other mode, and txtP and
        /// txtTotal are made editable and styled in bold maroon Calibri 10.
        /// </summary>
        private void frmJobworkPurchaseBELSAREXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();

                Clear_Controls();

                if (SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    this.txtLrNo.Focus();
                }

                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);

                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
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
