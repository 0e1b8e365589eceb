/*
 * Saves a purchase return entered on this form and handles the form's editing, lookup and key
 * events. btnSave_Click runs its checks in a fixed order, calls Set_DataObject to load the
 * controls into ObjInvoice, then passes ObjInvoice with ObjreferenceMLst to
 * ObjPurchaseDL.Save_PurchaseReturn; a result of 9 means the bill number clashes, and other
 * positive results count as success. The grid handlers recompute the grid through
 * AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and copy columns 28 and 35
 * of the last row into txtP and txtTotal. The Transport and DeliveryAt lookups fill their text
 * boxes from keyword groups 12 and 11 through a modal MDI.frmList. Each method wraps its body in a
 * try/catch that shows the error and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_reference;
using ABM6_Item;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        /// <summary>
        /// Runs every check before anything is written, and stops at the first failure with a
        /// message and focus on the offending control. SaveFlag chooses between insert ("New") and
        /// update ("Edit"). After either path, the next invoice number is loaded, whether or not
        /// the save succeeded.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // A TaxFree return cannot be saved without a purchase return account in cmbsales.
                // This check comes first, so failing it leaves every control as it was.
                if (cmbtaxtype.Text == "TaxFree") { if (cmbsales.Text == "") { MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; } }
                long IMID = 0;
                string ErrMess = "";
                // The voucher, challan and LR dates each go through Validate_Date_License. ErrMess
                // is passed by ref and reset before each call, so every check starts from an empty
                // message.
                if (MyString.Validate_Date_License(dtpDate.Value, ref ErrMess) == false) { MessageBox.Show(ErrMess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return; }
                ErrMess = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrMess) == false) { MessageBox.Show(ErrMess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpChallanDate.Focus(); return; }
                ErrMess = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref ErrMess) == false) { MessageBox.Show(ErrMess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpLrDate.Focus(); return; }
                List<ABM6_Invoice.Defination.Invoice> lstCustomer = new List<ABM6_Invoice.Defination.Invoice>();
                // Only empty text is stopped here. Non-numeric text passes this check, and the
                // Convert.ToInt32 and int.Parse calls below then throw FormatException, which the
                // catch block reports.
                if (txtInvNo.Text == "") { MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return; }
                if (alstCustomer.SelText == "") { MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstCustomer.Focus(); return; }
                if (txtPurchaseInvNo.Text == "") { MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtPurchaseInvNo.Focus(); return; }


                #region PurchaseInvoiceDetails

                long CustomerId = alstCustomer.SelId;
                string PurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                // ItemId is read from ObjInvoice before Set_DataObject runs, so it holds the Id
                // already loaded into ObjInvoice, and that Id is what IsDuplicate_Record receives.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int invnum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The number clash check uses prefix, suffix, numeric invoice number and GvId. The
                // supplier and purchase-invoice check follows, so a number clash is reported
                // first.
                bool chkduplicateinv = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);
                if (chkduplicateinv == true) { MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return; }

                bool duplicate = ObjPurchaseDL.IsDuplicate_Record(CustomerId, PurchaseInvNo, txtPrefix.Text.ToString(), ItemId);
                if (duplicate == true) { MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtPurchaseInvNo.Focus(); return; }
                // Set_DataObject copies the controls into ObjInvoice. The item-count and amount
                // checks below read ObjInvoice, so they must come after this call.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0 ) { MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); cmbGroup.Focus(); return; }

             
                // A zero or negative bill is refused. A received amount above the bill is also
                // refused: a bill of 1000 with 1200 received is rejected, and 1000 with 1000
                // received passes.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0) { MessageBox.Show("You Can Not Save Zero Amount Bill "); return; }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                { MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                
                #endregion
                // Any other SaveFlag value, such as "View", skips both branches but still runs the
                // reset steps after them. IMID then stays 0, so the grids are not rebuilt.
                if (SaveFlag == "New")//New
                {

                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert. The Edit branch sets it to
                    // "IM_Id=<id>" instead.
                    ObjInvoice.WhereCondition = "";
                    IMID = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                   

                    // The check for 9 must come before the IMID > 0 test, because 9 is positive
                    // and would otherwise be reported as a successful save.
                    if (IMID == 9)
                    {
                        string msg = "Bill No " + invnum.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + invnum.ToString() + " to " + (invnum + 1).ToString() + " ???";
                        // A YesNo box returns only Yes or No, so both outcomes end the method
                        // here.
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // Yes raises the number by one, for example 105 to 106, and calls
                                // btnSave_Click again, which repeats every check. If 106 also
                                // clashes, the question is asked again.
                                txtInvNo.Text = (invnum + 1).ToString();
                                btnSave_Click(sender, e);
                                // This return keeps the outer call from running the success test
                                // and the reset steps after the nested call has already done so.
                                return;
                            case DialogResult.No:

                                txtInvNo.Focus();
                                return;
                        }
                    }
                   

                    // Any other positive result means the record was saved. Clear_Controls then
                    // empties the form for the next entry.
                    if (IMID > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")//Edit
                {
                    // The Edit path reads ItemId again and calls Set_DataObject a second time,
                    // after SaveFlag and WhereCondition are set on ObjInvoice.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    IMID = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode a number clash is only reported. No incremented number is
                    // offered, because the existing record keeps its number.
                    if (IMID == 9) { string msg = "Bill No " + invnum.ToString() + "   Already Exists " + Environment.NewLine; MessageBox.Show(msg); txtInvNo.Focus(); return; }

                    // The Edit path needs a result above 1, while the New path needs one above 0,
                    // so a result of 1 here reaches the "Not Updated" message.
                    if (IMID > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update closes the form, since the edited record has already
                        // been saved.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Setting txtInvNo.Text fires txtInvNo_TextChanged, which also refreshes
                // txtInvoiceNo and txtBaleNo from the new number.
                int incNo = 0;
                incNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = incNo.ToString();
                // The grid handlers skip recalculation while this flag is false. This keeps the
                // clear-and-rebuild below from recalculating totals.
                blnGridChanged = false;
                // Only a positive result rebuilds the grids. Clearing Columns also removes the
                // column layout, so AddColumns must run again before the grids can be used.
                if (IMID > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                }
                long FinalImId = IMID;
                // When DirectFlag is "T", the form closes after the save attempt, whatever the
                // result.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception Ex)
            {
                // The message holds the form name, the method name, the exception message and its
                // source. The same text is shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The CloseWindowProbing entry in the company INI, which defaults to "T", decides whether
        /// to ask before closing. Only the exact value "T" asks; any other value closes at once,
        /// and No leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                String Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (Str == "T")
                {
                    DialogResult result2 = MessageBox.Show("Do You want to Close the Purchase "," ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result2 == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                
                Close();
                if (SaveFlag == "Edit")//Edit
                {
                    Close();
                }
                if (SaveFlag == "View")//View
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empty text maps to 0 before GetInvoiceNumber builds the display number. Non-numeric text
        /// throws in Convert.ToInt32 and is reported by the catch block. txtBaleNo copies the raw
        /// text either way.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 incNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    incNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(incNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The "F" argument is passed to InvoiceGridCalculate on every recalculation. An empty grid
        /// makes Rows - 1 equal -1, and the indexer then throws, which the catch block reports, as
        /// it also does when either cell's Value is null.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int Rows = dataGridView1.Rows.Count;

                    // Column 28 of the last row goes to txtP and column 35 to txtTotal.
                    // CellValueChanged uses the same indexes, so both handlers show the same
                    // figures.
                    txtP.Text = dataGridView1[28, Rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rows - 1].Value.ToString();



                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The btnAdd caption is switched to "Edit" before the row's values are loaded into the
        /// entry controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same recalculation as CurrentCellChanged, run when a cell value changes, so totals
        /// follow edits as well as cell moves.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int Rows = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, Rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rows - 1].Value.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A row may be deleted only when its column 10 holds "I". Any other row is kept by setting
        /// e.Cancel and making it visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long Rows = dataGridView1.Rows.Count;
                string Yesdelete = "";
                // The index comes from the row being deleted, e.Row.
                int IImId = e.Row.Index;
                if (dataGridView1[10, IImId].Value.ToString() == "I")
                {
                    Yesdelete = "T";
                }
                if (Yesdelete == "T")
                {
                    // The log line reads dataGridView1.CurrentCell after
                    // Delete_RowFrom_ItemGridView has run.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after a row is gone, so Fill_SequenceNo renumbers only the rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {

                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// txtPcs is passed by ref together with the event args, and KeyPressValidation decides
        /// which keys are accepted.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each Keyword in group 12 becomes an AmisysItem built from its key value and group
        /// number. The list opens modally 20 pixels to the right of txtTransport at 320 by 350, and
        /// the chosen item's Text is copied into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                List<Keyword> kList1 = new List<Keyword>();
                kList1 = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItems1 = new List<AmisysItem>();
                for (int i = 0; i < kList1.Count; i++)
                {
                    MyItems1.Add(new AmisysItem(kList1[i].KeyValue__Z_KeyValue, kList1[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems1;
                frm.X_Axis = (txtTransport.Location.X + 20);
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtTransport.Text = selItem.Text;



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as the Transport lookup, but uses keyword group 11 and is placed next
        /// to txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                List<Keyword> kList1 = new List<Keyword>();
                kList1 = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItems1 = new List<AmisysItem>();
                for (int i = 0; i < kList1.Count; i++)
                {
                    MyItems1.Add(new AmisysItem(kList1[i].KeyValue__Z_KeyValue, kList1[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems1;
                frm.X_Axis = (txtDeliveryAt.Location.X + 20);
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtDeliveryAt.Text = selItem.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Selecting all text on entry means the first typed key replaces the old quantity instead
        /// of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter (carriage return) is turned into a Tab key press through SendKeys, so Enter moves
        /// focus to the next control.
        /// </summary>
        private void frmPurchaseReturnVATMtrsNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// alstCustomer gets the same Enter-as-Tab handling, so Enter moves on from supplier
        /// selection.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The item list opens at fixed offsets from gbWork and is filtered by the Value of the
        /// group chosen in cmbGroup. A null SelectedItem throws at the cast and is reported by the
        /// catch block. SearchFlag receives the INI text as is, with "false" as the default.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {


                alstItem.X_Axis = gbWork.Location.X + 130;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Grid editing is switched on only for columns 3 and 34, only on rows other than the last,
        /// and only when column 10 is not "I". Example: in a five-row grid, entering column 3 of
        /// row 0 with "X" in column 10 allows editing, while the same cell on row 4 makes the grid
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cCell = dataGridView1.CurrentCell;
                int Rows = dataGridView1.Rows.Count;
                int cCI = cCell.ColumnIndex;
                int cRI = cCell.RowIndex;

                if ((cCI == 3 || cCI == 34) && cRI != Rows - 1 && dataGridView1[10, cRI].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key down opens the Transport list. Keys with values 65 to 90 (A to Z) seed the
        /// search with the key name, so pressing A starts it with "A". Enter is passed on as
        /// EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string t = txtTransport.Text.ToString();
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kList1 = new List<Keyword>();
                kList1 = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItems1 = new List<AmisysItem>();
                for (int i = 0; i < kList1.Count; i++)
                {
                    MyItems1.Add(new AmisysItem(kList1[i].KeyValue__Z_KeyValue, kList1[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems1;
                // The list is placed at fixed offsets from gbWork and is as wide as txtTransport.
                frm.X_Axis = (gbWork.Location.X + 650);
                frm.Y_Axis = gbWork.Location.Y + 92;
                frm.W_Width = txtTransport.Width;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtTransport.Text = selItem.Text;
                // After the dialog closes, a Tab is queued to move on. If the selection left the
                // box empty, the text typed before the key press is put back.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = t.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Works only when an item is selected, that is, when SelId is above 0. With ItemRateFlag
        /// set to "T" in the PurchaseInvoiceNew section, the item is read so its purchase rate and
        /// unit name can be used. Otherwise txtPcs is set to "0".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {

                    string value = "ItemRateFlag";
                        value = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                        if (value == "T")
                        {
                            ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                            ObjItem = Program.ObjItemDL.ReadItem(long.Parse((alstItem.SelId).ToString()));
                            // A purchase rate of zero leaves txtRate as it was, so a rate already
                            // entered is not overwritten with 0.
                            if (ObjItem.PurchaseRate1__IM_PRate1 != 0)
                            {
                                txtRate.Text = ObjItem.PurchaseRate1__IM_PRate1.ToString();
                            }
                            UnitType = ObjItem.UnitName;


                        }
                        else
                        {
                            txtPcs.Text = "0";
                        }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Set at the start of the first activation, before the set-up runs. If that set-up throws,
        /// it is still not tried again on later activations.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// This runs its set-up on the first activation only. The grid columns are built and the
        /// controls cleared once, and kept when the form regains focus.
        /// </summary>
        private void frmPurchaseReturnVATMtrsNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is logged on every activation because it comes before the guard.
                // The end entry is written only after the first full set-up.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivationDone) return;
                blnFirstActivationDone = true;

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                // For modes other than New, custmoreFlag "T" locks the supplier list and starts at
                // txtLrNo. Any other value keeps the supplier list enabled and focused.
                string custmoreflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                

                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custmoreflag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }


                // txtP and txtTotal are made editable and styled when the form is first activated.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Fill_PrintPreview_CheckBox runs last, after the columns, the cleared controls
                // and the text styling are in place.
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
