/*
 * Saves, cancels and edits an income voucher whose item lines sit in dataGridView1; it also keeps
 * that grid's GST amounts up to date. Each item row carries "I" in column 10. btnSave_Click runs
 * its checks, fills ObjInvoice through Set_DataObject and passes it to Save_Income with SaveFlag
 * "New" or "Edit". It treats a return of 9 as a bill number that already exists. The shared flag
 * blnGridChanged decides whether a cell change reruns ExpenseIncomeGridCalculate_GST, and
 * Calculate clears it while it writes cells. Flag "E", set when a row is loaded back for editing,
 * blocks row deletion until that edit is finished.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;

using ABM6_Item;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM_6.MDI;
using LorraTor;
using ABM6_Account;
using ABM6_Reference;

namespace ABM_6.Forms.GVoucher
{
/// <summary>
/// Summary description for frmGIncomeVoucherNew.
/// </summary>
public partial class frmGIncomeVoucherNew : System.Windows.Forms.Form
{
    /// <summary>
    /// Checks run in a fixed order: licence date, duplicate number, item count, zero bill, received
    /// amount, customer. Any failure shows a message, focuses the field and returns before
    /// Save_Income is reached, so the voucher is saved only after every check passes.
    /// </summary>
    private void btnSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   Start.  SaveFlag : "+SaveFlag);


            // IMId stays 0 when SaveFlag is neither "New" nor "Edit", so nothing is saved and the
            // grid reset further down is skipped.
            long IMId = 0;
            string strErr = "";
            // Validate_Date_License returns false and puts the reason in strErr; that text is
            // shown as the warning.
            if (MyString.Validate_Date_License(dtpDate.Value, ref strErr) == false)
            {
                MessageBox.Show(strErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus();
                return;
            }
            // A non-numeric invoice number or an empty tax type selection throws here; the catch
            // at the end shows and logs the error, and nothing is saved.
            long LngTaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvoiceNo = int.Parse(txtInvNo.Text.ToString());

            // Prefix, suffix, number and GvId are all passed to the duplicate check; a true result
            // stops the save before the data object is built.
            bool bln__IM_InvoiceNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
            if (bln__IM_InvoiceNo)
            {
                MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtInvNo.Focus();
                return;
            }
            // Must run before the checks below, because they read ObjInvoice's item list and
            // amounts rather than the controls.
            Set_DataObject();

            if (ObjInvoice.InvoiceItemDetail.Count == 0)
            {
                MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return;
            }
            // A zero bill is saved only after the user answers Yes; the empty else branch just
            // falls through to the next check.
            if (ObjInvoice.BillAmt__IM_BillAmt == 0)
            {
                DialogResult Result;
                Result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.No)
                {
                    return;
                }
                else
                {

                }

            }
            // The received amount may equal the bill but not exceed it: a bill of 1000 with 1200
            // received is refused, while 1000 with 1000 goes on.
            if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
            {
                MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SaveFlag == "New")
            {
                // The customer check comes after Set_DataObject, so ObjInvoice is already filled
                // when this returns.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.SaveFlag = "New";
                // A new voucher carries an empty WhereCondition; only the Edit branch sets one.
                ObjInvoice.WhereCondition = "";
                // The result is read three ways: 9 leads to the renumber prompt, any other value
                // above 0 counts as saved, and anything else counts as not saved.
                IMId = ObjInvoiceDL.Save_Income(ObjInvoice);
                if (IMId == 9)
                {
                    string strERR = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                    // For example, with InvoiceNo 120 the prompt offers to move the bill number
                    // from 120 to 121.
                    strERR = strERR + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";

                    switch (MessageBox.Show(strERR, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            txtInvNo.Focus();
                            return;
                        case DialogResult.Yes:
                            txtInvNo.Text = (InvoiceNo + 1).ToString();
                            // The handler calls itself with the new number, so every check,
                            // including the duplicate lookup, runs again. Repeated Yes answers
                            // keep adding one until the save returns something other than 9. The
                            // return after the call keeps this outer call from showing its own
                            // result or resetting the grid a second time.
                            btnSave_Click(sender, e);
                            return;
                    }//switch end

                }

                if (IMId > 0)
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
                // GvId is updated from the loaded record's Id so later duplicate checks see the
                // voucher being edited.
                GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                ObjInvoice.SaveFlag = "Edit";
                // The WhereCondition limits the update to the row with this IM_Id.
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                IMId = ObjInvoiceDL.Save_Income(ObjInvoice);
                if (IMId == 9)
                {
                    string strERR = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                    MessageBox.Show(strERR);
                    txtInvNo.Focus();
                    return;
                }

                // Edit counts as done only for a result above 1, unlike New, which accepts any
                // result above 0; a result of 1 is reported as not updated.
                if (IMId > 1)
                {
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Controls();
                    // A successful update closes the form, although the lines below still run in
                    // this call.
                    this.Close();
                }
                else
                {
                    LogMessage = "Record is not Updated ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            // Cleared after every save attempt that gets this far, so grid cell changes stop
            // rerunning the full grid calculation until Calculate or a deleted row sets the flag
            // again.
            blnGridChanged = false;
            // The grid is emptied and its columns rebuilt only when a positive id came back; a
            // failed save keeps the entered lines.
            if (IMId > 0)
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
            }
            // The TDS selection handler is called directly, with this click's sender and
            // arguments, after each save attempt.
            cmbTDS_SelectedIndexChanged(sender, e);
            dtpDate.Focus();
            Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   End.");

            // When DirectFlag is "T" the form closes after any save attempt that reaches this
            // point, whether or not the save succeeded.
            if (DirectFlag == "T")
            {
                this.Close();
            }
        }
        catch (Exception ex)
        {
            // Every handler here builds the same message: form name, method name, exception text
            // and source. It is shown to the user and written to the exception log.
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

    }

    /// <summary>
    /// Asks for confirmation only when the CloseWindowProbing entry in the Common section of the
    /// company INI reads "T", with "T" passed as the last argument. Any other value closes the form
    /// at once.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
            {

                DialogResult Result;
                Result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.No)
                {
                    return;
                }
                else
                {
                }

            }
            this.Close();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ "+ this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Loads the grid's current row into the entry controls so it can be edited, but only for rows
    /// whose column 10 is "I". Other rows and blank types leave every control as it was. The column
    /// map is 2/3 group id and name, 4/5 item id and name, 28 pcs, 29 mtrs, 34 rate, 46/48/50 GST
    /// rates and 55 net.
    /// </summary>
    public void Fill_Controls_From_GridView()
    {
        try
        {
            // The new row is replaced at once by CurrentRow; with no current row, dr is null and
            // the lookup below throws into the catch.
            DataGridViewRow dr = new DataGridViewRow();
            dr = dataGridView1.CurrentRow;
            if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
            {
                if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                {
                    // IntRow remembers which grid row is under edit.
                    IntRow = dr.Index;
                    GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                    string grpName = dataGridView1[3, dr.Index].Value.ToString();
                    cmbGroup.Text = grpName.ToString();

                    alstItem.SelGroup = grpName.ToString();
                    alstItem.SelGroupId = GrpId;
                    int iteId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                    string iteName = dataGridView1[5, dr.Index].Value.ToString();
                    alstItem.SelText = iteName.ToString();
                    alstItem.SelId = iteId;
                    // These cells are read without a null check, so a null cell here throws into
                    // the catch before Flag is set, leaving the controls partly filled.
                    txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();

                    txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                    txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                    // "P" in column 31 selects PCS; any other value selects MTRS.
                    if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                    {
                        cmbPCSMtrs.Text = "PCS";
                    }
                    else
                    {
                        cmbPCSMtrs.Text = "MTRS";
                    }
                    txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                    // For each guarded cell below, a blank value leaves the matching control with
                    // whatever it held before, possibly a value from the previous row.
                    if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                    {
                        alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                    }

                    if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                    {
                        alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                    }

                    if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                    {
                        txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                    {
                        txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                    {
                        txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                    {
                        txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[42, dr.Index].Value != null && dataGridView1[42, dr.Index].Value.ToString() != "")
                    {
                        txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[45, dr.Index].Value != null && dataGridView1[45, dr.Index].Value.ToString() != "")
                    {
                        txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[47, dr.Index].Value != null && dataGridView1[47, dr.Index].Value.ToString() != "")
                    {
                        txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[49, dr.Index].Value != null && dataGridView1[49, dr.Index].Value.ToString() != "")
                    {
                        txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[51, dr.Index].Value != null && dataGridView1[51, dr.Index].Value.ToString() != "")
                    {
                        txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                    }
                    if (dataGridView1[52, dr.Index].Value != null && dataGridView1[52, dr.Index].Value.ToString() != "")
                    {
                        txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                    }

                    if (dataGridView1[55, dr.Index].Value != null && dataGridView1[55, dr.Index].Value.ToString() != "")
                    {
                        txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                    }

                    // Edit mode is marked only after every field was copied; while Flag is "E",
                    // UserDeletingRow refuses to delete rows.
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

    private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
    {
        try
        {
            // The Add button caption becomes "Edit" even when the clicked row is not an item row
            // and nothing is loaded.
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


    #region Grid View Events
    #region Dgv Amounts Calculate
    /// <summary>
    /// Works back from the tax-inclusive amount in column 13 of an "I" row to a base rate, then
    /// rebuilds the tax and net cells. For example, if column 13 is 1180 with CGST 9, SGST 9, IGST
    /// 0 and 2 pcs, the multiplier is 1.18. That gives a rate of 1000 in column 34 and an amount of
    /// 2000. CGST and SGST come to 180 each, total GST 360 in column 52 and net 2360 in column 55.
    /// </summary>
    public void Calculate(int rowindex)
    {
        try
        {
            if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
            {
                // The flag is cleared while this method writes rate, tax and net cells, so those
                // writes do not set off the grid-wide recalculation in CellValueChanged. It is set
                // again once the writes are done, or by the catch below when one of them fails.
                blnGridChanged = false;

                double pcs = 0;
                // A pcs of 0 is changed to 1 in both the variable and the cell. A blank pcs cell
                // stays 0, which makes the amount, every tax and the net all 0.
                if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                {
                    pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    if (pcs == 0)
                    {
                        pcs = 1;
                        dataGridView1[28, rowindex].Value = "1";
                    }
                }

                double doubleNetTax = 0;
                double doubleCgstPer = 0;
                double doubleSgstPer = 0;
                double doubleIgstPer = 0;

                if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                {
                    doubleNetTax = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                }
                if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                {
                    doubleCgstPer = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                }
                if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                {
                    doubleSgstPer = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                }
                if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                {
                    doubleIgstPer = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                }

                // The three rates are added as fractions on top of 1; 9% + 9% + 0% gives 1.18.
                double doubleTaxValue = doubleCgstPer / 100 + doubleSgstPer / 100 + doubleIgstPer / 100 + 1;
                double doublebasicRateAmt = doubleNetTax / doubleTaxValue;
                dataGridView1[34, rowindex].Value = Math.Round(doublebasicRateAmt, 2, MidpointRounding.AwayFromZero).ToString();

                // The amount is rounded to two places before any tax is taken from it. Each tax is
                // also rounded on its own before they are added, so the total GST is the sum of
                // already rounded parts.
                double amount = Math.Round(pcs * doublebasicRateAmt, 2, MidpointRounding.AwayFromZero);

                double doublecgstdeduction = Math.Round(amount * doubleCgstPer / 100, 2, MidpointRounding.AwayFromZero);
                dataGridView1[47, rowindex].Value = doublecgstdeduction.ToString();

                double doubleSGSTDeduction = Math.Round(amount * doubleSgstPer / 100, 2, MidpointRounding.AwayFromZero);
                dataGridView1[49, rowindex].Value = doubleSGSTDeduction.ToString();

                double doubleIGSTDeduction = Math.Round(amount * doubleIgstPer / 100, 2, MidpointRounding.AwayFromZero);
                dataGridView1[51, rowindex].Value = doubleIGSTDeduction.ToString();

                double doubleGSTDeduction = Math.Round(doublecgstdeduction + doubleSGSTDeduction + doubleIGSTDeduction, 2, MidpointRounding.AwayFromZero);
                double doubleNetAmt = Math.Round(amount + doubleGSTDeduction, 2, MidpointRounding.AwayFromZero);

                dataGridView1[52, rowindex].Value = doubleGSTDeduction.ToString();
                dataGridView1[55, rowindex].Value = doubleNetAmt.ToString();

                blnGridChanged = true;
            }
        }
        catch (Exception ex)
        {
            // Unlike the other handlers, this catch only logs and shows no message; it still sets
            // the flag back so later cell edits recalculate.
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            blnGridChanged = true;
        }
    }
    #endregion

    #region Set Value at RunTime
    /// <summary>
    /// Runs only while blnGridChanged is true. It takes the bale count from txtNoOfBales,
    /// recalculates the whole grid, then copies columns 28 and 55 of the last row into txtP and
    /// txtTotal.
    /// </summary>
    private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            if (blnGridChanged)
            {
                if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                {
                    // A non-numeric bale count throws here and the catch skips the recalculation
                    // for this change.
                    AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                }
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

                // With an empty grid the index becomes -1 and the read throws into the catch.
                int rowIndex = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, rowIndex - 1].Value.ToString();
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

    #region Grid View User Deleting

    /// <summary>
    /// Decides whether a row the user is deleting may go. Nothing can be deleted while Flag is "E".
    /// Rows not marked "I" are kept without a message, and item rows go to
    /// Delete_RowFrom_ItemGridView for confirmation.
    /// </summary>
    private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
        try
        {
            Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   Start.");
            if (Flag == "E")
            {
                MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                e.Row.Visible = true;
                return;
            }
            // The row type is read from the row being deleted, e.Row.
            int rowIndex = e.Row.Index;
            string fType = "";
            // A null column 10 cell throws here, and the catch shows the error without cancelling
            // the delete.
            if (dataGridView1[10, rowIndex].Value.ToString() == "I")
            {
                fType = "T";
            }
            if (fType == "T")
            {
                // Logs the formatted value of the grid's current cell, whichever cell has focus.
                Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                Delete_RowFrom_ItemGridView(sender, e);
            }
            else
            {
                e.Cancel = true;
                e.Row.Visible = true;
                return;
            }

            // Runs before the row is actually removed and also after a No answer, since
            // Delete_RowFrom_ItemGridView does not return a result; UserDeletedRow recalculates
            // again once the row is gone.
            AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

            Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   End.");
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
    /// <summary>
    /// Asks the user to confirm. Yes lets the delete go on and, if blnGridChanged is set,
    /// recalculates first. No cancels the delete and keeps the row visible.
    /// </summary>
    public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
    {
        try
        {


            #region Give Warning to Delete Record
            DialogResult dlgresult;
            dlgresult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (dlgresult)
            {
                case (DialogResult.Yes):

                    if (blnGridChanged)
                    {

                        AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                    }
                    break;

                case (DialogResult.No):
                    e.Cancel = true;
                    // e.Cancel was set just above, so the row is always made visible again on No.
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }//switch end
            #endregion Give Warning to Delete Record

        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
    /// <summary>
    /// Writes each item row's grid index into column 0, starting at 0. Because the index is the
    /// row's position, the numbers skip over non-item rows: items at rows 0, 1 and 3 with another
    /// row at 2 get 0, 1 and 3. A row with a null column 10 throws and stops the numbering.
    /// </summary>
    public void Fill_SequenceNo()
    {
        try
        {
            long irow = dataGridView1.Rows.Count;
            for (int i = 0; i < irow; i++)
            {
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
    /// After a row is removed the grid is recalculated, recalculation on cell changes is switched
    /// back on, and the rows are renumbered. Since the flag is already true, each number written by
    /// Fill_SequenceNo can raise CellValueChanged and rerun the grid calculation.
    /// </summary>
    private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
        try
        {
            AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

            blnGridChanged = true;
            Fill_SequenceNo();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
    #endregion

    #endregion


    /// <summary>
    /// Set true by the first Activated call so the columns are built and the controls cleared only
    /// then.
    /// </summary>
    private bool blnActivatedOnce = false;

    /// <summary>
    /// Activated fires each time the form becomes active, for instance when a list or a message
    /// box closes, so the columns are built and the controls cleared only the first time.
    /// </summary>
    private void frmGIncomeVoucherNew_Activated(object sender, EventArgs e)
    {
        try
        {
            Program.oGlobal.objLog.WriteFormLog (this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   Start.");

            // The theme and the user rights are applied again on every activation, not just the
            // first.
            AmiTheme2016.ApplyTheme(this);
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            this.CancelButton = btnCancel;

            if (!blnActivatedOnce)
            {
                blnActivatedOnce = true;
                AddColumns();
                Clear_Controls();
            }

            // Checked on each activation, so the warning appears every time the form becomes
            // active while the sales combo has no items.
            if (cmbSales.Items.Count == 0)
            {
                MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
            }

            dtpDate.Focus();

            // The two total boxes are made editable and styled each time the form is activated.
            txtTotal.Enabled = true;
            txtTotal.ReadOnly = false;
            txtTotal.ForeColor = Color.Maroon;

            txtP.Enabled = true;
            txtP.ReadOnly = false;
            txtP.ForeColor = Color.Maroon;

            txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
            txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
            txtTotal.TextAlign = HorizontalAlignment.Right;

            // The list is cleared before refilling so repeated activations do not add "Rate" and
            // "Qty" again; "Rate" is then selected.
            cmbComm.Items.Clear();
            cmbComm.Items.Add("Rate");
            cmbComm.Items.Add("Qty");

            cmbComm.Text = cmbComm.Items[0].ToString();

            Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   End.");
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }





    private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
    {
        try
        {
            // Filtering of the keys typed into the pieces box is left entirely to
            // KeyPressValidation, which gets the text box by reference.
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
    /// Shows the keyword list numbered 12 in a frmList dialog placed beside txtTransport, and puts
    /// the chosen item's text into that box. Any exception, including one raised while reading the
    /// selection, is shown and logged.
    /// </summary>
    private void btnTransport_Click(object sender, EventArgs e)
    {
        try
        {

            AmisysItem listItem;
            frmList objList = new frmList();

            objList.strKeyCode = "Transport";
            objList.Text = "Transport";
            objList.intKeyNo = 12;


            List<Keyword> lst = new System.Collections.Generic.List<ABM6_Item.Keyword>();
            lst = Program.ObjKeywordDL.FillList(12);

            List<AmisysItem> lstitem = new System.Collections.Generic.List<AmisysItem>();
            // Each keyword becomes a list item built from its value and its group number.
            for (int i = 0; i < lst.Count; i++)
            {
                lstitem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
            }

            objList.Myitems = lstitem;
            // The list opens 20 pixels to the right of the text box's Location, at the same
            // height, with a size of 320 by 350.
            objList.X_Axis = this.txtTransport.Location.X + 20;
            objList.Y_Axis = this.txtTransport.Location.Y;
            objList.W_Width = 320;
            objList.H_Height = 350;
            objList.ShowDialog();

            // The selection is read only after ShowDialog returns, when the dialog has closed.
            listItem = objList.SelItem;

            txtTransport.Text = listItem.Text;


        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

    }

    /// <summary>
    /// Same flow as the transport picker but for keyword list 11, filling txtDeliveryAt; no window
    /// caption is set for this list.
    /// </summary>
    private void btnDeliveryAt_Click(object sender, EventArgs e)
    {
        try
        {
            AmisysItem listItem;
            frmList objList = new frmList();
            objList.strKeyCode = "DeliveryAt";
            objList.intKeyNo = 11;

            List<Keyword> lst = new System.Collections.Generic.List<ABM6_Item.Keyword>();
            lst = Program.ObjKeywordDL.FillList(11);

            List<AmisysItem> lstitem = new System.Collections.Generic.List<AmisysItem>();
            for (int i = 0; i < lst.Count; i++)
            {
                lstitem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
            }

            objList.Myitems = lstitem;
            objList.X_Axis = this.txtDeliveryAt.Location.X + 20;
            objList.Y_Axis = this.txtDeliveryAt.Location.Y;
            objList.W_Width = 320;
            objList.H_Height = 350;
            objList.ShowDialog();


            listItem = objList.SelItem;

            txtDeliveryAt.Text = listItem.Text;
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

    }

    private void txtPcs_Enter(object sender, EventArgs e)
    {
        try
        {
            // Selecting all on entry lets typed digits replace the old pieces value instead of
            // being added to it.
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
            // Selecting all on entry lets a new rate replace the old one as it is typed.
            txtRate.SelectAll();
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
