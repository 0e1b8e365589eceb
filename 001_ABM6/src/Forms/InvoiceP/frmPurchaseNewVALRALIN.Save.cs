/*
 * Handles the save side of the purchase entry form: checking the header fields, sending the
 * invoice to ObjPurchaseDL.Save_VALRALIN and resetting the form afterwards, along with the grid,
 * key and pick-list handlers that feed it. btnSave_Click stops at the first failed check. It then
 * calls Set_DataObject so that ObjInvoice holds the current entries before its item count and
 * amounts are tested, and saves it as a new or edited record according to SaveFlag. The grid
 * handlers recompute totals through Weldano.AmiGridView.InvoiceGridCalculate only while
 * blnGridChanged is true, and btnSave_Click clears that flag after each save attempt that gets
 * past validation. Every handler catches all exceptions, shows the error text and writes it to the
 * exception log, so a bad entry such as a non-numeric invoice number surfaces as a message box
 * instead of propagating.
 */
using LorraTor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using Weldano;
using ClassLibrary1;
using System.Reflection.Emit;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVALRALIN : Form
    {

        /// <summary>
        /// Runs every check even after one has failed, so several warnings can appear in a row and
        /// focus ends on the last failed control; it returns true only when none failed.
        /// btnSave_Click does not call it and repeats the same checks itself with early returns.
        /// </summary>
        private bool Validate_Entry()
        {

            try
            {
                bool blnProceed = true;
                // SelId is read before the empty-supplier check, so the duplicate lookup below
                // still runs with whatever id the list holds when no supplier is chosen.
                long lngCustId = alstCustomer.SelId;
                string strInvNo = txtPurchaseInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    blnProceed = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    blnProceed = false;
                }
                // Both duplicate lookups run even when the supplier or reference was just reported
                // missing, so empty values reach the data layer as they are.
                bool IsDuplicate = ObjPurchaseDL.IsDuplicate_Record(lngCustId, strInvNo, txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    blnProceed = false;
                }
                // An empty or non-numeric invoice number makes Convert.ToInt32 throw, so the catch
                // reports the error and the method returns false instead of showing the
                // invoice-number warning.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                bool Duplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (Duplicate == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnProceed = false;
                }

                return blnProceed;
            }
            catch (Exception ex)
            {
                // The log line joins the form name, method name, exception message and source with
                // tildes, the same pattern every handler in this class uses before showing and
                // logging it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                              + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }

        /// <summary>
        /// Any failed check shows a warning, focuses the offending control and returns, so nothing
        /// is saved and the grid and invoice number are left as they are.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // LogMessage is shared with the catch blocks and the result messages, so it is reset
            // before this run writes to it.
            LogMessage = "";
            long result = 0;
            List<ABM6_Invoice.Defination.Invoice> InvoicePrinting;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                                + "() ~   Start.  SaveFlag : " + SaveFlag);

                result = 0;
                string strErrMsg = "";
                // Each date picker is checked only while it is both visible and enabled; a hidden
                // or disabled picker is skipped. Validate_Date_License fills strErrMsg with the
                // text to show when it returns false, which is why strErrMsg is reset before each
                // call.
                if (dtpDate.Visible == true && dtpDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpDate.Value, ref strErrMsg) == false)
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                strErrMsg = "";
                if (dtpChallanDate.Visible == true && dtpChallanDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strErrMsg) == false)
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                strErrMsg = "";
                if (dtpLrDate.Visible == true && dtpLrDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpLrDate.Value, ref strErrMsg) == false)
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                InvoicePrinting = new List<ABM6_Invoice.Defination.Invoice>();

                // Checked before txtInvNo is converted further down, so an empty invoice number
                // gets a warning instead of a conversion exception; non-numeric text still throws
                // there and is reported by the catch.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                long lngCustId = alstCustomer.SelId;
                string strInvNo = txtPurchaseInvNo.Text.ToString();

                // ItemId takes the id ObjInvoice holds before this click's Set_DataObject call,
                // not one derived from the current entries.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // Unlike Validate_Entry, the invoice-number check runs before the
                // supplier-reference check, and each failure returns at once, so only one warning
                // appears per click.
                bool Duplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (Duplicate == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                bool IsDuplicate = ObjPurchaseDL.IsDuplicate_Record(lngCustId, strInvNo, txtPrefix.Text.ToString(), GvId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the two checks below, because they read the item
                // list and the amounts from ObjInvoice rather than from the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Equal amounts are allowed; only a received amount strictly above the bill amount
                // blocks the save. For example, a bill of 1000 with 1200 received stops here,
                // while 1000 with 1000 goes on.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A SaveFlag other than New or Edit, such as View, skips both branches, leaves
                // result at 0 and still falls through to Get_InvNo below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // New saves send an empty WhereCondition; only the Edit branch sets one.
                    ObjInvoice.WhereCondition = "";
                    result = ObjPurchaseDL.Save_VALRALIN(ObjInvoice);
                    // A return value of 9 from Save_VALRALIN is treated as a clash on the bill number
                    // rather than as a saved record id. It must be checked before the result > 0
                    // test below, because 9 is also positive and would otherwise be reported as a
                    // successful save.
                    if (result == 9)
                    {
                        // Answering Yes reruns this whole handler with the next number. For
                        // example, if 105 is taken, Yes writes 106 into txtInvNo, which fires
                        // txtInvNo_TextChanged and refreshes txtInvoiceNo and txtBaleNo, and then
                        // every check is repeated. If 106 clashes too, the question is asked again
                        // for 107. The outer call returns straight after the nested one, so the
                        // code after the branches runs only once.
                        string st = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        st = st + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        if (MessageBox.Show(st, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else { txtInvNo.Text = (InvNo + 1).ToString(); btnSave_Click(sender, e); return; }
                    }
                    if (result > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls runs only after a successful insert; a failed insert
                        // leaves the entries on screen for correction.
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
                    // Set_DataObject is called a second time after SaveFlag and WhereCondition are
                    // set, so ObjInvoice is filled again from the controls right before
                    // Save_VALRALIN.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The where condition is built by joining the text of the bill's own id, so
                    // Save_VALRALIN updates only the row whose IM_Id equals the loaded id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();
                    result = ObjPurchaseDL.Save_VALRALIN(ObjInvoice);
                    // In Edit mode a clash only shows the message and returns; no increment is
                    // offered, unlike the New path.
                    if (result == 9)
                    {
                        string st = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(st);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit only counts as successful when Save_VALRALIN returns more than 1. A
                    // return of exactly 1 falls into the not-updated branch, unlike the New path,
                    // which accepts any value above 0.
                    if (result > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // The statements after both branches still run in this same call after
                        // Close.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                // Runs after every attempt that reached the save branches, successful or not.
                // Clearing blnGridChanged stops the grid handlers from recalculating until the
                // flag is set again.
                Get_InvNo();
                blnGridChanged = false;

                // The grid is emptied and its columns rebuilt by AddColumns whenever result is
                // positive. This includes an edit that returned 1 and was reported as not updated.
                if (result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long salesId = result;

                // With DirectFlag "T" the form closes after any save attempt that got this far,
                // whatever its result.
                if (DirectFlag == "T") { Close(); }
                cmbsales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The CloseWindowProbing key in the company INI, defaulting to "T", decides whether a
        /// Yes/No confirmation is asked; answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to Close the Purchase ", " ",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                        return;
                }

                this.Close();
                if(SaveFlag=="Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps txtInvoiceNo and txtBaleNo in step with txtInvNo on every change, including the
        /// increment written by btnSave_Click. An empty box is passed to GetInvoiceNumber as 0,
        /// while non-numeric text throws in Convert.ToInt32 and leaves both boxes unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires on every move of the current cell, but totals are refreshed only while
        /// blnGridChanged is true. InvoiceGridCalculate gets the grid by ref with "F", and then
        /// txtP and txtTotal copy columns 28 and 35 of the last row. With an empty grid, RCount - 1
        /// is -1, so the indexer throws and the catch reports it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Add button caption switches to Edit before Fill_Controls_From_GridView runs, so it
        /// reads Edit even if that call throws.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Repeats the CurrentCellChanged calculation on each cell value change, so txtP and
        /// txtTotal follow both edits and cell moves.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                                + "() ~   Start.");

                // While Flag is "E", every delete is cancelled, and setting e.Row.Visible keeps
                // the row shown.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long RCount = dataGridView1.Rows.Count;
                string st = "";
                int RIndex = e.Row.Index;
                // st becomes "T" only when column 10 holds "I" and column 15 does not hold "T",
                // because a "T" in column 15 overrides column 10. For example, "I" with "F" is
                // deleted, while "I" with "T", or any other value in column 10, is refused. A null
                // cell in either column makes ToString throw into the catch.
                if (dataGridView1[10, RIndex].Value.ToString() == "I")
                {
                    st = "T";
                }
                if (dataGridView1[15, RIndex].Value.ToString() == "T")
                {
                    st = "F";
                }
                if (st == "T")
                {
                    // The same cancel args are passed on, and the log line reads CurrentCell only
                    // after that call has run.
                    Delete_RowFrom_ItemGridView(sender, e);

                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // The refusal message appears only when DirectFlag is "F"; with any other
                    // value the delete is cancelled silently.
                    if (DirectFlag == "F")
                        MessageBox.Show("you can not delete this Record");

                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed a row that UserDeletingRow let through, so
        /// Fill_SequenceNo works on the grid without that row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtRate is passed by ref together with the event args; the key filtering itself lives in
        /// KeyPressValidation.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the pick list from Program.ObjKeywordDL.FillList(12), turning each keyword into
        /// an AmisysItem of its KeyValue and GrpNo, and shows it modally next to txtTransport. If
        /// SelItem is null after the dialog closes, reading its Text throws into the catch and
        /// txtTransport keeps its old text.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem amisysTransport;
                ABM_6.MDI.frmList objfrmPList1 = new ABM_6.MDI.frmList();
                objfrmPList1.strKeyCode = "Transport";
                objfrmPList1.intKeyNo = 12;
                List<ABM6_Item.Keyword> myItemList = new List<ABM6_Item.Keyword>();
                myItemList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems1 = new List<AmisysItem>();
                for (int i = 0; i < myItemList.Count; i++)
                {
                    myItems1.Add(new AmisysItem(myItemList[i].KeyValue__Z_KeyValue, myItemList[i].GrpNo__Z_GrpNo));
                }
                objfrmPList1.Myitems = myItems1;
                objfrmPList1.X_Axis = txtTransport.Location.X + 20;
                objfrmPList1.Y_Axis = txtTransport.Location.Y;
                objfrmPList1.W_Width = 320;
                objfrmPList1.H_Height = 350;
                objfrmPList1.ShowDialog();
                amisysTransport = objfrmPList1.SelItem;
                txtTransport.Text = amisysTransport.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry means typing replaces the current rate instead of
        /// adding to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all on entry lets new typing replace the existing remark.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all on entry lets new typing replace the existing value.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter is turned into a Tab so that it moves to the next control. Character 27, Escape,
        /// closes the form directly, without the confirmation asked in btnCancel_Click.
        /// </summary>
        private void frmPurchaseNewVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == 27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab step for the supplier list, so Enter moves on from it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list is placed at an offset from gbWork, and GrpNo comes from the Value of the
        /// selected group. A group must therefore be selected: a null SelectedItem or one that is
        /// not an AmisysItem fails the cast and is reported by the catch. SearchFlag is read as
        /// text from the ItemFilter key, defaulting to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 100;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is set on the whole grid each time a cell is entered, so the only editable
        /// cells are in column 34, on rows other than the last, whose column 10 is not "I". For
        /// example, with 5 rows, column 34 of row index 2 with "S" in column 10 is editable, while
        /// the same cell in row index 4, or in a row holding "I", is read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgc = dataGridView1.CurrentCell;
                int rcount = dataGridView1.Rows.Count;
                int colIndex = dgc.ColumnIndex;
                int rowIndex = dgc.RowIndex;
                if (colIndex != 34 || rowIndex == rcount - 1 || dataGridView1[10, rowIndex].Value.ToString() == "I") { dataGridView1.ReadOnly = true; }
                else { dataGridView1.ReadOnly = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key down, including Tab or an arrow, opens the transport list. Letter keys with
        /// codes 65 to 90 seed InputText with the key name, so Keys.M gives "M", and Enter sets
        /// EnterKeyPressed. After the dialog, a Tab is sent to move on, and an empty selected text
        /// puts the previous entry back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strPrevTxt = txtTransport.Text.ToString();
                AmisysItem amisysTransport;
                ABM_6.MDI.frmList objfrmPList1 = new ABM_6.MDI.frmList();
                objfrmPList1.strKeyCode = "Transport";
                objfrmPList1.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90) { objfrmPList1.InputText = e.KeyCode.ToString(); }
                List<ABM6_Item.Keyword> myItemList = new List<ABM6_Item.Keyword>();
                myItemList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems1 = new List<AmisysItem>();
                for (int i = 0; i < myItemList.Count; i++)
                {
                    myItems1.Add(new AmisysItem(myItemList[i].KeyValue__Z_KeyValue, myItemList[i].GrpNo__Z_GrpNo));
                }
                objfrmPList1.Myitems = myItems1;
                objfrmPList1.X_Axis = gbWork.Location.X + 650;
                objfrmPList1.Y_Axis = gbWork.Location.Y + 15;
                objfrmPList1.W_Width = 320;
                objfrmPList1.H_Height = 350;
                if (e.KeyCode == Keys.Enter) objfrmPList1.EnterKeyPressed = true; else objfrmPList1.EnterKeyPressed = false;
                objfrmPList1.ShowDialog();
                amisysTransport = objfrmPList1.SelItem;
                txtTransport.Text = amisysTransport.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0) { txtTransport.Text = strPrevTxt.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only a selected id above 0 has any effect. With PurchaseInvoiceNew/ItemRateFlag at its
        /// default of "T", the item record is read and its PurchaseRate1 and UnitName go into
        /// txtRate and UnitType. Any other value resets the meter quantity to "0" and leaves the
        /// rate alone.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string ItemRateFlag = "ItemRateFlag";
                    ItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "T");
                    if (ItemRateFlag == "T")
                    {
                        ABM6_Item.Item myItem = new ABM6_Item.Item();
                        myItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        txtRate.Text = myItem.PurchaseRate1__IM_PRate1.ToString();
                        UnitType = myItem.UnitName;

                    }
                    else
                    {
                        txtMeterQty.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Never reset in this file, so the one-time setup in Activated runs once per form
        /// instance.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Activated fires each time the form regains focus; the setup after the theme and rights
        /// runs on the first activation only, so the grid and controls are not reset again.
        /// </summary>
        private void frmPurchaseNewVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme, user rights and CancelButton are reapplied on every activation,
                // before the one-time guard.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                                   + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                if (blnActivatedInit) return;
                // The flag is set before the setup steps, so if one of them throws, the remaining
                // setup is not retried on a later activation.
                blnActivatedInit = true;
                AddColumns();


                Clear_Controls();

                fill_comboSales();
                Fill_ComboItemGrp();
                // In any mode other than New, a value of "T" locks the supplier list and starts at
                // txtLrNo; the default "F" leaves the list enabled and focused.
                string customerflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (customerflag == "T")
                    {
                        alstCustomer.Enabled = false; txtLrNo.Focus();
                    }
                    else { alstCustomer.Enabled = true; alstCustomer.Focus(); }
                }

                // Making TextBox Editable
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");

                // cmbGodwon's items are not added here, so it must already hold at least two
                // entries or the index throws into the catch. cmbCashCredit defaults to Credit
                // Purchase, its first item just added.
                cmbGodwon.Text = cmbGodwon.Items[1].ToString();
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                Fill_PrintPreview_CheckBox();
                alstCustomer.Focus();

                // A new entry opened with DirectFlag "F" starts with gbWork disabled.
                if(SaveFlag == "New")
                {
                    if(DirectFlag=="F")
                    gbWork.Enabled = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                                  + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
