/*
 * Validates the entry form and saves it through ObjPurchaseDL.Save_PurchaseReturn, either as a new
 * record or as an update depending on SaveFlag, then clears the controls and rebuilds both grids
 * after a positive result. The same partial class keeps the invoice and challan number boxes in
 * step with txtInvNo. It also loads a grid row back into the item entry controls on double-click,
 * and closes the form on cancel after an optional confirmation controlled by the INI file. State
 * is shared through form fields: SaveFlag and GvId steer the save, ObjInvoice is filled by
 * Set_DataObject before its totals are checked, and IntRow and Flag record which grid row is being
 * edited. Each method with a body catches any exception, shows it in a message box and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_reference;
using ObbeNix;
using Invref = ABM6_Invoice;
using Item = ABM6_Item;
using reference = ABM6_reference;
using ABM6_Invoice.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        /// <summary>
        /// Runs its checks in a fixed order, and any failure shows a warning, focuses a control and
        /// returns without saving: licensed date, supplier reference present, no duplicate supplier
        /// reference, no duplicate invoice number, customer chosen, at least one item, zero bill
        /// confirmed, and received amount not above the bill. Only after all of them pass does it
        /// call Save_PurchaseReturn in the branch chosen by SaveFlag. A SaveFlag other than "New"
        /// or "Edit" skips saving but still clears the controls.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, so the log shows which branch a save took.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " +SaveFlag);
                long lngInvoiceID = 0;
                bool blnFlag;
                string strMessage = "";
                // Validate_Date_License fills strMessage by reference with the text shown when the
                // date is rejected.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                long lngAccId = alstcustomerNew.SelId;
                // SelectedValue is parsed as a long; an empty tax-type selection or a non-numeric
                // value throws here and lands in the catch below.
                long lngTaxtype = long.Parse(cmbtaxtype.SelectedValue.ToString());
                string strSupplierRefNo = txtPurchaseInvNo.Text.ToString();
                // Only an exactly empty box is rejected here, so text made of spaces passes this
                // check.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The first duplicate test keys on customer account, supplier reference, prefix,
                // GvId and tax type.
                blnFlag = ObjPurchaseDL.IsDuplicate_Record(lngAccId, strSupplierRefNo,
                 txtPrefix.Text.ToString(), GvId, lngTaxtype);
                if (blnFlag == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> ObjInvoicelst = new List<ABM6_Invoice.Defination.Invoice>();
                // invNO is kept for the bill-number messages and the renumbering retry below; a
                // non-numeric txtInvNo throws FormatException, which the catch reports.
                int invNO = int.Parse(txtInvNo.Text.ToString());
 
                // The second duplicate test checks the prefix, suffix and number combination for
                // this GvId and tax type.
                blnFlag = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()),
        GvId, lngTaxtype, 0, 0);
                if (blnFlag == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                // The item-count and amount checks below read ObjInvoice rather than the controls,
                // so they come after Set_DataObject.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBarCode.Focus(); 
                    return;
                }
                // A zero bill is allowed only after the user confirms; answering No stops the save
                // with no message.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult aa = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (aa == DialogResult.No)
                    {
                        return;
                    }
                }
                // Example: a bill of 500 with 600 received is refused, while 500 received against
                // 500 passes, because the test is strictly less than.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // SaveFlag selects between insert and update, and both branches repeat the
                // customer check before writing.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // New saves pass an empty WhereCondition, while edits pass a filter on IM_Id.
                    ObjInvoice.WhereCondition = "";
                    lngInvoiceID = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice,ObjreferenceMLst);
                    // A result of exactly 9 is handled as a clash on the bill number rather than
                    // as a saved record id, and it is checked before the positive-result test
                    // below.
                    if (lngInvoiceID == 9)
                    {
                        string strmsg = "Bill No " + invNO.ToString() + "   Already Exists " + Environment.NewLine;
                        strmsg = strmsg + " Do you want to incerement bill no from " + invNO.ToString() + " to " + (invNO + 1).ToString() + " ???";
                        DialogResult bb = MessageBox.Show(strmsg, "Question",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // On Yes the number is raised by one and the whole handler runs again, so
                        // every validation repeats with the new number. Example: invNO 41 becomes
                        // 42, and if 42 also clashes the user is asked about 43. The outer call
                        // then returns at once, so its own clearing and grid reset do not run a
                        // second time.
                        switch (bb)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (invNO + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive result counts as saved; zero or a negative value reports
                    // failure and is logged.
                    if (lngInvoiceID > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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
                    // GvId takes the id of the record being edited, so later duplicate checks on
                    // this form use it.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Example: an invoice whose Id__IM_Id is 57 produces the filter "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngInvoiceID = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // For an edit, a bill-number clash only informs the user; no renumbering is
                    // offered, unlike the new-record branch.
                    if (lngInvoiceID == 9)
                    {
                        string strmsg = "Bill No " + invNO.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strmsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as updated for any positive result.
                    if (lngInvoiceID > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The form closes after a successful update, and the method then carries
                        // on into the clearing steps below.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // This point is reached after either branch whether or not the save worked, so the
                // entry controls are cleared even after a failure; blnGridChanged is reset first.
                blnGridChanged = false;
                Clear_Controls();
                // Only a positive result rebuilds both grids: rows and columns are dropped,
                // AddColumns recreates the columns, and Set_DataGridView runs with blnGridChanged
                // kept false.
                if (lngInvoiceID > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    blnGridChanged = false;
                    Set_DataGridView();
                }
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception, including parse failures from the text boxes above, ends the save
                // here, with the method name, message and source shown and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
           
                // The CloseWindowProbing key in the Common section of the company INI decides
                // whether to ask first. Only the exact value "T" prompts, and any other value
                // closes at once.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T")=="T")
                {
                    DialogResult aa = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (aa == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps two derived boxes in step with txtInvNo on each text change: txtInvoiceNo gets the
        /// text returned by GetInvoiceNumber and txtChallanNo the plain number. Example: typing 12
        /// sets txtChallanNo to "12"; an empty box passes 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invNO = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number, such as a lone minus sign while typing,
                    // throws and is reported by the catch, leaving both boxes unchanged.
                    invNO = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invNO);
                txtChallanNo.Text = invNO.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the grid's current row back into the item entry controls, records the row in
        /// IntRow and sets Flag to "E". A row is loaded only when column 10 holds exactly "I" and
        /// column 1 does not contain "T"; any other row leaves the controls as they were.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Dgrow = new DataGridViewRow();
                // The new row object is replaced by CurrentRow at once; with no current row, Dgrow
                // is null and the catch reports the error.
                Dgrow = dataGridView1.CurrentRow;
                if (dataGridView1[10, Dgrow.Index].Value != null)
                {
                    if (dataGridView1[10, Dgrow.Index].Value.ToString() != "")
                    {
                        // Column 1 is read without a null test, so a null there throws into the
                        // catch.
                        if (!dataGridView1[1, Dgrow.Index].Value.ToString().Contains("T"))
                        {
                            if (dataGridView1[10, Dgrow.Index].Value.ToString() == "I")
                            {
                                IntRow = Dgrow.Index;
                                txtBarCode.Text = dataGridView1[3, Dgrow.Index].Value.ToString();
                                int intItemId = int.Parse(dataGridView1[4, Dgrow.Index].Value.ToString());
                                string strItemName = dataGridView1[5, Dgrow.Index].Value.ToString();
                                alstItem.SelText = strItemName.ToString();
                                alstItem.SelId = intItemId;
                                // Column 16 chooses the calculation radio button: "R", "T" and "N"
                                // select rate, total and net amount, while null or any other value
                                // falls back to rdGSTRate.
                                if (dataGridView1[16, Dgrow.Index].Value != null && dataGridView1[16, Dgrow.Index].Value.ToString() == "R")
                                {
                                    rdRate.Checked = true;
                                }
                                else if (dataGridView1[16, Dgrow.Index].Value != null && dataGridView1[16, Dgrow.Index].Value.ToString() == "T")
                                {
                                    rdTotal.Checked = true;
                                }
                                else if (dataGridView1[16, Dgrow.Index].Value != null && dataGridView1[16, Dgrow.Index].Value.ToString() == "N")
                                {
                                    rdNetAmt.Checked = true;
                                }
                                else
                                {
                                    rdGSTRate.Checked = true;
                                }
                                // Optional columns such as this one overwrite their text box only
                                // when non-empty, so an empty cell keeps whatever the control
                                // already held.
                                if (dataGridView1[6, Dgrow.Index].Value != null && dataGridView1[6, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtSrNo.Text = dataGridView1[6, Dgrow.Index].Value.ToString();
                                }
                                // These columns are read with no null test; a null cell throws and
                                // leaves the controls partly filled.
                                txtGodown.Text = dataGridView1[7, Dgrow.Index].Value.ToString();
                                txtIPacking.Text = dataGridView1[8, Dgrow.Index].Value.ToString();
                                txtMrp.Text = dataGridView1[9, Dgrow.Index].Value.ToString();
                                txtRateNetAmt.Text = dataGridView1[13, Dgrow.Index].Value.ToString();
                                txtColor.Text = dataGridView1[23, Dgrow.Index].Value.ToString();
                                txtOffer.Text = dataGridView1[24, Dgrow.Index].Value.ToString();
                                if (dataGridView1[12, Dgrow.Index].Value != null && dataGridView1[12, Dgrow.Index].Value.ToString() != "")
                                {
                                    // The HSN id in column 12 must parse as a long, and its
                                    // display text comes from column 11.
                                    alstHSNCode.SelId = long.Parse(dataGridView1[12, Dgrow.Index].Value.ToString());
                                    alstHSNCode.SelText = dataGridView1[11, Dgrow.Index].Value.ToString();
                                }
                                txtPcs.Text = dataGridView1[28, Dgrow.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, Dgrow.Index].Value.ToString();
                                if (dataGridView1[40, Dgrow.Index].Value != null && dataGridView1[40, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtDiscper.Text = dataGridView1[40, Dgrow.Index].Value.ToString();
                                }
                                txtcgstper.Text = dataGridView1[46, Dgrow.Index].Value.ToString();
                                txtsgstper.Text = dataGridView1[48, Dgrow.Index].Value.ToString();
                                txtIgstPer.Text = dataGridView1[50, Dgrow.Index].Value.ToString();
                                if (dataGridView1[42, Dgrow.Index].Value != null && dataGridView1[42, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtDiscAmt.Text = dataGridView1[42, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[45, Dgrow.Index].Value != null && dataGridView1[45, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtTaxableAmt.Text = dataGridView1[45, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[47, Dgrow.Index].Value != null && dataGridView1[47, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtcgstAmt.Text = dataGridView1[47, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[49, Dgrow.Index].Value != null && dataGridView1[49, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtsgstAmt.Text = dataGridView1[49, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[51, Dgrow.Index].Value != null && dataGridView1[51, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtigstAmt.Text = dataGridView1[51, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[52, Dgrow.Index].Value != null && dataGridView1[52, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtTotalGST.Text = dataGridView1[52, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[53, Dgrow.Index].Value != null && dataGridView1[53, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtCessPer.Text = dataGridView1[53, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[54, Dgrow.Index].Value != null && dataGridView1[54, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtCessAmt.Text = dataGridView1[54, Dgrow.Index].Value.ToString();
                                }
                                if (dataGridView1[55, Dgrow.Index].Value != null && dataGridView1[55, Dgrow.Index].Value.ToString() != "")
                                {
                                    txtNetAmt.Text = dataGridView1[55, Dgrow.Index].Value.ToString();
                                }
                                // Flag is set only after every field has loaded, so a failure
                                // part-way through leaves it unchanged.
                                Flag = "E";
                            }
                        }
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
      
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button is relabelled before the row is checked, so it reads "Edit" even
                // when the row is skipped or loading fails.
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
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
