/*
 * Saves a purchase inventory invoice and handles the entry and grid events around it on the form.
 * btnSave_Click checks dates, invoice numbers and the supplier, then fills ObjInvoice through
 * Set_DataObject and passes it to ObjPurchaseDL.Save_Inventory with SaveFlag "New" or "Edit". The
 * returned value decides the outcome: 9 is treated as a bill number that already exists, and any
 * other positive value as a save. Get_InvNo then fetches the next number for the series selected
 * in cmbsales. The grid events recalculate totals only while blnGridChanged is true. The totals
 * are copied from the grid's last row into txtP and txtTotal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Diagnostics;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using ABM6_Item;
using ClassLibrary1;
using MySql.Data.MySqlClient; 


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryNew : Form
    {
        #region Save Record
        /// <summary>
        /// Runs all checks in a fixed order and stops at the first failure, with a warning and
        /// focus on the field at fault. Only then does it build and save the invoice. A SaveFlag
        /// other than "New" or "Edit", such as "View", skips both save branches. InvId then stays
        /// 0, so Get_InvNo still runs, the grid is not cleared, and no success or failure message
        /// is shown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start of each save attempt is logged with the current SaveFlag. This
                // includes the nested attempt started when a bill number is incremented.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Stays 0 unless a save branch runs. The code after the branches reads it to
                // decide whether to clear the grid.
                long InvId = 0;
                String ErrMsg = "";
                // ErrMsg is passed by ref and filled on failure. It is reset before each of the
                // three date checks so that an earlier message cannot carry over to the next date.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrMsg) == false)
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrMsg) == false)
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrMsg) == false)
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // Only an empty number is caught here. Text that is not numeric passes this check,
                // and the Convert.ToInt32 call below then throws into the catch block.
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
                    MessageBox.Show("Please Enter Purchase Invoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                long Customer_Id = alstCustomer.SelId;
                String PurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                // Taken from ObjInvoice before Set_DataObject runs, so in Edit mode it holds the
                // id of the record that was loaded for editing.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Throws FormatException for non-numeric text and OverflowException for numbers
                // outside the Int32 range. The catch at the end of the method reports either one.
                Int32 InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                //Duplicate Invoice Check
                bool IsExistInvoice = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (IsExistInvoice == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;

                }

                //Check Duplicate for Same Supplier Number
                bool IsExist = ObjPurchaseDL.IsDuplicate_Record(Customer_Id, PurchaseInvNo, txtPrefix.Text.ToString(), GvId);
                if (IsExist == true)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                // Copies the screen values into ObjInvoice. This must run before the item count
                // and amount checks below, because those checks read ObjInvoice and not the
                // controls.
                Set_DataObject();
                // An invoice with no detail lines is rejected, and focus moves to the group combo
                // so that an item can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

             
                // Only a payment larger than the bill is blocked. A payment equal to the bill
                // amount passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {

                    ObjInvoice.SaveFlag = "New";
                    // An empty condition marks the call as an insert. The Edit branch sets a
                    // condition that selects the existing row instead.
                    ObjInvoice.WhereCondition = "";
                    InvId = ObjPurchaseDL.Save_Inventory(ObjInvoice);

                    // A result of 9 is handled as a bill number collision found during the save
                    // itself, after the earlier duplicate check passed. No success or failure
                    // message is shown for this value.
                    if (InvId == 9)
                    {
                        String Msg = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine;
                        Msg = Msg + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1) + " ???";
                        DialogResult dlg = MessageBox.Show(Msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dlg)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }

                            case DialogResult.Yes:
                                {
                                    // For example, 125 becomes 126 and the whole handler runs
                                    // again. All validations and both duplicate checks run again
                                    // with the new number, so a second collision asks the same
                                    // question again.
                                    txtInvNo.Text = (InvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    // Returns after the nested call so that the number refresh and
                                    // grid reset run only once, inside the nested attempt.
                                    return;
                                }
                        }

                    }

                    // In New mode any positive result other than 9 counts as saved. Zero or a
                    // negative value shows the failure message and leaves the form contents in
                    // place.
                    if (InvId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // Only a successful insert resets the controls. The grid itself is reset
                        // further down.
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // For example, an id of 42 gives the condition "IM_Id=42", which targets the
                    // existing row.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    // Runs a second time after SaveFlag and WhereCondition are set, so ObjInvoice
                    // reflects the controls at the moment of the update.
                    Set_DataObject();

                    InvId = ObjPurchaseDL.Save_Inventory(ObjInvoice);


                    // In Edit mode a collision only informs the user. No incremented number is
                    // offered, because the number belongs to an existing record.
                    if (InvId == 9)
                    {
                        String Msg = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus();
                        return;
                    }

                    // In Edit mode a result must be greater than 1 to count as updated. A result
                    // of exactly 1 falls into the failure message.
                    if (InvId > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful edit also closes the form. The steps below still run on the
                        // closed form in the same call.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                bool EditNotSaved = (SaveFlag == "Edit" && InvId <= 1);
                // The next suggested number for the current series is fetched after every save
                // attempt that reaches this point, except an edit that was not updated.
                if (!EditNotSaved) Get_InvNo();
                blnGridChanged = false;
                // The grid is cleared and its columns rebuilt only after a successful save.
                // After a failure the lines stay on screen so they can be corrected.
                if (InvId > 0 && !EditNotSaved)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // This point is reached after any save attempt that did not return early, whether
                // or not the save succeeded. A DirectFlag of "T" then closes the form.
                if (DirectFlag == "T") { this.Close();}

                cmbsales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {

                // Any exception in the checks or the save is shown and written to the exception
                // log. The message names the form, the method, and the source of the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Direct Printing After Save
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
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
        #endregion

        #region Close Form
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is asked only when the CloseWindowProbing setting in the
                // company INI file reads "T". Answering No keeps the form open.
                if(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Dc = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Dc != DialogResult.No)
                    { }
                    else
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
        #endregion

        #region On Change Invo Number
        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with the typed number.
        /// This also runs when Get_InvNo sets the number from code.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 InvNo = 0;

                // An empty box maps to 0, so GetInvoiceNumber is still called. Non-numeric text
                // makes Convert.ToInt32 throw, and the catch shows the error on every such
                // keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                // The bale number is a plain copy of the raw invoice number text.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region CurrentCellChange
        /// <summary>
        /// Recalculates the grid when the current cell moves, but only while blnGridChanged is
        /// true. Setting the flag false, as the save does, stops recalculation while the grid is
        /// cleared and rebuilt.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The totals are read from the last row. For example, with 4 rows the values
                    // come from row index 3, columns 28 and 35. An empty grid gives index -1, and
                    // the indexer throws into the catch.
                    int i = dataGridView1.Rows.Count;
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
        #endregion

        #region On Double Click on Grvid
        /// <summary>
        /// Switches the add button to edit mode and loads the clicked row back into the entry
        /// controls. The row being edited is guarded by Flag "E" in the delete handler.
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
        #endregion

        #region Calculation Changed
        /// <summary>
        /// Runs the same recalculation as the current-cell handler whenever a cell value changes.
        /// The totals reach txtP and txtTotal without waiting for the cell to change.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region User DataDelete
        /// <summary>
        /// Decides whether the row being removed may go. A cancelled delete also sets the row
        /// visible again so that it stays on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                // While a row is being edited, every delete is refused, so the edited line cannot
                // disappear before it is added back.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                string TransFlg = "";
                Int32 RIndex = e.Row.Index;
                // A row is deletable only when column 10 is "I" and column 15 is not "T". For
                // example, "I" with "T" first sets the flag to "T" and is then overridden to "F",
                // so the row stays.
                if (dataGridView1[10, RIndex].Value.ToString() == "I")
                {
                    TransFlg = "T";
                }

                if (dataGridView1[15, RIndex].Value.ToString() == "T")
                {
                    TransFlg = "F";
                }

                if (TransFlg == "T")
                {
                    // The item's own cleanup runs while the grid still holds the row, before the
                    // grid removes it.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // The row is always kept, but the message appears only when DirectFlag is "F".
                    if(DirectFlag == "F") {MessageBox.Show("you can not delete this Record"); }
                   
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
        #endregion



        #region Qty Fucoss

        /// <summary>
        /// Filters typed characters through KeyPressValidation. The text box is passed by ref
        /// together with the key event, which the helper can mark handled.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same character filter to the rate box as to the pieces box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the picker from the Transport keyword list. Each keyword's value and group number
        /// become one AmisysItem. The picker is placed just right of the transport box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem itm;
                MDI.frmList FrmLst = new MDI.frmList();
                FrmLst.strKeyCode = "Transport";
                FrmLst.intKeyNo = Convert.ToInt64(Keywords.Transport);
                List<Keyword> objlst = new List<Keyword>();
                objlst = Program.ObjKeywordDL.FillList(Convert.ToInt64(Keywords.Transport));
                List<AmisysItem> lstitm = new List<AmisysItem>();
                for (int i = 0; i < objlst.Count; i++)
                {
                    lstitm.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                }
                FrmLst.Myitems = lstitm;
                FrmLst.X_Axis = txtTransport.Location.X + 20;
                FrmLst.Y_Axis = txtTransport.Location.Y;
                FrmLst.W_Width = 320;
                FrmLst.H_Height = 350;
                FrmLst.ShowDialog();
                itm = FrmLst.SelItem;
                // Same as the key-down lookup. The previous text is kept when no item is chosen
                // or the chosen item's text is empty.
                if (itm != null && !String.IsNullOrEmpty(itm.Text)) { txtTransport.Text = itm.Text; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row, so the line numbers are rebuilt without gaps.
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
        /// Selecting the whole text on entry lets the next keystroke replace the old value instead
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
        #endregion

        // *********************On Form Key Press
        private void frmPurchaseInventoryNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)27)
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
        // *********************On Form Key Press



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

        // *********************  Item List
        private void alstItem_ShowList()
        {
            try
            {
                // The list is offset by fixed amounts (100 and 290) from the work group box, so
                // the list follows gbWork when that box moves.
                alstItem.X_Axis = gbWork.Location.X + 100;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // The cast throws if no group is selected or the selected item is not a
                // AmisysItem. The catch then reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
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
        // *********************  Item List*****************************************************


        #region /// On Grid Cell Enter

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurentCell = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count;
                int ColIndex = CurentCell.ColumnIndex;
                int RowIndex = CurentCell.RowIndex;
                if (ColIndex == 34 && RowIndex != (RCount - 1) && (dataGridView1[10, RowIndex].Value).ToString() != "I")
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
        #endregion
        #region On KeyDown

        /// <summary>
        /// Any key pressed in the transport box opens the transport picker.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Ov = txtTransport.Text.ToString();
                AmisysItem itm;
                MDI.frmList FrmLst = new MDI.frmList();
                FrmLst.strKeyCode = "Transport";
                FrmLst.intKeyNo = Convert.ToInt64(Keywords.Transport);
                // Key values 65 to 90 are the letter keys A to Z. The key name, such as "B", is
                // passed as the picker's starting text, so typing a letter filters the list at
                // once.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmLst.InputText = e.KeyCode.ToString();
                }
                List<Keyword> objlst = new List<Keyword>();
                objlst = Program.ObjKeywordDL.FillList(Convert.ToInt64(Keywords.Transport));
                List<AmisysItem> lstitm = new List<AmisysItem>();
                for (int i = 0; i < objlst.Count; i++)
                {
                    lstitm.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                }
                FrmLst.Myitems = lstitm;

                FrmLst.X_Axis = gbWork.Location.X + 650;
                FrmLst.Y_Axis = gbWork.Location.Y + 15;
                FrmLst.W_Width = 320;
                FrmLst.H_Height = 350;
                // Tells the picker whether it was opened with Enter, as opposed to a letter or
                // another key.
                if (e.KeyCode == Keys.Return) FrmLst.EnterKeyPressed = true; else FrmLst.EnterKeyPressed = false;
                FrmLst.ShowDialog();
                itm = FrmLst.SelItem;
                // If the picker returns no item, itm.Text throws here. The catch then reports it,
                // the old text stays, and no Tab is sent.
                txtTransport.Text = itm.Text;
                SendKeys.Send("{TAB}");
                // An empty selection restores the text from before the key press, after the Tab
                // has been queued.
                if (txtTransport.Text.Length == 0) { txtTransport.Text = Ov.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion On KeyDown

        /// <summary>
        /// Runs when an item is picked. SelId above 0 means an item is selected, so clearing the
        /// list does nothing.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    String SettingITem = "ItemRateFlag";
                    SettingITem = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "T");
                    // When ItemRateFlag reads "T", the item's first purchase rate fills the rate
                    // box and its unit name is kept in UnitType. Otherwise the rate is left alone
                    // and the pieces and meter quantities are reset to 0.
                    if (SettingITem == "T")
                    {
                        ABM6_Item.Item Itm = new ABM6_Item.Item();
                        Itm = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                        txtRate.Text = Itm.PurchaseRate1__IM_PRate1.ToString();
                        UnitType = Itm.UnitName;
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
        /// Set on the first Activated call and never cleared, so the setup in that handler happens
        /// once for the life of the form.
        /// </summary>
        private bool blnActivatedInit = false;
        /// <summary>
        /// Activated fires every time the form gets focus back, not only the first time. The
        /// columns, controls, combos and focus are set up on the first activation only.
        /// </summary>
        private void frmPurchaseInventoryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Written before the guard, so every activation is logged, but only the first does
                // the setup.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                // Columns must exist before Clear_Controls and the combo fills touch the grid.
                AddColumns();
                Clear_Controls();


                fill_comboSales();
                Fill_ComboItemGrp();
                // Read here but used only outside New mode. There, "T" locks the supplier list and
                // moves focus to the LR number.
                String CustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");


                if (this.SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (CustmoreFlag == "T")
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


                // The totals boxes are made editable, bold and maroon here, after the theme has
                // been applied, so these settings win over the theme.
                this.txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                this.txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();
                cmbsales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        #region Bales Fucoss



        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Each change of series loads the next number for that series.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Has no try block of its own, so callers handle its errors. The cast throws when cmbsales
        /// has no selection. The series prefix comes from the selected item's Text2. Setting
        /// txtInvNo also runs txtInvNo_TextChanged, which fills txtInvoiceNo and txtBaleNo before
        /// this method sets txtInvoiceNo again.
        /// </summary>
        public void Get_InvNo()
        {
            string sItem = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
            txtPrefix.Text = sItem;
            String InvPrefix = txtPrefix.Text;
            // GetInvNo returns the number for the prefix, and Convert.ToString turns it into the
            // text of txtInvNo.
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(InvPrefix));
            int InvNO = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNO);
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
#endregion
