/*
 * Handles saving, cancelling and grid-row editing for a purchase challan form with GST fields. The
 * save handler checks the three dates against the license, checks the required numbers and runs
 * two duplicate checks. It then fills ObjInvoice through Set_DataObject and passes it to
 * ObjChallanPDL.Save as either a new record or an edit keyed on IM_Id. A double-click on a grid
 * row copies that row's cells, by fixed column position, back into the entry controls and sets
 * Flag to "E" along with IntRow. Each non-empty method catches any exception, shows it in a
 * message box and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using ABM6_Reports;
using IxveRix;
using ABM6_Reference;
using ABM6_Challan;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using System.Data.OleDb;
using ClassLibrary1;
using Newtonsoft.Json;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanGSTNew : Form
    {
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The log line records SaveFlag at entry, so the log shows whether the attempt was
                // a new save or an edit.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                
                string errMsg = "";
                long Id = 0;
                // Each of the three dates must pass Validate_Date_License before anything else is
                // checked. The first one to fail shows the error text returned through errMsg,
                // focuses that picker and stops.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // errMsg is reset before each check so that text from an earlier call is not
                // carried into the next message.
                errMsg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                errMsg = "";
                if (!MyString.Validate_Date_License(dtpcustrefdate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpcustrefdate.Focus();
                    return;
                }
                // The entry, order and purchase invoice numbers are required in that order, and
                // only the first empty one is reported.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Entry Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (txtOrderNo.Text == "")
                {
                    MessageBox.Show("Please Enter Order Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOrderNo.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // EntityId is the selected party id and is paired with the purchase invoice number
                // in the duplicate check below.
                long EntityId = alstcustomerNew.SelId;
                string PurInvRefNo = txtPurchaseInvNo.Text.ToString();
                // GvId is taken from the id already held in ObjInvoice and is passed to both
                // duplicate checks.
                GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // A non-numeric entry number makes Convert.ToInt32 throw here, and the catch block
                // reports it instead of saving.
                int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());


                // month and day stay 0 unless date-wise numbering is on. Then they come from the
                // challan date, so 15 March gives month 3 and day 15 for the duplicate number
                // check.
                int month = 0;
                int day = 0;
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }

                // The invoice-number duplicate check uses prefix, suffix, number, GvId, a literal
                // 0 and the month/day pair computed above.
                bool IsExistsInvoice =
                    ObjChallanPDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),
                                                        InvoiceNo, GvId, 0, month, day);

                if (IsExistsInvoice)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The purchase invoice number is checked for reuse against the same party id and
                // GvId before any data object is built.
                if (PurInvRefNo.Length > 0)
                {
                    bool IsExistsInvRefNo = ObjChallanPDL.IsDuplicate_Record(EntityId, PurInvRefNo, GvId);

                    if (IsExistsInvRefNo)
                    {
                        MessageBox.Show("Purchase Inv Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPurchaseInvNo.Focus();
                        return;
                    }
                }

                // Set_DataObject must run before the checks below, because the item count, bill
                // amount and received amount are all read from ObjInvoice.
                Set_DataObject();

                // A challan with no item rows is refused and focus moves to the group combo so an
                // item can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is not refused outright. The user is asked, and only "No"
                // stops the save.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult RetVal_AlertOnSave = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ",
                                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (RetVal_AlertOnSave == DialogResult.No)
                    {
                        return;
                    }
                }
                // The received amount may equal but not exceed the bill amount. For example, bill
                // 1000 with received 1200 is blocked, while bill 1000 with received 1000 goes on.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine +
                                    " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag picks the path. With any value other than "New" or "Edit", nothing is
                // saved, Id stays 0 and the grid is left as it is.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // A new save sends an empty WhereCondition, unlike the edit path which sends
                    // an IM_Id condition.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Id = ObjChallanPDL.Save(ObjInvoice);
                    // Save returning 9 is handled as a bill-number clash, as the message shows. It
                    // is tested before the Id > 0 check so that this value never reaches the
                    // success branch.
                    if (Id == 9)
                    {
                        string msg = "Bill No " + InvoiceNo + "   Already Exists " + System.Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + InvoiceNo + " to " + (InvoiceNo + 1) +" ???";

                        DialogResult aaResult = MessageBox.Show(msg,"Question", MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question);


                        switch (aaResult)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                break;
                            // On Yes the number is raised by one and the whole handler runs again,
                            // repeating every check. For example, a clash on 25 retries with 26,
                            // and if 26 also clashes the question is asked again for 27.
                            case DialogResult.Yes:
                                txtInvNo.Text = (InvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                break;

                        }

                        // Return here so the outer call does not run the post-save steps after the
                        // nested call has already run them.
                        return;
                    }
                    // Only a positive id counts as saved. Clear_Controls empties the form for the
                    // next entry, and the form stays open.
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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
                    // GvId is refreshed from ObjInvoice after Set_DataObject, and the same id
                    // builds the where condition. For example, id 42 gives "IM_Id=42".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = ObjChallanPDL.Save(ObjInvoice);
                    // On an edit the clash value 9 only informs the user, without the
                    // auto-increment offer the new path gives.
                    if(Id==9)
                    {
                        string msg = "Bill No " + InvoiceNo + "   Already Exists " + System.Environment.NewLine;

                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as updated only when Save returns more than 0. Any other
                    // value is reported and the form stays open.
                    if (Id > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);                        
                        Clear_Controls();
                        // Close() does not end this method, so the grid reset, focus calls and
                        // logging below still run after a successful edit.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // blnGridChanged is reset on every path that reaches here, whether or not Save
                // succeeded.
                blnGridChanged = false;

                // The grid is emptied and its columns rebuilt through AddColumns only after a
                // positive save result, so a failed save keeps the rows on screen.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                long lngRetVal = Id;

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // When DirectFlag is "T" the form closes after any save attempt that reaches this
                // point, successful or not.
                if (DirectFlag == "T")
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // Source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The close confirmation is asked only when the company INI value read here equals
                // "T". Any other value closes the form at once.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult RetVal_CloseInvoice = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (RetVal_CloseInvoice == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls. Cell positions are fixed indexes,
        /// so they must match the column order that AddColumns builds.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {                
                DataGridViewRow currRow = new DataGridViewRow();               
                currRow = dataGridView1.CurrentRow;
                // Only rows whose column 10 holds "I" are loaded. Other rows, or an empty column
                // 10, leave the controls unchanged.
                if (dataGridView1[10, currRow.Index].Value != null && dataGridView1[10, currRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, currRow.Index].Value.ToString() == "I")
                    {
                        {
                            // IntRow keeps the index of the row being edited.
                            IntRow = currRow.Index;
                            string aaGrpText = dataGridView1[3, currRow.Index].Value.ToString();
                            cmbGroup.Text = aaGrpText.ToString();
                            alstItem.SelGroup = aaGrpText.ToString();
                            // The group id comes from the GrpId field, not from the row, while the
                            // group text comes from column 3.
                            alstItem.SelGroupId = GrpId;
                            // Columns 3, 4 and 5 are read without a null check. An empty cell
                            // there throws and lands in the catch below, with only some controls
                            // filled.
                            int aaItemId = Int32.Parse(dataGridView1[4, currRow.Index].Value.ToString());
                            string aaItemText = dataGridView1[5, currRow.Index].Value.ToString();
                            alstItem.SelText = aaItemText.ToString();
                            alstItem.SelId = aaItemId;


                            // aaUnitId stays 0 when column 8 is empty, so only a unit item whose
                            // Value is 0 would be matched.
                            int aaUnitId = 0;
                            if (dataGridView1[8, currRow.Index].Value != null && dataGridView1[8, currRow.Index].Value.ToString() != "")
                            {
                                aaUnitId = Int32.Parse(dataGridView1[8, currRow.Index].Value.ToString());
                            }
                            // Each unit item is cast to AmisysItem and compared by Value. If no
                            // item matches, cmbUnit keeps its previous text, and if several match,
                            // the last one wins.
                            for (int i = 0; i < cmbUnit.Items.Count; i++)
                            {
                                AmisysItem objWeldanoItem = new AmisysItem();
                                objWeldanoItem = (AmisysItem)cmbUnit.Items[i];
                                if (objWeldanoItem.Value == aaUnitId)
                                {
                                    cmbUnit.Text = objWeldanoItem.Text;
                                }
                            }

                            if (dataGridView1[16, currRow.Index].Value != null && dataGridView1[16, currRow.Index].Value.ToString() != "")
                            {
                                txtpartyname.Text = dataGridView1[16, currRow.Index].Value.ToString();
                            }

                            if (dataGridView1[17, currRow.Index].Value != null && dataGridView1[17, currRow.Index].Value.ToString() != "")
                            {
                                txtCustPONoT.Text = dataGridView1[17, currRow.Index].Value.ToString();
                            }

                            if (dataGridView1[18, currRow.Index].Value != null && dataGridView1[18, currRow.Index].Value.ToString() != "")
                            {
                                // The date cells are parsed with Convert.ToDateTime, and text that
                                // does not parse throws into the catch block.
                                dtpCustPOdateT.Value = Convert.ToDateTime(dataGridView1[18, currRow.Index].Value.ToString());
                            }

                            if (dataGridView1[19, currRow.Index].Value != null && dataGridView1[19, currRow.Index].Value.ToString() != "")
                            {
                                txtDeliveryschedule.Text = dataGridView1[19, currRow.Index].Value.ToString();
                            }
                            
                            if (dataGridView1[22, currRow.Index].Value != null && dataGridView1[22, currRow.Index].Value.ToString() != "")
                            {
                                dateTimePicker1.Value = Convert.ToDateTime(dataGridView1[22, currRow.Index].Value.ToString());
                            }
                            
                            if (dataGridView1[23, currRow.Index].Value != null && dataGridView1[23, currRow.Index].Value.ToString() != "")
                            {
                                txtPartNo.Text = dataGridView1[23, currRow.Index].Value.ToString();
                            }

                            // Pieces, metres, the PCS/MTRS code in column 31 and the rate in
                            // column 34 are read without null checks, unlike the optional fields
                            // around them.
                            txtPcs.Text = dataGridView1[28, currRow.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, currRow.Index].Value.ToString();
                            // Only an exact "P" selects PCS. Any other value in column 31,
                            // including an empty string, selects MTRS.
                            if (dataGridView1[31, currRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, currRow.Index].Value.ToString();

                            // The HSN id and text are set separately from columns 12 and 11, so if
                            // only one of them is filled, the other keeps its previous value.
                            if (dataGridView1[12, currRow.Index].Value != null && dataGridView1[12, currRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = long.Parse(dataGridView1[12, currRow.Index].Value.ToString());
                            }
                            if (dataGridView1[11, currRow.Index].Value != null && dataGridView1[11, currRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[11, currRow.Index].Value.ToString();
                            }
                            // The discount percent, the three GST percents and their amounts,
                            // taxable, total GST and net amounts are copied as text. None of them
                            // is recalculated here.
                            if (dataGridView1[40, currRow.Index].Value != null && dataGridView1[40, currRow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[46, currRow.Index].Value != null && dataGridView1[46, currRow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[48, currRow.Index].Value != null && dataGridView1[48, currRow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[50, currRow.Index].Value != null && dataGridView1[50, currRow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[42, currRow.Index].Value != null && dataGridView1[42, currRow.Index].Value.ToString() != "")
                            {
                                txtDiscAmt.Text = dataGridView1[42, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[45, currRow.Index].Value != null && dataGridView1[45, currRow.Index].Value.ToString() != "")
                            {
                                txtTaxableAmt.Text = dataGridView1[45, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[47, currRow.Index].Value != null && dataGridView1[47, currRow.Index].Value.ToString() != "")
                            {
                                txtcgstAmt.Text = dataGridView1[47, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[49, currRow.Index].Value != null && dataGridView1[49, currRow.Index].Value.ToString() != "")
                            {
                                txtsgstAmt.Text = dataGridView1[49, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[51, currRow.Index].Value != null && dataGridView1[51, currRow.Index].Value.ToString() != "")
                            {
                                txtigstAmt.Text = dataGridView1[51, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[52, currRow.Index].Value != null && dataGridView1[52, currRow.Index].Value.ToString() != "")
                            {
                                txtTotalGST.Text = dataGridView1[52, currRow.Index].Value.ToString();
                            }
                            if (dataGridView1[55, currRow.Index].Value != null && dataGridView1[55, currRow.Index].Value.ToString() != "")
                            {
                                txtNetAmt.Text = dataGridView1[55, currRow.Index].Value.ToString();
                            }
                            // Flag becomes "E" only after every field above has loaded. An
                            // exception partway through leaves Flag unchanged.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button caption changes to "Edit" before the row is loaded, even when the
                // row is not an "I" row and nothing gets filled.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
