/*
 * Saves a purchase-return invoice and handles the form's grid, lookup and keyboard events.
 * btnSave_Click checks the tax-type account, three dates, the invoice number, the supplier and the
 * purchase invoice number, and runs two duplicate checks through ObjPurchaseDL. It then fills
 * ObjInvoice with Set_DataObject and calls Save_PurchaseReturn with a "New" or "Edit" flag, and
 * the returned id decides the message, the reset and whether the form closes. While blnGridChanged
 * is set, the grid events rerun AmiGridView.InvoiceGridCalculate and copy totals from the last
 * grid row into txtP and txtTotal. Lookup buttons and key handlers fill a frmList popup from
 * keyword lists and write the chosen text back. The Activated handler rebuilds columns, reads INI
 * settings and clears the controls each time the form becomes active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using System.Web;
using System.Data.SqlClient;
using ABM6_Reports;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {

        /// <summary>
        /// Validates in a fixed order and returns at the first failure, after showing a message and
        /// focusing the control at fault. Only after every check passes does it build ObjInvoice
        /// and save. The steps after the save (next number, grid rebuild, close) run for both the
        /// New and the Edit branch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The log line records SaveFlag, which selects the branch below.
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            try
            {
                // A TaxFree invoice can only be saved once cmbsales has a value; the message calls
                // that value the Purchase Return Account.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbsales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Id receives the value returned by Save_PurchaseReturn and stays 0 if no save
                // runs. DistTaxVar receives the message text from each date check.
                long Id = 0; String DistTaxVar; 
              
                // DistTaxVar is passed by ref and cleared before each of the three date checks, so
                // a failing check shows only its own message.
                DistTaxVar = "";
                // The voucher date, challan date and LR date are each checked in turn, and the
                // first one that fails receives focus.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref DistTaxVar))
                {
                    MessageBox.Show(DistTaxVar, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                DistTaxVar = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref DistTaxVar))
                {
                    MessageBox.Show(DistTaxVar, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                DistTaxVar = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref DistTaxVar))
                {
                    MessageBox.Show(DistTaxVar, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> oList = new List<ABM6_Invoice.Defination.Invoice>();

                // An empty invoice number is rejected here, before the Convert.ToInt32 call below
                // would throw on it.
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

                // SelId of the supplier list is the customer id used in the bill-number duplicate
                // check.
                long iCustomerId = alstCustomer.SelId;
           
               
                string BillNumber = txtPurchaseInvNo.Text.ToString();
                // ItemId is taken from ObjInvoice.Id__IM_Id as it stands before Set_DataObject
                // runs. It is then passed to IsDuplicate_Record.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                // Text that is not a number, or a number outside the Int32 range, throws here. The
                // catch block at the end of the method then shows the exception message.
                Int32 InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                bool bDuplicateInvoiceNo;
                // Checks whether the prefix, suffix and number combination is already taken,
                // passing GvId along with it. A match stops the save with focus on txtInvNo.
                bDuplicateInvoiceNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);

                if (bDuplicateInvoiceNo)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                bool bDuplicate;
                // A second check uses the supplier id, the supplier's bill number, the prefix and
                // ItemId. A match stops the save with focus on the purchase invoice number.
                bDuplicate = ObjPurchaseDL.IsDuplicate_Record(iCustomerId, BillNumber, txtPrefix.Text.ToString(), ItemId);

                if (bDuplicate)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                // Set_DataObject has to run before the three checks below, because they read the
                // item list and amounts from ObjInvoice.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Zero or negative bill amounts are refused. This check shows a message box with
                // no caption or icon.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The received amount may equal the bill amount but not exceed it. For example,
                // with a bill of 1000, a payment of 1000 passes and a payment of 1000.01 is
                // refused.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine +
                            " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only "New" and "Edit" lead to a save. Any other SaveFlag skips both branches
                // with Id still 0 and goes straight to the next-number step below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";

                    // An empty WhereCondition goes with the New flag. The Edit branch instead sets
                    // a condition on IM_Id.
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // A return of 9 is handled as "bill number already exists". For example, with
                    // InvNo 15 the user is asked to move to 16. Yes writes 16 into txtInvNo and
                    // calls btnSave_Click again, which reruns every check with the new number.
                    // This outer call then returns so that its own post-save steps do not run.
                    if (Id == 9)
                        {
                        String Msg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                            Msg = Msg + " Do you want to incerement bill no from " + InvNo.ToString() +
                                " to " + (InvNo + 1).ToString() +
                                " ???";
                            switch (MessageBox.Show(Msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case DialogResult.Yes:
                                    // Changing txtInvNo.Text raises txtInvNo_TextChanged, which
                                    // refreshes txtInvoiceNo and txtBaleNo before the recursive
                                    // save reads them.
                                    txtInvNo.Text = (InvNo + 1).ToString();
                                    this.btnSave_Click(sender, e);
                                    return;
                            }
                        }
                    // In the New branch any positive id other than 9 counts as saved and the entry
                    // controls are cleared. Zero or a negative value shows "Record Not Saved".
                    if (Id > 0)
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
                else if (SaveFlag == "Edit")
                {
                    // In the Edit branch the id is read again and written into WhereCondition, so
                    // the update targets the row whose IM_Id equals it.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs a second time here, after SaveFlag and WhereCondition
                    // have been set on ObjInvoice.
                    Set_DataObject();
                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);

                   
                    // In the Edit branch a return of 9 only shows the message. No new number is
                    // offered, and the user has to change the number and save again.
                    if (Id == 9)
                    {
                        String Msg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // This branch checks Id > 1, so a return of 1 or less shows "Record are Not
                    // Updated". A successful update also closes the form.
                    if (Id > 1)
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

                // The next invoice number for the current prefix is fetched and shown whatever the
                // save result was. Setting txtInvNo raises txtInvNo_TextChanged again.
                Int32 i = 0;
                i = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = i.ToString();

                // With blnGridChanged false, the CurrentCellChanged and CellValueChanged handlers
                // skip their recalculation while the grids are cleared below.
                blnGridChanged = false;
            
                // Both grids lose all rows and columns and AddColumns rebuilds the layout. This
                // happens only when the save returned a positive id.
                if (Id > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    this.DataGridView2.Columns.Clear();
                    AddColumns();
                }
              
                long funInvoiceNo = Id;
                // When DirectFlag is "T", the form closes after a save attempt.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // Every exception in the method ends here. The form name, method name, message and
                // source are shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Both the try and the catch write LogMessage from the exception in the same format as the
        /// other handlers.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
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
        /// Asks for confirmation before closing, unless the INI key Common/CloseWindowProbing is
        /// set to something other than "T". When the key is missing, the default "T" means the
        /// question is asked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                        return;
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
        /// Keeps txtInvoiceNo and txtBaleNo in step with txtInvNo. An empty box is looked up as
        /// invoice number 0. Non-numeric text throws in Convert.ToInt32 and shows the error
        /// message.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Recalculates only while blnGridChanged is true. The values for txtP and txtTotal are
        /// then read from columns 28 and 35 of the last row, after InvoiceGridCalculate has updated
        /// the grid.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The last row index is Rows.Count - 1. With an empty grid that index is -1,
                    // and reading the cell throws into the catch block.
                    int iRowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, iRowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRowcount - 1].Value.ToString();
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
        /// Double-clicking a row sets the btnAdd caption to "Edit" and then calls
        /// Fill_Controls_From_GridView. Both steps act on the grid's current row.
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
        /// Uses the same recalculation as the CurrentCellChanged handler, so editing a cell value
        /// also refreshes txtP and txtTotal from the last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {

                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRowcount = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, iRowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRowcount - 1].Value.ToString();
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
        /// Only rows whose column 10 holds "I" may be deleted by the user; they go through
        /// Delete_RowFrom_ItemGridView. Any other row has the deletion cancelled and stays visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long j = dataGridView1.Rows.Count;
                string Type = "";
                int RowNo = e.Row.Index;

                // A null value in column 10 makes ToString throw here, and the deletion then goes
                // through the catch block.
                if (dataGridView1[10, RowNo].Value.ToString() == "I")
                {
                    Type = "T";
                }
                if (Type == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log entry names the grid's current cell at the time of logging, using
                    // its formatted value.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// KeyPressValidation receives the text box by ref together with the key event, and it
        /// decides what happens to the keystroke.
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
        /// Rate entry uses the same KeyPressValidation as the pieces box.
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

        /// <summary>
        /// Builds the Transport popup from keyword list 12, turning each keyword into an AmisysItem
        /// of key value and group number. The popup opens modally at a fixed 320 by 350 size beside
        /// txtTransport. After it closes, the text of f.SelItem replaces txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oItem;
                ABM_6.MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "Transport";
                f.intKeyNo = 12;
                List<ABM6_Item.Keyword> oItemMlst = new List<ABM6_Item.Keyword>();
                oItemMlst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> MyItems3 = new List<Weldano.AmisysItem>();
                for (int k = 0; k < oItemMlst.Count; k++)
                {
                    // Each keyword's KeyValue becomes the item text that is later written into
                    // txtTransport, and its GrpNo becomes the item value.
                    MyItems3.Add(new Weldano.AmisysItem(oItemMlst[k].KeyValue__Z_KeyValue, oItemMlst[k].GrpNo__Z_GrpNo));

                }
                f.Myitems = MyItems3;
                f.X_Axis = this.txtTransport.Location.X + 20;
                f.Y_Axis = this.txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();

                // SelItem is read only after ShowDialog returns. If reading its Text throws, the
                // error goes to the catch block.
                oItem = f.SelItem;
                txtTransport.Text = oItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the Transport button, but uses keyword list 11 and places the popup beside
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oItem;
                ABM_6.MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11;
                List<ABM6_Item.Keyword> oItemMlst = new List<ABM6_Item.Keyword>();
                oItemMlst = Program.ObjKeywordDL.FillList(11);//DeliveryAt
                List<Weldano.AmisysItem> MyItems3 = new List<Weldano.AmisysItem>();
                for (int k = 0; k < oItemMlst.Count; k++)
                {
                    MyItems3.Add(new Weldano.AmisysItem(oItemMlst[k].KeyValue__Z_KeyValue, oItemMlst[k].GrpNo__Z_GrpNo));

                }
                f.Myitems = MyItems3;
                f.X_Axis = this.txtDeliveryAt.Location.X + 20;
                f.Y_Axis = this.txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();

                oItem = f.SelItem;
                txtDeliveryAt.Text = oItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the old value instead
        /// of adding to it.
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
        /// A carriage return (character 13) is turned into a Tab keystroke, so Enter moves focus to
        /// the next control.
        /// </summary>
        private void frmPurchaseReturnVATNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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
        /// The supplier list gets the same Enter-to-Tab handling as the form itself.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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
        /// Places the item list relative to gbWork and limits it to the group chosen in cmbGroup.
        /// It also sets the company object and a search flag read from Common/ItemFilter, which
        /// defaults to "false" when the key is missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 130;
                alstItem.Y_Axis = this.gbWork.Location.Y + 290;
                // SelectedItem is cast to AmisysItem. With no group selected the cast throws and
                // the error is shown.
                alstItem.GrpNo =((Weldano.AmisysItem) cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the whole grid between editable and read-only each time a cell is entered. A
        /// cell can be edited only in column 3 or 34, on any row but the last, and only when column
        /// 10 of that row is not "I". For example, in a 5-row grid, row 2 column 34 with column 10
        /// "X" is editable. Row 4, the last row, is never editable.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                var crt = dataGridView1.CurrentCell;
                int RC = dataGridView1.Rows.Count;
                int CC = crt.ColumnIndex;
                int RI = crt.RowIndex;

                // The last row is the one the grid handlers above read the totals from, so it is
                // excluded here.
                if (((CC == 3 || CC == 34) && (RI != (RC - 1))) && (dataGridView1[10, RI].Value.ToString() != "I"))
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
        /// Any key pressed in txtTransport opens the Transport popup. A letter key A–Z (key values
        /// 65 to 90) is passed in as InputText, so the list opens already filtered by that letter.
        /// Return sets EnterKeyPressed on the popup instead.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The previous text is saved here so it can be put back if the popup returns an
                // empty selection.
                string str = this.txtTransport.Text.ToString();
                Weldano.AmisysItem oItem;
                ABM_6.MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oItemMlst = new List<ABM6_Item.Keyword>();
                oItemMlst = Program.ObjKeywordDL.FillList(12);//Transport
                List<Weldano.AmisysItem> MyItems3 = new List<Weldano.AmisysItem>();
                for (int k = 0; k < oItemMlst.Count; k++)
                {
                    MyItems3.Add(new Weldano.AmisysItem(oItemMlst[k].KeyValue__Z_KeyValue, oItemMlst[k].GrpNo__Z_GrpNo));

                }
                f.Myitems = MyItems3;
                // This popup is positioned relative to gbWork and takes the width of txtTransport.
                // The button version uses the box's own location and a fixed width.
                f.X_Axis = this.gbWork.Location.X + 650;
                f.Y_Axis = this.gbWork.Location.Y + 92;
                f.W_Width = txtTransport.Width;
                f.H_Height = 350;
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                f.ShowDialog();

                oItem = f.SelItem;
                txtTransport.Text = oItem.Text;
                // The Tab keystroke is queued to move focus on. The restore below runs straight
                // away in this method.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                { txtTransport.Text = str.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs only for a real item (SelId &gt; 0). With PurchaseInvoiceNew/ItemRateFlag set to
        /// "T", the item is read and its first purchase rate is copied into txtRate, but only when
        /// that rate is nonzero. UnitType is set from the item's unit name. With any other flag
        /// value, pieces and meter quantity are reset to "0" and the rate is left as it is.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string includeTaxInSalePurchase = "ItemRateFlag";
                    includeTaxInSalePurchase = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (includeTaxInSalePurchase == "T")
                    {
                        ABM6_Item.Item oItem = new ABM6_Item.Item();
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                        // A zero purchase rate leaves whatever rate is already in txtRate.
                        if (oItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = oItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                          UnitType = oItem.UnitName;                  
                    }
                    else
                    {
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
        /// Runs every time the form becomes active. On each run it applies the theme and user
        /// rights, sets the cancel button, rebuilds the grid columns, reads AllowExtraInterest and
        /// clears the controls, in that order.
        /// </summary>
        private void frmPurchaseReturnVATNew_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                AllowExtraInterest = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "AllowExtraInterest", "F");
                Clear_Controls();
                string custmoreFlag = "F";
                // The flag is read from PurchaseInvoiceNew/custmoreFlag and used only when not in
                // New mode. With "T", the supplier list is disabled and focus starts at the LR
                // number. Otherwise the supplier list stays enabled and receives focus.
                custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                if (this.SaveFlag == "New")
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

                // The two total boxes are made enabled and editable and shown in bold maroon
                // Calibri 10. txtTotal is also right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                // Fill_PrintPreview_CheckBox runs last, after the controls have been cleared and
                // styled.
                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
