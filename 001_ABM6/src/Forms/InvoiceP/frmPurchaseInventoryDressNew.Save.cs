/*
 * Handles saving and data entry for a purchase invoice form, working on form-level state such as
 * SaveFlag, ObjInvoice, blnGridChanged, DirectFlag and Flag. btnSave_Click checks the dates and
 * required fields and looks for duplicate invoice numbers through ObjPurchaseDL. It then builds
 * ObjInvoice with Set_DataObject and inserts or updates depending on SaveFlag. Afterwards
 * Get_InvNo fetches a fresh number from the prefix of the selected cmbsales item. Grid events
 * recalculate totals through AmiGridView.InvoiceGridCalculate only while blnGridChanged is set,
 * and they decide which rows may be deleted or edited. The Activated handler does one-time setup,
 * and each handler catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Invoice;
using ClassLibrary1;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM_6.Forms.Order;
using System.Reflection;




namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryDressNew : Form
    {
        /// <summary>
        /// Checks run in a fixed order, and the first failure returns after focusing the control to
        /// correct. Nothing is written through Save_Inventory until every check has passed. After
        /// the New or Edit branch, both paths share the same closing steps: invoice number refresh,
        /// grid rebuild and optional close.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : "+SaveFlag);
                

                long lngRetVal = 0;
                string msg = "";

                // The three dates go through the same license-date check. msg is passed by ref and
                // receives the text to show, so it is reset to empty before each call.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    System.Windows.Forms.MessageBox.Show(msg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                msg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref msg))
                {
                    System.Windows.Forms.MessageBox.Show(msg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                msg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref msg))
                {
                    System.Windows.Forms.MessageBox.Show(msg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> oList = new List<ABM6_Invoice.Defination.Invoice>();


                // Only empty text is rejected here. Text that is not a whole number reaches
                // Convert.ToInt32 below, which throws and is reported by the catch block at the
                // end.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The supplier picker counts as unselected when its SelText is empty. Its SelId is
                // read below as the supplier id.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Purchase Invoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // CT_Id and Parti_invNo are the supplier and the supplier's own invoice number,
                // both used by the second duplicate check.
                long CT_Id = alstCustomer.SelId;
                string Parti_invNo = txtPurchaseInvNo.Text.ToString();

                // ItemId takes the Id that ObjInvoice currently holds and is passed to
                // IsDuplicate_Record together with supplier, party invoice number and prefix.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                // InvNo is parsed once and reused by the duplicate check, the duplicate-bill
                // question and the increment offered there.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                bool blnvalid = false;


                //check duplicate InvNo
                blnvalid = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                // The number check is keyed on prefix, suffix, number and GvId as passed. A true
                // result stops the save before anything is built.
                if (blnvalid == true)
                {
                    System.Windows.Forms.MessageBox.Show("Invoice No  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                //Check duplicate Parti Inv No with Supllier ------------------
                blnvalid = false;
                // blnvalid is reused for the supplier check. A true result means this supplier
                // invoice number is already recorded under the given prefix and id, and the save
                // stops.
                blnvalid = ObjPurchaseDL.IsDuplicate_Record(CT_Id, Parti_invNo, txtPrefix.Text.ToString(), ItemId);
                if (blnvalid == true)
                {
                    System.Windows.Forms.MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject fills ObjInvoice from the form and grid. The item-count and
                // amount checks below read the object it produces, so it must run before them.
                Set_DataObject();


             
                // An invoice with no item lines is refused, and focus goes to the item group combo
                // so a line can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // The bill amount must be at least the received amount, and equal amounts pass.
                // For example, a bill of 1000 with 1200 received is refused, while 1000 with 1000
                // received is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }                                        

                //===========================save logic

                if (SaveFlag == "New")
                {
                    // For an insert, WhereCondition stays empty. Only the Edit branch sets it, to
                    // target the existing IM_Id row.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngRetVal = ObjPurchaseDL.Save_Inventory(ObjInvoice);


                    // A return of 9 is handled as the bill number being taken at save time.
                    // Answering Yes writes InvNo + 1 into txtInvNo and calls btnSave_Click again,
                    // which re-runs every check with the new number. For example, 57 becomes 58,
                    // and if 58 is also taken the question repeats. Writing the text fires
                    // txtInvNo_TextChanged, which refreshes txtInvoiceNo and txtBaleNo before the
                    // retry. The return after the inner call skips the rest of this call, because
                    // the inner call has already done those steps.
                    if (lngRetVal == 9)
                    {
                        string abc = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " +
                                         InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        switch (System.Windows.Forms.MessageBox.Show(abc, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No: txtInvNo.Focus(); return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // For an insert, any positive return other than 9 counts as success. Zero or a
                    // negative value is reported as not saved, and the controls keep their input.
                    if (lngRetVal > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // Clear_Controls resets the entry fields only after a successful insert.
                        // The grid itself is rebuilt further down.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }
                }

                     //=======Edit

                else if (SaveFlag == "Edit")
                {
                    // For Edit, WhereCondition points the update at this invoice's row, for
                    // example IM_Id=42. Set_DataObject runs again here before Save_Inventory.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    

                    Set_DataObject();

                    //Save Record
                    lngRetVal = ObjPurchaseDL.Save_Inventory(ObjInvoice);
                    // In Edit mode a return of 9 only reports the duplicate and returns. No
                    // increment is offered, so the closing steps below are skipped.
                    if (lngRetVal == 9)
                    {
                        string xyz = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        System.Windows.Forms.MessageBox.Show(xyz);
                        txtInvNo.Focus();
                        return;
                    }

                    // Here only values above 1 count as an update, so 0 and 1 both fall to the
                    // not-updated branch. A successful edit clears the controls and closes the
                    // form.
                    if (lngRetVal > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }        

                // EditNotSaved is true only for an Edit whose return was 1 or less. In that case
                // the entered number and the grid are kept so the user can try again. A failed New
                // save still gets a fresh number from Get_InvNo.
                bool EditNotSaved = (SaveFlag == "Edit" && lngRetVal <= 1);
                //update Inv No with new Val, except after an edit that was not updated
                if (!EditNotSaved) Get_InvNo();

                // With blnGridChanged cleared first, the CurrentCellChanged and CellValueChanged
                // handlers skip their recalculation while the grid is emptied and rebuilt.
                blnGridChanged = false;

                //Clear gird
                if (lngRetVal > 0 && !EditNotSaved)
                {
                    // Columns are removed as well as rows, so AddColumns must rebuild them before
                    // the grid can take new lines.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                long vouId = lngRetVal;
                // When DirectFlag is "T", the form closes after any save attempt that reaches this
                // point, whether or not it succeeded.
                if (DirectFlag == "T")
                {
                    Close();
                }

               
               //=========indicate cmb fos focus aftr save
                cmbsales.Focus();
             
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                // Any exception from validation, conversion or saving ends here. The message and
                // source are shown and written to the exception log, and the form stays open with
                // its input.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked for only when the CloseWindowProbing key in the Common
                // section of the company INI reads "T". "T" is also the value used when the key is
                // absent.
                string blnCloseQuestion = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (blnCloseQuestion == "T")
                {
                    DialogResult dialogResult;
                    dialogResult = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No) return;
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty text becomes number 0 before ObjPurchaseDL is asked for the display invoice
        /// number. Text that is not numeric throws and is reported by the catch. txtBaleNo always
        /// mirrors the raw text of txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                 int invNo=0;
                if (txtInvNo.Text.Length > 0)
                {
                     invNo = Convert.ToInt32(txtInvNo.Text);
                   
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invNo);

                txtBaleNo.Text=txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Only while blnGridChanged is set, the grid is recalculated with flag "F". The values in
        /// columns 28 and 35 of its last row are then copied into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int n = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Setting btnAdd to "Edit" before filling the controls from the grid row is what lets the
        /// add button handle the filled values as an edit of that row.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This repeats the CurrentCellChanged calculation, so txtP and txtTotal follow direct cell
        /// edits as well as cursor moves, again only while blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int n = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletion is refused while Flag is "E". Otherwise a row may be deleted only when its
        /// column 10 holds "I" and its column 15 does not hold "T". Column 15 is checked second, so
        /// a "T" there overrides the "I". A refused delete sets e.Cancel and keeps the row visible,
        /// and the refusal message is shown only when DirectFlag is "F".
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    e.Cancel = true; e.Row.Visible = true; return;
                }

                long n = dataGridView1.Rows.Count;
                string blnDelete = "";
                int m = e.Row.Index;


                if (dataGridView1[10, m].Value.ToString() == "I") blnDelete = "T";
                if (dataGridView1[15, m].Value.ToString() == "T") blnDelete = "F";


                if (blnDelete == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the same event arguments. The log line
                    // after it reads whichever cell is current once that call returns.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    if (DirectFlag == "F") System.Windows.Forms.MessageBox.Show("you can not delete this Record");
                    e.Cancel = true; e.Row.Visible = true; return;

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_SequenceNo runs after the grid has removed the row, so the remaining rows are
        /// renumbered without the gap.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keys typed into the pieces box are filtered by the shared KeyPressValidation, which
        /// receives the text box by ref. The rate box below uses the same routine.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a picker from keyword list 12, turning each keyword into an AmisysItem of key
        /// value and group number. The picker is shown modally beside txtTransport, at fixed size
        /// 320 by 350.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                List<ABM6_Item.Keyword> olstItems = new List<ABM6_Item.Keyword>();
                olstItems = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> olstItem = new List<AmisysItem>();
                for (int i = 0; i < olstItems.Count; i++)
                {
                    olstItem.Add(new AmisysItem(olstItems[i].KeyValue__Z_KeyValue, olstItems[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = olstItem;
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem SelItem = frm.SelItem;
                // The previous text is kept when no item is chosen or the chosen item's text is
                // empty.
                if (SelItem != null && !String.IsNullOrEmpty(SelItem.Text)) { txtTransport.Text = SelItem.Text; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry lets typed input replace the old value instead of appending
        /// to it. The rate, remarks, LR number and meter quantity Enter handlers do the same for
        /// their boxes.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Enter is turned into a Tab so the form moves to the next control. Character 27, Escape,
        /// closes the form.
        /// </summary>
        private void frmPurchaseInventoryDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == 27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the supplier picker also moves on as a Tab, as it does for the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the item list relative to gbWork and limits it to the Value of the selected
        /// cmbGroup item. It also takes its search mode from the ItemFilter setting, which defaults
        /// to "false". cmbGroup must have a selected item before this runs.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 100;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo =((AmisysItem) cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid becomes editable only at column 34, on a row that is not the last row and whose
        /// column 10 is not "I". Every other cell makes the whole grid read-only. For example, with
        /// 5 rows, row 2 at column 34 with "X" in column 10 is editable, while the same cell on row
        /// 4, the last, is not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int n = dataGridView1.Rows.Count;
                int iCol = oCell.ColumnIndex;
                int iRow = oCell.RowIndex;

                if (iCol == 34 && iRow != n - 1 && dataGridView1[10, iRow].Value.ToString() != "I") dataGridView1.ReadOnly = false;
                else dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the same keyword-12 picker, positioned relative to gbWork. A letter key A
        /// to Z (key values 65 to 90) becomes the picker's starting text, and Enter sets
        /// EnterKeyPressed. When the picker closes, its selected text replaces the box and focus
        /// moves on with Tab. The earlier text saved in txtBuf is restored if the result is empty.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtBuf = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90) frm.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> olstItems = new List<ABM6_Item.Keyword>();
                olstItems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> olstItem = new List<AmisysItem>();
                for (int i = 0; i < olstItems.Count; i++)
                {
                    olstItem.Add(new AmisysItem(olstItems[i].KeyValue__Z_KeyValue, olstItems[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = olstItem;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 15;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();
                AmisysItem SelItem = frm.SelItem;
                txtTransport.Text = SelItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = txtBuf.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acts only when the selected item id is above 0. With ItemRateFlag at "T", the default,
        /// it loads the item, fills txtRate from its first purchase rate and sets UnitType from its
        /// unit name. With any other value it zeroes pieces and meter quantity and leaves the rate
        /// unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                string blnItemRateFlag = "ItemRateFlag";
                    blnItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "T");
             
                    if(blnItemRateFlag == "T")
                    {
                        ABM6_Item.Item objItem = new ABM6_Item.Item();
                        objItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                        txtRate.Text = objItem.PurchaseRate1__IM_PRate1.ToString();

                        UnitType = objItem.UnitName;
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set on the first run of the Activated handler and never cleared, so the setup there runs
        /// once for the life of the form.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Runs its setup on the first activation only, so columns, controls, combos and focus
        /// are set once and kept when the form gets focus again.
        /// </summary>
        private void frmPurchaseInventoryDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The start entry is logged before this guard, so every activation writes it, but
                // only the first activation reaches the end entry.
                if (blnFirstActivationDone) return;
                blnFirstActivationDone = true;

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();

                // For any SaveFlag other than New, the custmoreFlag setting, default "F", decides
                // the supplier picker's state. "T" locks the picker and focuses txtLrNo. Any other
                // value leaves the picker enabled and focused.
                string blnCustmerFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus(); //Focus to the Customer Name
                }
                else
                {
                    if (blnCustmerFlag == "T")
                    {                         
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();  
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();  //Focus to the Customer Name
                    }
                }

                // Both total boxes are made enabled, editable, bold and maroon. Only txtTotal is
                // also right-aligned.
                txtTotal.Enabled = true; txtTotal.ReadOnly = false; txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true; txtP.ReadOnly = false; txtP.ForeColor = System.Drawing.Color.Maroon;
               
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);                
              

                   txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                    txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();
                // This Focus call comes after the focus choices above, so cmbsales ends up focused
                // whichever branch ran.
                cmbsales.Focus();
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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
        /// Each change of the selected sales entry reloads the prefix and the next invoice number
        /// through Get_InvNo. Errors are reported here rather than in Get_InvNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            
                try
                {
                   Get_InvNo();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            
            }



        /// <summary>
        /// Reads the prefix from Text2 of the selected cmbsales item, asks ObjPurchaseDL for the
        /// next number under that prefix, then fetches the display invoice number for it. Writing
        /// txtInvNo fires txtInvNo_TextChanged first, so txtInvoiceNo is filled twice and txtBaleNo
        /// follows the new number. A cmbsales item must be selected, and Get_InvNo has no catch of
        /// its own, so errors go to the caller's handler.
        /// </summary>
        public void Get_InvNo()
        {
            string prefix = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();
            txtPrefix.Text = prefix;

            string invprefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(invprefix));

            int invNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invNo);           

        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
                
        }


    }
}
