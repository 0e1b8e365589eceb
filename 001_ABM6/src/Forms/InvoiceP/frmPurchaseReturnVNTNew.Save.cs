/*
 * Saves a purchase return and runs the entry-form events that feed that save. btnSave_Click checks
 * the account, the three dates, the invoice number and supplier, and rejects duplicates before
 * saving. It calls Set_DataObject to build ObjInvoice, then passes it with ObjreferenceMLst to
 * ObjPurchaseDL.Save_PurchaseReturn, whose result 9 means the bill number already exists. The
 * references grid DataGridView2 is filled by alstCustomer_SelIndexChanged, and
 * txtTotal_TextChanged writes the bill total into column 11 of rows 1 and 2. The shared flag
 * blnGridChanged decides whether a cell change reruns RcptPymtGridCalculate and copies the result
 * into txtRecAmt, so writers turn it off while they change many cells at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_reference;
using Weldano;
using ClassLibrary1;
using System.Reflection;

using ABM_6.MDI;
using ABM_6.Forms;
using ABM_6.Forms.InvoiceP;
using ABM_6.Forms.Invoice;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        #region Save Data
        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a message, focuses the
        /// offending control and returns with nothing saved. The save result is read as a code: 9
        /// means the bill number is taken, and any other positive value counts as success. New
        /// accepts any value above 0, while Edit requires a value above 1. Any exception from the
        /// checks, the data layer or the grid rebuild is caught at the end, shown and written to
        /// the exception log.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // The purchase return account is checked first, so with no account chosen none of
                // the later checks run.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long intRowAffected = 0;
                string ErrCode = "";
                // Validate_Date_License fills ErrCode with the text to show when it returns false,
                // so ErrCode is cleared before each of the three date checks.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ErrCode))
                {
                    MessageBox.Show(ErrCode, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // VALIDATION AGAINST DATE AND CHALLAN DATE 
                ErrCode = "";
                // The challan date and then the LR date get the same check, and each failure
                // focuses its own picker.
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrCode))
                {
                    MessageBox.Show(ErrCode, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                ErrCode = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ErrCode))
                {
                    MessageBox.Show(ErrCode, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                // VALIDATION AGAINST DATE

                List<ABM6_Invoice.Defination.Invoice> ObjIMLst = new List<ABM6_Invoice.Defination.Invoice>();


                // The empty check has to come before the integer conversion below, because
                // Convert.ToInt32 on empty or non-numeric text throws, and that would end in the
                // general catch instead of this message.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // VALIDATION AGAINST INVOICE ID START 

                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                bool isDuplicateRecord = false;
              
                // The lookup uses the prefix, suffix and number as typed, together with GvId. A
                // true result stops the save before Set_DataObject runs, so ObjInvoice is left
                // unchanged.
                isDuplicateRecord = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);
                
                if (isDuplicateRecord)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // ObjInvoice is rebuilt from the controls here, and the item count is then checked
                // on this fresh object, so a return with no item lines is never sent to the data
                // layer.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Only "New" and "Edit" save anything. Any other SaveFlag, such as "View", skips
                // both branches with intRowAffected still 0, yet the grid flag reset, Fill_ListBox
                // and the focus change below still run.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // A new record is saved with an empty WhereCondition, while the Edit branch
                    // sets "IM_Id=" plus the record id so the data layer can target the existing
                    // row.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    intRowAffected = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                   
                    
                    // 9 for duplicate
                    if (intRowAffected == 9)
                    {
                        // When the bill number is taken, the user is offered the next one. For
                        // example, if InvNo is 15, the prompt offers 16, and Yes writes 16 into
                        // txtInvNo and calls this handler again, which repeats every check
                        // including the duplicate lookup. Each further 9 result offers one more
                        // increment.
                        string strErrCode = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strErrCode = strErrCode + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        DialogResult d = MessageBox.Show(strErrCode, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // A YesNo box returns only Yes or No, so both cases return, and the
                        // success or failure block below is never reached for code 9.
                        switch (d)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // Code 9 would also pass this test, but it has already returned above. A
                    // successful New save clears the entry controls and keeps the form open for
                    // the next return.
                    if (intRowAffected > 0)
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
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId takes the id of the record being edited, and that same id forms the
                    // WhereCondition for the update.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();
                    intRowAffected = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                   
                   


                    // In Edit mode a taken bill number is only reported, with no offer to
                    // increment, because the number belongs to an existing record.
                    if (intRowAffected == 9)
                    {
                        string strErrCode = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strErrCode);
                        txtInvNo.Focus();
                        return;
                    }

                    // A result of exactly 1 fails this test and is reported as not updated. A
                    // successful edit clears the controls and closes the form.
                    if (intRowAffected > 1)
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

                // With the flag false, DataGridView2_CellValueChanged skips its recalculation, so
                // rebuilding the grids below does not rerun RcptPymtGridCalculate. It stays off
                // until txtTotal_TextChanged sets it true again in its over-received branch.
                blnGridChanged = false;
                // After any positive result, both grids lose their rows and columns and are
                // rebuilt by AddColumns and Set_DataGridView, so a saved line or reference cannot
                // be entered twice.
                if (intRowAffected > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();

                    AddColumns();
                    Set_DataGridView();
                }

                Fill_ListBox();
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                // The same handler is used in every event here: it builds one line with the form
                // name, method name, exception message and source, shows it, and writes it to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation only when the company INI key Common/CloseWindowProbing reads "T",
        /// which is also its default when the key is missing. Any answer other than an explicit No
        /// goes on to close the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Purchase Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {

                    }
                    else
                        return;
                }

                // Program.FormTypeFlag is set to "A" before the form closes.
                Program.FormTypeFlag = "A";
                this.Close();

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



      

        #region Entry Fields - New / Opening
        /// <summary>
        /// An empty box is treated as invoice number 0 when the display number is built, and
        /// non-numeric text throws into the catch. This event also fires when the save handler or
        /// cmbsales_SelectedIndexChanged writes a new number, so txtInvoiceNo and txtBaleNo always
        /// follow txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvNo.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Item
        /// <summary>
        /// Both key handlers pass their own text box by reference to the shared KeyPressValidation
        /// routine, which decides what happens to the typed key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Challan Detail

        /// <summary>
        /// The picker lists keyword group 11 in a 320 by 350 frmList placed just right of
        /// txtDeliveryAt. The dialog is modal, so the text is copied only after the user closes it,
        /// and it comes from the SelItem it returns.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "DeliveryAt";
                ObjList.intKeyNo = 11;
                List<Keyword> List = new List<Keyword>();
                List = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    items.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));

                }
                ObjList.Myitems = items;
                ObjList.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjList.Y_Axis = txtDeliveryAt.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;

                ObjList.ShowDialog();
                AmisysItem ai = ObjList.SelItem;
                txtDeliveryAt.Text = ai.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region OnEnter Events
        /// <summary>
        /// Selecting the whole value on entry means the first typed character replaces the old
        /// quantity instead of adding to it. The other Enter handlers below do the same for their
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        private void frmPurchaseReturnVNTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A carriage return from Enter is turned into a Tab keystroke, so Enter moves
                // focus to the next control in tab order.
                if (e.KeyChar == '\r') SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }


        /// <summary>
        /// Sets up the item popup before it opens: its position is offset from the gbWork group
        /// box, it gets the company object, and it is limited to the group chosen in cmbGroup.
        /// SearchFlag is read from the INI key Common/ItemFilter, which defaults to "false". If
        /// cmbGroup has no selection, the cast yields null and reading Value throws into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the chosen item and copies its first sale rate into txtRate only when that rate is
        /// nonzero, so an item with rate 0 keeps whatever rate was typed. Fill_ListBox runs whether
        /// or not an item was selected.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                    }
                }

                Fill_ListBox();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Activated fires each time the form regains focus, not only the first time it opens. So
        /// each return to the form reruns AddColumns, Clear_Controls and the unit combo setup, then
        /// applies the theme and the user rights.
        /// </summary>
        private void frmPurchaseReturnVNTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is "MTRS", so the unit defaults to metres each time the form is
                // activated.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // A new return starts at the supplier picker, and any other mode starts at the LR
                // number.
                if (SaveFlag == "New")
                    alstCustomer.Focus();
                else
                    txtLrNo.Focus();
                
               
                // txtTotal and txtP are forced editable and given a bold maroon Calibri 10 font,
                // which overrides whatever state the theme and rights calls above left them in.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

               
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
               txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

               txtTotal.TextAlign = HorizontalAlignment.Right;
              
                
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region OnEnter Events

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Keeps the grid's allocated amounts in line with the bill total, with empty boxes read as
        /// 0 and non-numeric text throwing into the catch. For example, with total 1000 and
        /// received 1500, every "P" reference row that has a column-11 amount gets "0" and is
        /// unticked while blnGridChanged is false, so no recalculation runs during the loop. The
        /// flag is then set true, and rows 1 and 2 get 1000, each write firing a recalculation.
        /// When received does not exceed total, only rows 1 and 2 are written.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double TTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double TRecAmount = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    TRecAmount = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (TRecAmount > TTotal)
                {
                    if (TRecAmount > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // The loop starts at index 1 and stops before the last row, so row 0
                            // and the final row are never cleared.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = TTotal.ToString();
                            DataGridView2[11, 2].Value = TTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TTotal.ToString();
                        DataGridView2[11, 2].Value = TTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking the purchase return account loads its details, and its first contact person
        /// field becomes the invoice prefix. The variable named suffix holds that prefix, which
        /// GetInvNo uses to return the next number. Writing txtInvNo fires txtInvNo_TextChanged,
        /// which already sets txtInvoiceNo, so the last line sets the same value a second time. If
        /// nothing is selected, the cast fails and throws into the catch.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail Ad = new AccountDetail();
                Ad = ObjPurchaseDL.Read(SalId);
                txtPrefix.Text = Ad.ContactPerson1__AD_CtPerson1;
                string suffix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(suffix));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key that reaches KeyDown opens the group 11 keyword list, sized to the text box's
        /// width and placed relative to gbWork. Letter keys A to Z, key values 65 to 90, also seed
        /// the list's search text with the key name, so pressing D starts it at "D".
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "DeliveryAt";
                ObjList.Text = "Delivery At";
                ObjList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    ObjList.InputText = e.KeyCode.ToString();
                List<Keyword> List = new List<Keyword>();
                List = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    items.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));

                }
                ObjList.Myitems = items;
                ObjList.X_Axis = gbWork.Location.X + 650;
                ObjList.Y_Axis = gbWork.Location.Y + 70;
                ObjList.W_Width = txtDeliveryAt.Width;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                AmisysItem ai = ObjList.SelItem;
                txtDeliveryAt.Text = ai.Text;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        #endregion

        private void label19_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true, so bulk writers can turn it off and
        /// change many cells without a recalculation after each one. After RcptPymtGridCalculate
        /// updates the grid, the last row's column 11 is copied into txtRecAmt as the received
        /// amount.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Editing is switched for the whole grid each time a cell is entered. Rows 0, 1 and 2 and
        /// the last row are always read-only, and in other rows only columns above 10 are editable,
        /// except the last column. For example, with 13 columns, row 3 column 11 is editable, while
        /// column 12 or column 5 is not.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var currentCell = this.DataGridView2.CurrentCell;
                int RowCount = DataGridView2.Rows.Count;
                int ColIndex = currentCell.ColumnIndex;
                int RowIndex = currentCell.RowIndex;
                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == RowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    if (ColIndex > 10 && ColIndex != DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = false;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
                    }
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A positive SelId loads the supplier's account, then fills agent, transport and city, and
        /// loads its pending "P" references into a grid that Set_DataGridView has reset first. Each
        /// reference becomes a pink row with a "P" marker and an unticked checkbox in column 1.
        /// Columns 2, 3, 4, 6, 8, 9 and 10 hold its id, type, number, date, amount, total received
        /// and amount pending, and columns 5 and 7 are left blank. The bill total is then written
        /// into rows 1 and 2 even when no supplier is selected.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string sAccount = alstCustomer.SelText;
                long sAccountId = alstCustomer.SelId;
                if (sAccountId > 0)
                {
                    ABM6_Account.Account ma = new ABM6_Account.Account();
                    ma = Program.ObjAccountDL.ReadAccountNew(sAccountId);
                    alstAgent.SelId = int.Parse(ma.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ma.AccDetails.AgentName1;
                    alstTransport.SelText = ma.AccDetails.TransportName.ToString();
                    alstTransport.SelId = int.Parse(ma.AccDetails.TransportId__AD_TransportId.ToString());
                    txtCity.Text = ma.AccDetails.City__AD_City;
                    List<referenceM> ObjLstreferenceM = new List<referenceM>();
                    referenceM objreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjLstreferenceM = objreferenceM.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "P", "", "");
                    int i = ObjLstreferenceM.Count;
                    Set_DataGridView();
                    for (int j = 0; j < i; j++)
                    {
                        int RowCount = DataGridView2.Rows.Count - 1;
                        // Inserting at Rows.Count minus 1 keeps the existing last row at the
                        // bottom. With 4 rows, the new row takes index 3 and the old last row
                        // moves to index 4.
                        DataGridView2.Rows.Insert(RowCount, 1);
                        DataGridView2[0, RowCount].Value = "P";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[RowCount].Cells[1] = chk;
                        DataGridView2[1, RowCount].Value = false;
                        DataGridView2[2, RowCount].Value = ObjLstreferenceM[j].Id__R_Id;
                        DataGridView2[3, RowCount].Value = ObjLstreferenceM[j].Type__R_Type;
                        DataGridView2[4, RowCount].Value = ObjLstreferenceM[j].No__R_No;
                        DataGridView2[5, RowCount].Value = "";
                        DataGridView2[6, RowCount].Value = ObjLstreferenceM[j].Date__R_Date;
                        DataGridView2[7, RowCount].Value = "";
                        DataGridView2[8, RowCount].Value = ObjLstreferenceM[j].Amount__R_Amt;
                        DataGridView2[9, RowCount].Value = ObjLstreferenceM[j].TotalAmountRcvd;
                        DataGridView2[10, RowCount].Value = ObjLstreferenceM[j].AmountPending;
                        DataGridView2.Rows[RowCount].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
                double TTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = TTotal.ToString();
                    DataGridView2[11, 2].Value = TTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
