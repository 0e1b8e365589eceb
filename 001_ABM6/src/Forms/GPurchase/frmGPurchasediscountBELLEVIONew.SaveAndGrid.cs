/*
 * Saves a purchase invoice from this form and loads grid rows back into the entry controls for
 * editing. The save handler runs its checks in a fixed order: date licence, supplier reference,
 * two duplicate checks, customer and item count. It then hands ObjInvoice to Save_BELLEVIO in
 * either New or Edit mode, using SaveFlag. A return of 9 in New mode can bump the invoice number
 * by one and rerun the whole save. The invoice number box feeds the displayed invoice and challan
 * numbers. A grid double-click switches the add button to Edit and copies the selected item row
 * into the controls by fixed column index.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ObbeNix;
using LorraTor;


using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Voucher;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        /// <summary>
        /// Runs every check in a fixed order and stops at the first one that fails. Only a value
        /// that passes them all reaches Save_BELLEVIO. Any exception, including a parse failure below,
        /// ends in the catch block, which shows the message and writes it to the exception log.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long lRetValue = 0; string Msg;

            try
            {
                // SaveFlag is logged at the start because it decides which save branch below runs,
                // or whether any does.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                lRetValue = 0;
                Msg = "";

                // On failure Validate_Date_License fills Msg through the ref parameter, and that
                // text is what the warning shows.
                if (MyString.Validate_Date_License(dtpDate.Value, ref Msg) == false)
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                long Supplier = this.alstcustomerNew.SelId;
                // The tax type's selected value must parse as a long; anything else throws
                // straight into the catch block before any check has run.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                string PurChInvNo = txtPurchaseInvNo.Text.ToString();
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // A supplier reference counts as a duplicate using the supplier, reference text,
                // prefix, current GvId and tax type together, so the same reference under another
                // tax type or prefix is a separate key.
                bool isDuplicate_Record = ObjPurchaseDL.IsDuplicate_Record(Supplier,
                    PurChInvNo, this.txtPrefix.Text.ToString(), this.GvId, TaxType);
               
                if (isDuplicate_Record == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lstSerailNumber = new List<ABM6_Invoice.Defination.Invoice>();
                int invoice = int.Parse(txtInvNo.Text.ToString());
                // The invoice number is checked for duplicates separately from the supplier
                // reference, keyed on prefix, suffix, number, GvId and tax type.
                bool isDuplicate_Record1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), this.GvId, TaxType, 0, 0);

                if (isDuplicate_Record1 == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                // Set_DataObject runs here, before the checks below that read ObjInvoice's item
                // list and amounts.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBarCode.Focus();
                    return;
                }


                // A zero bill amount is allowed only if the user confirms it; answering Yes falls
                // through to the remaining checks.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    System.Windows.Forms.DialogResult dr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?",
                   " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }

                }

                // The received amount may equal the bill amount but not exceed it. For example, a
                // bill of 500 with 600 received is blocked, while 500 received passes. This if
                // also starts the chain, so the New and Edit branches run only when the amounts
                // pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;


                }
                else if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition together with SaveFlag New marks this as an insert
                    // rather than an update.
                    ObjInvoice.WhereCondition = "";


                    lRetValue = ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);

                    // The 9 check must come before the greater-than-zero check, because 9 is
                    // itself positive and would otherwise be reported as a successful save.
                    if (lRetValue == 9)//if Invoice no already exist then it will return 9
                    {
                        string msg = "Bill No " + invoice.ToString() + "   Already Exists " + System.Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + invoice.ToString() + " to " + (invoice + 1).ToString() + " ???";

                        var result = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Setting the text raises txtInvNo_TextChanged, which refreshes
                                // the displayed invoice and challan numbers. The recursive call
                                // then reruns every check with the new number. For example, bill
                                // 105 existing becomes 106, and if 106 also exists the user is
                                // asked again.
                                txtInvNo.Text = (invoice + 1).ToString();
                                btnSave_Click(sender, e);
                                // Returning right after the recursive call stops this outer call
                                // from running the reset steps a second time, since the inner call
                                // already ran them.
                                return;

                        }

                    }

                    if (lRetValue > 0)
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

                    // Taking GvId from the loaded invoice's id means the duplicate checks on any
                    // later save compare against this record's own id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the row whose IM_Id equals the loaded invoice's id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lRetValue = ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);

                    // In Edit mode a 9 only reports the clash and gives focus back to the number
                    // box; no increment is offered, unlike New mode.
                    if (lRetValue == 9)//if Invoice no already exist then it will return 9
                    {
                        string msg = "Bill No " + invoice.ToString() + "   Already Exists " + System.Environment.NewLine;
                        System.Windows.Forms.MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated when Save_BELLEVIO returns more than 0. A return
                    // of 0 or less takes the not-updated branch.
                    if (lRetValue > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                        // Close does not end this method, so execution still reaches the reset
                        // steps after the if chain.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The steps from here run after every path that did not return early, whether the
                // save succeeded, failed or was skipped.
                blnGridChanged = false;
                // The grid is cleared and its columns rebuilt only after a save that returned a
                // positive value; a failed save leaves the rows in place for correction.
                if (lRetValue > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Get_InvNo runs whatever the save outcome.
                Get_InvNo();
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
                // The close confirmation is read from the company INI file, key CloseWindowProbing
                // in section Common, with a default of T. Only the value T prompts; any other
                // value closes at once.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ",
              " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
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

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {

            try
            {
                int Invno1 = 0;
                // Empty text passes 0 onward. Non-numeric text makes Convert.ToInt32 throw, so the
                // catch shows the error and neither box below changes.
                if (txtInvNo.Text.Length > 0) Invno1 = Convert.ToInt32(txtInvNo.Text);

                this.txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Invno1);
                // The challan number shows the parsed integer, not the raw text, so typing 0012
                // shows 12.
                this.txtChallanNo.Text = Invno1.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    

        public void Fill_Controls_From_GridView()
        {
            try
            {


                DataGridViewRow currow = new DataGridViewRow();
                // If the grid has no current row, reading its Index throws and ends in the catch
                // block.
                currow = dataGridView1.CurrentRow;
                // A row loads only if column 10 is non-empty, column 1 contains no T, and column
                // 10 equals I. Any other row leaves the controls and Flag unchanged.
                if (dataGridView1[10, currow.Index].Value != null && dataGridView1[10, currow.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, currow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, currow.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the index of the row being loaded.
                            IntRow = currow.Index;
                            this.txtBarCode.Text = dataGridView1[3, currow.Index].Value.ToString();
                            int tempItemId = int.Parse(dataGridView1[4, currow.Index].Value.ToString());
                            string tempTaxName = dataGridView1[5, currow.Index].Value.ToString();
                            // Column 5 supplies the item selector's display text and column 4 its
                            // id.
                            alstItem.SelText = tempTaxName.ToString();
                            alstItem.SelId = tempItemId;
                            // Column 16 chooses the radio button: R selects rate, T total and N
                            // net amount. Anything else, including a null cell, selects GST rate.
                            if (dataGridView1[16, currow.Index].Value != null && dataGridView1[16, currow.Index].Value.ToString() == "R")
                            {
                                rdRate.Checked = true;
                            }
                            else if (dataGridView1[16, currow.Index].Value != null && dataGridView1[16, currow.Index].Value.ToString() == "T")
                            {
                                rdTotal.Checked = true;
                            }
                            else if (dataGridView1[16, currow.Index].Value != null && dataGridView1[16, currow.Index].Value.ToString() == "N")
                            {
                                rdNetAmt.Checked = true;
                            }
                            else
                            {
                                rdGSTRate.Checked = true;
                            }
                            // Guarded columns like this one are copied only when the cell holds a
                            // non-empty value, so the control keeps its current text otherwise.
                            // The unguarded columns are read directly, and a null there throws
                            // into the catch.
                            if (dataGridView1[6, currow.Index].Value != null && dataGridView1[6, currow.Index].Value.ToString() != "")
                            {
                                this.txtSrNo.Text = dataGridView1[6, currow.Index].Value.ToString();
                            }

                            this.txtGodown.Text = dataGridView1[7, currow.Index].Value.ToString();
                            this.txtIPacking.Text = dataGridView1[8, currow.Index].Value.ToString();
                            this.txtMrp.Text = dataGridView1[9, currow.Index].Value.ToString();

                            this.txtRateNetAmt.Text = dataGridView1[13, currow.Index].Value.ToString();
                            this.txtColor.Text = dataGridView1[23, currow.Index].Value.ToString();
                            this.txtOffer.Text = dataGridView1[24, currow.Index].Value.ToString();
                            if (dataGridView1[12, currow.Index].Value!= null && dataGridView1[12, currow.Index].Value.ToString() != "")
                            {
                                // The HSN id in column 12 must parse as a long; its display text
                                // comes from column 11, and both are set only when column 12 has a
                                // value.
                                this.alstHSNCode.SelId = long.Parse(dataGridView1[12, currow.Index].Value.ToString());
                                this.alstHSNCode.SelText = dataGridView1[11, currow.Index].Value.ToString();
                            }
                            this.txtPcs.Text = dataGridView1[28, currow.Index].Value.ToString();
                            this.txtRate.Text = dataGridView1[34, currow.Index].Value.ToString();
                            if (dataGridView1[40, currow.Index].Value != null && dataGridView1[40, currow.Index].Value.ToString() != "")
                            {
                                this.txtDiscper.Text = dataGridView1[40, currow.Index].Value.ToString();
                            }
                            this.txtcgstper.Text = dataGridView1[46, currow.Index].Value.ToString();
                            this.txtsgstper.Text = dataGridView1[48, currow.Index].Value.ToString();
                            this.txtIgstPer.Text = dataGridView1[50, currow.Index].Value.ToString();
                            if (dataGridView1[42, currow.Index].Value != null && dataGridView1[42, currow.Index].Value.ToString() != "")
                            {
                                this.txtDiscAmt.Text = dataGridView1[42, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[45, currow.Index].Value != null && dataGridView1[45, currow.Index].Value.ToString() != "")
                            {
                                this.txtTaxableAmt.Text = dataGridView1[45, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[47, currow.Index].Value != null && dataGridView1[47, currow.Index].Value.ToString() != "")
                            {
                                this.txtcgstAmt.Text = dataGridView1[47, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[49, currow.Index].Value != null && dataGridView1[49, currow.Index].Value.ToString() != "")
                            {
                                this.txtsgstAmt.Text = dataGridView1[49, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[51, currow.Index].Value != null && dataGridView1[51, currow.Index].Value.ToString() != "")
                            {
                                this.txtigstAmt.Text = dataGridView1[51, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[52, currow.Index].Value != null && dataGridView1[52, currow.Index].Value.ToString() != "")
                            {
                                this.txtTotalGST.Text = dataGridView1[52, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[53, currow.Index].Value != null && dataGridView1[53, currow.Index].Value.ToString() != "")
                            {
                                this.txtCessPer.Text = dataGridView1[53, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[54, currow.Index].Value != null && dataGridView1[54, currow.Index].Value.ToString() != "")
                            {
                                this.txtCessAmt.Text = dataGridView1[54, currow.Index].Value.ToString();
                            }
                            if (dataGridView1[55, currow.Index].Value != null && dataGridView1[55, currow.Index].Value.ToString() != "")
                            {
                                this.txtNetAmt.Text = dataGridView1[55, currow.Index].Value.ToString();
                            }

                            // Flag becomes E only after every field has been copied, so a row that
                            // fails partway leaves Flag as it was.
                            Flag = "E";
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

                // The button shows Edit even when the double-clicked row is not an item row and
                // nothing gets loaded.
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
