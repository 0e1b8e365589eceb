/*
 * Saves a lump-style purchase invoice and handles the supporting events of its entry form: item
 * grid totals, row deletion, pop-up keyword pickers, Enter-to-Tab navigation and form setup.
 * btnSave_Click runs in a fixed order: it validates three dates, the required text fields and two
 * duplicate checks, then Set_DataObject fills ObjInvoice, and the item-count and amount checks run
 * against that object before ObjPurchaseDL.Save is called in "New" or "Edit" mode. A save result
 * of 9 is handled as a clashing bill number; in New mode the user may bump the number and the
 * whole save is re-run. The form-level fields SaveFlag, Flag, DirectFlag and blnGridChanged are
 * shared between these handlers and decide which branches run. Every handler catches its own
 * exceptions, shows the message and writes it to the exception log, so a failure never leaves the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using LorraTor;

using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM_6.MDI;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Reports;
using ABM6_Reports.DataLayer;
using ABM6_Quote;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;

using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        #region btnSave_Click
        /// <summary>
        /// Entry point for saving; each failed check shows a warning, focuses the offending control
        /// and returns before anything is written, so the order of checks decides which problem the
        /// user sees first.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.  " + "SaveFlag : " + SaveFlag);
            try
            {
                // Holds the result of ObjPurchaseDL.Save; it stays 0 if neither SaveFlag branch
                // runs, which keeps the grid reset further down from happening.
                long Id = 0;
                string strSaveResult;

                #region Validated date

                // Cleared before each call so that a message left by an earlier date check is not
                // shown for a later one.
                strSaveResult = "";
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strSaveResult) == false)
                {
                    MessageBox.Show(strSaveResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strSaveResult = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strSaveResult) == false)
                {
                    MessageBox.Show(strSaveResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strSaveResult = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strSaveResult) == false)
                {
                    MessageBox.Show(strSaveResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                #endregion
                List<ABM6_Invoice.Defination.Invoice> lstData = new List<ABM6_Invoice.Defination.Invoice>();
                #region Validation
                if (txtInvNo.Text == "")
                {
                   MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   txtInvNo.Focus();
                   return;
                }
                
                if ((alstCustomer.SelText == ""))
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

                #region For Duplicate

                // The supplier id and purchase invoice number typed by the user feed the second
                // duplicate check below.
                long CId = alstCustomer.SelId;                 
                    string Name = txtPurchaseInvNo.Text.ToString();
                    // ItemId is taken from the currently loaded invoice's Id__IM_Id and passed to
                    // IsDuplicate_Record together with supplier, bill number and prefix.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    // Convert.ToInt32 throws on non-numeric or out-of-range text such as "12A";
                    // the outer catch then shows the error and nothing is saved.
                    int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                    // Checks the prefix, suffix and number combination together with GvId; a hit
                    // stops the save and returns focus to the invoice number box.
                    bool bln = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                    if (bln == true)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvNo.Focus();
                        return;
                    }
                    // Second duplicate check on supplier plus supplier bill number plus prefix, so
                    // the same supplier bill cannot be entered twice even under a different
                    // internal invoice number.
                    bool ibln = ObjPurchaseDL.IsDuplicate_Record(CId, Name, txtPrefix.Text.ToString(),ItemId);
                    if (ibln == true)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPurchaseInvNo.Focus();
                        return;
                    }
                #endregion

                #endregion
                     
                // Must run before the item-count and amount checks, because those read ObjInvoice
                // rather than the form's controls.
                Set_DataObject();

                #region Validated Gridview Is Empty or not


                // An invoice with no item lines is rejected and focus goes to the group combo
                // where item entry starts.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                #endregion

                #region  Validate SaveAmount Is ZERO or less then received amount

                // A bill total of zero or less is refused outright.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // Payment above the bill is refused; for example bill 1000 with received 1200 is
                // rejected, while bill 1000 with received 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #endregion


            #region SaveFlag = "New"

            // New records carry an empty WhereCondition; only the Edit branch supplies a key
            // condition.
            if (SaveFlag == "New")
            {
                ObjInvoice.SaveFlag = "New";
                ObjInvoice.WhereCondition = "";
                // The return value is read as a status: 9 is handled as a clashing bill number,
                // other positive values as success, anything else as failure.
                Id = ObjPurchaseDL.Save(ObjInvoice);
                

                // Tested before the success branch, so a return of 9 never reaches the "Saved"
                // message.
                if(Id == 9)
                {
                    string message;
                    message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                    message = message + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                    // Only Yes and No are possible with YesNo buttons, so both outcomes return
                    // from this call.
                    switch (MessageBox.Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            txtInvNo.Focus();
                            return;
                        case DialogResult.Yes:
                            // Setting the text fires txtInvNo_TextChanged, which refreshes
                            // txtInvoiceNo and txtBaleNo for the new number; for example 12
                            // becomes 13.
                            txtInvNo.Text = (InvNo + 1).ToString();
                            // Re-runs the entire save, including all validation, with the bumped
                            // number; the outer call returns right after, so the post-save steps
                            // below run only once, inside the inner call.
                            btnSave_Click(sender, e);
                            return;
                    }        

                }
                else if (Id > 0)
                {
                    // Success path for New: the message is shown and logged, then Clear_Controls
                    // empties the form for the next entry.
                    LogMessage = "Record Succesfully Saved ";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Controls();
                }
                else
                {
                    // Failure is only reported and logged; the form keeps its data so the user can
                    // correct and retry.
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }

            #endregion

            #region SaveFlag = "Edit"
            else if (SaveFlag == "Edit")
            {
                // Re-reads the id of the record being edited so it is current before the key
                // condition is built.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                ObjInvoice.SaveFlag = "Edit";
                // The key condition targets the edited row; for an invoice id of 57 this yields
                // "IM_Id=57".
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                // Set_DataObject runs a second time here, after SaveFlag and WhereCondition have
                // been set on ObjInvoice.
                Set_DataObject();
                Id = ObjPurchaseDL.Save(ObjInvoice);

                // In Edit mode a clashing bill number only warns; there is no offer to renumber as
                // in New mode.
                if (Id == 9)
                {
                    string message = "";
                    message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                    MessageBox.Show(message);
                    txtInvNo.Focus();
                    return;
                }
                else if(Id > 1)
                {
                    // Edit counts as successful only when the result is greater than 1; a result
                    // of 0 or 1 goes to the "Not Updated" branch. On success the form is cleared
                    // and closed.
                    LogMessage = "Record Update Successfully";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Controls();
                    Close();

                }
                else
                {
                    LogMessage = "Record are Not Updated.";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            #endregion
            int Invno = 0;

            // Runs after either branch whatever Save returned, fetching the number for the current
            // prefix and writing it to txtInvNo, which again fires txtInvNo_TextChanged.
            Invno = ObjPurchaseDL.GetInvNo(txtPrefix.Text);

            txtInvNo.Text = Invno.ToString();
            // Reset so the grid events stop recalculating totals until blnGridChanged is set true
            // again.
            blnGridChanged = false;

            // The grid is rebuilt from scratch, rows and columns both, only when the save returned
            // a positive id.
            if(Id > 0)
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
            }
            long temp = Id;

            // With DirectFlag "T" the form closes after the save attempt instead of waiting for
            // another entry.
            if(DirectFlag == "T")
            {
                Close();
            }
                      

            alstCustomer.Focus();

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // Any exception in the save flow, including bad number text, ends up here; the
                // message names the form and method and goes to both a message box and the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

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
        /// Asks for confirmation only when the company INI key Common/CloseWindowProbing reads "T",
        /// which is also the default when the key is missing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult result;

                    result = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                Close();

                 
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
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
        /// Keeps the derived invoice number and the bale number in step with whatever is typed into
        /// txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                #region "Fill Invoice No"

                int intInv = 0;

                // Empty text is treated as 0 rather than converted, so clearing the box still
                // calls GetInvoiceNumber with 0; non-numeric text throws and is reported by the
                // catch.
                if (txtInvNo.Text.Length > 0)
                {
                    intInv = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInv);
                // The bale number simply mirrors the raw invoice-number text.
                txtBaleNo.Text = txtInvNo.Text;              

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid whenever the current cell moves, but only while blnGridChanged is
        /// true.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // AmiGridView.InvoiceGridCalculate works on the grid by reference; its results
                    // are then read back from the last row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rows = dataGridView1.Rows.Count;
                    // The last row supplies the figures: column 28 goes to txtP and column 35 to
                    // txtTotal; with an empty grid rows - 1 is -1, the indexer throws and the
                    // catch reports it.
                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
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
        /// Double-clicking a row switches the Add button into "Edit" mode and copies that row back
        /// into the entry controls.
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

        /// <summary>
        /// Same recalculation as the current-cell handler, triggered by value changes and gated by
        /// the same blnGridChanged flag.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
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
        /// Decides whether the user may delete a grid row; cancelling the event keeps the row in
        /// the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            #region Delete Row User Conform

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While a row is being edited (Flag "E") deletion is blocked so the row loaded
                // into the controls cannot disappear underneath them.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long RowNo = dataGridView1.Rows.Count;
 
                string flag = "";
                int selRow = e.Row.Index;

                // Only rows whose column 10 holds "I" may be deleted; any other value cancels the
                // deletion in the else branch below.
                if (dataGridView1[10, selRow].Value.ToString() == "I")
                {
                    flag = "T";
                }

                if (flag == "T")
                {
                    // Delete_RowFrom_ItemGridView is given the same event arguments; afterwards
                    // the current cell's formatted text is written to the log as the item name.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Besides cancelling, the row is explicitly made visible again so it stays on
                    // screen.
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

            #endregion
        }

        /// <summary>
        /// After a permitted deletion, Fill_SequenceNo renumbers the remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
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
        /// Both quantity and rate boxes share KeyPressValidation, which gets the box by reference
        /// together with the key event.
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
        /// Opens a modal keyword picker filled from keyword group 12 and positioned just right of
        /// the Transport box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem item;
                var frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstItem = new List<AmisysItem>();

                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returned them.
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = lstItem;
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // ShowDialog blocks until the picker closes; SelItem is read only afterwards, and
                // its Text replaces the box's content.
                frm.ShowDialog();

                item = frm.SelItem;
                txtTransport.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker pattern as Transport but fed from keyword group 11 and placed next to the
        /// Delivery At box.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem item;
                var frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> lstItem = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = lstItem;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;

                frm.ShowDialog();

                item = frm.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old one instead of being
        /// appended.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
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

        private void txtRate_Enter(object sender, EventArgs e)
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

        private void txtItemRemarks_Enter(object sender, EventArgs e)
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

        private void txtLrNo_Enter(object sender, EventArgs e)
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

        private void txtNoOfBales_Enter(object sender, EventArgs e)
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
        /// Character 13 is the Enter key; sending TAB moves focus to the next control, so Enter
        /// advances through the form.
        /// </summary>
        private void frmPurchaseNewLump_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// Same Enter-to-Tab behaviour for the supplier list control.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// Prepares the item list before it is shown: position relative to the gbWork group box,
        /// group filter and search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {            
                alstItem.X_Axis = this.gbWork.Location.X + 180;
                alstItem.Y_Axis = this.gbWork.Location.Y + 290;
                // The group number comes from the selected group combo entry; with nothing
                // selected the cast yields null, the access throws and the catch reports it.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is the company INI key Common/ItemFilter, defaulting to "false".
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
        /// Grid cells are read-only except column 34, which is editable only on rows other than the
        /// last and whose column 10 is not "I".
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowNo = dataGridView1.Rows.Count;
                int ColNo = cell.ColumnIndex;
                int CurRow = cell.RowIndex;
                if (ColNo == 34)
                {
                    // For example with 5 rows, row 2 with column 10 "X" becomes editable, while
                    // row 4 (the last) or any row marked "I" stays read-only.
                    if (CurRow != (RowNo - 1) && dataGridView1[10, CurRow].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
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
        /// Any key pressed in the Transport box opens the group 12 picker; letters A to Z (key
        /// values 65 to 90) are passed on as the picker's starting text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Temp = txtTransport.Text.ToString();

                AmisysItem item;
                var frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    // KeyCode.ToString() gives the key name, so pressing T passes "T".
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstItem = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = lstItem;
                frm.X_Axis = this.gbWork.Location.X + 650;
                frm.Y_Axis = this.gbWork.Location.Y + 15;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the picker whether it was opened with Enter rather than a letter.
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();

                item = frm.SelItem;
                // After the picker closes, its selection fills the box and TAB moves focus on.
                txtTransport.Text = item.Text; SendKeys.Send("{TAB}");

                // If the picker returned an empty selection the previous text is put back, so
                // dismissing the picker does not wipe the box.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Temp.ToString();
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
        /// Reacts to an item being chosen; nothing happens unless the selection id is positive.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string ItemRateFlag = "ItemRateFlag";

                    // PurchaseInvoiceNew/ItemRateFlag in the company INI, default "F", decides
                    // whether the item's stored purchase rate is loaded.
                    ItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");

                    if (ItemRateFlag == "T")
                    {
                        ABM6_Item.Item ItemObj = new ABM6_Item.Item();

                        ItemObj = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                        // A stored rate of 0 leaves whatever rate is already typed; UnitType is
                        // still taken from the item either way.
                        if (ItemObj.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = ItemObj.PurchaseRate1__IM_PRate1.ToString();
                        }

                        UnitType = ItemObj.UnitName;
                    }
                    else
                    {
                        // When rates are not loaded from the item, pieces and meter quantity are
                        // reset to "0" instead.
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
        /// Activated runs each time the form becomes the active window, so every step below,
        /// including AddColumns and Clear_Controls, repeats on each activation.
        /// </summary>
        private void frmPurchaseNewLump_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Assigning CancelButton makes the Esc key trigger btnCancel_Click, with its
                // optional close confirmation.
                this.CancelButton = btnCancel;

                AddColumns();

                Clear_Controls();

                fill_comboSales();

                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                // New entries always start at the supplier; for other modes
                // PurchaseInvoiceNew/custmoreFlag "T" locks the supplier and starts at the LR
                // number instead.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else 
                {
                    if (custmoreFlag == "T")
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

                // The two total boxes are enabled, made writable and styled bold maroon Calibri so
                // the figures copied from the grid stand out.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;

                txtP.Font = new Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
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
