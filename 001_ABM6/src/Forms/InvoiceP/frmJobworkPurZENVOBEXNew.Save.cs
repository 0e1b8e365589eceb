/*
 * Handles the jobwork purchase entry form: loading, the popup lookup lists for worker, agent,
 * design, item and transport, the item grid, key handling, and saving. Saving runs a chain of
 * guards first (account set, three dates, invoice number, worker, purchase invoice number, two
 * duplicate checks). It then fills ObjInvoice from the controls with Set_DataObject and passes it
 * to ObjPurchaseDL.Save_InJobwork, where SaveFlag "New" or "Edit" picks an insert or an update by
 * IM_Id. Grid totals are recalculated by AmiGridView.InvoiceGridCalculate only while
 * blnGridChanged is true, and column 10 holding "I" controls which rows may be deleted or edited.
 * Every method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Invoice;
using System.Reflection;
using ABM6_Account;
using ABM6_Item;
using System.Data.SqlClient;
using System.Data.Common;
using ClassLibrary1;
using Weldano;
using System.Data.OleDb;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurZENVOBEXNew : Form
    {
        #region Events and Function
        

        private void frmJobworkPurZENVOBEXNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start of loading goes to the form log, while the end goes to the general
                // log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Applies the theme first, then passes the form and the current user's rights list
                // to UserStatus.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the current method name found by reflection,
                // the exception message and its source. It is shown in a message box and written
                // to the exception log, and the form stays open; the other methods build and
                // report their errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Prepares the worker popup before it opens by setting its screen position, its company
        /// and the groups it lists.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The popup is placed at a fixed offset from the gbWork group box, 135 to the
                // right and 90 down, so it moves with that box.
                alstCustomer.X_Axis = gbWork.Location.X + 135;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                // GrpNo is a comma-separated pair of group numbers; for example, GrpWorker 5 and
                // GrpSupplierPacking 7 give "5,7".
                alstCustomer.GrpNo = Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpSupplierPacking.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// When a worker is picked, copies the agent, transport, city and credit days from that
        /// worker's account into the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Int64 LedgerId = alstCustomer.SelId;
                // An id of zero or less counts as no selection, and the dependent fields keep
                // their current values.
                if (LedgerId > 0)
                {
                    ABM6_Account.Account objSelCust = new ABM6_Account.Account();
                    // Reads the full account for the selected ledger id; every field below comes
                    // from its AccDetails.
                    objSelCust = Program.ObjAccountDL.ReadAccountNew(LedgerId);
                    // If the agent id text does not parse as an Int32, the catch runs, and
                    // transport, city and credit days keep their old values.
                    alstAgent.SelId = Int32.Parse(objSelCust.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objSelCust.AccDetails.AgentName1;
                    txtTransport.Text = objSelCust.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objSelCust.AccDetails.City__AD_City;
                    txtpymtdays.Text = objSelCust.AccDetails.creditDays__AD_CreditDays.ToString();                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Unlike the worker popup, the agent popup gets a fixed size and its item list is loaded
        /// directly here, from the accounts in the GrpSupplierAgent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                // Positioned 650 to the right of gbWork and 10 above it.
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Builds the design popup's items from keyword list 1, using each keyword's text as the
        /// display text and its Id as the value.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {

                List<Keyword> Items = new List<Keyword>();
                Items = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                // Each Keyword becomes one AmisysItem in the same order, so an empty keyword list
                // gives an empty popup.
                for (int i = 0; i < Items.Count; i++)
                {

                    MyItems.Add(new Weldano.AmisysItem(Items[i].KeyValue__Z_KeyValue, Items[i].Id__Z_Id));

                }
                alstDesign.Items = MyItems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Passes the entered item line to SetAddItemNew.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Runs all three checks without stopping at the first failure. Each failed check shows its
        /// own warning and moves focus, so the last failed check decides where focus ends. It
        /// returns true only when none failed, and false if any check throws.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {

                Int64 CustomerLedgerName = alstCustomer.SelId;
                string PurchaseInvNumber = txtPurchaseInvNo.Text.ToString();
                Boolean Validation_OK = true;
                // Only an empty purchase invoice number fails here; spaces count as a value.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    Validation_OK = false;
                }
                // Checks the purchase invoice number against the selected worker ledger and the
                // prefix, with InvoiceId passed along.
                Boolean DuplicateFound = ObjPurchaseDL.IsDuplicate_Record(CustomerLedgerName, PurchaseInvNumber.ToString(), txtPrefix.Text.ToString(), InvoiceId);
                if (DuplicateFound)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    Validation_OK = false;
                }
                // txtInvoiceNo must hold a whole number; otherwise Convert.ToInt32 throws, and the
                // catch returns false.
                int INvNO = Convert.ToInt32(txtInvoiceNo.Text.ToString());
                // Checks the prefix, suffix and number combination, with InvoiceId passed along.
                Boolean Dulicate_Found = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), INvNO, InvoiceId);
                if (Dulicate_Found)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    Validation_OK = false;
                }
                return Validation_OK;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Saves the invoice in stages. Each guard that fails shows a message and returns before
        /// anything is written. After a save attempt it resets the invoice number, and after a
        /// successful save it also rebuilds the grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // An empty cmbsales means the purchase or packing account variable is not set, so
                // saving is refused outright.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C OR Packing A/C ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Int64 Id = 0;


                String ErrorMessage = "";
                // The bill date, challan date and LR date each go through Validate_Date_License,
                // which fills ErrorMessage by ref when it rejects a date. The first failing date
                // is focused and the save stops.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                      ErrorMessage = "";
                      if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage))
                      {
                          MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          dtpChallanDate.Focus();
                          return;
                      }

                      ErrorMessage = "";
                      if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage))
                      {
                          MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          dtpLrDate.Focus();
                          return;
                      }

                
                List<ABM6_Invoice.Defination.Invoice> List = new List<ABM6_Invoice.Defination.Invoice>();
                // The header fields are checked in screen order: invoice number, then worker, then
                // purchase invoice number.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // ItemId takes the id of the invoice already held in ObjInvoice and is passed to
                // both duplicate checks below.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                Int64 CustomerLedgerName = alstCustomer.SelId;
                string PurchaseInvNumber = txtPurchaseInvNo.Text.ToString();
                // Throws if txtInvoiceNo is not a whole number, which ends the save through the
                // catch.
                int INvNO = Convert.ToInt32(txtInvoiceNo.Text.ToString());
                // The invoice number is checked here before the purchase invoice number, the
                // reverse of the order in Validate_Entry.
                Boolean Dulicate_Found = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), INvNO, ItemId);
                if (Dulicate_Found)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Boolean DuplicateFound_PurchaseInvNo = ObjPurchaseDL.IsDuplicate_Record(CustomerLedgerName, PurchaseInvNumber.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (DuplicateFound_PurchaseInvNo)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject has to run before the next checks, because the item count, bill
                // amount and received amount are read from ObjInvoice, not from the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The received amount may equal the bill amount but not exceed it; for example, a
                // bill of 1000 with 1000 received passes, while 1200 received is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag picks the save path. With any value other than "New" or "Edit", nothing
                // is saved, Id stays 0, and only the reset steps below run.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks the save as an insert; Save_InJobwork returns
                    // the new id, and a value above zero means success.
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                   
                    if (Id > 0)
                    {
                            LogMessage = "Record Succesfully Saved ";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // After the form is cleared, this reruns the TDS selection handler so
                        // whatever it sets is applied to the empty form.
                        cmbTDS_SelectedIndexChanged(sender,e);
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // For an update the condition targets the loaded row; for example, an id of 42
                    // gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    // On success the edit path clears the controls and closes the form, because
                    // the edited record is finished.
                    Id = ObjPurchaseDL.Save_InJobwork(ObjInvoice);

                    if (Id > 0)
                    {
                            LogMessage = "Record Update Successfully";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // A DirectFlag of "T" closes the form after a good save; a failed one keeps it open.
                if (DirectFlag == "T" && Id > 0)
                {
                    this.Close();
                }

                // Runs after every save attempt: it fetches the next number for the prefix and
                // writes it to txtInvNo. That fires txtInvNo_TextChanged, which fills txtInvoiceNo
                // and txtBaleNo again.
                int MaxSrNO = 0;
                MaxSrNO = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = MaxSrNO.ToString();

                // With blnGridChanged off, clearing and rebuilding the grid below does not run
                // InvoiceGridCalculate through the cell handlers.
                blnGridChanged = false;

                // Rows and columns are removed and recreated by AddColumns only after a successful
                // save, so a failed save keeps the entered lines.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Int64 NewId = Id;
                // The TDS handler runs again, and focus returns to the worker list, ready for the
                // next entry.
                cmbTDS_SelectedIndexChanged(sender,e);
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
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        
        /// <summary>
        /// Closes the form, asking for confirmation first when the company INI key
        /// CloseWindowProbing is "T". A missing key also counts as "T".
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Window Close Message Box
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Jobwork Purchase", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No keeps the form open with its data unchanged.
                    if (dr == DialogResult.No)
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
                return;
            }
        }
        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with the serial number
        /// typed in txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int MaxSrNo = 0;
                // Empty text is treated as serial 0 and not parsed; non-numeric text makes
                // Convert.ToInt32 throw and shows the error.
                if (txtInvNo.Text.Length > 0)
                {
                    MaxSrNo = Convert.ToInt32(txtInvNo.Text);
                }
                // GetInvoiceNumber builds the full invoice number from the serial; for example,
                // typing "12" passes 12 and also copies "12" into txtBaleNo.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(MaxSrNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Recalculates the grid when the current cell moves, but only while blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // After the calculation, the last row is read as the totals row: column 28
                    // goes to txtP and column 35 to txtTotal.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int k = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, k - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, k - 1].Value.ToString();

                    string TDS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "TDSCalculationFlag", "F");
                    if (TDS == "T")
                    {
                        int RowCount = dataGridView1.Rows.Count;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Sets btnAdd to "Edit" before Fill_Controls_From_GridView copies the clicked line into
        /// the entry controls, so pressing the button next works on that line.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Runs the same recalculation and total copy as the current-cell handler whenever a cell
        /// value changes while blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int k = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, k - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, k - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Controls which rows the user may delete. Deleting is blocked while Flag is "E", and
        /// otherwise only rows whose column 10 is "I" are removed through
        /// Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling alone could leave the row hidden, so it is also made visible
                    // again.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int64 count = dataGridView1.Rows.Count;
                string NewItemCheck = "";

                int currentrow = e.Row.Index;
                // Column 10 of the row being deleted decides the case: "I" allows the delete, and
                // any other value, including empty, cancels it.
                if (Convert.ToString(dataGridView1[10, currentrow].Value) == "I") { NewItemCheck = "T"; }
                if (NewItemCheck == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name is the formatted value of the grid's current cell at the
                    // time of deletion.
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
                return;
            }
        }
        /// <summary>
        /// WinForms raises this only for rows whose deletion was not cancelled above, so
        /// Fill_SequenceNo runs only after a real removal.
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
                return;
            }
        }
        
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pieces and rate use the same KeyPressValidation; it receives the event args, so
                // it can decide whether the key is accepted.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
                return;
            }
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets a new value replace the old one as soon as the
                // user types; the rate, item remarks and LR number boxes do the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
                return;
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
                return;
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
                return;
            }
        }
        /// <summary>
        /// Turns Enter into Tab so Enter moves to the next control. A form-level KeyPress receives
        /// keys from child controls only when KeyPreview is on.
        /// </summary>
        private void frmJobworkPurZENVOBEXNew_KeyPress(object sender, KeyPressEventArgs e)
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
                return;
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Does the same Enter-to-Tab step for the worker list.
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
                return;
            }
        }
        /// <summary>
        /// Prepares the item popup, limited to the item group chosen in cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 230;
                alstItem.Y_Axis = gbWork.Location.Y + 250;
                // The selected group must be an AmisysItem. With nothing selected, SelectedItem is
                // null, the cast and Value access throw, and the catch shows the error.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is the company INI value ItemFilter, passed as text, with "false"
                // when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Makes the whole grid read-only except column 34 on rows other than the last row whose
        /// column 10 is not "I".
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell x = dataGridView1.CurrentCell;
                int k = dataGridView1.Rows.Count;
                int j = x.ColumnIndex;
                int i = x.RowIndex;
                // Rows are 0-based, so k - 1 is the last row. With 5 rows, column 34 of row 2
                // marked other than "I" is editable, while the same column in row 4 stays
                // read-only.
                if (j == 34 && i != (k - 1) && dataGridView1[10, i].Value.ToString() != "I")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key in the transport box opens a modal list of keyword list 12. The chosen text
        /// replaces the box's text, focus moves on by Tab, and the previous text comes back if
        /// nothing is chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keeps the text from before the dialog so it can be restored when the selection
                // comes back empty.
                string addr = txtTransport.Text.ToString();
                AmisysItem si;
                ABM_6.MDI.frmList Ln = new ABM_6.MDI.frmList();
                Ln.strKeyCode = "Transport";
                Ln.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z; only these are passed as the list's
                // starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Ln.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Items = new List<Keyword>();
                Items = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Items.Count; i++)
                {

                    // Transport items use the keyword's GrpNo as their value, where the design
                    // list uses its Id.
                    MyItems.Add(new Weldano.AmisysItem(Items[i].KeyValue__Z_KeyValue, Items[i].GrpNo__Z_GrpNo));

                }
                Ln.Myitems = MyItems;
                Ln.X_Axis = txtTransport.Location.X +20;
                Ln.Y_Axis = txtTransport.Location.Y;
                Ln.W_Width = 320;
                Ln.H_Height = 350;

                // Tells the list whether the Enter key opened it.
                if (e.KeyCode == Keys.Return)
                    Ln.EnterKeyPressed = true;
                else
                    Ln.EnterKeyPressed = false;
                Ln.ShowDialog();

                // SelItem is read before Dispose, so the selection is taken while the dialog
                // object is still usable.
                si = Ln.SelItem;
                Ln.Dispose();
                txtTransport.Text = si.Text;
                SendKeys.Send("{TAB}");

                // A blank selection would leave the box empty, so the saved text is put back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = addr.ToString();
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
