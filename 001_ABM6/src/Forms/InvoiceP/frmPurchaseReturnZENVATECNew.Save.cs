/*
 * Handles saving, cancelling and in-grid editing for a purchase return form, along with the pick
 * lists and text-box helpers around it. btnSave_Click checks the sales account, three dates, the
 * invoice number and whether that number is already used. It then builds ObjInvoice through
 * Set_DataObject and saves it as a new record or as an edit, depending on SaveFlag, and it calls
 * itself again when the user accepts the next bill number. The shared blnGridChanged flag gates
 * the grid recalculation handlers. Those handlers copy two cells of the last grid row into txtP
 * and txtTotal, and txtTotal_TextChanged then pushes that total into DataGridView2. Most handlers
 * catch their own exceptions, show them and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ABM_6.MDI;
using ClassLibrary1;
using ABM6_reference;
using ABM6_Account;
using LorraTor;

using System.Reflection;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        /// <summary>
        /// Saves the purchase return shown on the form. It runs a chain of checks that each return
        /// early with a message and move focus to the offending control. It then hands ObjInvoice
        /// and ObjreferenceMLst to Save_PurchaseReturn, whose response decides the outcome: 9 means
        /// the bill number is already taken, and other positive values mean it saved. After a save
        /// with a positive response, both grids are rebuilt from scratch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, so the log shows whether the save ran as "New"
                // or "Edit".
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // A purchase return account must be chosen in cmbsales before anything else is
                // checked; an empty selection stops the save at once.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                long lngResp = 0;
                string strDateMessage = "";

                #region Validate Range of Bill Date
                // Each date goes through Validate_Date_License, which fills strDateMessage by ref
                // with the text to show when the date is rejected. The checks run in a fixed
                // order, bill date, challan date, then LR date, and the first failure focuses its
                // own picker.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strDateMessage) == false)
                {
                    MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                //-------------------------------
                //---Validate Range of Challan Date
                strDateMessage = "";
                // strDateMessage is cleared just above so the challan check starts from empty text
                // rather than the bill-date message.
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strDateMessage) == false)
                {
                    MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                //--------------------------
                //Validate Range of Lr Date
                strDateMessage = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strDateMessage) == false)
                {
                    MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                //-------------------------------------
                #endregion
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // An empty invoice number stops the save here, before the number is parsed to an
                // int.
                if (this.txtInvNo.Text == "")
                {

                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    this.txtInvNo.Focus();
                    return;
                }

                // Convert.ToInt32 throws on non-numeric text such as "12A"; the outer catch then
                // shows and logs the error. The parsed value is kept in no and used later to build
                // the duplicate-number prompt.
                int no = System.Convert.ToInt32(this.txtInvNo.Text.ToString());

                // Looks up whether the prefix, suffix and number combination, together with GvId,
                // already exists. This runs before Set_DataObject, so a clash stops the save
                // before the data object is built.
                Boolean blnFlag = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), int.Parse(this.txtInvNo.Text.ToString()), this.GvId);





                if (blnFlag == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }
                // Set_DataObject runs before the item check, so the count tested is whatever item
                // list it leaves in ObjInvoice; an empty list blocks the save and sends focus to
                // cmbGroup.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // SaveFlag selects the branch. Any value other than "New" or "Edit" skips both, so
                // nothing is saved and lngResp stays 0.
                if (SaveFlag == "New")
                {
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }
                    // A new record is sent with an empty WhereCondition, unlike the edit branch,
                    // which targets an existing IM_Id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngResp = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // Response 9 is tested before the general positive test because 9 is itself
                    // positive and would otherwise count as a success.
                    if (lngResp == 9) //Duplicate Bill No Found. 
                    {
                        string msg1 = "Bill No " + no.ToString() + "   Already Exists " + Environment.NewLine;


                        // For example, with no = 15 the prompt reads "Bill No 15 Already Exists"
                        // and offers to go from 15 to 16.
                        msg1 = msg1 + " Do you want to incerement bill no from " + no.ToString() + " to " + (no + 1) + " ???";

                        DialogResult d = MessageBox.Show(msg1,
                                "Question",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (d)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:

                                // Setting the text fires txtInvNo_TextChanged, which refreshes
                                // txtInvoiceNo and txtBaleNo. The handler then re-enters itself
                                // from the top, so every validation runs again with 16. If 16 also
                                // comes back as 9, the user is asked about 17, and so on.
                                txtInvNo.Text = (no + 1).ToString();
                                btnSave_Click(sender, e);

                                return;
                        }
                    }
                    // Any positive response other than 9 counts as saved here, and the form is
                    // cleared for the next entry.
                    if (lngResp > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        this.Clear_Controls();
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
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }
                    // ItemId keeps the id of the record being edited; it is read from ObjInvoice
                    // after the Set_DataObject call above.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";

                    // The update targets the stored row by its id; with Id__IM_Id = 42 the
                    // condition becomes "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs a second time after SaveFlag and WhereCondition have
                    // been set on ObjInvoice, just before the object is passed to
                    // Save_PurchaseReturn.
                    Set_DataObject();
                    lngResp = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // In edit mode a duplicate bill number is only reported; there is no offer to
                    // increment it as in the new branch.
                    if (lngResp == 9) //Duplicate Bill No Found. 
                    {
                        string msg1 = "Bill No " + no.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg1);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (lngResp > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        this.Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Cleared so the grid recalculation handlers stay idle while the grids are rebuilt
                // below.
                blnGridChanged = false;
                // This runs for any positive response, so the columns are recreated by AddColumns
                // and then filled again by Set_DataGridView.
                if (lngResp > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The CloseWindowProbing setting comes from the company INI file under "Common".
                // When the key is absent it defaults to "T", so the user is asked to confirm
                // closing.
                string flgcmbCloseWindowFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (flgcmbCloseWindowFlag == "T")
                {
                    DialogResult dResult = MessageBox.Show("Do You want to Close the Purchase Return ",
                                             " ",
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dResult == DialogResult.No)
                    {
                        return;
                    }

                }
                // FormTypeFlag is set to "A" before the form closes, whichever SaveFlag mode it
                // was in.
                Program.FormTypeFlag = "A";
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Keeps the displayed invoice number and the bale number in step with the typed number.
        /// Empty text is passed as 0, while non-numeric text throws and is reported by the catch.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                int invoiceno = 0;
                if (txtInvNo.Text.Length > 0)
                    invoiceno = Convert.ToInt32(txtInvNo.Text);
                // GetInvoiceNumber turns the plain number into the text shown in txtInvoiceNo; the
                // same call is made from cmbsales_SelectedIndexChanged.
                this.txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invoiceno);

                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the item grid when the current cell moves, but only while blnGridChanged is
        /// true, so programmatic changes made with the flag cleared do not trigger it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // The last row is read at index Rows.Count - 1; with 5 rows that is index 4,
                    // the row CellEnter always keeps read-only. Writing txtTotal fires
                    // txtTotal_TextChanged, which carries the new total into DataGridView2.
                    int iRow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same recalculation as CurrentCellChanged after a cell edit, so editable cells
        /// in columns 3 and 34 update txtP and txtTotal at once.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int iRow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a row the user deletes may go. Nothing can be deleted while Flag is "E",
        /// and only rows whose column 10 holds "I" are deletable. Every refused row is cancelled
        /// and made visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long cntRow = dataGridView1.Rows.Count;

                string delFlg = "";

                int intcnt = e.Row.Index;
                // Column 10 marks the row kind; for example, a row with "I" there is deleted,
                // while any other value leaves the row in place.
                if (dataGridView1[10, intcnt].Value.ToString() == "I")
                {
                    delFlg = "T";
                }
                if (delFlg == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the same event arguments. The item name
                    // logged afterwards comes from whatever cell is current at that point.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Once the grid has removed a row, Fill_SequenceNo renumbers the remaining rows so the
        /// sequence has no gaps.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {

                Fill_SequenceNo();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the pieces box is delegated to KeyPressValidation, the same routine
        /// txtRate uses; the text box is passed by ref.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a pick list of the keyword entries stored under key number 11. Each entry is
        /// wrapped as an AmisysItem of its value text and group number, and the chosen item's text
        /// is copied into txtDeliveryAt once the dialog closes.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                frmList objList = new frmList();
                objList.strKeyCode = "DeliveryAt";
                objList.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitemDelivery = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitemDelivery.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue.ToString(), lstKeyword[i].GrpNo__Z_GrpNo));


                }
                objList.Myitems = myitemDelivery;
                // The list is placed just to the right of txtDeliveryAt, with a fixed 320 by 350
                // size.
                objList.X_Axis = txtDeliveryAt.Location.X + 20;
                objList.Y_Axis = txtDeliveryAt.Location.Y;
                objList.W_Width = 320;
                objList.H_Height = 350;

                objList.ShowDialog();

                objItem = objList.SelItem;
                txtDeliveryAt.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry lets the next keystroke replace the old value instead
        /// of appending to it; the other Enter handlers below do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter; it is turned into a Tab so Enter moves focus to the next
                // control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Prepares the item list control before it opens. It is positioned relative to gbWork and
        /// restricted to the group chosen in cmbGroup. With no group selected, SelectedItem is null
        /// and the cast fails into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // ItemFilter from the company INI sets the search mode, and it is "false" when the
                // key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows editing only in columns 3 and 34, and never in the last row or in rows whose
        /// column 10 is "I". For example, column 3 of row 0 is editable when column 10 holds "X",
        /// but read-only when it holds "I". The whole grid's ReadOnly flag is switched on each cell
        /// entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ch = this.dataGridView1.CurrentCell;
                int cntRow = dataGridView1.Rows.Count;

                int ColIndex = ch.ColumnIndex;
                int RowIndex = ch.RowIndex;

                if ((ColIndex != 3 && ColIndex != 34) || (RowIndex == cntRow - 1) || dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;

                    return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// When an item is picked (SelId above 0), its stored first sale rate is copied into
        /// txtRate. A zero rate leaves whatever rate is already typed.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item obj = new ABM6_Item.Item();

                    obj = Program.ObjItemDL.ReadItem((long.Parse(alstItem.SelId.ToString())));
                    if (obj.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = obj.SaleRate1__IM_SRate1.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private bool blnActivatedOnce = false;

        /// <summary>
        /// This runs on the first activation only, so returning to the form from a pick list or
        /// another window keeps what is entered.
        /// </summary>
        private void frmPurchaseReturnZENVATECNew_Activated(object sender, EventArgs e)
        {
            if (blnActivatedOnce) return;
            blnActivatedOnce = true;
            try
            {
                // The setup below runs in order. Theme and user rights are applied first, then the
                // grid columns are added before Clear_Controls resets the form.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");



                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is "MTRS", so the unit starts as meters.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                // A new return starts at the supplier list, while an existing one opens at the LR
                // number.
                if (SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // txtTotal and txtP are left enabled and editable, and are styled in bold maroon
                // Calibri so the totals stand out.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false; ;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reconciles DataGridView2 with a new total. Empty text in either box counts as 0. When
        /// the received amount exceeds the total, every row after the first whose column 0 is "P"
        /// has column 11 reset to "0" and its column 1 check cleared. The total is then written to
        /// rows 1 and 2.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double TotalAmt = 0.0;

                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalAmt = System.Convert.ToDouble(txtTotal.Text.ToString());
                }

                double RecAmt = 0.0;

                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = System.Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // For example, a total of 500 with 800 received clears the "P" rows and writes
                // "500" to rows 1 and 2. A total of 800 with 500 received, or equal amounts, only
                // writes "800" to rows 1 and 2.
                if (RecAmt > TotalAmt)
                {
                    if (RecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // The flag is cleared while the "P" rows are reset and set back to
                            // true before rows 1 and 2 are written.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the final row are never reset.
                            for (int intCnt = 1; intCnt < DataGridView2.Rows.Count - 1; intCnt++)
                            {
                                if (DataGridView2[0, intCnt].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, intCnt].Value != null && DataGridView2[11, intCnt].Value.ToString() != "")
                                    {
                                        DataGridView2[11, intCnt].Value = "0";
                                        DataGridView2[1, intCnt].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = TotalAmt.ToString();
                            DataGridView2[11, 2].Value = TotalAmt.ToString();
                        }
                    }

                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalAmt.ToString();
                        DataGridView2[11, 2].Value = TotalAmt.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a purchase return account fills the prefix from the account's
        /// ContactPerson1__AD_CtPerson1 field. GetInvNo then supplies the next number for that
        /// prefix, and the displayed invoice number is built from it.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int accNo = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());                
                AccountDetail obj = new AccountDetail();
                obj = ObjPurchaseDL.Read(accNo);
                txtPrefix.Text = obj.ContactPerson1__AD_CtPerson1;
                var account = txtPrefix.Text;
                // Setting txtInvNo here also fires txtInvNo_TextChanged, which sets txtInvoiceNo
                // and txtBaleNo before the explicit update below.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(account));

                int no = System.Convert.ToInt32(this.txtInvNo.Text.ToString());
                this.txtInvoiceNo.Text= ObjPurchaseDL.GetInvoiceNumber(no);
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the delivery box opens the same keyword-11 pick list as the button.
        /// Letter keys A to Z (KeyValue 65 to 90) are passed on as starting input, so pressing "M"
        /// opens the list with "M" already typed.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objItem;
                frmList objList = new frmList();
                objList.strKeyCode = "DeliveryAt";
                objList.Text = "Delivery At";
                objList.intKeyNo = 11;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitemDelivery = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitemDelivery.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue.ToString(), lstKeyword[i].GrpNo__Z_GrpNo));


                }
                objList.Myitems = myitemDelivery;
                // This list is positioned relative to gbWork and takes the width of txtDeliveryAt,
                // unlike the button's fixed 320 width.
                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 70;
                objList.W_Width = txtDeliveryAt.Width;
                objList.H_Height = 350;

                objList.ShowDialog();

                objItem = objList.SelItem;
                txtDeliveryAt.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }
    }
}
