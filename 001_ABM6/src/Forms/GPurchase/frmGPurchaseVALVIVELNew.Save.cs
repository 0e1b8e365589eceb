/*
 * Saves a purchase invoice entered on this form, handles Cancel, and loads a grid row back into
 * the item entry controls for editing. The save handler checks the three dates, the purchase
 * invoice number and two duplicate lookups through ObjPurchaseDL. Set_DataObject then fills
 * ObjInvoice from the form, and the handler checks its item count and amounts. It passes
 * ObjInvoice to ObjPurchaseDL.Save in "New" or "Edit" mode according to SaveFlag and, on success,
 * clears the controls and rebuilds the grid columns. Double-clicking the grid sets the add button
 * to "Edit" and copies the current row's cells into the entry controls, setting Flag to "E".
 */
using System;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Voucher;
using ABM6_Reference;

using MyString = LorraTor.MyString;
using INIAccess = ClassLibrary1.INIAccess;
using System.Reflection;
using IxveRix;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    {

        #region "BUTTON CLICK ROUTINE :   btnSave_Click,btnCancel_Click"
        
        //*************btnSave_Click***************
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each validation failure shows a warning, focuses the control concerned and returns
            // before anything is written. Any exception is shown and logged by the catch at the
            // end.
            try
            {
                // The entry log line includes the current SaveFlag, so the log shows which save
                // mode was attempted.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                Int64 intInvoiceId = 0;
                // sMsg is passed by ref to each date check, which fills it with the text shown on
                // failure. It is reset before each later check so one message does not carry into
                // the next.
                string sMsg = "";

                // The invoice date is checked first, then the challan date, then the LR date. The
                // first date that fails stops the save.
                if (MyString.Validate_Date_License(dtpDate.Value, ref sMsg) == false)
                {
                    MessageBox.Show(sMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                sMsg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref sMsg) == false)
                {
                    MessageBox.Show(sMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                sMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref sMsg) == false)
                {
                    MessageBox.Show(sMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // Only an exactly empty text is rejected here. A value made only of spaces passes.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                
                bool blnRecordExist = false;

                long intCustId = alstcustomerNew.SelId;
                string sPurchInvNum = txtPurchaseInvNo.Text.ToString();


                // SelectedValue must hold a numeric string. A null selection or non-numeric value
                // throws, and the catch block reports it.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());

                
                // Month and day stay 0 unless blnDateWiseNumber is true, so the duplicate check
                // below receives zeros when numbering is not date-wise.
                int intDay = 0, intMonth = 0;

                if (blnDateWiseNumber == true)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }

                // Convert.ToInt32 throws on an empty or non-numeric bill number. That exception is
                // reported by the catch.
                int intInvNum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check looks at this form's own numbering: prefix, suffix,
                // number, tax type and, when date-wise, month and day. GvId is passed as it
                // currently stands.
                blnRecordExist = this.ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intInvNum, GvId, TaxType, intMonth , intDay);
                if (blnRecordExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                 // The second duplicate check looks at the supplier's invoice number for the
                 // selected customer, together with prefix, GvId and tax type. It reads SelId
                 // before the customer-selected check further down.
                 blnRecordExist = this.ObjPurchaseDL.IsDuplicate_Record(intCustId, sPurchInvNum, txtPrefix.Text.ToString(), GvId, TaxType);
                if (blnRecordExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                
                // Set_DataObject has to run before the checks below, because they read the item
                // list and the amounts from ObjInvoice rather than from the controls.
                Set_DataObject();
                                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is allowed only after the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No) { return; }
                }

                // The received amount may equal the bill amount but not exceed it. For example,
                // bill 1000 with 1200 received is blocked, while 1000 with 1000 is saved.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A SaveFlag other than "New" or "Edit" skips both branches. intInvoiceId then
                // stays 0, so the grid is not rebuilt, though the flag reset and DirectFlag check
                // below still run.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks the call as an insert. The Edit branch below
                    // sets a condition on IM_Id instead.
                    ObjInvoice.WhereCondition = "";
                    intInvoiceId = ObjPurchaseDL.Save(ObjInvoice);
                    // A result of 9 is handled as the bill number already existing, as the message
                    // text states.
                    if (intInvoiceId == 9)
                    {
                        sMsg = "Bill No " + intInvNum.ToString() + "   Already Exists " + Environment.NewLine;
                        sMsg = sMsg + " Do you want to incerement bill no from " + intInvNum.ToString() + " to " + (intInvNum + 1).ToString() + " ???";
                        DialogResult dlgBillNo_Msg = MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (dlgBillNo_Msg)
                        {
                            case DialogResult.No:

                                this.txtInvNo.Focus();
                                return;

                            // Yes raises the bill number by one, for example 57 to 58, and calls
                            // btnSave_Click again, so every validation reruns with the new number.
                            // The return stops this outer call, so only the inner call runs the
                            // steps after the save.
                            case DialogResult.Yes:
                                txtInvNo.Text = (intInvNum + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                            default:
                                break;
                        }
                    }
                    // Any other positive result counts as saved. Zero or a negative result falls
                    // to the "Not Saved" branch.
                    if (intInvoiceId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        
                        // The controls are cleared only after a successful insert, so a failed
                        // save leaves the entered data in place for another try.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded invoice's id before saving, so it matches the
                    // record being updated.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The update condition is built by concatenating the invoice id into the text
                    // "IM_Id=".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intInvoiceId = this.ObjPurchaseDL.Save(this.ObjInvoice);
                    // Unlike the New branch, Edit offers no automatic increment. The user has to
                    // change the bill number by hand.
                    if (intInvoiceId == 9)
                    {
                        sMsg = "Bill No " + intInvNum.ToString() + "   Already Exists " + Environment.NewLine;
                        
                        MessageBox.Show( sMsg );
                        this.txtInvNo.Focus();
                        return;
                    }
                    
                    
                    // In Edit mode, success requires a result greater than 1. A result of 1, zero
                    // or a negative value shows the "not Updated" message.
                    if (intInvoiceId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // After Close() the method keeps running, so the grid reset and logging
                        // below still happen.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                // blnGridChanged is reset whatever the outcome of the save.
                blnGridChanged = false;
                // The grid is emptied and its columns recreated only when the save returned a
                // positive value. AddColumns is needed because Columns.Clear removes the column
                // layout as well as the data.
                if (intInvoiceId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }
              
               alstcustomerNew.Focus();

                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // With DirectFlag set to "T" the form closes after any save attempt that reaches
                // this point, successful or not.
                if (DirectFlag == "T")
                {
                    Close();
                }

            }
            catch (Exception ex)
            {
                // Errors are logged as form name, method name, message and source, separated by
                // "~".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //*************btnCancel_Click***************
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                // The INI default is "T", so the close confirmation is asked when the key is
                // missing. Any other value closes without asking.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No) { return; }
                }

                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        //*************Fill_Controls_From_GridView***************
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced straight away by the grid's CurrentRow. If there
                // is no current row, reading its Index throws and the catch reports it.
                DataGridViewRow CurrentRow = new DataGridViewRow();

                CurrentRow = dataGridView1.CurrentRow;
                // Column 10 holds a row-type marker. Only rows marked "I" are loaded, and any
                // other row leaves the controls and Flag unchanged.
                if (dataGridView1[10, CurrentRow.Index].Value != null && dataGridView1[10, CurrentRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, CurrentRow.Index].Value.ToString() == "I")
                    {
                        // IntRow records which grid row is being edited.
                        IntRow = CurrentRow.Index;
                        // Columns 2 to 34 are read without null checks. A null cell throws, and
                        // the controls are left partly filled when the catch reports the error.
                        GrpId = int.Parse(dataGridView1[2, CurrentRow.Index].Value.ToString());
                        string grpname = dataGridView1[3, CurrentRow.Index].Value.ToString();
                        cmbGroup.Text = grpname.ToString();
                        alstItem.SelGroup = grpname.ToString();
                        alstItem.SelGroupId = GrpId;
                        int itemid = int.Parse(dataGridView1[4, CurrentRow.Index].Value.ToString());
                        string itemname = dataGridView1[5, CurrentRow.Index].Value.ToString();
                        alstItem.SelText = itemname.ToString();
                        alstItem.SelId = itemid;
                        txtDesign.Text = dataGridView1[7, CurrentRow.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, CurrentRow.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, CurrentRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, CurrentRow.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, CurrentRow.Index].Value.ToString();

                        // Column 31 holds "P" for PCS. Any other value, including blank, selects
                        // MTRS.
                        if (dataGridView1[31, CurrentRow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }


                        txtRate.Text = dataGridView1[34, CurrentRow.Index].Value.ToString();
                        // From here on each cell is checked for null or empty. An empty cell
                        // leaves the control's previous text in place instead of clearing it.
                        if (dataGridView1[12, CurrentRow.Index].Value != null && dataGridView1[12, CurrentRow.Index].Value.ToString() != "")
                        {
                            // The HSN id is set before its text, each only when its own cell has a
                            // value.
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, CurrentRow.Index].Value.ToString());
                        }
                        if (dataGridView1[11, CurrentRow.Index].Value != null && dataGridView1[11, CurrentRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, CurrentRow.Index].Value.ToString();
                        }


                        if (dataGridView1[40, CurrentRow.Index].Value != null && dataGridView1[40, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[46, CurrentRow.Index].Value != null && dataGridView1[46, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[48, CurrentRow.Index].Value != null && dataGridView1[48, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[50, CurrentRow.Index].Value != null && dataGridView1[50, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, CurrentRow.Index].Value.ToString();
                        }

                        if (dataGridView1[42, CurrentRow.Index].Value != null && dataGridView1[42, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, CurrentRow.Index].Value.ToString();
                        }

                        if (dataGridView1[45, CurrentRow.Index].Value != null && dataGridView1[45, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[47, CurrentRow.Index].Value != null && dataGridView1[47, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[49, CurrentRow.Index].Value != null && dataGridView1[49, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[51, CurrentRow.Index].Value != null && dataGridView1[51, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[52, CurrentRow.Index].Value != null && dataGridView1[52, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, CurrentRow.Index].Value.ToString();
                        }
                        if (dataGridView1[55, CurrentRow.Index].Value != null && dataGridView1[55, CurrentRow.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, CurrentRow.Index].Value.ToString();
                        }

                        // Flag is set to "E" only when every column above was read without error.
                        Flag = "E";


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
        #region "EVENT ROUTINE: dataGridView1_DoubleClick"

        


        //*************dataGridView1_DoubleClick(object sender, EventArgs e)***************
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes to "Edit" before the row is loaded. It stays "Edit" even
                // when the row is not an "I" row or loading fails.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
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
        /// Empty handler. The transport control's Load event does nothing.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler. Changes to the challan number do nothing here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
