/*
 * Saves a new or edited purchase invoice from the form and handles the smaller input, grid and
 * lookup events around it. btnSave_Click checks the dates, required fields and duplicates, then
 * lets Set_DataObject fill ObjInvoice and passes it to ObjPurchaseDL.Save. The number Save returns
 * decides whether the save succeeded, failed, or hit an existing invoice number. The grid handlers
 * share the blnGridChanged flag, which is cleared after each save attempt: only while it is set
 * does a cell change rerun InvoiceGridCalculate and copy values from the last grid row into txtP
 * and txtTotal. Lookup buttons and key handlers fill text boxes from keyword lists shown in a
 * frmList dialog, and the Enter key is turned into Tab for moving between fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using ABM6_Invoice;
using IxveRix;
using LorraTor;
using ABM6_Reference;
using ABM6_Voucher;
using SyncModels;
using Weldano;

using System.Reflection;
using ClassLibrary1;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        /// <summary>
        /// Runs the whole save. Each check below shows a warning, moves focus to the control at
        /// fault and returns, so nothing is written until every check has passed. The order
        /// matters: the duplicate checks use the typed values and the id already held in
        /// ObjInvoice, before Set_DataObject rebuilds ObjInvoice. The item-count and amount checks
        /// read ObjInvoice only after it has been built.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, because that value picks the New or Edit
                // branch further down.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Holds what ObjPurchaseDL.Save returns. If SaveFlag is neither New nor Edit, no
                // branch runs and it stays 0, so the grid is not rebuilt later, although the next
                // invoice number is still fetched.
                long N_VchNo = 0;


                // Date Validation 
                string ErrorMessage = "";
                // The same license date check runs on the invoice date, the challan date and the
                // LR date in turn. ErrorMessage is reset before each call, so each check starts
                // from an empty message and only its own text is shown.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                ErrorMessage = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                ErrorMessage = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> LstVoucher = new List<ABM6_Invoice.Defination.Invoice>();
                // Only an empty invoice number is caught here. Non-numeric text passes this check,
                // and Convert.ToInt32 below then throws, which ends up in the catch block as an
                // error message.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // An empty SelText means no supplier has been picked in the list.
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


                // The supplier id, the supplier's bill number, the current ObjInvoice id and the
                // numeric invoice number are captured once here. Both duplicate checks and the
                // retry message use them.
                long N_CustAccId = alstCustomer.SelId;
                string S_Supplierbill = txtPurchaseInvNo.Text.ToString();
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // The value parsed here is also the one shown in the retry prompt and increased by
                // one if the user agrees, so it must be read before Save is called.
                int i_InvoiceNumber = Convert.ToInt32(txtInvNo.Text.ToString());

                //Check Duplicate based on Invoice Number
                Boolean b_DupRec_InvNum=ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), i_InvoiceNumber, GvId);
                // IsDuplicateInvoiceNum_Record is given the prefix, the suffix, the numeric
                // invoice number and GvId. A match stops the save and focuses txtInvNo.
                if (b_DupRec_InvNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                // The second duplicate check is keyed on the supplier account, the supplier's bill
                // number, the prefix and ItemId, which was just taken from the current ObjInvoice
                // id. A match stops the save and focuses txtPurchaseInvNo.
                Boolean b_DupRec = ObjPurchaseDL.IsDuplicate_Record(N_CustAccId, S_Supplierbill, txtPrefix.Text.ToString(), ItemId);
                if (b_DupRec)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject copies the form and grid into ObjInvoice and reports failure
                // through blnSetDataFailed. This method then returns without a message of its own.
                Set_DataObject();
                if (blnSetDataFailed) return;

                // An invoice with no detail lines is refused, and focus goes to the item group box
                // where entry starts.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A bill amount of zero or below stops the save here.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }


                // The received amount may equal the bill amount but not exceed it. For example, a
                // bill of 1000 with 1000 received passes, while a bill of 1000 with 1200 received
                // is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //Save Here
                if (SaveFlag == "New")
                {
                    // New mode sends an empty WhereCondition. The Edit branch below sends a
                    // condition that names the record by its IM_Id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    N_VchNo = ObjPurchaseDL.Save(ObjInvoice);
                    // A result of 9 is handled as "bill number already exists". On Yes, txtInvNo
                    // is increased by one and btnSave_Click is called again, so every check and
                    // the save run again with the new number: 57 becomes 58, and another clash
                    // offers 59. Both answers return, so this outer call never reaches the steps
                    // below.
                    if (N_VchNo == 9)
                    {
                        string str;
                        str = "Bill No " + i_InvoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;
                        str = str + " Do you want to incerement bill no from " + i_InvoiceNumber.ToString() + " to " + ((int.Parse(i_InvoiceNumber.ToString())) + 1).ToString() + " ???";
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = ((int.Parse(i_InvoiceNumber.ToString())) + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // In New mode any positive result other than the 9 handled above counts as
                    // saved. The controls are cleared for the next entry, while the form stays
                    // open.
                    if (N_VchNo > 0)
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
                    // In Edit mode, SaveFlag and WhereCondition are set on ObjInvoice and then
                    // Set_DataObject runs a second time, so the object is rebuilt after those
                    // settings are in place and before Save is called.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // For a record with id 42, the condition sent is IM_Id=42.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    if (blnSetDataFailed) return;

                    N_VchNo = ObjPurchaseDL.Save(ObjInvoice);

                    // In Edit mode a clash on the bill number only shows a message and focuses
                    // txtInvNo. No increment is offered.
                    if (N_VchNo == 9)
                    {
                        string str;
                        str = "Bill No " + i_InvoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }

                    // This branch treats only a result above 1 as updated, so a result of 1 is
                    // reported as not updated. On success, the controls are cleared and the form
                    // is closed.
                    if (N_VchNo > 1)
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
                int i_LastInvoiceNo;
                i_LastInvoiceNo = 0;
                // Get Bill No and set in txtInvno 
                i_LastInvoiceNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                // This runs after either branch, including a failed save. It puts the next number
                // for the current prefix into txtInvNo; when that changes the text, the box's
                // TextChanged event is raised.
                txtInvNo.Text = i_LastInvoiceNo.ToString();

                // Clearing the flag stops the grid's CurrentCellChanged and CellValueChanged
                // handlers from recalculating while the rows and columns are dropped and rebuilt
                // just below.
                blnGridChanged = false;

                // Only a positive result rebuilds the grid: all rows and columns are removed and
                // AddColumns recreates the column layout from scratch.
                if (N_VchNo > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                long saveResult = N_VchNo;

                //Direct Close
                if (DirectFlag == "T")
                {
                    // A DirectFlag of T closes the form after the save attempt, whatever Save
                    // returned. The early returns above skip this step.
                    Close();
                }

                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // Any exception in the save path, such as a failed number conversion, is shown to
                // the user and written to the exception log. It is not rethrown.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks for confirmation only when CloseWindowProbing in the Common section of the company
        /// INI is T. T is also the default when the key is missing. Answering No leaves the form
        /// open.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {

            try
            {
                string S_CloseWindow = "";
                S_CloseWindow = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (S_CloseWindow == "T")
                {
                    DialogResult myValue;
                    myValue = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (myValue)
                    {
                        case System.Windows.Forms.DialogResult.No:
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //InvNo

        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int i;
                i = 0;
                // An empty box is treated as number 0, and non-numeric text throws into the catch.
                // The number is turned into the displayed invoice number by GetInvoiceNumber,
                // while txtBaleNo copies the raw text.
                if (txtInvNo.Text.Length>0)
                {
                    i = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(i);

                txtBaleNo.Text = txtInvNo.Text;

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ignores a selection whose id is not positive. When ItemRateFlag under PurchaseInvoiceNew
        /// is T (the default is F), the item is read, its first purchase rate goes into txtRate
        /// unless it is zero, and UnitType takes the item's unit name. Otherwise the piece and
        /// meter quantities are reset to 0 and the rate is left as it is.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId <= 0)
                {
                    return;
                }

                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F") == "T")
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    // A zero stored rate leaves whatever rate is already in txtRate, so a rate
                    // typed earlier is not wiped.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Grid View 
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Recalculation happens only while blnGridChanged is set. InvoiceGridCalculate
                // updates the grid in place, and the last row is then read as the totals row:
                // column 28 goes to txtP and column 35 to txtTotal. With no rows, the index
                // becomes -1 and the read throws into the catch.
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");

                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A double-click sets btnAdd's caption to Edit and copies the clicked row's values back
        /// into the entry controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // This is the same recalculation as in CurrentCellChanged, so the totals
                    // follow both moving between cells and editing a value.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletion is blocked while Flag is E, with a warning. Otherwise a row is removed only
        /// when its column 10 holds I: Delete_RowFrom_ItemGridView is called and the current cell's
        /// text is logged. Any other value cancels silently. Setting e.Cancel together with Visible
        /// true keeps the row on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long count = 0;
                count = dataGridView1.Rows.Count;

                String IM_AccPosted;
                IM_AccPosted = "";
                // The row being deleted is taken from e.Row.
                int curRow = e.Row.Index;

                if (dataGridView1[10, curRow].Value.ToString() == "I")     //AccPosted " SalesBill =I "
                {
                    IM_AccPosted = "T";
                }

                if (IM_AccPosted == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fill_SequenceNo runs after each deletion the user completes, once the grid already lacks
        /// the removed row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        #region KeyPress

        /// <summary>
        /// Key presses in the piece box go through the shared KeyPressValidation, which receives
        /// the box by ref together with the event args. txtRate uses the same routine.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



        /// <summary>
        /// Builds the transport picker from keyword group 12. Each Keyword becomes an AmisysItem
        /// made of its KeyValue and GrpNo. The dialog opens 20 pixels to the right of txtTransport,
        /// at 320 by 350. After the modal dialog closes, the text of SelItem replaces the box's
        /// contents.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem strItem2;

                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.intKeyNo = 12;

                List<Weldano.AmisysItem> objtblTempLstItems1 = new List<Weldano.AmisysItem>();

                // Show All KeysWords
                List<ABM6_Item.Keyword> objtblTempLstItems11 = new List<ABM6_Item.Keyword>();
                // The keyword list is read again on every click, so newly added keywords show up
                // without reopening the form.
                objtblTempLstItems11 = Program.ObjKeywordDL.FillList(12);

                int i;
                for (i = 0; i < objtblTempLstItems11.Count; i++)
                {
                    objtblTempLstItems1.Add(new Weldano.AmisysItem(objtblTempLstItems11[i].KeyValue__Z_KeyValue, objtblTempLstItems11[i].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = objtblTempLstItems1;

                objfrmList.X_Axis = txtTransport.Location.X + 20;
                objfrmList.Y_Axis = txtTransport.Location.Y;

                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                objfrmList.ShowDialog();

                strItem2 = objfrmList.SelItem;

                txtTransport.Text = strItem2.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works the same way as the transport picker, but uses keyword group 11 and places the
        /// list beside txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem strItem1;

                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;

                List<Weldano.AmisysItem> objtblTempLstItems1 = new List<Weldano.AmisysItem>();

                // Show All KeysWords
                List<ABM6_Item.Keyword> objtblTempLstItems11 = new List<ABM6_Item.Keyword>();
                objtblTempLstItems11 = Program.ObjKeywordDL.FillList(11);

                int i;
                for (i = 0; i < objtblTempLstItems11.Count; i++)
                {
                    objtblTempLstItems1.Add(new Weldano.AmisysItem(objtblTempLstItems11[i].KeyValue__Z_KeyValue, objtblTempLstItems11[i].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = objtblTempLstItems1;

                objfrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                objfrmList.Y_Axis = txtDeliveryAt.Location.Y;

                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                objfrmList.ShowDialog();

                strItem1 = objfrmList.SelItem;

                txtDeliveryAt.Text = strItem1.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Txt Enter Event
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Entering the box selects all its text so that typing replaces the old value.
                // txtRate, txtLrNo and txtMeterQty do the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseNewVAT_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Enter in the form sends a Tab, so the user moves from field to field
                // with Enter. alstCustomer has its own handler that does the same.
                if (e.KeyChar == (System.Convert.ToChar(Keys.Enter)))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (System.Convert.ToChar(Keys.Enter)))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item list before it opens. It is positioned relative to gbWork, limited to
        /// the group chosen in cmbGroup, and given the ItemFilter setting from the Common section
        /// (default false) as its search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;

                // cmbGroup must have an AmisysItem selected. With nothing selected, reading Value
                // fails and the error is reported by the catch.
                alstItem.GrpNo=((AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");



            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether the grid can be typed in by switching ReadOnly for the whole grid each
        /// time a cell is entered. Only columns 34 and 3 can be edited, never on the last (totals)
        /// row and not on rows whose column 10 holds I. For example, entering column 3 of the
        /// second of five rows, with column 10 not I, makes the grid editable; entering column 5
        /// anywhere locks it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cellCurrent = this.dataGridView1.CurrentCell as DataGridViewCell;
                int rowCnt;
                rowCnt = dataGridView1.Rows.Count;

                int columnIndex = cellCurrent.ColumnIndex;
                int rowIndex = cellCurrent.RowIndex;


                // Because ReadOnly applies to the whole grid, the value set for the cell just
                // entered holds until the next cell is entered.
                if (columnIndex == 34 || columnIndex == 3)
                {
                    //Total row
                    if (rowIndex == rowCnt - 1)
                    {
                        this.dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        // " SalesBill =I "
                        if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")     
                        {
                            this.dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            this.dataGridView1.ReadOnly = false;
                        }

                    }
                    
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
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
        /// Opens the transport picker on each key down in the box and keeps the previous text in
        /// strTransportFlag. A letter key (key values 65 to 90) is passed as the dialog's starting
        /// InputText, and Return sets EnterKeyPressed. Unlike the button, the list is placed
        /// relative to gbWork.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTransportFlag;
                AmisysItem strItem1;

                strTransportFlag = txtTransport.Text.ToString();

                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                List<Weldano.AmisysItem> objtblTempLstItems1 = new List<Weldano.AmisysItem>();

                List<ABM6_Item.Keyword> objtblTempLstItems11 = new List<ABM6_Item.Keyword>();
                objtblTempLstItems11 = Program.ObjKeywordDL.FillList(12);

                int i;
                for (i = 0; i < objtblTempLstItems11.Count; i++)
                {
                    objtblTempLstItems1.Add(new Weldano.AmisysItem(objtblTempLstItems11[i].KeyValue__Z_KeyValue, objtblTempLstItems11[i].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = objtblTempLstItems1;

                objfrmList.X_Axis = this.gbWork.Location.X + 650;
                objfrmList.Y_Axis = this.gbWork.Location.Y + 15;

                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                strItem1 = objfrmList.SelItem;

                // After the dialog, the chosen text is written and a Tab is queued. If the result
                // is empty, the text from before the key press is put back, so closing the picker
                // without a choice keeps the old transport name.
                txtTransport.Text = strItem1.Text;
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransportFlag.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Activated
        private void frmPurchaseNewVAT_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // ApplyTheme
                AmiTheme2016.ApplyTheme(this);

                //Rights Set
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // CancelButton
                this.CancelButton = this.btnCancel;

                // Activated runs every time the form regains focus, not only the first time, so
                // the columns are rebuilt and the controls cleared on each activation after the
                // theme and the user rights have been applied.
                AddColumns();

                Clear_Controls();

                // custmoreFlag under PurchaseInvoiceNew (default F) matters only outside New mode.
                // T disables the supplier list and starts at txtLrNo; any other value keeps the
                // list enabled and focuses it.
                string S_custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                //Focus to PartyCode
                if (SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    if (S_custmoreFlag == "T")
                    {
                        this.alstCustomer.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstCustomer.Enabled = true; 
                        this.alstCustomer.Focus();
                    }
                }

                //Grid Total Board
                this.txtTotal.Enabled = true;
                // The two total boxes are kept enabled and writable and are shown in maroon bold
                // Calibri 10, with txtTotal right-aligned.
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;

                //6.2.182
                txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The print preview check box is filled last, after the controls have been
                // cleared.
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

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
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


    }

}
