using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Invoice;
using IxveRix;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;




using ClassLibrary1;




namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        #region {Save and update Code  }
        /// <summary>
        /// Each failed check shows a warning, focuses the offending control and returns before
        /// anything is saved. Exceptions land in the catch, which shows and logs the message with
        /// the method name, and that includes a non-numeric txtInvNo or tax type value.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                String strLogMessage = this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag;
                Program.oGlobal.objLog.WriteLog(strLogMessage);

                long lngM = 0;

                String errmsg = "";
                // Validate_Date_License fills errmsg by ref when the voucher date is refused, and
                // that text is what the user sees.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref errmsg))
                {
                    MessageBox.Show(errmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Ref  Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }



                // These values feed the duplicate test below. The tax type combo's SelectedValue
                // must parse as a whole number, or Int64.Parse throws into the catch.
                Int64 CustId = alstcustomerNew.SelId;
                String skipPONo = txtPurchaseInvNo.Text.ToString();
                Int64 tdsfalg = Int64.Parse(cmbtaxtype.SelectedValue.ToString());
                int day = 0; int month = 0;
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }

                // invNo is captured before saving so the bill-number-exists prompts can quote it
                // and offer invNo + 1. Non-numeric text in txtInvNo throws here.
                Int32 invNo = Convert.ToInt32(txtInvNo.Text.ToString());

                // The duplicate test uses the selected customer, the reference number, the prefix,
                // GvId and the tax type. A match stops the save before ObjInvoice is built.
                Boolean BlnDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustId, skipPONo, txtPrefix.Text.ToString(), GvId, tdsfalg); ;

                if (BlnDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the checks that follow, because they read the
                // item list and amounts it puts on ObjInvoice.
                Set_DataObject();


                // An empty item list stops the save and moves focus to the group combo so items
                // can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill only raises a question. Any answer other than No falls through the
                // empty block and the save continues.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgr != DialogResult.No)
                    { }
                    else
                        return;
                }


                // A received amount above the bill is a hard stop with no override, while equal
                // amounts pass. For example, bill 500 with 600 received is refused, and 500 with
                // 500 goes on to save.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag selects the branch. For any value other than New or Edit nothing is
                // saved, lngM stays 0 and the steps after the branches still run.
                if (SaveFlag == "New")
                {
                    // The customer is checked inside each branch, after the duplicate test has
                    // already used alstcustomerNew.SelId.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // New saves carry an empty WhereCondition, whereas Edit passes the IM_Id of
                    // the record to update.
                    ObjInvoice.WhereCondition = "";
                    lngM = ObjPurchaseDL.Save_Expense(ObjInvoice);



                    // A Save_Expense result of 9 is read as "bill number already exists". On Yes,
                    // txtInvNo is raised by one and the whole handler is re-entered, repeating
                    // every check and Set_DataObject. For example, 15 taken becomes 16, and if 16
                    // is also taken the same question offers 17. The outer call returns straight
                    // after, so its own closing steps do not run.
                    if (lngM == 9)
                    {
                        String strMember = "Bill No " + invNo + "   Already Exists " + Environment.NewLine;
                        strMember = strMember + " Do you want to incerement bill no from " + invNo + " to " + (invNo + 1) + " ???";
                        DialogResult dlgr = MessageBox.Show(strMember, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dlgr)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (invNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any other positive result counts as a saved record, and Clear_Controls
                    // resets the form for the next voucher. A result of 0 or below reports failure
                    // and keeps the entered data.
                    if (lngM > 0)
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

                    // GvId is refreshed from the loaded record's id before the update, so the form
                    // keeps pointing at the row being edited.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngM = ObjPurchaseDL.Save_Expense(ObjInvoice);

                    // In Edit mode a result of 9 brings no increment offer. The user must change
                    // the bill number and save again.
                    if (lngM == 9)
                    {
                        String strMember = "Bill No " + invNo + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMember);
                        txtInvNo.Focus();
                        return;
                    }


                    // The update counts as done only for a result above 1, a stricter test than
                    // the New branch's above 0. On success the form is cleared and closed.
                    if (lngM > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();

                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // With blnGridChanged cleared, CellValueChanged does no recalculation until
                // Calculate or dataGridView1_UserDeletedRow sets it back to true.
                blnGridChanged = false;

                // After a positive result the grid loses all rows and columns, and AddColumns
                // rebuilds the empty layout.
                if (lngM > 0)
                {

                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }

                Int64 ChallanId = lngM;


                // The TDS handler is called directly with this handler's sender and args, so its
                // logic reruns after every pass that gets here, whether the save succeeded or not.
                cmbTDS_SelectedIndexChanged(sender, e);


                dtpDate.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");


                // When DirectFlag is T the form closes once this point is reached, even if the
                // save reported failure.
                if (DirectFlag == "T")
                {
                    this.Close();
                }



            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                  + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Closing asks for confirmation only while the company INI's Common/CloseWindowProbing
        /// value is T. The read is given T as its fallback value, and any other value closes
        /// straight away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string CloseProbing = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");

                if (CloseProbing == "T")
                {
                    DialogResult dlgr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgr == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();


            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row back into the item entry controls so it can be edited.
        /// IntRow keeps the row index. Cells 2 to 34 are read without null checks, so a null there
        /// throws into the catch and leaves the controls partly filled.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, and rw.Index then throws
                // into the catch.
                rw = dataGridView1.CurrentRow;

                // Column 10 holds the row-type marker. A null, empty or non-I marker leaves the
                // method without touching any control.
                if (dataGridView1[10, rw.Index].Value != null && dataGridView1[10, rw.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, rw.Index].Value.ToString() == "I")
                    {
                        IntRow = rw.Index;

                        // Columns 2 and 3 hold the group id and name, and columns 4 and 5 hold the
                        // item id and name. Both pairs go to the item list control as well as the
                        // visible fields.
                        GrpId = int.Parse(dataGridView1[2, rw.Index].Value.ToString());
                        string grp = dataGridView1[3, rw.Index].Value.ToString();
                        cmbGroup.Text = grp.ToString();
                        alstItem.SelGroup = grp.ToString();
                        alstItem.SelGroupId = GrpId;

                        int Itemid = int.Parse(dataGridView1[4, rw.Index].Value.ToString());
                        string itmname = dataGridView1[5, rw.Index].Value.ToString();
                        alstItem.SelText = itmname.ToString();
                        alstItem.SelId = Itemid;


                        txtDesign.Text = dataGridView1[7, rw.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, rw.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, rw.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, rw.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, rw.Index].Value.ToString();

                        // Column 31 holds the unit code. P shows PCS, and any other value,
                        // including an empty one, shows MTRS.
                        if (dataGridView1[31, rw.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";

                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        txtRate.Text = dataGridView1[34, rw.Index].Value.ToString();

                        // From here on each cell is copied only when it holds text. An empty cell
                        // leaves the control showing its earlier text, which may belong to a
                        // previously loaded row.
                        if (dataGridView1[12, rw.Index].Value != null && dataGridView1[12, rw.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, rw.Index].Value.ToString());
                        }

                        if (dataGridView1[11, rw.Index].Value != null && dataGridView1[11, rw.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, rw.Index].Value.ToString();
                        }
               

                        if (dataGridView1[40, rw.Index].Value != null && dataGridView1[40, rw.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, rw.Index].Value.ToString();
                        }

                        if (dataGridView1[46, rw.Index].Value != null && dataGridView1[46, rw.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, rw.Index].Value.ToString();
                        }


                        if (dataGridView1[48, rw.Index].Value != null && dataGridView1[48, rw.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, rw.Index].Value.ToString();
                        }

                        if (dataGridView1[50, rw.Index].Value != null && dataGridView1[50, rw.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, rw.Index].Value.ToString();
                        }
                        
                        
                        if (dataGridView1[42, rw.Index].Value != null && dataGridView1[42, rw.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, rw.Index].Value.ToString();
                        }

                        if (dataGridView1[45, rw.Index].Value != null && dataGridView1[45, rw.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, rw.Index].Value.ToString();
                        }

                        if (dataGridView1[47, rw.Index].Value != null && dataGridView1[47, rw.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, rw.Index].Value.ToString();
                        }
                        if (dataGridView1[49, rw.Index].Value != null && dataGridView1[49, rw.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, rw.Index].Value.ToString();
                        }
                        if (dataGridView1[51, rw.Index].Value != null && dataGridView1[51, rw.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, rw.Index].Value.ToString();
                        }
                        if (dataGridView1[52, rw.Index].Value != null && dataGridView1[52, rw.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, rw.Index].Value.ToString();
                        }

                        if (dataGridView1[55, rw.Index].Value != null && dataGridView1[55, rw.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, rw.Index].Value.ToString();
                        }


                        // Flag E marks an edit in progress, and dataGridView1_UserDeletingRow
                        // refuses deletions while it is set.
                        Flag = "E";
                    }
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                // The add button is relabelled Edit even when the row is not an item row and
                // nothing gets loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion
        #region {Validating Controls}


        private void alstTrasport_Load(object sender, EventArgs e)
        {


        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

 
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Writing cells below raises CellValueChanged. That handler only recalculates
                    // the whole grid while blnGridChanged is true, so clearing it here keeps the
                    // handler from running on each cell this method writes. It is set back to true
                    // at the end of a successful pass, or by the catch below after an exception
                    // has been logged.
                    blnGridChanged = false;

                    double Qty = 0;
                    double Rate = 0;
                    double Amount = 0;
                    double cgstPer = 0;
                    double sgstPer = 0;
                    double igstPer = 0;
                    double cgstAmt = 0;
                    double sgstAmt = 0;
                    double igstAmt = 0;
                    double totgstAmt = 0;
                    double totAmt = 0;
                    // An empty quantity cell stays 0, which gives a zero amount. An explicit 0 is
                    // replaced by 1 in both the variable and the cell.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if(Qty == 0)
                        {
                            Qty = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    
                    double Netamt = 0;
                    double TaxablePer = 0;
                    double cgst = 0;
                    double sgst = 0;
                    double igst = 0;
                    double TotPer = 0;
                    double cgstCal = 0;
                    double sgstCal = 0;
                    double igstCal = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        TaxablePer = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgst = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgst = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igst = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    // For example, column 13 = 118 with CGST 9, SGST 9 and IGST 0 gives TotPer
                    // 1.18 and Rate 100. With quantity 2 the amount is 200, CGST and SGST are 18
                    // each, total GST is 36 and the net is 236.
                    cgstCal = cgst / 100;
                    sgstCal = sgst / 100;
                    igstCal = igst / 100;
                    TotPer = cgstCal + sgstCal + igstCal + 1;
                    Rate = TaxablePer / TotPer;
                    dataGridView1[34, rowindex].Value = Math.Round(Rate, 2, MidpointRounding.AwayFromZero).ToString();
                    // Amount uses the unrounded rate, so it can differ from quantity × the
                    // displayed rate. For example, 100 at 18% total tax gives Rate 84.7457…, shown
                    // as 84.75, and quantity 3 gives an amount of 254.24, not 254.25.
                    Amount = Math.Round(Qty * Rate, 2, MidpointRounding.AwayFromZero);

                    // The percentages are read again from the same cells 46, 48 and 50, so
                    // cgstPer, sgstPer and igstPer match cgst, sgst and igst.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    cgstAmt = ((Amount * cgstPer) / 100);
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();


                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    sgstAmt = ((Amount * sgstPer) / 100);
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    igstAmt = ((Amount * igstPer) / 100);
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = igstAmt.ToString();

                    // Each tax is rounded to 2 places before summing, so total GST is the sum of
                    // the rounded parts. The net amount is the amount plus that total, rounded
                    // again.
                    totgstAmt = cgstAmt + sgstAmt + igstAmt;
                    totgstAmt = Math.Round(totgstAmt, 2, MidpointRounding.AwayFromZero);
                    totAmt = Amount + totgstAmt;
                    totAmt = Math.Round(totAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = totgstAmt.ToString();
                    dataGridView1[55, rowindex].Value = totAmt.ToString();

                    blnGridChanged = true;
                }
            }
            catch (Exception er)
            {
                // Unlike the other handlers, this catch only logs and shows no message box. It
                // restores blnGridChanged so later cell edits trigger recalculation again.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }



        /// <summary>
        /// Whole-grid recalculation runs only while blnGridChanged is true. Calculate and
        /// btnSave_Click clear the flag around their own grid writes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count goes to AmiGridView.BaleNo only when txtNoOfBales has text. A
                    // non-numeric entry makes int.Parse throw into the catch before any
                    // recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());

                    // The recalculation is given the registration combo's text, the reverse-charge
                    // check box and TDSRoundOffFlag.
                    AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                    // The quantity and net figures come from the grid's last row, columns 28 and
                    // 55. With no rows, rowcount - 1 is -1, the indexer throws and the catch shows
                    // the error.
                    int rowcount = dataGridView1.Rows.Count;

                        txtP.Text = dataGridView1[28, rowcount-1].Value.ToString();
                    
                        txtTotal.Text = dataGridView1[55, rowcount-1].Value.ToString();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the row leaves the grid. Deletion is refused while an edit is open (Flag E)
        /// and for any row whose column 10 marker is not I. A refusal sets Cancel and keeps the row
        /// visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int rowindex = e.Row.Index;
                String filter = "";

                // A null marker makes ToString throw. The catch then returns without setting
                // Cancel, so the deletion is not stopped.
                if (dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    filter = "T";
                }

                if (filter == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }



                // This recalculation runs whatever the answer to the confirmation, while the row
                // is still in the grid. dataGridView1_UserDeletedRow recalculates once more after
                // the row is removed.
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm. Yes lets the deletion go on, recalculating first only when
        /// blnGridChanged is true. No sets Cancel and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record",
                    "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;




                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Writes each item row's grid index into column 0. The numbers are zero-based positions,
        /// so non-item rows leave gaps: items at rows 0, 1 and 3 around a non-item row 2 get 0, 1
        /// and 3. A null marker cell throws and stops the loop, leaving later rows unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 Count = dataGridView1.Rows.Count;

                for (int i = 0; i < Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs after the row is gone, so the recalculation and renumbering see the remaining rows.
        /// blnGridChanged is then set to true so later cell edits recalculate the grid.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

                blnGridChanged = true;
                Fill_SequenceNo();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }






        #region  METHODS


        /// <summary>
        /// Stays true for the life of this form instance, and nothing in this code resets it.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Activated is raised each time the form becomes the active window, not only when it first
        /// opens. The grid rebuild and the control reset run only on the first activation; the
        /// account warning below runs again on every activation.
        /// </summary>
        private void frmGExpenseVoucherNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme, the user-rights state and the Cancel button are applied on every
                // activation, not only the first.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
              
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                }

                // Only an empty sales-account list produces a message. One or more accounts passes
                // without any message.
                if (this.cmbSales.Items.Count == 1)
                {
                }
                else if (this.cmbSales.Items.Count > 1)
                {

                }
                else if (this.cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }


                dtpDate.Focus();

                // txtTotal and txtP are made editable and restyled on every activation, each time
                // with newly created Font objects.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // cmbComm is refilled with Rate and Qty and set back to Rate on every activation.
                // A choice made there is lost whenever the user returns to the form from another
                // window.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
        
                cmbComm.Items.Add("Qty");
           
                cmbComm.Text = cmbComm.Items[0].ToString();
             
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Key checks for txtPcs and txtRate are passed to KeyPressValidation, which receives the
        /// text box by ref together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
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
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows a modal list built from keyword list 12, the same number given as intKeyNo,
        /// positioned beside txtTransport, and copies the chosen entry's text into it. Each keyword
        /// becomes an AmisysItem from its KeyValue and GrpNo values.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {


                AmisysItem SelItem;
                MDI.frmList FrmL = new MDI.frmList();
                FrmL.strKeyCode = "Transport";
                FrmL.Text = "Transport";
                FrmL.intKeyNo = 12;

                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ItmList = new List<AmisysItem>();


                for (int row = 0; row < mylist.Count; row++)
                {
                    ItmList.Add(new AmisysItem(mylist[row].KeyValue__Z_KeyValue, mylist[row].GrpNo__Z_GrpNo));
                }
                FrmL.Myitems = ItmList;
                FrmL.X_Axis = txtTransport.Location.X + 20;
                FrmL.Y_Axis = txtTransport.Location.Y;
                FrmL.W_Width = 320;
                FrmL.H_Height = 350;
                // ShowDialog blocks until the list closes. If it leaves SelItem null, reading Text
                // throws into the catch and the text box keeps its old value.
                FrmL.ShowDialog();
                SelItem = FrmL.SelItem;
                txtTransport.Text = SelItem.Text;


            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same flow as btnTransport_Click, using keyword list 11 and txtDeliveryAt.
        /// Unlike it, no window title is set on the list.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {


                AmisysItem SelItem;
                MDI.frmList FrmL = new MDI.frmList();
                FrmL.strKeyCode = "DeliveryAt";

                FrmL.intKeyNo = 11;

                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> ItmList = new List<AmisysItem>();

                for (int row = 0; row < mylist.Count; row++)
                {
                    ItmList.Add(new AmisysItem(mylist[row].KeyValue__Z_KeyValue, mylist[row].GrpNo__Z_GrpNo));
                }
                FrmL.Myitems = ItmList;
                FrmL.X_Axis = txtDeliveryAt.Location.X + 20;
                FrmL.Y_Axis = txtDeliveryAt.Location.Y;
                FrmL.W_Width = 320;
                FrmL.H_Height = 350;
                FrmL.ShowDialog();
                SelItem = FrmL.SelItem;
                txtDeliveryAt.Text = SelItem.Text;


            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry lets the first keystroke replace the current quantity.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
