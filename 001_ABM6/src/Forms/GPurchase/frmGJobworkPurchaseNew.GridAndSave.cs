/*
 * Validates and saves a jobwork purchase invoice and manages the item grid behind it. It also
 * loads a grid row back into the entry controls for editing, recalculates tax and totals when
 * cells change, and guards row deletion. The save handler checks the three dates, both invoice
 * numbers and the invoice object built by Set_DataObject before passing that object to
 * ObjPurchaseDL.Save_InJobwork, with SaveFlag choosing between a new record and an update. Grid
 * rows are told apart by the text in column 10, and only rows holding "I" are loaded into
 * controls, recalculated by Calculate, deleted or numbered. The shared blnGridChanged field gates
 * the grid-wide recalculation in CellValueChanged, and Flag, set to "E" when a row is loaded for
 * editing, blocks row deletion.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data.MySqlClient;
using System.Linq;
using Microsoft.VisualBasic;
using Weldano;
using LorraTor;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice;
using IxveRix;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Utilites;
using ABM6_Item;
using ObbeNix;
using ClassLibrary1;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        #region "Events"

        /// <summary>
        /// Runs every check in order and stops at the first failure, focusing the control that
        /// caused it: the three dates, the purchase invoice number, two duplicate lookups, the item
        /// count and the bill amount against the received amount. Only then does it save according
        /// to SaveFlag. It can call itself once per accepted bill number increment, so each nested
        /// call repeats all validation against the new number.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            #region "Validation"
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name+ " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);

                Int64 ret_value;
                ret_value = 0;
                LogMessage = "";
                // Each date is checked by the same license date rule, and LogMessage is reset
                // before each call so the warning shown is only the one filled by that check.
                if (MyString.Validate_Date_License(this.dtpDate.Value, ref LogMessage) == false)
                {
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                LogMessage = "";
                if (MyString.Validate_Date_License(this.dtpChallanDate.Value, ref LogMessage) == false)
                {
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                LogMessage = "";
                if (MyString.Validate_Date_License(this.dtpLrDate.Value, ref LogMessage) == false)
                {
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                Int64 intTaxType;
                Int64 Party_id;
                string VNo;
                // Date_ and intMonth stay 0 unless blnDateWiseNumber is on, so the first duplicate
                // lookup then receives 0 for month and day instead of the invoice date's values.
                int Date_ = 0, intMonth = 0, bill_no;
                bool Vno_Exist;
                int SalesAccountId;
                Party_id = alstcustomerNew.SelId;
                VNo = txtPurchaseInvNo.Text.ToString();
                // cmbtaxtype must have a selection; a null SelectedValue throws here and the catch
                // block reports it instead of saving.
                intTaxType = Int64.Parse(this.cmbtaxtype.SelectedValue.ToString());
                {
                    Date_ = 0;
                    intMonth = 0;
                    if (blnDateWiseNumber == true)
                    {
                        intMonth = dtpDate.Value.Month;
                        Date_ = dtpDate.Value.Day;
                    }
                    // Convert.ToInt32 throws on an empty or non-numeric txtInvNo, which ends the
                    // save through the catch block with the error message.
                    bill_no = Convert.ToInt32(txtInvNo.Text.ToString());  /// txtInvNo is Invoice number
                    SalesAccountId = 0;
                    // When cmbSales has no selection, the account id passed to the duplicate
                    // lookup is 0.
                    if (cmbSales.SelectedValue != null)
                    {
                        SalesAccountId = int.Parse(cmbSales.SelectedValue.ToString());
                    }
                    // First duplicate test, on the bill number with prefix, suffix, sales account,
                    // tax type and the optional month and day; GvId is passed so the record being
                    // edited can be told apart from others.
                    Vno_Exist = ObjPurchaseDL.IsDuplicateInvoiceNum_bySalesAccId_Record(SalesAccountId, txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), bill_no, GvId, intTaxType, intMonth, Date_);
                
                }
                if (Vno_Exist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Second duplicate test, on the party and the supplier's own invoice text in
                // txtPurchaseInvNo, with focus sent to that box instead of txtInvNo.
                Vno_Exist = ObjPurchaseDL.IsDuplicate_Record(Party_id, VNo, txtPrefix.Text.ToString(), GvId, intTaxType);
                if (Vno_Exist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject fills ObjInvoice from the form, so the item count and amount
                // checks that follow read the object that will be saved, not the controls
                // directly.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is allowed only after the user answers Yes; answering No
                // leaves the form unchanged.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dresult;
                    dresult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult == DialogResult.No)
                    {
                        return;
                    }
                }
                // Rejects a save where ObjInvoice.ReceivedAmount exceeds the bill amount, for
                // example a bill of 500 with 600 received; equal amounts pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
                if (this.SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // An empty WhereCondition with SaveFlag "New" asks Save_InJobwork to insert; a
                    // return of 9 means the bill number is taken, and any other positive value is
                    // reported as saved.
                    ret_value = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                    if (ret_value == 9)
                    {
                        string msg;
                        msg = "Bill No " + bill_no.ToString() + "   Already Exists " + System.Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + bill_no.ToString() + " to " + (bill_no + 1).ToString() + " ???";
                        // On Yes the bill number is raised by one, for example 41 becomes 42,
                        // which also fires txtInvNo_TextChanged to refresh the shown invoice
                        // number, and the whole save runs again. The outer call then returns, so
                        // the cleanup after the branches runs only in the nested call.
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (bill_no + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any positive return other than 9 counts as saved here; zero or a negative
                    // value is reported as not saved, and the cleanup below still runs.
                    if (ret_value > 0)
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
                else if (this.SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded invoice's id only at this point, after both
                    // duplicate lookups have already used the value it held before.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the row whose IM_Id matches the loaded invoice,
                    // built as text such as IM_Id=125.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ret_value = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                    // In edit mode a taken bill number is only reported; there is no offer to
                    // increment it.
                    if (ret_value == 9)
                    {
                        string msg;
                        msg = "Bill No " + bill_no.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update is reported as done only when the return value exceeds 1, unlike
                    // the new-record branch, which accepts any positive value. On success the form
                    // is closed, and the statements after this branch still run.
                    if (ret_value > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The controls are cleared after any save attempt, successful or not, and also
                // when SaveFlag is neither "New" nor "Edit", where nothing was saved and ret_value
                // stays 0.
                Clear_Controls();
                // Recalculation is switched off before the grid is emptied and its columns
                // rebuilt, so CellValueChanged does not run the grid-wide calculation on the
                // rebuild.
                blnGridChanged = false;
                // The grid is emptied and rebuilt by AddColumns only after a positive return
                // value, so a failed save keeps its rows for another attempt.
                if (ret_value > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // The TDS selection handler is run by hand to reapply its effect on the cleared
                // form.
                cmbTDS_SelectedIndexChanged(sender,  e);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // When DirectFlag is "T" the form closes after each save attempt that reaches this
                // point.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file ends with this same pattern: the form name, method
                // name, exception message and source go into LogMessage, are shown to the user and
                // are written to the exception log, and the handler returns without rethrowing.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form, first asking for confirmation unless the company INI sets
        /// CloseWindowProbing in section Common to something other than "T"; a missing key defaults
        /// to "T", so the question is asked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dresult;
                    dresult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult == DialogResult.No)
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
        /// Rebuilds the shown invoice number in txtInvoiceNo each time the bill number text
        /// changes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int nInvNo = 0;
                // An empty box is treated as bill number 0; non-numeric text throws, so the error
                // message appears on that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    nInvNo = Convert.ToInt32(txtInvNo.Text);
                }

                // The text comes from ObjPurchaseDL.GetInvoiceNumber using the fixed key
                // "PurchaseJobworkGNew" and the invoice date, so a date change alone does not
                // refresh it.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(nInvNo, "PurchaseJobworkGNew", this.dtpDate.Value);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls when its column 10 holds "I",
        /// records the row in IntRow and sets Flag to "E" so the row is known to be under edit.
        /// Columns 4, 5, 28, 29, 31 and 34 must hold values; a null cell there throws, and the
        /// catch block reports it with the controls set so far left as they are.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // dataGridView1 must have a current row; with none, row is null and the first use
                // of row.Index throws into the catch block.
                row = dataGridView1.CurrentRow;
                // Rows whose column 10 is empty or holds anything other than "I" are ignored, so
                // neither the controls nor Flag change for them.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, row.Index].Value.ToString() == "I")
                    {
                        IntRow = row.Index;
                        //// for group
                        if (dataGridView1[2, row.Index].Value != null)
                        {
                            // The group id and text are pushed into both cmbGroup and the item
                            // list's group filter, and this is done before the item so the item
                            // list is set to the row's group.
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            string GrpText = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = GrpText.ToString();
                            alstItem.SelGroup = GrpText.ToString();
                            alstItem.SelGroupId = GrpId;
                        }

                        //// for Item
                        int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                        string Itemtext = dataGridView1[5, row.Index].Value.ToString();
                        this.alstItem.SelText = Itemtext.ToString();
                        this.alstItem.SelId = ItemId;

                        //// for design
                        if (dataGridView1[7, row.Index].Value != null)
                        {
                            txtDesign.Text = dataGridView1[7, row.Index].Value.ToString();
                        }
                        // for remarks
                        if (dataGridView1[21, row.Index].Value != null)
                        {
                            txtItemRemarks.Text = dataGridView1[21, row.Index].Value.ToString();
                        }
                        if (dataGridView1[23, row.Index].Value != null)
                        {
                            txtTrnasBaleNo.Text = dataGridView1[23, row.Index].Value.ToString();
                        }

                        //// for pcs 
                        txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, row.Index].Value.ToString();

                        ///// for measurment pcs mtrs               
                        if (dataGridView1[31, row.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }


                        /////// for Rate
                        txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                        //// for HSNCode
                        if (dataGridView1[12, row.Index].Value != null && dataGridView1[12, row.Index].Value.ToString() != "")
                        {
                            // The HSN id and HSN text are each applied only when their own cell is
                            // filled, so one can be set without the other.
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, row.Index].Value.ToString());
                        }
                        if (dataGridView1[11, row.Index].Value != null && dataGridView1[11, row.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, row.Index].Value.ToString();
                        }
                        //// for discount
                        if (dataGridView1[40, row.Index].Value != null && dataGridView1[40, row.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, row.Index].Value.ToString();
                        }
                        //// for GST
                        /// For CGST
                        if (dataGridView1[46, row.Index].Value != null && dataGridView1[46, row.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, row.Index].Value.ToString();
                        }
                        /// For SGST
                        if (dataGridView1[48, row.Index].Value != null && dataGridView1[48, row.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, row.Index].Value.ToString();
                        }
                        /// For IGST

                        if (dataGridView1[50, row.Index].Value != null && dataGridView1[50, row.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, row.Index].Value.ToString();
                        }
                        /////// for Discount amount 
                        if (dataGridView1[42, row.Index].Value != null && dataGridView1[42, row.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, row.Index].Value.ToString();
                        }
                        ////// for TaxableAmount
                        if (dataGridView1[45, row.Index].Value != null && dataGridView1[45, row.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, row.Index].Value.ToString();
                        }
                        ////// for CGST

                        if (dataGridView1[47, row.Index].Value != null && dataGridView1[47, row.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, row.Index].Value.ToString();
                        }
                        /////// for SGST
                        if (dataGridView1[49, row.Index].Value != null && dataGridView1[49, row.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, row.Index].Value.ToString();
                        }
                        /////// for IGST
                        if (dataGridView1[51, row.Index].Value != null && dataGridView1[51, row.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, row.Index].Value.ToString();
                        }
                        /////// for Total GST
                        if (dataGridView1[52, row.Index].Value != null && dataGridView1[52, row.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, row.Index].Value.ToString();
                        }
                        /////// for Net Amount
                        if (dataGridView1[55, row.Index].Value != null && dataGridView1[55, row.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, row.Index].Value.ToString();
                        }

                        //// for grid
                        Flag = "E";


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
        /// Double-clicking the grid switches btnAdd's caption to "Edit" before loading the current
        /// row, and the caption changes even when the row is not an item row and nothing is loaded.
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
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recalculates one item row: column 13 is taken as a tax-inclusive price and split back
        /// into a rate. The rate times the piece count gives the amount, from which the CGST, SGST
        /// and IGST amounts, their total and the net amount are written into the row. For example,
        /// with 118 in column 13, CGST 9, SGST 9, IGST 0 and 2 pieces, the rate is 118 / 1.18 =
        /// 100, the amount is 200, each of CGST and SGST is 18, the total GST is 36 and the net
        /// amount is 236.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // blnGridChanged is off while this method writes cells, so
                        // CellValueChanged does not run the grid-wide recalculation for each
                        // write. It is turned back on at the end, or in the catch block when an
                        // exception occurs part-way.
                        blnGridChanged = false;
                        double pcs;
                        double amount;
                        double rate;
                        double gstper;
                        double gstamt;
                        double gst;
                        double gst1;
                        double igst;
                        double igstamt;
                        double netamt;
                        // pcs calculation
                        pcs = 0;
                        // An empty piece-count cell leaves pcs at 0 without the reset to 1 below,
                        // so the amount, taxes and net amount all come out 0.
                        if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            pcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                            // A zero piece count is written back to the cell as "1", and pcs is set
                            // to 1 for the rest of this pass.
                            if (pcs == 0)
                            {
                                pcs = 1;
                                dataGridView1[28, rowindex].Value = "1";
                            }
                        }

                        double rate_pcs;
                        double rate_cgstper;
                        double rate_sgstper;
                        double rate_igstper;
                        rate_pcs = 0;
                        rate_cgstper = 0;
                        rate_sgstper = 0;
                        rate_igstper = 0;
                        if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")  // for amount
                        {
                            rate_pcs = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                        }
                        if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")   // for CGST
                        {
                            rate_cgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                        }
                        if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")    // for SGST
                        {
                            rate_sgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }
                        if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")    // for IGST
                        {
                            rate_igstper = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }
                        //  ////// for  rate
                        double rate_cgstperper = rate_cgstper / 100;
                        double rate_sgstperper = rate_sgstper / 100;
                        double rate_igstperper = rate_igstper / 100;
                        // The divisor is 1 plus the sum of the three rates as fractions; with all
                        // rates empty it is 1, so the rate equals column 13 as it stands.
                        double rate_sum = rate_cgstperper + rate_sgstperper + rate_igstperper + 1;
                        rate = rate_pcs / rate_sum;
                        // Only the value shown in column 34 is rounded to two places; the amount
                        // below uses the unrounded rate, so it can differ by a paisa from the
                        // shown rate times the pieces.
                        dataGridView1[34, rowindex].Value = Math.Round(rate, 2, MidpointRounding.AwayFromZero).ToString();
                        // End For rate



                        amount = Math.Round((pcs * rate), 2, MidpointRounding.AwayFromZero);
                        ////// for CGST
                        gstper = 0;
                        if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")    // for CGST
                        {
                            gstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                        }
                        // The CGST rate is read again from column 46 rather than reusing
                        // rate_cgstper; the SGST and IGST steps below do the same for columns 48
                        // and 50.
                        gstamt = (amount * gstper) / 100;
                        gstamt = Math.Round(gstamt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[47, rowindex].Value = gstamt.ToString();
                        ////// for SGST
                        gst = 0;
                        if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")    // for SGST
                        {
                            gst = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }
                        gst1 = (amount * gst) / 100;
                        gst1 = Math.Round(gst1, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = gst1.ToString();
                        ////// for IGST
                        igst = 0;
                        if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")    // for IGST
                        {
                            igst = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }
                        igstamt = (amount * igst) / 100;
                        igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[51, rowindex].Value = igstamt.ToString();
                        double totalgsttax = gstamt + gst1 + igstamt;
                        totalgsttax = Math.Round(totalgsttax, 2, MidpointRounding.AwayFromZero);
                        netamt = amount + totalgsttax;
                        netamt = Math.Round(netamt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[52, rowindex].Value = totalgsttax.ToString();
                        dataGridView1[55, rowindex].Value = netamt.ToString();
                        blnGridChanged = true;

                    }
                }
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Whenever a cell changes while blnGridChanged is on, the whole grid is recalculated by
        /// AmiGridView.PurchaseGridCalculate_GST with the registration text, the reverse charge box
        /// and TDSRoundOffFlag. The totals from the last row are then copied into txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The bale count is handed to AmiGridView through its BaleNo member before the
                    // calculation, and only when the box has text; non-numeric text throws into
                    // the catch block and skips the recalculation.
                    if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, this.cmbRegisterd.Text, System.Convert.ToBoolean(chkReverseCharge.Checked), TDSRoundOffFlag);
                    // The last row of the grid is read for column 28 into txtP and column 55 into
                    // txtTotal; a grid with no rows makes the index -1 and throws into the catch
                    // block.
                    int rowindex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowindex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowindex - 1].Value.ToString();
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
        /// Lets the user delete only item rows, and only while no row is loaded for editing.
        /// Confirmation is left to Delete_RowFrom_ItemGridView, and the grid is recalculated
        /// afterwards.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" a row is loaded into the controls, and deleting rows would
                // shift the index held in IntRow, so every deletion is cancelled until the edit is
                // finished.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int row_index;
                string DeleteFlag;
                // The row type is read from the row being deleted, e.Row.
                row_index = e.Row.Index;
                DeleteFlag = "";
                // Column 10 of the deleted row must hold a value; a null here throws into the
                // catch block without cancelling, so the row is still removed.
                if (this.dataGridView1[10, row_index].Value.ToString() == "I")
                {
                    DeleteFlag = "T";
                }
                if (DeleteFlag == "T")
                {
                    // The log entry takes the formatted value of whichever cell is current, which
                    // may sit in a different row or column from the item name.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    // Rows whose column 10 is not "I" are never deleted by the user; the deletion
                    // is cancelled and the row kept visible.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs whether or not the user confirmed, and the row is still
                // in the grid while this event runs, so the totals here include it;
                // dataGridView1_UserDeletedRow recalculates again once it is gone.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,TDSRoundOffFlag);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        /// <summary>
        /// Asks the user to confirm a pending row deletion and cancels it through e on No. On Yes
        /// it recalculates only when blnGridChanged is on.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
               
                DialogResult dresult;
                dresult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dresult)
                {
                    case DialogResult.Yes:
                        if (this.blnGridChanged == true)
                        {

                            Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                        }

                        break;

                    case DialogResult.No:
                        // Setting e.Cancel stops the grid from removing the row, and the row is
                        // made visible again in case it was hidden.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                long totalrow;
                totalrow = dataGridView1.Rows.Count;
                for (int i = 0; i < totalrow; i++)
                {
                    // A null in column 10 of any row throws and stops numbering at that row,
                    // through the catch block.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Runs after a row has left the grid, so the totals and sequence numbers are rebuilt
        /// without it, recalculating first and renumbering second.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        private bool blnColumnsAdded = false;

        /// <summary>
        /// Runs every time the form is activated, not only on first show. The columns are built,
        /// the controls cleared and the commission modes filled only on the first activation, so
        /// an entry is kept when focus returns to the form.
        /// </summary>
        private void frmGJobworkPurchaseNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme and the user rights are applied again on every activation, not only on
                // the first.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = this.btnCancel;
                // blnColumnsAdded makes the column build, the control clearing and the commission
                // choices run once, on the first activation; the choices are "Rate" and "Qty",
                // with "Rate" selected.
                if (!blnColumnsAdded)
                {
                    this.AddColumns();
                    Clear_Controls();
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    cmbComm.Text = cmbComm.Items[0].ToString();
                    blnColumnsAdded = true;
                }
                // Only an empty sales account list has an effect: the message asking for a sales
                // account appears on every activation until one exists.
                if (cmbSales.Items.Count == 1)
                {
                }
                else if (cmbSales.Items.Count > 1)
                {
                }
                else if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                this.alstcustomerNew.Focus();
                // txtTotal and txtP are re-enabled, made editable and styled on every activation,
                // with new Font objects created each time.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // ProcessStockSaveFlag is reread from the PurchasejobworkNew section of the
                // company INI on every activation, defaulting to "T" when the key is missing.
                ProcessStockSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
        /// Key presses in the piece count box are passed to KeyPressValidation together with the
        /// box itself, by reference.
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
        /// <summary>
        /// Key presses in the rate box go through the same KeyPressValidation routine as the piece
        /// count box.
        /// </summary>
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
    }
}
