/*
 * Handles saving a purchase invoice from the form and the grid, lookup and keyboard events around
 * it. btnSave_Click checks the dates, the bill number, the supplier and the supplier invoice
 * number, and runs two duplicate checks through ObjPurchaseDL. It then fills ObjInvoice from the
 * controls with Set_DataObject and saves it in "New" or "Edit" mode. After the save it takes the
 * next bill number for the prefix and rebuilds the item grid. The grid handlers recompute totals
 * only while blnGridChanged is true and read them from fixed column indexes of the last row, so
 * they depend on the column layout built by AddColumns. The Activated handler sets the form up
 * once, on its first activation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using Weldano;
using ABM_6.MDI;
using LorraTor;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Invoice;
using IxveRix;
using ABM6_Challan;
using ABM6_Quote;
using ABM6_Complaint;
using ABM6_Voucher;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMILEVIANew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs in a fixed order: validations, duplicate checks, Set_DataObject, amount checks,
        /// Save, then refreshing the bill number and the grid. Each failed check shows a message,
        /// focuses the control at fault and returns before anything is written. Any exception,
        /// including a non-numeric bill number or a failure inside Save, goes to the catch at the
        /// end. Control then returns without the later refresh steps.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The start entry logs SaveFlag, which decides below whether Save inserts ("New")
                // or updates ("Edit").
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Id stays 0 when SaveFlag is neither "New" nor "Edit". In that case neither Save
                // runs, the grid is not rebuilt, and the bill number refresh below still runs.
                long Id = 0;
                // Msg is passed by reference to each date check and is reset before the next one,
                // so a message from one check does not carry over into the next.
                string Msg = "";

                // The invoice date, the challan date and the LR date are checked in that order.
                // Only the first one that fails is reported, and focus moves to that date picker.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                Msg = "";

                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                Msg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> IList6 = new List<ABM6_Invoice.Defination.Invoice>();



                // Only an empty box is rejected here. Any other text reaches Convert.ToInt32
                // further down.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // An empty SelText means no supplier was chosen in the list, so AcId would have
                // nothing valid to carry.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // AcId is the selected supplier's id. InvNo is the supplier's own invoice number,
                // which is separate from the bill number in txtInvNo.
                long AcId = alstCustomer.SelId;
                string InvNo = txtPurchaseInvNo.Text.ToString();
                // ItemId is read from ObjInvoice.Id__IM_Id before Set_DataObject runs, so it holds
                // whatever id ObjInvoice carries at this point. It is passed to the second
                // duplicate check.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // txtInvNo must hold a whole number; any other text makes Convert.ToInt32 throw,
                // and the catch shows the error, so nothing is saved.
                int BillNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check covers prefix, suffix and bill number, passing GvId;
                // the second check below covers supplier, supplier invoice number, prefix and
                // ItemId.
                bool is_exists = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), BillNo, GvId);
                if (is_exists)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The result of this second check is named btnFinalSave_Status; true means the
                // supplier and invoice combination is already recorded.
                bool btnFinalSave_Status = ObjPurchaseDL.IsDuplicate_Record(AcId, InvNo, txtPrefix.Text.ToString(),ItemId);
                if (btnFinalSave_Status)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The item list and bill amount are filled from the controls here, so the
                // item-count and amount checks must come after this call.
                Set_DataObject();

                // Counted after Set_DataObject, so it reflects the grid rows as they are at save
                // time.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus(); return;
                }
                // Rejects zero and negative bill amounts alike. This message box has no title or
                // icon, and no control is focused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // Blocks a received amount above the bill amount; an equal amount is still
                // allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show(
                        "You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // SaveFlag is compared case-sensitively. Any other value, such as "View", skips
                // both branches and goes straight to the bill number refresh.
                if (SaveFlag == "New")
                {
                    //Call Save
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag; the "Edit" branch sets it
                    // to the row id instead.
                    ObjInvoice.WhereCondition = "";
                    // The return value of Save is read three ways: 9 means the bill number is
                    // taken, any other positive value means saved, and zero or negative means not
                    // saved.
                    Id = ObjPurchaseDL.Save(ObjInvoice);
                    // A return value of 9 from Save is handled as "bill number already taken",
                    // separately from the Id > 0 success branch below, so this check must stay
                    // ahead of it.
                    if (Id == 9)
                    {
                        // For a BillNo of 120, the prompt reads "Bill No 120 Already Exists" and
                        // offers to move from 120 to 121.
                        String str = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        str += " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(str,"Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            // Choosing No returns at once, so the bill number refresh below does
                            // not run and the number the user typed stays in the box.
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Choosing Yes bumps the bill number by one and re-runs the whole
                                // save, validations included; if the next number is also taken,
                                // the prompt appears again, one step at a time (for example 120,
                                // then 121, then 122).
                                txtInvNo.Text = (BillNo + 1).ToString();
                                // Return straight after the recursive call, so the rest of this
                                // outer call (refreshing the bill number, rebuilding the grid)
                                // does not run a second time over the inner call's result.
                                btnSave_Click(sender,e);
                                return;
                        }
                    }
                    else if (Id > 0)
                    {
                        // Clear_Controls runs before GetInvNo below, so the fresh bill number
                        // written afterwards is not wiped by the clearing.
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                    }
                    else
                    {
                        // A zero or negative Id leaves the form as it is, apart from the bill
                        // number refresh below, so the grid rows can be corrected and saved again.
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    //Call Edit
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    // SaveFlag is set on ObjInvoice itself as well as on the form, since Save
                    // receives only ObjInvoice.
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the row loaded into ObjInvoice by its IM_Id; the where
                    // clause is built from that numeric id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject is called again after SaveFlag and WhereCondition are set on
                    // ObjInvoice, so any values it derives from those are current before Save.
                    Set_DataObject();
                    // ObjInvoice is filled a second time by the Set_DataObject call just above, so
                    // Save sees the "Edit" flag and the IM_Id where clause.
                    Id = ObjPurchaseDL.Save(ObjInvoice);
                    // Unlike the New branch, a taken bill number is only reported here; no
                    // increment is offered and the save is not retried.
                    if (Id == 9)
                    {
                        String str = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus(); return;
                    }
                    // Here the success test is Id > 1, not Id > 0 as in the New branch, so a
                    // return value of exactly 1 counts as "not updated".
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                       
                        // Close does not end this method, so the bill number refresh, the grid
                        // rebuild and the DirectFlag check below still run on the closing form.
                        this.Close();
                    }
                    else
                    {
                        // This branch covers Id values of 1 and below.
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Runs after every outcome that reaches this point, including a failed save, so
                // the next bill number for the prefix always replaces whatever the user typed.
                int BillNo2 = 0;
                // Setting txtInvNo.Text raises txtInvNo_TextChanged, which updates txtInvoiceNo
                // and txtBaleNo from the new number.
                BillNo2 = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = BillNo2.ToString();
                // Turning blnGridChanged off keeps CurrentCellChanged and CellValueChanged from
                // recalculating while the grid is cleared and its columns are rebuilt.
                blnGridChanged = false;

                // The grid is rebuilt only after a save that returned a positive Id; when the save
                // fails, the entered rows stay for correction.
                if (Id > 0)
                {
                    // Columns are cleared as well as rows and then recreated by AddColumns. The
                    // grid handlers' fixed indexes 10, 28, 34 and 35 refer to that rebuilt layout.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }
                
               
                long IntId = Id;
               
                // When DirectFlag is "T", the form closes after one save instead of staying open
                // for the next entry.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                // The message names the form and the method, and the same text is shown to the
                // user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form after an optional confirmation that is read from the company INI file.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Asks for confirmation only when CloseWindowProbing is "T", which is also the
                // default when the setting is missing.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult drslt;
                    drslt = MessageBox.Show("Do You want to Close the Purchase "," ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only an explicit No cancels; any other dialog result goes on to close the
                    // form.
                    if (drslt != DialogResult.No)
                    {
                    }
                    else return;
                }
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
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
        /// Runs on every change to txtInvNo, both when the user types and when btnSave_Click writes
        /// a number into it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // An empty box gives bill number 0; text that is not numeric throws and is
                // reported by the catch.
                int InvNo = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(this.txtInvNo.Text);
                }
                // The displayed invoice number is built by ObjPurchaseDL from the numeric bill
                // number. An empty box passes 0.
                txtInvoiceNo.Text  = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                // The bale number follows the bill number as it is typed.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the grid totals whenever the current cell moves, so the totals also follow
        /// navigation and not only edits.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by reference with the flag "F", and the totals are read
                    // only after this call has updated the rows.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i;
                    i = dataGridView1.Rows.Count;
                    // Same rule as in CellValueChanged: column 28 of the last row goes to txtP and
                    // column 35 of the last row goes to txtTotal, so the column order in
                    // AddColumns must keep these indexes.
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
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
        /// Double-clicking a grid row loads that row back into the entry controls for editing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button's caption is changed to "Edit" before the row is copied into the
                // controls, so the button shows Edit while the row is being changed.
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
        /// <summary>
        /// Runs after any cell value changes, including changes made in code while blnGridChanged
        /// is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // Recalculation runs first, because the totals read from the last row come
                    // from it.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i;
                    i = dataGridView1.Rows.Count;
                    // Reads the totals from the last grid row after InvoiceGridCalculate has run,
                    // so the last row must exist; with zero rows, i - 1 is -1 and the indexer
                    // throws, which the catch below reports.
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Recomputes the grid totals after a cell edit, but only while blnGridChanged is
                // true; btnSave_Click resets it to false after each save so a rebuilt grid does
                // not trigger a recalculation.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides whether a row the user is deleting may go. A cancelled delete sets e.Cancel and
        /// makes the row visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The start entry logs the method name before any of the checks below.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While a row is being edited (Flag "E"), deletion is refused so the edited values
                // are not lost.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int TotRec = 0;
                TotRec = dataGridView1.Rows.Count;

                string isItem = "";

                int j;
                // j is the grid index of the row being deleted and is used to read its column 10
                // marker.
                j = e.Row.Index;

                // Only rows whose column 10 holds "I" can be deleted; any other row is kept
                // visible and the delete is cancelled.
                if (dataGridView1[10, j].Value.ToString() == "I")
                {
                    // isItem is only ever "T" or empty, so the branch below either deletes or
                    // cancels.
                    isItem = "T";
                }
                if (isItem == "T")
                {
                    // The row removal is handed to Delete_RowFrom_ItemGridView with the same event
                    // arguments. The log line then reads the text of the current cell.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Rows not marked "I" cannot be deleted. Cancelling together with Visible =
                    // true leaves the row on screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the grid has removed the row, so the remaining rows are in their final
        /// positions when they are renumbered.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Renumbers the rows after a deletion so the sequence has no gaps.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        /// <summary>
        /// Key filtering for the pieces box is done by KeyPressValidation, which receives the box
        /// by reference along with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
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
        /// The rate box uses the same KeyPressValidation routine as the pieces box.
        /// </summary>
        private void txtRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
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
        /// Opens the lookup list for keyword group 12, titled "Transport", and writes the chosen
        /// text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                AmisysItem iTem;
                frmList frmWeldano = new frmList();
                frmWeldano.strKeyCode = "Transport";
                frmWeldano.intKeyNo = 12;
                List<ABM6_Item.Keyword> IList1 = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem made of its value and its group number, which
                // is the list format frmList takes.
                IList1 = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> IList2 = new List<AmisysItem>();
                for (int i = 0; i < IList1.Count; i++)
                {
                    IList2.Add(new AmisysItem(IList1[i].KeyValue__Z_KeyValue, IList1[i].GrpNo__Z_GrpNo));
                }
                frmWeldano.Myitems = IList2;
                // The popup is placed 20 pixels to the right of the transport box and at the same
                // height, with a fixed size of 320 by 350.
                frmWeldano.X_Axis = this.txtTransport.Location.X + 20;
                frmWeldano.Y_Axis = this.txtTransport.Location.Y;
                frmWeldano.W_Width = 320;
                frmWeldano.H_Height = 350;
                // ShowDialog blocks until the list closes; SelItem is read only afterwards.
                frmWeldano.ShowDialog();
                iTem = frmWeldano.SelItem;
                txtTransport.Text = iTem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same lookup as btnTransport_Click, but for keyword group 11, titled "DeliveryAt", with
        /// the result written into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, System.EventArgs e)
        {
            try
            {
                AmisysItem iTem;
                frmList frmWeldano = new frmList();
                frmWeldano.strKeyCode = "DeliveryAt";
                frmWeldano.intKeyNo = 11;
                List<ABM6_Item.Keyword> IList1 = new List<ABM6_Item.Keyword>();
                IList1 = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> IList2 = new List<AmisysItem>();
                for (int i = 0; i < IList1.Count; i++)
                {
                    IList2.Add(new AmisysItem(IList1[i].KeyValue__Z_KeyValue, IList1[i].GrpNo__Z_GrpNo));
                }
                frmWeldano.Myitems = IList2;
                frmWeldano.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frmWeldano.Y_Axis = this.txtDeliveryAt.Location.Y;
                frmWeldano.W_Width = 320;
                frmWeldano.H_Height = 350;
                frmWeldano.ShowDialog();
                iTem = frmWeldano.SelItem;
                txtDeliveryAt.Text = iTem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one instead of
        /// being added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The rate box is selected in full on entry, like the pieces box.
        /// </summary>
        private void txtRate_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The item remarks are selected in full on entry, so typing replaces them.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The LR number is selected in full on entry, so typing replaces it.
        /// </summary>
        private void txtLrNo_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, System.EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A form-level KeyPress sees keys typed into child controls only when the form's
        /// KeyPreview is on.
        /// </summary>
        private void frmPurchaseMILEVIANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // An Enter key press is turned into Tab so that Enter moves to the next field.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// The supplier list gets its own Enter-to-Tab handling, the same as the form-level
        /// handler.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the item list before it is shown: its position relative to gbWork, the group
        /// chosen in cmbGroup, the company object and the search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // cmbGroup.SelectedItem is cast to AmisysItem. If no group is selected or the item
                // is of another type, the cast fails and the catch reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is stored as the INI text itself, "false" when the ItemFilter key is
                // missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns the whole grid's ReadOnly flag on or off each time a cell is entered, so editing
        /// is allowed cell by cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The position comes from CurrentCell, not from the event arguments, so it
                // reflects the cell the grid treats as current.
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                
                int Row_Count = dataGridView1.Rows.Count;
                int Col = oCell.ColumnIndex;
                int Row = oCell.RowIndex;

                // Only column 34 becomes editable, and only on rows other than the last one whose
                // column 10 is not "I"; every other cell leaves the grid read-only.
                if (Col == 34 && Row != Row_Count - 1 && dataGridView1[10, Row].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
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
        /// Every key pressed in the transport box opens the keyword 12 lookup, unlike
        /// btnTransport_Click, which opens it only on a click.
        /// </summary>
        private void txtTransport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {

                string iTxt;
                // The text in the box before the lookup is kept so it can be put back if the list
                // returns empty text.
                iTxt = txtTransport.Text.ToString();
                AmisysItem iTem;
                frmList frmWeldano = new frmList();
                frmWeldano.strKeyCode = "Transport";
                frmWeldano.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z; the letter is used as the
                // starting search text for the list.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // For the letter A, KeyValue is 65 and KeyCode.ToString() gives "A", which
                    // becomes the list's starting text.
                    frmWeldano.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> IList1 = new List<ABM6_Item.Keyword>();
                IList1 = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> IList2 = new List<AmisysItem>();
                for (int i = 0; i < IList1.Count; i++)
                {
                    IList2.Add(new AmisysItem(IList1[i].KeyValue__Z_KeyValue, IList1[i].GrpNo__Z_GrpNo));
                }
                frmWeldano.Myitems = IList2;
                // Here the popup is placed relative to gbWork (650 right, 15 down), not relative
                // to the transport box as in btnTransport_Click.
                frmWeldano.X_Axis = this.gbWork.Location.X + 650;
                frmWeldano.Y_Axis = this.gbWork.Location.Y + 15;
                frmWeldano.W_Width = 320;
                frmWeldano.H_Height = 350;
                // The list is told whether the list was opened by Enter, as opposed to a letter or
                // another key.
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    frmWeldano.EnterKeyPressed = true;
                else
                    frmWeldano.EnterKeyPressed = false;
                frmWeldano.ShowDialog();
                iTem = frmWeldano.SelItem;
                txtTransport.Text = iTem.Text;
                // Moves on to the next control. If the list returned empty text, the transport
                // text typed before is put back.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = iTxt.ToString();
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
        /// When an item with a positive id is chosen, fills in rate defaults or resets the
        /// quantities, depending on the PurchaseInvoiceNew ItemRateFlag setting.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    // The starting value is overwritten by the INI read just below, which falls
                    // back to "F" when the key is missing.
                    string ItemRateFlag = "ItemRateFlag";

                    // When ItemRateFlag is "T", the item's first purchase rate is filled in, but
                    // only when it is nonzero; otherwise the piece and meter quantities are reset
                    // to 0.
                    ItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (ItemRateFlag == "T")
                    {
                        ABM6_Item.Item objItem = new ABM6_Item.Item();
                        // The item is read again from the database by its selected id to get its
                        // rate and unit.
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = objItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        // UnitType is updated only in this branch; with the flag off it keeps its
                        // previous value.
                        UnitType = objItem.UnitName;
                    }
                    else
                    {
                        // With the flag off, the rate box is not touched; only the pieces and
                        // meter quantities are set to 0.
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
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
        /// Set on the first pass through the Activated handler, so that setup runs once for the
        /// life of the form.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Sets the form up on first activation: theme, user rights, Escape mapping, grid columns,
        /// cleared controls, filled combos and the starting focus.
        /// </summary>
        private void frmPurchaseMILEVIANew_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The Activated event runs each time the form regains focus; these steps
                // (rebuilding columns, clearing controls, filling the accounts) run only on the
                // first activation.
                if (blnFirstActivationDone) return;
                blnFirstActivationDone = true;
                
                Weldano.AmiTheme2016.ApplyTheme(this);

                // User rights are applied to the form's controls from Program.LstUserRights before
                // the columns and controls are set up.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Assigning CancelButton makes Escape act as a click on btnCancel, which runs the
                // close confirmation.
                CancelButton = this.btnCancel;
                // AddColumns runs before Clear_Controls, so the grid has its columns by the time
                // the controls are cleared.
                this.AddColumns();
                Clear_Controls();
                fill_comboSales();
                string customFlag = "F";
                // The INI key is read under the spelling "custmoreFlag" and defaults to "F".
                customFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                // Any SaveFlag other than "New", including "View", takes the else branch.
                if (this.SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else 
                {
                    // When editing with custmoreFlag set to "T", the supplier is locked and focus
                    // starts at the LR number.
                    if (customFlag == "T")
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

                // Both total boxes are made enabled and editable, with bold 10-point Calibri text
                // in maroon. Only txtTotal is also right-aligned.
                txtTotal.Enabled=true;
               txtTotal.ReadOnly=false;
               txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print preview checkbox is filled last, after the controls have been cleared
                // and styled.
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
