/*
 * Loads pending roll transactions into the purchase-return grid, checks and saves the return, and
 * handles the form's lookup, keyboard and grid events. Rows from pending rolls go in after the
 * rows already marked "I", their ids are joined into PurchaseIds, and Grig_Calculat recomputes the
 * grid. blnGridChanged is the shared switch: while it is false, cell and delete events skip
 * recalculation. Saving runs date, field and duplicate checks, then Set_DataObject builds
 * ObjInvoice, and the id that Save_PurchaseReturn_BELSAREX returns decides the message, the grid
 * reset and whether the form closes.
 */
using System;
using ObbeNix;
using Weldano;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using System.Collections.Generic;

using LorraTor;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.ComponentModel;
using ABM_6.Forms.Order;
using System.Data.OleDb;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        #region Fill_FromPendingRoll
        /// <summary>
        /// Inserts one grid row per transaction, starting at the index equal to the number of
        /// existing rows marked "I" in column 10. With two such rows, the first new row goes at
        /// index 2, the next at 3, and so on, pushing later rows down. It also rebuilds PurchaseIds
        /// from these transactions only, then recalculates the grid once at the end.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                // Reset first, so ids from an earlier call never carry over, even when the count
                // below throws.
                PurchaseIds = "";
                int j = 0;
                // The last row is left out of the count; CellValueChanged reads the totals from
                // that last row.
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    // A null value in column 10 of any counted row throws here, and the catch
                    // reports it before any row is inserted.
                    if (dataGridView1[10, k].Value.ToString() == "I") { j++; }
                }
                // Turned off so that CellValueChanged does not run Grig_Calculat for every cell
                // written below; one recalculation follows after the loop.
                blnGridChanged = false;

                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {
                    // Ids are joined with a trailing comma, for example 15 and 22 give "15,22,",
                    // and the last comma is trimmed after the loop.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[i].Id__IT_Id.ToString() + ",";
                    dataGridView1.Rows.Insert(j, 1);
                    // Column 0 holds the 1-based position of the inserted row.
                    dataGridView1[0, j].Value = j + 1;
                    dataGridView1[1, j].Value = ObjlstInvoiceTran[i].Id__IT_Id.ToString(); 

                    dataGridView1[4, j].Value = ObjlstInvoiceTran[i].Extra3__IT_Extra3.ToString();

                    dataGridView1[5, j].Value = ObjlstInvoiceTran[i].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");// MFG Date
                    // Every inserted row takes the group currently selected in alstGrpItem, not a
                    // value from the transaction.
                    dataGridView1[6, j].Value = alstGrpItem.SelId;
                    dataGridView1[7, j].Value = alstGrpItem.SelText;

                    dataGridView1[8, j].Value = ObjlstInvoiceTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[9, j].Value = ObjlstInvoiceTran[i].ItemName.ToString();
                    // This "I" marker is what the count at the top looks for, so a later call
                    // inserts after these rows.
                    dataGridView1[10, j].Value = "I";
                    dataGridView1[11, j].Value = ObjlstInvoiceTran[i].RefType__IT_RefType.ToString();

                    // Null descriptions become empty strings so that later ToString calls on
                    // columns 12 and 13 do not throw.
                    if (ObjlstInvoiceTran[i].Desc1__IT_Desc1 != null)
                    { dataGridView1[12, j].Value = ObjlstInvoiceTran[i].Desc1__IT_Desc1.ToString(); }
                    else
                    { dataGridView1[12, j].Value = ""; }
                    if (ObjlstInvoiceTran[i].Desc4__IT_Desc4 != null)
                    { dataGridView1[13, j].Value = ObjlstInvoiceTran[i].Desc4__IT_Desc4.ToString(); }
                    else
                    { dataGridView1[13, j].Value = ""; }


                    // The metres value fills both column 15 and column 20; column 20 is the only
                    // cell CellEnter unlocks for editing.
                    dataGridView1[15, j].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                    dataGridView1[16, j].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo; //SRNO
                    // Columns 17 to 19 start at "0" for each new row.
                    dataGridView1[17, j].Value = "0";
                    dataGridView1[18, j].Value = "0";
                    dataGridView1[19, j].Value = "0";
                    dataGridView1[20, j].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs; 
                    dataGridView1[23, j].Value = ObjlstInvoiceTran[i].Rate__IT_Rate;
                    j++;
                }

                blnGridChanged = true;
                if (PurchaseIds.Length > 0)
                {
                    // Drops the trailing comma; an empty transaction list leaves PurchaseIds as
                    // "".
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView1);
            }
            catch (Exception ex)
            {
                // Every handler in this form builds its error text as "Err ~ form ~ method() :
                // message Source : source", shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Validate_Entry()"
        /// <summary>
        /// Runs all of its checks instead of stopping at the first one, so several message boxes
        /// can appear and focus ends on the last failing control. It returns false when any check
        /// fails, or when the invoice number is not numeric and the catch runs.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool Grid_Validation = true;
                long SuppId = alstCustomer.SelId;
                string SupRef = txtPurchaseInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    Grid_Validation = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    Grid_Validation = false;
                }

                // The supplier-reference duplicate check is keyed by supplier id, supplier
                // reference, prefix and the current ItemId field.
                bool Dup = ObjPurchaseDL.IsDuplicate_Record(SuppId, SupRef, txtPrefix.Text.ToString(), ItemId);
                if (Dup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    Grid_Validation = false;
                }

                // Non-numeric or empty invoice number text makes Convert.ToInt32 throw, which
                // sends control to the catch and returns false.
                int Invno = Convert.ToInt32(txtInvNo.Text.ToString());

                // The invoice-number duplicate check is keyed by prefix, suffix, number and GvId.
                bool IsDuplicateInvoice = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Invno, GvId);
                if (IsDuplicateInvoice)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    Grid_Validation = false;
                }

                return Grid_Validation;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        #region Form_Events

        /// <summary>
        /// Checks run in a fixed order and the first failure returns. The order is the TaxFree
        /// account, the three licence dates, the required fields, the invoice-number duplicate, the
        /// supplier-reference duplicate, then, after Set_DataObject, the item count and the
        /// amounts. After the save call, the returned id picks the success or failure path; the
        /// next invoice number is then loaded whatever the outcome.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // A TaxFree return cannot be saved until a purchase-return account is chosen in
                // cmbsales.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbsales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                long Id = 0;
                string DateAfterValidation = "";

                // DateAfterValidation is passed by ref and receives the message to show on
                // failure; it is cleared before each of the next two calls so one date's message
                // cannot carry over.
                if (MyString.Validate_Date_License(dtpDate.Value, ref DateAfterValidation) == false)
                {
                    MessageBox.Show(DateAfterValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                DateAfterValidation = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref DateAfterValidation) == false)
                {
                    MessageBox.Show(DateAfterValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                DateAfterValidation = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref DateAfterValidation) == false)
                {
                    MessageBox.Show(DateAfterValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> ObjinvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();

                #region Validate

                // Unlike Validate_Entry, each required-field check here returns at once, so only
                // the first problem is shown.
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
                #region
                long SuppId = alstCustomer.SelId;
                string SupRef = txtPurchaseInvNo.Text.ToString();
                // ItemId is read from ObjInvoice as it stands before Set_DataObject refreshes it,
                // and the supplier-reference duplicate check below uses it.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Non-numeric invoice number text throws here and the catch reports it, which
                // stops the save.
                int Invno = Convert.ToInt32(txtInvNo.Text.ToString());
                bool IsDuplicateInvoice = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Invno, GvId);
                if (IsDuplicateInvoice)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                bool Dup = ObjPurchaseDL.IsDuplicate_Record(SuppId, SupRef, txtPrefix.Text.ToString(), ItemId);
                if (Dup)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                #endregion

                // Fills ObjInvoice from the form; the item count, bill amount and received amount
                // checked below all come from this call.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                #endregion
                // Zero and negative bill amounts are both blocked.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // Only a received amount above the bill is blocked: a 1000 bill with 1200 received
                // stops here, while 1000 received is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // The returned id drives everything after this call: 9 is handled as the bill
                    // number being taken, any other positive value as success.
                    Id = ObjPurchaseDL.Save_PurchaseReturn_BELSAREX(ObjInvoice, ObjreferenceMLst);
                    // A return of 9 is handled as the bill number already existing; both answers
                    // return, so the rest of this call never runs for it.
                    if (Id == 9)
                    {
                        string strMsg = "Bill No " + Invno.ToString() + "   Already Exists " + Environment.NewLine;
                        strMsg += " Do you want to incerement bill no from " + Invno.ToString() + " to " + (Invno + 1).ToString() + " ???";
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Setting the text fires txtInvNo_TextChanged, which refreshes
                                // txtInvoiceNo and txtBaleNo. The recursive call then re-runs
                                // every check with the new number, for example 41 becomes 42.
                                txtInvNo.Text = (Invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    if (Id > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls runs only after a successful new save; a failed save
                        // keeps what was entered.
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
                    ObjInvoice.SaveFlag = "Edit";
                    // The edit updates the row picked by this condition, for example "IM_Id=57"
                    // for invoice id 57.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs again here, after the save flag and where condition are
                    // set on ObjInvoice.
                    Set_DataObject();
                    Id = ObjPurchaseDL.Save_PurchaseReturn_BELSAREX(ObjInvoice, ObjreferenceMLst);
                    if (Id == 9)
                    {
                        string strMsg = "Bill No " + Invno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // On the edit path a returned id of 1 or less is reported as not updated; only
                    // larger ids count as success and close the form.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }



                }

                int InvNo = 0;
                // Runs after both save paths and after a failed save, so txtInvNo always ends with
                // the number GetInvNo gives for the current prefix, firing TextChanged again.
                InvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = InvNo.ToString();
                blnGridChanged = false;

                // The nested if has no braces of its own: the grid is emptied and its columns
                // rebuilt through AddColumns only when a New save returned a positive id.
                if (Id > 0)
                    if (SaveFlag == "New")
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        DataGridView2.Rows.Clear();
                        DataGridView2.Columns.Clear();
                        AddColumns();
                    }
                // When DirectFlag is "T", the form closes after the save attempt whatever its
                // outcome.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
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
                // The Common/CloseWindowProbing setting defaults to "T" when absent; only "T" asks
                // for confirmation, and any other value closes at once.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { return; }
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
        /// Keeps the invoice display text and bale number in step with the invoice number; empty
        /// text is sent to GetInvoiceNumber as 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Invno=0;
                if (txtInvNo.Text.Length > 0)
                {
                    Invno = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Invno);
                // The bale number mirrors the invoice number text exactly, including when it is
                // empty.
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Skipped while blnGridChanged is false, so bulk loads do not recalculate per cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Grig_Calculat(ref dataGridView1);
                    // The last row is read as the totals row: column 17 feeds txtP and column 24
                    // feeds txtTotal, and a null there throws into the catch.
                    int rRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[17, rRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[24, rRow - 1].Value.ToString();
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

        #region DataGridView1_Events
        /// <summary>
        /// Deletion is refused while Flag is "E". Otherwise the user confirms; No cancels the
        /// delete and keeps the row visible, while Yes lets it go ahead so that UserDeletedRow
        /// recalculates.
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

                DialogResult Result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {

                }
                else if (Result == DialogResult.No)
                {
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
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
        /// Recomputes the grid after a row removal, but only while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Grig_Calculat(ref dataGridView1);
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
        
        #region txt_Transport_Events
        /// <summary>
        /// Opens the list dialog over keyword group 12, with each keyword shown by its value and
        /// group number. The dialog is placed 20 pixels right of txtTransport, and the chosen
        /// item's text replaces the field.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objitem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Transport";
                obj.intKeyNo = 12;
                List<Keyword> ilstKeyword = new List<Keyword>();
                ilstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < ilstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(ilstKeyword[i].KeyValue__Z_KeyValue, ilstKeyword[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = lstItem;
                obj.X_Axis = txtTransport.Location.X + 20;
                obj.Y_Axis = txtTransport.Location.Y;
                obj.W_Width = 320;
                obj.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after a choice
                // has been made.
                obj.ShowDialog();
                objitem = obj.SelItem;
                obj.Dispose();
                txtTransport.Text = objitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region txt_DeliveryAt_Events
        /// <summary>
        /// Same picker as the transport one, but over keyword group 11, filling txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objitem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "DeliveryAt";
                obj.intKeyNo = 11;
                List<Keyword> ilstKeyword = new List<Keyword>();
                ilstKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < ilstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(ilstKeyword[i].KeyValue__Z_KeyValue, ilstKeyword[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = lstItem;
                obj.X_Axis = txtDeliveryAt.Location.X + 20;
                obj.Y_Axis = txtDeliveryAt.Location.Y;
                obj.W_Width = 320;
                obj.H_Height = 350;
                obj.ShowDialog();
                objitem = obj.SelItem;
                obj.Dispose();
                txtDeliveryAt.Text = objitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txt_LrNo_Events
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets typed text replace the existing LR number.
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txt_NoOfBales_Events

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

        #region frmPurchaseReturn_Events
        /// <summary>
        /// Turns the Enter key into a Tab keystroke so focus moves to the next control.
        /// </summary>
        private void frmPurchaseReturnNewBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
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
        /// Enter in the customer list also moves focus on with a Tab keystroke.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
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

        #region DataGridView1_Events
        /// <summary>
        /// Locks the whole grid, then unlocks it only for column 20 on any row but the last. With
        /// three rows, entering column 20 of row 0 allows editing, while column 20 of row 2, the
        /// last, stays locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 20)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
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
        #endregion

        /// <summary>
        /// Any key pressed in txtTransport opens the group 12 keyword picker instead of typing into
        /// the box. A letter key is passed to the dialog as its starting input, and Enter is
        /// flagged to it.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so the earlier text can be restored when the picker returns an empty
                // choice.
                string Text = txtTransport.Text.ToString();
                AmisysItem objitem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Transport";
                obj.Text = "Transport";
                obj.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so only letters are passed on as
                // InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ilstKeyword = new List<Keyword>();
                ilstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < ilstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(ilstKeyword[i].KeyValue__Z_KeyValue, ilstKeyword[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = lstItem;
                // Here the dialog is placed relative to gbWork, offset by 650 and 92, and made as
                // wide as txtTransport.
                obj.X_Axis = gbWork.Location.X + 650;
                obj.Y_Axis = gbWork.Location.Y + 92;
                obj.W_Width = txtTransport.Width;
                obj.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;
                obj.ShowDialog();
                objitem = obj.SelItem;
                obj.Dispose();
                txtTransport.Text = objitem.Text;
                // Focus moves on after the choice whether or not anything was picked.
                SendKeys.Send("{TAB}");
                // An empty selection puts back the text the box held before the key was pressed.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Text.ToString();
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
