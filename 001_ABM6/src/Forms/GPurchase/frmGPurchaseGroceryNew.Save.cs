/*
 * Saves a grocery purchase invoice, handles cancelling the form, and loads a grid row back into
 * the entry controls for editing. The save handler checks three dates, the purchase invoice number
 * and two duplicate lookups through ObjPurchaseDL. It then fills ObjInvoice through Set_DataObject
 * and calls Save with a "New" or "Edit" flag taken from SaveFlag. After a positive result it
 * rebuilds the item grid, and it closes the form when DirectFlag is "T". Double-clicking a row
 * copies its cells into the controls by fixed column index and sets Flag to "E". Each handler
 * catches exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew : Form
    {
        /// <summary>
        /// Runs its checks in a fixed order and returns at the first failure, usually after
        /// focusing the control at fault, so Save is reached only when every earlier check passes.
        /// The two duplicate checks run before Set_DataObject, so they read the control values and
        /// the current GvId rather than ObjInvoice.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Logging SaveFlag at the start shows which branch, New or Edit, this call is
                // meant to take.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                Int64 ObjRecordId = 0;
                string sresult = "";
                // The same date check runs on each of the three dates. Its message comes back
                // through sresult by ref, and sresult is reset to "" before each call so one
                // date's message cannot carry into the next.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref sresult) == false)
                {
                    MessageBox.Show(sresult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                sresult = "";
                if (!(LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref sresult)))
                {
                    MessageBox.Show(sresult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                sresult = "";
                if (!(LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref sresult)))
                {
                    MessageBox.Show(sresult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // Only an exactly empty string is rejected here; text made only of spaces passes
                // this check.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                Int64 SuppId = 0;
                SuppId = alstcustomerNew.SelId;

                string sPurchaseInvNo = "";
                sPurchaseInvNo = txtPurchaseInvNo.Text.ToString();

                Int64 TaxTypeId;
                // If no tax type is selected, calling ToString on the null SelectedValue throws,
                // and the outer catch reports the error.
                TaxTypeId = Int64.Parse(cmbtaxtype.SelectedValue.ToString());

                int dtDay = 0;
                int dtmonth = 0;

                // Month and day are passed to the invoice-number duplicate check only when
                // blnDateWiseNumber is set; otherwise both are passed as 0.
                if (blnDateWiseNumber == true)
                {
                    dtmonth = dtpDate.Value.Month;
                    dtDay = dtpDate.Value.Day;
                }
                // A blank or non-numeric bill number makes Convert.ToInt32 throw, which ends in
                // the outer catch.
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                bool blnstatus = false;
                // The first duplicate check is keyed on the form's own bill number with prefix,
                // suffix, GvId, tax type and the date parts. On a clash, focus goes to txtInvNo.
                blnstatus = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intInvNo, GvId, TaxTypeId, dtmonth, dtDay);

                if (blnstatus == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                bool blnResult = false;
                // The second duplicate check is keyed on the supplier and the supplier's invoice
                // number. On a clash, focus goes to the supplier invoice box instead.
                blnResult = ObjPurchaseDL.IsDuplicate_Record(SuppId, sPurchaseInvNo, txtPrefix.Text.ToString(), GvId, TaxTypeId);


                if (blnResult == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Must run before the item count and amount checks below, because those checks
                // read ObjInvoice and not the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is allowed only after the user answers Yes; No abandons the
                // save with nothing written.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult drIng = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drIng == DialogResult.No)
                    {
                        return;
                    }
                }

                // Blocks the save only when the received amount is strictly greater. For example,
                // bill 500 with received 600 is refused, while bill 500 with received 500 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine +
                        " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Any SaveFlag other than "New" or "Edit" skips both branches. ObjRecordId then
                // stays 0, so the grid is not rebuilt, but the end log and the DirectFlag close
                // still run.
                if (SaveFlag == "New")
                {
                    // The customer is checked only at this point, after the duplicate checks have
                    // already used alstcustomerNew.SelId.
                    if ((alstcustomerNew.SelText) == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with "New"; the Edit branch sets it to the
                    // IM_Id of the loaded invoice instead.
                    ObjInvoice.WhereCondition = "";
                    ObjRecordId = ObjPurchaseDL.Save(ObjInvoice);
                    // A result of exactly 9 is treated as the bill number already existing, as the
                    // message says. For example, with bill number 15 the user is asked whether to
                    // move to 16.
                    if (ObjRecordId == 9)
                    {
                        string strMessage = "Bill No " + intInvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        strMessage = strMessage + " Do you want to incerement bill no from " + intInvNo.ToString() + " to " + (intInvNo + 1).ToString() + " ???";


                        switch (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // On Yes, the next number is written into txtInvNo and the whole
                                // handler runs again, so every check repeats. Each further Yes
                                // adds one more. The return keeps this outer call from also
                                // running the grid reset and DirectFlag close, which the inner
                                // call has already done.
                                txtInvNo.Text = (intInvNo + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;

                        }

                    }
                    else if (ObjRecordId > 0)
                    {
                        // Any positive result other than 9 counts as saved. The controls are then
                        // cleared for the next invoice.
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                    }
                    else
                    {
                        // A result of zero or below shows this warning and leaves the entered data
                        // in place so the user can retry.
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if ((alstcustomerNew.SelText) == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded invoice's id at this point, after the
                    // duplicate checks above have already used the earlier GvId value.
                    GvId = (Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString()));
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the row whose IM_Id matches the invoice being
                    // edited.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ObjRecordId = ObjPurchaseDL.Save(ObjInvoice);

                    // In edit mode, no increment is offered when the result is 9; the user must
                    // change the bill number and save again.
                    if (ObjRecordId == 9)
                    {
                        string strMessage = "Bill No " + intInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMessage);
                        txtInvNo.Focus();
                        return;

                    }
                    else if (ObjRecordId > 1)
                    {
                        // Only results above 1 count as updated in this branch; a result of 0 or 1
                        // takes the not-updated branch below.
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                       
                            // The form closes after a successful update, but the code after the
                            // Edit branch still runs to the end of this handler.
                            this.Close();
                        

                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                // Reset on every path that reaches this point, whether or not the save succeeded.
                blnGridChanged = false;
                // Clearing both rows and columns and then calling AddColumns rebuilds an empty
                // grid with its layout, and this happens only after a positive result.
                if (ObjRecordId > 0)
                {
                   
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        this.AddColumns();
                   
                }
              
                this.alstcustomerNew.Focus();
                Int64 Result = ObjRecordId;
                this.alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // When DirectFlag is "T", the form closes on any path that reaches here, including
                // a save that reported failure.
                if (DirectFlag=="T")
                {
                    this.Close();
                }
            }
            catch (Exception var_Exception)
            {
                // Any exception in the checks or the save ends here, so the user sees the error
                // text and nothing after the failing step runs.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + var_Exception.Message + " Source : " + var_Exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The key defaults to "T", so when the setting is missing the close confirmation
                // is shown. Any other value closes the form without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult drIng = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drIng == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception var_Exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + var_Exception.Message + " Source : " + var_Exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row into the entry controls by fixed column index, so a change
        /// to the column order made in AddColumns must be matched here.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;

                // Column 10 marks the row type; only rows marked "I" are loaded, and rows where it
                // is null, empty or any other value are ignored.
                if (dataGridView1[10, drow.Index].Value != null)
                {
                    if ((dataGridView1[10, drow.Index].Value.ToString() != ""))
                    {
                        if ((dataGridView1[10, drow.Index].Value.ToString() == "I"))
                        {
                            // IntRow keeps the grid index of the row being edited so a later add
                            // or edit can write back to that row.
                            IntRow = drow.Index;
                            // int.Parse throws on an empty group or item id cell, which stops the
                            // fill partway and is reported by the catch.
                            GrpId = int.Parse(dataGridView1[2, drow.Index].Value.ToString());
                            string GrpName = dataGridView1[3, drow.Index].Value.ToString();
                            cmbGroup.Text = GrpName.ToString();
                            alstItem.SelGroup = GrpName.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, drow.Index].Value.ToString());
                            string ItemName = dataGridView1[5, drow.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;
                            txtDesign.Text = dataGridView1[7, drow.Index].Value.ToString();
                            int UnitId = 0;

                            if (dataGridView1[8, drow.Index].Value != null && dataGridView1[8, drow.Index].Value.ToString() != "")
                            {
                                UnitId = int.Parse(dataGridView1[8, drow.Index].Value.ToString());
                            }
                            // The unit combo is matched by item Value, and the loop runs through
                            // every item, so the last match sets the text. When the unit cell is
                            // empty, UnitId stays 0.
                            for (int i = 0; i < cmbUnit.Items.Count; i++)
                            {
                                Weldano.AmisysItem objWeldanoItem = new Weldano.AmisysItem();
                                objWeldanoItem = (Weldano.AmisysItem)cmbUnit.Items[i];
                                if (objWeldanoItem.Value == UnitId)
                                {
                                    cmbUnit.Text = objWeldanoItem.Text;

                                }
                            }
                            // These cells are read without null checks; a null cell throws, and
                            // controls later in the method keep their old values.
                            txtItemRemarks.Text = dataGridView1[21, drow.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, drow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, drow.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, drow.Index].Value.ToString();
                            txtRateNetAmt.Text = dataGridView1[26, drow.Index].Value.ToString();
                            // Column 31 holding "P" selects PCS; any other value, including empty,
                            // selects MTRS.
                            if (dataGridView1[31, drow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, drow.Index].Value.ToString();

                            // The HSN id and text are set only when their cells have a value;
                            // otherwise alstHSNCode keeps whatever it held before.
                            if (dataGridView1[12, drow.Index].Value != null && dataGridView1[12, drow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = Int64.Parse(dataGridView1[12, drow.Index].Value.ToString());
                            }

                            if (dataGridView1[11, drow.Index].Value != null && dataGridView1[11, drow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[11, drow.Index].Value.ToString();
                            }

                            // Discount, tax percentages, tax amounts and net amount follow the
                            // same rule: a blank cell leaves the matching control unchanged rather
                            // than clearing it.
                            if (dataGridView1[40, drow.Index].Value != null && dataGridView1[40, drow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, drow.Index].Value.ToString();
                            }

                            if (dataGridView1[46, drow.Index].Value != null && dataGridView1[46, drow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, drow.Index].Value.ToString();

                            }
                            if (dataGridView1[48, drow.Index].Value != null && dataGridView1[48, drow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, drow.Index].Value.ToString();

                            }
                            if (dataGridView1[50, drow.Index].Value != null && dataGridView1[50, drow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[42, drow.Index].Value != null && dataGridView1[42, drow.Index].Value.ToString() != "")
                            {
                                txtDiscAmt.Text = dataGridView1[42, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[45, drow.Index].Value != null && dataGridView1[45, drow.Index].Value.ToString() != "")
                            {
                                txtTaxableAmt.Text = dataGridView1[45, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[47, drow.Index].Value != null && dataGridView1[47, drow.Index].Value.ToString() != "")
                            {
                                txtcgstAmt.Text = dataGridView1[47, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[49, drow.Index].Value != null && dataGridView1[49, drow.Index].Value.ToString() != "")
                            {
                                txtsgstAmt.Text = dataGridView1[49, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[51, drow.Index].Value != null && dataGridView1[51, drow.Index].Value.ToString() != "")
                            {
                                txtigstAmt.Text = dataGridView1[51, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[52, drow.Index].Value != null && dataGridView1[52, drow.Index].Value.ToString() != "")
                            {
                                txtTotalGST.Text = dataGridView1[52, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[55, drow.Index].Value != null && dataGridView1[55, drow.Index].Value.ToString() != "")
                            {
                                txtNetAmt.Text = dataGridView1[55, drow.Index].Value.ToString();
                            }
                            // Flag becomes "E" only when every field above was filled without an
                            // exception, marking the controls as holding an existing row.
                            Flag = "E";

                        }
                    }
                }

            }
            catch (Exception var_Exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + var_Exception.Message + " Source : " + var_Exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes before the fill is attempted, so it reads "Edit" even
                // when the row is not an item row or the fill fails.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView(); 

            }
            catch (Exception var_Exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + var_Exception.Message + " Source : " + var_Exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
