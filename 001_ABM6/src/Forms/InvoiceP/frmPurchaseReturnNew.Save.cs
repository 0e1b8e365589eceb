/*
 * Handles saving, closing, grid events and lookup popups for the purchase-return entry form.
 * btnSave_Click runs its checks in a fixed order: the account combo, three dates, the bill number
 * and a duplicate lookup. Set_DataObject then fills ObjInvoice, and Save_PurchaseReturn writes it
 * in New or Edit mode, chosen by SaveFlag. The grid handlers recalculate totals through
 * InvoiceGridCalculate only while blnGridChanged is set, and they copy two cells of the last row
 * into txtP and txtTotal. The transport and delivery lookups load a keyword list into a modal
 * frmList and copy back the chosen text, and most handlers show and log any exception they catch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        /// <summary>
        /// Each failed check shows a message, moves focus to the control at fault and returns
        /// before anything is written. The duplicate-number retry calls this method again, so every
        /// check runs afresh with the incremented number. On success the two grids are rebuilt at
        /// the end.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Id holds what Save_PurchaseReturn returns; it stays 0 when no save branch runs, and
            // then the grid rebuild at the end is skipped.
            long Id = 0;
            string ErrorMessage = "";

            try
            {
                // SaveFlag is written into the start log entry, so the log shows which save branch
                // the call was meant to take.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                //for purchase A/c
                if (cmbsales.Text == "")
                {
                    // An empty purchase-return account combo stops the save before any date or
                    // number is checked.
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Id = 0;
                
                //Bill Date
                ErrorMessage = "";
                // ErrorMessage is cleared and passed by ref, so Validate_Date_License can supply
                // the text shown when it rejects the date. The challan and LR dates repeat this in
                // order, so the first rejected date gets the warning and the focus.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                //Challan Date
                ErrorMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                //LR Date
                ErrorMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // The bill number must not be empty. It is parsed with Convert.ToInt32 just below,
                // so non-numeric text throws and is reported by the catch block instead of a
                // warning.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // PrefixInvNo keeps the parsed number for the duplicate prompt further down. For
                // example, 45 produces the offer to move to 46.
                int PrefixInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                int DateDay = 0;
                int DateMonth = 0;
                // When blnDateWiseNumber is true, the bill date's month and day go to the
                // duplicate check; otherwise both stay 0.
                if (blnDateWiseNumber == true)
                {
                    DateMonth = dtpDate.Value.Month;
                    DateDay = dtpDate.Value.Day;
                }

                //check Invoice Number is Already Exist or not
                bool IsInvoiceNumberExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId, 0, DateMonth, DateDay);
                // The duplicate check gets the prefix, suffix, number, GvId, a 0 and the two date
                // parts. A hit stops the save before the invoice object is built.
                if (IsInvoiceNumberExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject fills ObjInvoice from the controls. It has to run before the item
                // count test, which reads ObjInvoice.InvoiceItemDetail.
                Set_DataObject();

                // An invoice with no item lines is refused, and focus goes to the group combo so
                // items can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }


                // SaveFlag picks the branch. Any value other than New or Edit saves nothing,
                // leaves Id at 0, and only clears blnGridChanged and moves focus.
                if (SaveFlag == "New")
                {
                    // The supplier check sits inside each branch after Set_DataObject, so an empty
                    // supplier is reported only once every earlier check has passed.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // New mode sends an empty WhereCondition, together with ObjreferenceMLst, to
                    // Save_PurchaseReturn.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);


                    // A return value of 9 is handled as the bill-number-already-exists signal. It
                    // is tested before the Id > 0 success test because 9 is also positive.
                    if (Id == 9)
                    {
                        string confirmstr = "Bill No " + PrefixInvNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + PrefixInvNo.ToString() + " to " + (PrefixInvNo + 1).ToString() + " ???";
                        {
                            // Yes writes the next number into txtInvNo, which also fires
                            // txtInvNo_TextChanged. It then reruns btnSave_Click with the same
                            // arguments, so 45 becomes 46 and all checks, including the duplicate
                            // lookup, run again. No returns focus to the number box. Both cases
                            // return, so this call never reaches the success message.
                            switch (MessageBox.Show(confirmstr, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    txtInvNo.Text = (PrefixInvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                            }
                        }
                    }

                    // Any other positive Id counts as saved: the message is shown and logged, and
                    // Clear_Controls resets the form. Zero or a negative value is reported as not
                    // saved.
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

                    // Edit mode applies the same supplier requirement as New mode before touching
                    // the stored record.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId keeps the record's IM_Id. The same value becomes the condition handed
                    // to the data layer, for example IM_Id=120 for record 120.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;


                    // Set_DataObject runs a second time here, after SaveFlag and WhereCondition
                    // have been set on ObjInvoice and before the object is passed to
                    // Save_PurchaseReturn.
                    Set_DataObject();

                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);

                    // In Edit mode a 9 only shows a plain notice with the number and returns; no
                    // increment is offered.
                    if (Id == 9)
                    {
                        string confirmstr = "Bill No " + PrefixInvNo.ToString() + "   Already Exists " + System.Environment.NewLine;

                        MessageBox.Show(confirmstr);
                        txtInvNo.Focus();
                        return;
                    }

                    // The update counts as successful only when Id is greater than 1; on success
                    // the form is cleared and then closed.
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
                // blnGridChanged is cleared after either branch, so the recalculation in the grid
                // handlers stays idle until the flag is set again.
                blnGridChanged = false;

                // After a positive result, both grids lose their rows and columns before
                // AddColumns and Set_DataGridView run. The rebuild therefore starts from an empty
                // layout.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }

                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception Ex)
            {
                // Any exception, including a failed parse of txtInvNo, is shown with the method
                // name, message and source and written to the exception log. The steps after the
                // throw are skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing asks for confirmation only when the company INI key Common/CloseWindowProbing
        /// reads T. T is also passed as the fallback value, and a No answer keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {

                    System.Windows.Forms.DialogResult dlResult;
                    dlResult = MessageBox.Show("Do You want to Close the Purchase Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    {
                        if (dlResult == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                }


                Close();

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps txtInvoiceNo and txtBaleNo in step with the bill number box, including when
        /// btnSave_Click writes an incremented number into it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try 
            { 
                int BillNumber = 0;
                // An empty box sends 0 to GetInvoiceNumber. Non-numeric text throws in
                // Convert.ToInt32, is reported by the catch block, and leaves both boxes
                // unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    BillNumber = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(BillNumber);

                // The bale number takes the raw text of the bill number box, not the formatted
                // invoice number.
                txtBaleNo.Text = txtInvNo.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ~  Make Grid  ~
        /// <summary>
        /// Recalculates only while blnGridChanged is set, passing the grid by ref with mode "F".
        /// Cells 28 and 35 of the last row are then copied into txtP and txtTotal, so an empty grid
        /// makes the RowCount - 1 index throw into the catch.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Relabels btnAdd as Edit, then calls Fill_Controls_From_GridView to fill the entry
        /// controls from the grid.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Repeats the dataGridView1_CurrentCellChanged recalculation, so totals refresh both when
        /// a value changes and when the current cell moves.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only rows that pass the Flag and column 10 checks reach Delete_RowFrom_ItemGridView.
        /// Every refused row has its delete cancelled and stays visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is E, no row may be deleted, so the row being edited has to be added
                // back before any delete is allowed.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                //For Checking Grid Delete Row Item Only
                string DeleteRow = "";
                int I = e.Row.Index;
                if (dataGridView1[10, I].Value.ToString() == "I")
                {
                    DeleteRow = "T";
                }

                if (DeleteRow == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log records the formatted value of the grid's current cell at the moment
                    // of deletion.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString() );
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Fill_SequenceNo runs once the grid has removed the row, which happens only after
                // dataGridView1_UserDeletingRow allowed the delete.
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref together with the key event, so KeyPressValidation
                // can work on both the box and the keystroke.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Rate input goes through the same KeyPressValidation as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the Transport picker from keyword list 12. Each entry becomes an AmisysItem of
        /// key value and group number, and frmList opens modally 20 pixels right of txtTransport at
        /// 320 by 350.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList Ayfrm = new MDI.frmList();

                Ayfrm.strKeyCode = "Transport";
                Ayfrm.intKeyNo = 12;
                List<ABM6_Item.Keyword> LstItems = new List<ABM6_Item.Keyword>();
                LstItems = Program.ObjKeywordDL.FillList(12); // transport

                List<Weldano.AmisysItem> ObjItems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < LstItems.Count; i++)
                {
                    ObjItems.Add(new Weldano.AmisysItem(LstItems[i].KeyValue__Z_KeyValue, LstItems[i].GrpNo__Z_GrpNo));
                }
                Ayfrm.Myitems = ObjItems;
                Ayfrm.X_Axis = txtTransport.Location.X + 20;
                Ayfrm.Y_Axis = txtTransport.Location.Y;
                Ayfrm.W_Width = 320;
                Ayfrm.H_Height = 350;

                Ayfrm.ShowDialog();


                // After the modal dialog closes, the selected item's text replaces txtTransport,
                // even when that text is empty.
                SelItem = Ayfrm.SelItem;
                txtTransport.Text = SelItem.Text;

            }
            catch (Exception Ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


            
        }

        /// <summary>
        /// Same picker flow as btnTransport_Click, but it uses keyword list 11, is placed beside
        /// txtDeliveryAt and writes the choice there.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList Ayfrm = new MDI.frmList();

                Ayfrm.strKeyCode = "DeliveryAt";
                Ayfrm.intKeyNo = 11;
                List<ABM6_Item.Keyword> LstItems = new List<ABM6_Item.Keyword>();
                LstItems = Program.ObjKeywordDL.FillList(11); // delivery at

                List<Weldano.AmisysItem> ObjItems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < LstItems.Count; i++)
                {
                    ObjItems.Add(new Weldano.AmisysItem(LstItems[i].KeyValue__Z_KeyValue, LstItems[i].GrpNo__Z_GrpNo));
                }
                Ayfrm.Myitems = ObjItems;
                Ayfrm.X_Axis = txtDeliveryAt.Location.X + 20;
                Ayfrm.Y_Axis = txtDeliveryAt.Location.Y;
                Ayfrm.W_Width = 320;
                Ayfrm.H_Height = 350;

                Ayfrm.ShowDialog();


                SelItem = Ayfrm.SelItem;
                txtDeliveryAt.Text = SelItem.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets typing replace the whole value instead of
                // appending to it.
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets a new rate overwrite the old one.
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // The whole remark is selected on entry, so typing replaces it.
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // The LR number is selected on entry for overwrite.
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }



        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void frmPurchaseReturnNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab so focus moves to the next control.
                // Under WinForms rules, the form sees keys typed in child controls only when
                // KeyPreview is on.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the item list before it is shown: its position is offset from gbWork, its
        /// company object is MyCmp2, and its group number comes from the selected cmbGroup item.
        /// SearchFlag comes from the INI key Common/ItemFilter, with false as the fallback.
        /// </summary>
        private void alstItem_ShowList()
        {

            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                // With no group selected, SelectedItem is null and reading Value throws, so the
                // error is shown and the remaining settings are skipped.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the whole grid each time a cell is entered, which makes only that
        /// cell's rule matter. Columns 3 and 34 become editable except on the last row and on rows
        /// whose column 10 holds I. Column 36 is editable on every row, and all other cells are
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;

                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = Cell.ColumnIndex;
                int RowIndex = Cell.RowIndex;

                if ((ColumnIndex == 3 || ColumnIndex == 34) && RowIndex!=RowCount - 1 && dataGridView1[10, RowIndex].Value.ToString()!="I")
                {
                    dataGridView1.ReadOnly = false;
                    
                }
                else if (ColumnIndex == 36)
                {
                    
                    dataGridView1.ReadOnly = false;
  
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Any key opens the Transport picker, placed at a fixed offset from gbWork and sized to
        /// the text box's width.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string PreviousCustItem = txtTransport.Text.ToString();

                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList Ayfrm = new MDI.frmList();

                Ayfrm.strKeyCode = "Transport";
                Ayfrm.Text = "Transport";
                Ayfrm.intKeyNo = 12;

                // A letter key (key values 65 to 90, A to Z) seeds the popup's InputText with that
                // letter; other keys leave it unset.
                if (e.KeyValue>= 65 && e.KeyValue <= 90)
                    Ayfrm.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> LstItems = new List<ABM6_Item.Keyword>();
                LstItems = Program.ObjKeywordDL.FillList(12); // transport

                List<Weldano.AmisysItem> ObjItems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < LstItems.Count; i++)
                {
                    ObjItems.Add(new Weldano.AmisysItem(LstItems[i].KeyValue__Z_KeyValue, LstItems[i].GrpNo__Z_GrpNo));
                }
                Ayfrm.Myitems = ObjItems;
                Ayfrm.X_Axis = gbWork.Location.X + 650;
                Ayfrm.Y_Axis = gbWork.Location.Y + 45;
                Ayfrm.W_Width = txtTransport.Width;
                Ayfrm.H_Height = 350;

                // EnterKeyPressed tells the popup whether Return was the key that opened it.
                if (e.KeyCode == Keys.Return)
                    Ayfrm.EnterKeyPressed = true;
                else
                    Ayfrm.EnterKeyPressed = false;

                Ayfrm.ShowDialog();

                SelItem = Ayfrm.SelItem;
                txtTransport.Text = SelItem.Text;


                // Tab moves focus on after the choice. An empty selection puts back the text the
                // box held before the key was pressed.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = PreviousCustItem.ToString();
                }



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The chosen id is always copied to Program.oGlobal.SelectedItemId, but only a positive id
        /// loads the item. Its sale rate and unit fill txtRate and cmbUnit only when that rate is
        /// nonzero, so an item without a rate keeps the previous rate and unit.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                        cmbUnit.Text = ObjItem.UnitName.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Runs whenever the form is activated. It applies the theme and user rights, makes
        /// btnCancel the Escape button, and runs AddColumns and Clear_Controls. It then refills the
        /// unit combo, picks the starting focus, styles the totals boxes and sets godown
        /// visibility.
        /// </summary>
        private void frmPurchaseReturnNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;

                AddColumns();

                Clear_Controls();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is MTRS, so the unit combo always starts on MTRS after being refilled.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();


                // New entries start at the supplier list; Edit and View start at the LR number.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // The two totals boxes are made enabled and editable, then shown in maroon bold
                // Calibri 10 with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();

                // The godown label and combo appear only when ShowGodown is T; any other value
                // hides both.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // The meter quantity is selected on entry so a new figure replaces it.
                txtMeterQty.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
    }
}
