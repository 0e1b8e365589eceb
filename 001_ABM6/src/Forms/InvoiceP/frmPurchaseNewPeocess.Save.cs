/*
 * Saves a purchase invoice entered on the form, and handles the grid and text-box events around
 * that entry. btnSave_Click validates the three dates, the invoice number, the supplier and the
 * purchase number, and rejects duplicates through ObjPurchaseDL. It then calls Set_DataObject to
 * copy the controls into ObjInvoice and passes that object to ObjPurchaseDL.Save, with SaveFlag
 * choosing between an insert and an update keyed on IM_Id. While blnGridChanged is set, the grid
 * events recalculate through AmiGridView.InvoiceGridCalculate and copy figures from the last grid
 * row into txtP and txtTotal. Other handlers turn Enter into Tab, select text on entry, fill the
 * unit combo, pick transport names from a keyword list and derive the invoice prefix and number
 * from the chosen sales account.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Ini = ClassLibrary1.INIAccess;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using System.Diagnostics;
// For Threding 
using Excel = Microsoft.Office.Interop.Excel;
using IxveRix;
using ABM6_Quote;
using ABM6_Challan;
using System.Data.Sql;
using System.Data.SqlClient;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewPeocess : Form
    {
        #region "ButtonSave Code"
        /// <summary>
        /// The checks run in a fixed order: license-valid dates, then non-empty invoice number,
        /// supplier and purchase number, then the two duplicate lookups, then the item and amount
        /// checks that need ObjInvoice filled. A failed check shows a warning, focuses the
        /// offending control where one applies, and returns before anything is written. An
        /// exception, for example from a non-numeric txtInvNo reaching Convert.ToInt32, skips the
        /// rest and lands in the catch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // lngSavedId holds what ObjPurchaseDL.Save returns. If SaveFlag is neither "New" nor
            // "Edit", no save runs, the value stays 0 and the grid reset further down is skipped.
            long lngSavedId = 0;
            List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
            string Msg = "";
            try
            {
                // The start entry records SaveFlag, so the log shows whether this pass was an
                // insert or an update.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                lngSavedId = 0;
                Msg = "";
                // Validate_Date_License puts its reason into Msg when it returns false. Msg is
                // cleared before each call so that the text from one date check cannot show up
                // under another.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Msg) == false)
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                Msg = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref Msg) == false)
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                Msg = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Msg) == false)
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                // Only emptiness is tested here. The numeric parse happens later, at the
                // Convert.ToInt32 before the duplicate lookup.
                if (txtInvNo.Text =="")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus(); return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus(); return;
                }
                // lngSelId is the supplier id chosen in alstCustomer and is the first key of the
                // purchase-number duplicate check.
                long lngSelId = alstCustomer.SelId;
                String PI = txtPurchaseInvNo.Text.ToString();
                // ItemId is parsed from ObjInvoice's current IM_Id before Set_DataObject runs, and
                // is then passed as the last key to IsDuplicate_Record.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int lnginvoiceno = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check uses the prefix, the suffix, the numeric invoice
                // number and GvId. For example, prefix "P", suffix "" and number 105 are checked
                // together.
                bool blnRecExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), lnginvoiceno, GvId);
                if (blnRecExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The second duplicate check uses the supplier id, the supplier's purchase invoice
                // text, the prefix and ItemId, and reports a clash on the purchase number field.
                bool blnRecordExist = ObjPurchaseDL.IsDuplicate_Record(lngSelId,PI,txtPrefix.Text.ToString(), ItemId);
                if (blnRecordExist == true)
                {
                    MessageBox.Show("Purchase Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                // Set_DataObject copies the form into ObjInvoice. The item-count and bill-amount
                // checks below read ObjInvoice, so they must stay after this call.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of 0 or less is refused before any save. The save is aborted
                // without moving focus.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // For example, BillAmt 1000 with ReceivedAmount 1200 stops the save. An equal
                // amount, 1000 against 1000, passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // "New" saves with an empty WhereCondition. "Edit" sets WhereCondition to the
                // IM_Id of the record, so the same Save call inserts or updates.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngSavedId = ObjPurchaseDL.Save(ObjInvoice);
                    // The message shown treats a return of 9 as a bill number already in use. For
                    // bill 105 the prompt offers 106. Yes writes 106 into txtInvNo, which also
                    // fires txtInvNo_TextChanged, and calls btnSave_Click again so every check
                    // reruns. The outer call then returns, so the tail of this method runs only in
                    // the nested call. If 106 is taken as well, the prompt repeats for 107.
                    if (lngSavedId == 9)
                    {
                        String message = "Bill No " + lnginvoiceno.ToString() + "   Already Exists " + Environment.NewLine;
                        message = message + " Do you want to incerement bill no from " + lnginvoiceno.ToString() + " to " + (lnginvoiceno + 1).ToString() + " ???";
                        // A YesNo box returns only Yes or No, so these two cases cover every
                        // answer.
                        switch (MessageBox.Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (lnginvoiceno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    else if (lngSavedId > 0)
                    {
                        LogMessage = "Record Succesfully Saved " ;
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // On a successful insert the controls are cleared and the form stays open
                        // for the next invoice.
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
                    // The update path reads the id again, sets the flag and the WhereCondition,
                    // and calls Set_DataObject once more before Save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The condition names the row by id, for example "IM_Id=42" when Id__IM_Id is
                    // 42.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    lngSavedId = ObjPurchaseDL.Save(ObjInvoice);
                    // In edit mode a return of 9 only reports the clash. There is no offer to
                    // increment the number.
                    if (lngSavedId == 9)
                    {
                        String message = "Bill No " + lnginvoiceno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(message);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (lngSavedId > 1)
                    {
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

                // After either branch, the next number for the current prefix comes from GetInvNo.
                // Writing it into txtInvNo fires txtInvNo_TextChanged, which refreshes
                // txtInvoiceNo. This runs whether or not the save succeeded.
                int Inv = 0;
                  Inv = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = Inv.ToString();
                

                // Clearing blnGridChanged stops the CurrentCellChanged and CellValueChanged
                // handlers from recalculating while the grid is emptied and rebuilt.
                blnGridChanged = false;

                // The rows are dropped and AddColumns rebuilds the columns only after Save
                // returned a positive value. A failed save keeps the entered rows on screen.
                if (lngSavedId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown in a box and written to the exception log, and the same pattern is
                // repeated in every handler of this file.
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

       public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            #region "Direct print after Save Record"
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        #region 'Kay Press EnterKey -> Tab'
        /// <summary>
        /// Answering No leaves the form open. Yes closes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlg = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg == DialogResult.No)
                    return;
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Textchange"
        /// <summary>
        /// Empty text maps to 0, so GetInvoiceNumber(0) supplies what txtInvoiceNo shows. Text that
        /// is not an int, for example "12a", throws on that change and the error is shown at once.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int pInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    pInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(pInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Dataview CurrentCellChanged"
        /// <summary>
        /// The recalculation happens only while blnGridChanged is set. InvoiceGridCalculate reworks
        /// the grid with the flag "F", then the cells in columns 28 and 35 of the last row are
        /// copied into txtP and txtTotal. With no rows, i - 1 is -1, the indexer throws and the
        /// catch reports it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 

        #region "dataGridView1_DoubleClick"
        /// <summary>
        /// Double-clicking sets btnAdd's caption to "Edit" before Fill_Controls_From_GridView is
        /// called for the clicked grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 

        #region "dataGridView1_CellValueChanged"
        /// <summary>
        /// This body is the same as dataGridView1_CurrentCellChanged but runs on a cell value
        /// change, so the totals follow an edit even when the current cell does not move.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                  MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Dataview Row Deleting"
        /// <summary>
        /// While Flag is "E" the delete is cancelled and the row kept visible. Otherwise only a row
        /// whose column 10 holds "I" is passed to Delete_RowFrom_ItemGridView, and every other row
        /// is kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long i = dataGridView1.Rows.Count;
                String DeleteFlag = "";
                int RowNo = e.Row.Index;
                // For example, a row with "I" in column 10 sets DeleteFlag to "T" and is deleted,
                // while a blank cell cancels. A null cell makes ToString throw into the catch, and
                // the deletion is not cancelled there.
                if ((dataGridView1[10, RowNo].Value.ToString() == "I"))
                    DeleteFlag = "T";
                if (DeleteFlag == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged text is the formatted value of whatever cell is current after
                    // Delete_RowFrom_ItemGridView has run, not of the removed row itself.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// UserDeletedRow fires after the grid has removed the row, so Fill_SequenceNo runs against
        /// the remaining rows only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(Object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// KeyPressValidation receives the text box by ref together with the key event, so txtPcs
        /// and txtRate share one filtering rule.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old one instead of being
        /// appended to it. The same applies to the rate, remarks, LR number and meter quantity
        /// boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter is turned into a Tab keystroke so that focus moves to the next control in tab
        /// order.
        /// </summary>
        private void frmPurchaseNewPeocess_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The supplier list gets the same Enter-to-Tab mapping.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Item SearchList"
        /// <summary>
        /// The list is placed at fixed offsets, 135 right and 310 down, from alstItem's own
        /// location and limited to the group chosen in cmbGroup. ItemFilter is read from the
        /// "Common" section of the company INI and defaults to "false". With no group selected, the
        /// cast of a null SelectedItem throws into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = alstItem.Location.X + 135;
                alstItem.Y_Axis = alstItem.Location.Y + 310;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = Ini.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// The grid becomes editable only for column 34 of a row that is not the last one, and even
        /// then not when column 10 of that row holds "I". For example, with 5 rows, cell (34, 2)
        /// with a blank column 10 is editable, while (34, 4), the last row, and every other column
        /// are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int i = dataGridView1.Rows.Count;
                int j = cell.ColumnIndex;
                int k = cell.RowIndex;
                if (j == 34 && k != i - 1 )
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }

                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Transport Keydown"
        /// <summary>
        /// Any key opens the frmList picker filled from keyword group 12. Keys with KeyValue 65 to
        /// 90, the letters A to Z, are passed in as the starting search text. The chosen item's
        /// text replaces txtTransport and Tab is sent. If that text comes back empty, the value
        /// from before the key is put back. A null SelItem makes Lst.Text throw into the catch.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strSelText = txtTransport.Text.ToString();
                var pKeyCode1 = e.KeyCode;
                // The list is given the same group number, 12, that is passed to FillList below.
                AmisysItem Lst; MDI.frmList objList = new MDI.frmList(); objList.strKeyCode = "Transport"; objList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);//transport       
                List<AmisysItem> lstMyBank = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and its GrpNo, in
                    // that order.
                    lstMyBank.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstMyBank;
                objList.X_Axis = txtTransport.Location.X + 20;
                objList.Y_Axis = txtTransport.Location.Y;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // EnterKeyPressed tells the picker whether Enter was the key that opened it.
                if (e.KeyCode == Keys.Enter)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                objList.ShowDialog();
                Lst = objList.SelItem;
                txtTransport.Text = Lst.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strSelText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// cmbUnit is rebuilt from Program.lstUnitMaster with the unit code as text and the unit id
        /// as value. The second entry, index 1, is then shown as the default. With exactly one
        /// unit, Items[1] throws after the item has been added, and the catch reports it.
        /// </summary>
        public void fill_comboUnit()
        {
            try
            {
                cmbUnit.Items.Clear();
                if (Program.lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < Program.lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(Program.lstUnitMaster[i].UnitCode__UM_UnitCode.ToString()   , Program.lstUnitMaster[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Item SearchList index changed"
        /// <summary>
        /// For a positive SelId, the item is read and its first purchase rate is written only when
        /// it is non-zero, so a zero rate leaves txtRate as it was. cmbUnit is set to the entry
        /// whose Value equals the item's unit id. If several entries match, the last one wins. If
        /// none matches, the unit stays unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (item.PurchaseRate1__IM_PRate1 != 0)
                    {
                        txtRate.Text = item.PurchaseRate1__IM_PRate1.ToString();
                    }
                    for (int i = 0; i < cmbUnit.Items.Count; i++)
                    {
                        AmisysItem objItem = new AmisysItem();
                        objItem = (AmisysItem)cmbUnit.Items[i];
                        if (objItem.Value == item.UnitId__IM_UnitId)
                        {
                            cmbUnit.Text = objItem.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fromactivated"
        /// <summary>
        /// Activated fires each time the form becomes the active window. Each time, this sequence
        /// runs in order: theme, user rights, grid columns, cleared controls, the sales combo and
        /// focus.
        /// </summary>
        private void frmPurchaseNewPeocess_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                // A new invoice starts at the supplier list. Any other SaveFlag starts at the LR
                // number.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // txtTotal and txtP are made enabled and editable and drawn in bold maroon Calibri
                // 10, and the total is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", (float)10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", (float)10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region "NoofPcs Txtbox Enter"
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                   MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected sales account is read by its id, and its ContactPerson1 becomes the invoice
        /// prefix. The next number for that prefix is then fetched, so choosing a different account
        /// switches the numbering sequence. Setting txtInvNo also fires txtInvNo_TextChanged, and
        /// txtInvoiceNo is then set again from the same number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int salesid = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccount = new AccountDetail();
                ObjAccount = ObjPurchaseDL.Read(salesid);
                txtPrefix.Text = ObjAccount.ContactPerson1__AD_CtPerson1;


                string prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix));
                int pInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(pInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
