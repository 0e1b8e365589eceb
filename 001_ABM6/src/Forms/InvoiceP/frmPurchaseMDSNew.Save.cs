/*
 * Runs the save flow and the grid editing rules of a purchase entry form. On save, the header
 * fields are checked first, then two duplicate lookups run through ObjPurchaseDL, then
 * Set_DataObject builds ObjInvoice from the controls, then the item count and amounts are checked
 * before Save runs in "New" or "Edit" mode. A return code of 9 from Save is handled as an existing
 * bill number. The grid handlers recalculate rows through Calculate and
 * AmiGridView.InvoiceGridCalculate only while the shared blnGridChanged flag is true, and copy
 * columns 28 and 35 of the last row into txtP and txtTotal. Every method shown catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using Weldano;
using ABM_6.MDI;
using ObbeNix;
using Microsoft.Office;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Diagnostics;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMDSNew : Form
    {
        #region -----User Defined Function------
        /// <summary>
        /// Checks run in a fixed order and the first failure shows a message, focuses the control
        /// at fault and returns, so nothing reaches the data layer until every header check has
        /// passed. In "New" mode a bill-number clash can restart this whole method with the number
        /// raised by one.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Chk keeps the result of ObjPurchaseDL.Save: 9 is handled as "bill number already
            // exists", any other value above 0 counts as success, and it stays 0 when SaveFlag is
            // neither "New" nor "Edit".
            Int64 Chk = 0;
            string strMessage = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Each of the three dates goes through Validate_Date_License in turn, and the
                // message returned through the ref argument is shown for the first date that
                // fails.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage) != true)
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                // strMessage is reset before each call so that every ref call starts from an empty
                // message.
                strMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strMessage) != true)
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                strMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMessage) != true)
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> Lst = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // ItemId is read from ObjInvoice before Set_DataObject runs, so it carries the id
                // ObjInvoice holds at this point and not one rebuilt from the controls.
                Int64 CustomerId = alstCustomer.SelId;
                string CustPurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());


                // Convert.ToInt32 throws on empty or non-numeric text. The empty case is already
                // stopped above, and any other bad text ends in the catch block, which reports it.
                Int32 InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check is on our own bill number: prefix, suffix and number,
                // with GvId passed along. The second check, below, is on the supplier's invoice
                // number for the selected supplier.
                Boolean IsDuplicateInvoice = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (IsDuplicateInvoice == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                Boolean IsDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustomerId, CustPurchaseInvNo, txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicate == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the item count and amount checks, because those
                // checks read ObjInvoice and not the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // A bill total of zero or below is refused. The next check then refuses a received
                // amount that is larger than the bill, while an equal amount is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {

                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }


                if ((ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount))
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Only the exact strings "New" and "Edit" lead to a save. For any other value both
                // branches are skipped, Chk stays 0 and the number refresh below still runs.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert, while the "Edit" branch sets it to
                    // "IM_Id=" plus the current id.
                    ObjInvoice.WhereCondition = "";
                    Chk = ObjPurchaseDL.Save(ObjInvoice);

                    // Example: if bill 105 clashes and the user answers Yes, txtInvNo becomes 106.
                    // That fires txtInvNo_TextChanged, and then the whole method runs again with
                    // 106. If 106 clashes too, the question comes again. The return after the
                    // nested call keeps the number refresh and grid reset from running twice.
                    if (Chk == 9)
                    {
                        string strConfirm = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strConfirm = strConfirm + " Do you want to incerement bill no from " + InvNo.ToString()
                                                                     + " to " + (InvNo + 1).ToString() + " ???";

                        DialogResult dialogResult = MessageBox.Show(strConfirm, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dialogResult)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // The clash path always returns, because a Yes/No box yields only those two
                    // results, so reaching this point means Chk is not 9.
                    if (Chk > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // The "Edit" branch reads the id again, sets the mode and the update
                    // condition, and runs Set_DataObject a second time before calling Save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    Chk = ObjPurchaseDL.Save(ObjInvoice);
                    // In "Edit" mode a bill-number clash is only reported, and no new number is
                    // offered.
                    if (Chk == 9)
                    {
                        string strConfirm = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strConfirm);
                        txtInvNo.Focus();
                        return;
                    }
                    if (Chk > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // After a successful update the form closes itself.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // This runs after either branch, even after a failed save. txtInvNo is replaced
                // with the next number for the current prefix, which fires txtInvNo_TextChanged.
                Int32 InvNoTemp = 0;
                InvNoTemp = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = InvNoTemp.ToString();
                // blnGridChanged is cleared first, so that clearing and rebuilding the grid below
                // does not make the CellValueChanged or CurrentCellChanged handlers recalculate
                // rows.
                blnGridChanged = false;
                // The grid is emptied and its columns are rebuilt by AddColumns only after a save
                // with a positive result, so a failed save keeps the entered rows.
                if (Chk > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Int64 id = Chk;
                // When DirectFlag is "T" the form closes after any save attempt that got this far,
                // whatever its result.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks for confirmation only when the company INI setting Common/CloseWindowProbing reads
        /// "T", and answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                
                    this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// An empty text is passed on as 0 to GetInvoiceNumber, while non-numeric text throws and
        /// is reported. The event also fires when txtInvNo is set from code during a save, so
        /// txtInvoiceNo and txtBaleNo follow every change.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvNo.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Nothing happens unless blnGridChanged is true. The whole grid is recalculated with the
        /// "F" argument, then the last row's column 28 goes to txtP and column 35 goes to txtTotal.
        /// With an empty grid the index becomes -1, and the exception is reported by the catch
        /// block.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    Int32 k = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, k - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, k - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The edited row is worked out first by Calculate, then the whole grid by
        /// InvoiceGridCalculate, and then the last-row totals are copied. Calculate writes into
        /// cells of the same row, which can raise this event again while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (blnGridChanged == true)
                {
                    Calculate(e.RowIndex);
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    Int32 intLastRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intLastRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intLastRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works out one row from its input cells: quantity in column 11, rate in 13, discount % in
        /// 16, VAT % in 19 and additional VAT % in 21. The results go to 15, 17, 18, 20, 22 and 34.
        /// A null or empty input cell counts as 0. Non-numeric text throws, and cells already
        /// written before the failure keep their new values.
        /// </summary>
        public void Calculate(Int32 rowindex)
        {
            try
            {
                #region Item Calculate

                double dblQty = 0.00;
                double dblRate = 0.00;
                double dblItemTotal = 0.00;
                double dblItemDisPer = 0.00;
                double dblItemDisAmt = 0.00;
                double dblBaseAmt = 0.00;

                double dblVATPer = 0.00;
                double dblVATAmt = 0.00;

                double dblAddVATPer = 0.00;
                double dblAddVATAmt = 0.00;

                double dblTAX = 0.00;
                double dblUnitNetRate = 0.00;

                if (dataGridView1[11, rowindex].Value != null)
                {
                    if (dataGridView1[11, rowindex].Value.ToString() != "")
                    {
                        dblQty = Convert.ToDouble(dataGridView1[11, rowindex].Value.ToString());
                        // The quantity is also copied into column 28, which the grid handlers read
                        // from the last row to fill txtP.
                        dataGridView1[28, rowindex].Value = dblQty.ToString();
                    }
                }
                if (dataGridView1[13, rowindex].Value != null)
                {
                    if (dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblRate = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                }

                // Example: qty 10 and rate 25.50 give a total of 255.00. A 2% discount gives 5.10,
                // so the base is 249.90. Math.Round uses round-half-to-even here, so an exact
                // midpoint such as 0.125 becomes 0.12.
                dblItemTotal = Math.Round(dblQty * dblRate, 2);
                dataGridView1[15, rowindex].Value = dblItemTotal.ToString();

                if (dataGridView1[16, rowindex].Value != null)
                {
                    if (dataGridView1[16, rowindex].Value.ToString() != "")
                    {
                        dblItemDisPer = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());
                    }
                }
                dblItemDisAmt = (dblItemTotal * dblItemDisPer) / 100;
                dblItemDisAmt = Math.Round(dblItemDisAmt, 2);
                dataGridView1[17, rowindex].Value = dblItemDisAmt.ToString();

                dblBaseAmt = dblItemTotal - dblItemDisAmt;
                dataGridView1[18, rowindex].Value = dblBaseAmt.ToString();

                if (dataGridView1[19, rowindex].Value != null)
                {
                    if (dataGridView1[19, rowindex].Value.ToString() != "")
                    {
                        string strVATPer = dataGridView1[19, rowindex].Value.ToString();
                        string strAddVATPer = "";
                        // The additional VAT % is chosen by exact text match: "12.5" or "22.5"
                        // give 2.5, "4" gives 1 and "0" gives 0. Text such as "12.50", or any
                        // other rate, leaves column 21 as it is, so a value typed there is kept.
                        if (strVATPer == "12.5" || strVATPer == "22.5")
                        {
                            strAddVATPer = "2.5";
                        }
                        else if (strVATPer == "4")
                        {
                            strAddVATPer = "1";
                        }
                        else if (strVATPer == "0")
                        {
                            strAddVATPer = "0";
                        }

                        if (strAddVATPer != "")
                        {
                            // Column 21 is written only when its value differs, which avoids a
                            // cell write that would change nothing.
                            if (Convert.ToString(dataGridView1[21, rowindex].Value) != strAddVATPer)
                            {
                                dataGridView1[21, rowindex].Value = strAddVATPer;
                            }
                        }
                    }
                }

                if (dataGridView1[19, rowindex].Value != null)
                {
                    if (dataGridView1[19, rowindex].Value.ToString() != "")
                    {
                        dblVATPer = Convert.ToDouble(dataGridView1[19, rowindex].Value.ToString());
                    }
                }
                // Continuing the example: at 12.5% VAT, 249.90 × 12.5 / 100 = 31.2375, which
                // rounds to 31.24. The 2.5% additional VAT is 6.2475, which rounds to 6.25.
                dblVATAmt = (dblBaseAmt * dblVATPer) / 100;
                dblVATAmt = Math.Round(dblVATAmt, 2);
                dataGridView1[20, rowindex].Value = dblVATAmt.ToString();

                if (dataGridView1[21, rowindex].Value != null)
                {
                    if (dataGridView1[21, rowindex].Value.ToString() != "")
                    {
                        dblAddVATPer = Convert.ToDouble(dataGridView1[21, rowindex].Value.ToString());
                    }
                }
                dblAddVATAmt = (dblBaseAmt * dblAddVATPer) / 100;
                dblAddVATAmt = Math.Round(dblAddVATAmt, 2);
                dataGridView1[22, rowindex].Value = dblAddVATAmt.ToString();

                // The taxed amount is base plus VAT plus additional VAT: 249.90 + 31.24 + 6.25 =
                // 287.39. Divided by qty 10, that gives a unit net rate of 28.739.
                dblTAX = dblBaseAmt + dblVATAmt + dblAddVATAmt;

                dblUnitNetRate = dblTAX / dblQty;

                // With quantity 0 the item total and the taxed amount are also 0, and 0/0 gives
                // NaN. Since NaN > 0 is false, column 34 keeps its old value in that case.
                if (dblUnitNetRate > 0)
                {
                    dataGridView1[34, rowindex].Value = dblUnitNetRate.ToString();
                }
                #endregion
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Deleting is refused while Flag is "E", and otherwise it is allowed only for rows whose
        /// column 10 holds "I". For every other row the deletion is cancelled and the row is kept
        /// visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int64 G = dataGridView1.Rows.Count;

                String _IsTaxRow = "";
                int selectedrowindex = e.Row.Index;
                if (dataGridView1[10, selectedrowindex].Value.ToString() == "I")
                {
                    _IsTaxRow = "T";
                }
                if (_IsTaxRow == "T")
                {
                    // Delete_RowFrom_ItemGridView gets the same event arguments, so it works on
                    // the row being deleted before the grid removes it.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fill_SequenceNo runs after the grid has removed the row, so it sees the remaining rows
        /// only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Key filtering for txtPcs is handed to KeyPressValidation, which gets the event arguments
        /// and so can set e.Handled to reject a key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills a frmList popup from keyword list 12, places it next to txtTransport and shows it
        /// as a modal dialog. Afterwards the text of the selected item is copied into the box. If
        /// SelItem is null, reading Text throws and the catch block reports it.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Sel;

                frmList objfrmlist = new frmList();
                objfrmlist.strKeyCode = "Transport";
                objfrmlist.intKeyNo = 12;
                List<ABM6_Item.Keyword> M = new List<ABM6_Item.Keyword>();
                M = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> L = new List<AmisysItem>();
                for (int i = 0; i < M.Count; i++)
                {
                    L.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                objfrmlist.Myitems = L;
                objfrmlist.X_Axis = this.txtTransport.Location.X + 20;
                objfrmlist.Y_Axis = this.txtTransport.Location.Y;
                objfrmlist.W_Width = 320;
                objfrmlist.H_Height = 350;

                objfrmlist.ShowDialog();
                Sel = objfrmlist.SelItem;
                txtTransport.Text = Sel.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as the transport picker, but uses keyword list 11 and the
        /// txtDeliveryAt box.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Sel;
                frmList objfrmlist = new frmList();
                objfrmlist.strKeyCode = "DeliveryAt";
                objfrmlist.intKeyNo = 11;
                List<ABM6_Item.Keyword> M = new List<ABM6_Item.Keyword>();
                M = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> L = new List<AmisysItem>();
                for (int i = 0; i < M.Count; i++)
                {
                    L.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                objfrmlist.Myitems = L;
                objfrmlist.X_Axis = this.txtDeliveryAt.Location.X + 20;
                objfrmlist.Y_Axis = this.txtDeliveryAt.Location.Y;
                objfrmlist.W_Width = 320;
                objfrmlist.H_Height = 350;

                objfrmlist.ShowDialog();
                Sel = objfrmlist.SelItem;
                txtDeliveryAt.Text = Sel.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text when the box gets focus means the first key typed replaces the old
        /// value.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Key 27 (Escape) closes the form, with the same INI-controlled confirmation as the Cancel
        /// button. Enter is turned into a Tab key, so focus moves to the next control.
        /// </summary>
        private void frmPurchaseMDSNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No)
                        {
                            return;
                        }
                    }
                    this.Close();
                }
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter in the supplier list is also turned into a Tab key, which moves focus to the next
        /// field.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Places the item list relative to gbWork and sets its group from the AmisysItem selected
        /// in cmbGroup. Its search flag comes from the INI setting Common/ItemFilter, read with
        /// "false" as the value passed for a missing entry. With no group selected, the cast yields
        /// null and reading Value throws.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every cell entry first makes the grid read-only, and it becomes editable again in only
        /// two cases. Columns 11, 13, 16, 19 and 21 are editable on rows whose column 10 is "I";
        /// those five cells are shaded pink and the current one sea green. Column 34 is editable on
        /// rows that are not "I" rows and not the last row. Example: column 13 on an "I" row can be
        /// edited, while column 15 on that row stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Int32 TotalRowCount = dataGridView1.Rows.Count;
                Int32 col = e.ColumnIndex;
                Int32 row = e.RowIndex;
                dataGridView1.ReadOnly = true;
                // Because of short-circuiting, column 10 is read in this condition only when the
                // cell is in column 34 of a row other than the last. A null value in column 10
                // throws and is reported by the catch block.
                if ((col != 34) || (row == (TotalRowCount - 1)) || (dataGridView1[10, row].Value.ToString() == "I"))
                {

                    if ((col == 11)
                || (col == 13)
                || (col == 16)
                || (col == 19)
                || (col == 21))
                    {
                        if (dataGridView1[10, row].Value.ToString() == "I")
                        {
                            dataGridView1[11, row].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[13, row].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[16, row].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[19, row].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[21, row].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[col, row].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }
}
