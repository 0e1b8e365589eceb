// The members of the AMI purchase bill that no piece holds and its other pieces call (its entry
// state, supplier and agent lists, the item line's add and edit, the line read back from the
// grid, its delete and renumbering, save and close), as its sales twin frmNewInvoiceAMI has them,
// on the purchase objects (Purchase, PurchaseDL) and the grid columns its own Set_DataObject and
// Fillgv read: 7 design, 9 serial no, 21 remarks, 22 brand, 28 pieces, 32 stock qty, 33 invoice
// qty, 34 rate, 35 amount. The save follows the built purchase bill frmPurchaseNew.
using System;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewAMI
    {
        /// <summary>
        /// Holds the text of the last message built here: each catch block fills it with the form
        /// name, the method name, the exception message and its source before showing and logging
        /// it, and btnSave_Click reuses it for the saved and not-saved messages.
        /// </summary>
        private string LogMessage;
        // The prefix, number and suffix of the bill being edited (Fill_ControlsWithData keeps them).
        string InvType = "";
        int InvNo = 0;
        string InvSuffix = "";
        /// <summary>
        /// Index of the grid row whose values sit in the entry controls for editing.
        /// Fill_Controls_From_GridView sets it and SetAddItemEdit writes back into it; it stays -1
        /// until a row has been read back.
        /// </summary>
        public int IntRow = -1;
        /// <summary>
        /// Group id read from column 2 of the line being edited, passed on to alstItem.SelGroupId
        /// so the item picker keeps the line's group.
        /// </summary>
        public int GrpId;

        /// <summary>
        /// Places the supplier picker at an offset from gbContainer and limits it to the supplier
        /// account group. For example, a container at 10,20 puts the list at 130,110.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 120;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the supplier picker, the agent list is given its items straight from the supplier
        /// agent account group, with a fixed 300 by 350 size, opening 10 above the container's top.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbContainer.Location.X + 650;
                alstAgent.Y_Axis = gbContainer.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Writes the entry row into grid row Row (a new line or the one being edited).</summary>
        void Set_ItemRow(int Row)
        {
            if (txtPcs.Text == "") txtPcs.Text = "0";
            if (txtStockQty.Text == "") txtStockQty.Text = "0";
            if (txtRate.Text == "") txtRate.Text = "0";
            // Column 1 stores the supplier id on every line, so a line keeps the supplier chosen
            // at the time it was added.
            dataGridView1[1, Row].Value = alstCustomer.SelId;
            AmisysItem Group = (AmisysItem)cmbGroup.SelectedItem;
            // The item picker's own group wins when its SelGroupId is above 0; otherwise the group
            // combo's selection is used. With no combo selection, Group is null and reading its
            // Value throws into the caller's catch.
            dataGridView1[2, Row].Value = alstItem.SelGroupId > 0 ? alstItem.SelGroupId.ToString() : Group.Value.ToString();
            dataGridView1[3, Row].Value = alstItem.SelGroupId > 0 ? alstItem.SelGroup : Group.Text;
            dataGridView1[4, Row].Value = alstItem.SelId.ToString();
            dataGridView1[5, Row].Value = alstItem.SelText;
            dataGridView1[7, Row].Value = txtDesign.Text;
            dataGridView1[9, Row].Value = txtsrno.Text;
            // "I" in column 10 marks an item line. SetAddItemNew counts only these rows, and
            // Fill_Controls_From_GridView, Fill_SequenceNo and the delete check act only on them.
            dataGridView1[10, Row].Value = "I";
            dataGridView1[21, Row].Value = txtItemRemarks.Text;
            dataGridView1[22, Row].Value = txtBrand.Text;
            dataGridView1[28, Row].Value = txtPcs.Text;
            // Lines added here always get rate type "P"; lines filled from a delivery note copy
            // their rate type instead.
            dataGridView1[31, Row].Value = "P";
            dataGridView1[32, Row].Value = txtStockQty.Text;
            // The invoice quantity in column 33 is the same pieces value as column 28. The stock
            // quantity in column 32 is stored but takes no part in the amount.
            dataGridView1[33, Row].Value = txtPcs.Text;
            dataGridView1[34, Row].Value = txtRate.Text;
            // Amount is pieces times rate, for example 12 pieces at 45.5 gives 546.
            dataGridView1[35, Row].Value = (Convert.ToDouble(txtPcs.Text) * Convert.ToDouble(txtRate.Text)).ToString();
            // The recalculation must come before the two reads below, because they take the
            // refreshed last row.
            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
            int Count = dataGridView1.Rows.Count;
            txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
            txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
        }

        /// <summary>
        /// Adds the entry controls as a new item line placed just after the existing item lines.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // Row starts at 1 and grows by one for each "I" row, so the new line lands after
                // the last item line. With one non-item row at 0 and item lines at 1 to 3, Row
                // ends at 4.
                int Row = 1;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Item ids are compared as text. The question is asked once for each
                        // matching line, so an item already present twice is asked about twice.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            if (MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                alstItem.Focus();
                                return;
                            }
                        }
                        Row = Row + 1;
                    }
                }
                // Empty text counts as 0. A pieces or rate value of 0 or below asks for
                // confirmation; text that is not a number throws into the catch.
                if ((txtPcs.Text == "" ? 0 : Convert.ToDouble(txtPcs.Text)) <= 0 || (txtRate.Text == "" ? 0 : Convert.ToDouble(txtRate.Text)) <= 0)
                {
                    if (MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Inserting at Row pushes every later row, including the totals row, down by one.
                dataGridView1.Rows.Insert(Row, 1);
                // The serial number equals the row index, the same rule Fill_SequenceNo applies
                // after a delete.
                dataGridView1[0, Row].Value = Row;
                Set_ItemRow(Row);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the entry controls back into the row at IntRow. Unlike adding, it has no
        /// duplicate-item check. After the write it returns the form to add mode, so the next Add
        /// creates a new line.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                if ((txtPcs.Text == "" ? 0 : Convert.ToDouble(txtPcs.Text)) <= 0 || (txtRate.Text == "" ? 0 : Convert.ToDouble(txtRate.Text)) <= 0)
                {
                    if (MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                Set_ItemRow(IntRow);
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requires an item, then adds or edits only when SaveFlag is New or Edit. Flag picks the
        /// branch, and Clear_GridTextBoxes runs after either branch, even when that branch returned
        /// early on a No answer.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                    Clear_GridTextBoxes();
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
        /// Loads the current grid row into the entry controls for editing. Rows not marked "I" are
        /// ignored and leave Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() == "I")
                {
                    IntRow = dr.Index;
                    // Column 2 may hold a string (from Set_ItemRow) or an int (from a delivery
                    // note). ToString then int.Parse handles both.
                    GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                    string strGroup = Convert.ToString(dataGridView1[3, dr.Index].Value);
                    // The group is restored to the combo and to the item picker so a later
                    // Set_ItemRow writes the same group back.
                    cmbGroup.Text = strGroup;
                    alstItem.SelGroup = strGroup;
                    alstItem.SelGroupId = GrpId;
                    alstItem.SelText = dataGridView1[5, dr.Index].Value.ToString();
                    alstItem.SelId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                    txtDesign.Text = Convert.ToString(dataGridView1[7, dr.Index].Value);
                    txtsrno.Text = Convert.ToString(dataGridView1[9, dr.Index].Value);
                    txtItemRemarks.Text = Convert.ToString(dataGridView1[21, dr.Index].Value);
                    txtBrand.Text = Convert.ToString(dataGridView1[22, dr.Index].Value);
                    // Columns 33 and 35 are not read back, because Set_ItemRow rebuilds them from
                    // pieces and rate.
                    txtPcs.Text = Convert.ToString(dataGridView1[28, dr.Index].Value);
                    txtStockQty.Text = Convert.ToString(dataGridView1[32, dr.Index].Value);
                    txtRate.Text = Convert.ToString(dataGridView1[34, dr.Index].Value);
                    // "E" sends the next Add to SetAddItemEdit and makes the row-deleting handler
                    // refuse deletes until that edit is added.
                    Flag = "E";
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
        /// Called while the grid is deciding whether to delete a row, before the row is removed.
        /// Yes lets the delete go ahead; No cancels it and shows the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        e.Row.Visible = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        dataGridView1[0, j].Value = j;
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

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Each of the three dates must pass the licence date check.
                string MyMsg = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref MyMsg))
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // The message is reset before each check, so a warning shows only the text from
                // its own check.
                MyMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref MyMsg))
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                MyMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref MyMsg))
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                // A new bill is checked with Id 0; an edited bill passes its own IM_Id along with
                // the prefix, suffix and number.
                long Id = SaveFlag == "New" ? 0 : ObjInvoice.Id__IM_Id;
                if (ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, Convert.ToInt32(txtInvNo.Text), Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // ObjInvoice is filled from the controls and grid here. This has to happen before
                // the item-count and amount checks, because both read ObjInvoice.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // The bill amount must be at least the received amount. A bill of 5000 with 6000
                // received is refused; equal amounts pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Any SaveFlag other than New is saved as Edit. For an edit, the where condition
                // picks the stored bill by its IM_Id.
                ObjInvoice.SaveFlag = SaveFlag == "New" ? "New" : "Edit";
                ObjInvoice.WhereCondition = SaveFlag == "New" ? "" : "IM_Id=" + ObjInvoice.Id__IM_Id;
                long lngVouNo = ObjPurchaseDL.Save(ObjInvoice);
                // Only a voucher number above 0 counts as saved; 0 or less shows the not-saved
                // message and leaves the form as it is.
                if (lngVouNo > 0)
                {
                    LogMessage = SaveFlag == "New" ? "Record Succesfully Saved " : "Record Update Successfully";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // After a new bill that was not opened directly, the form is reset with a
                    // fresh Purchase object for the next entry. Edits, and direct entries with
                    // DirectFlag "T", close the form.
                    if (SaveFlag == "New" && DirectFlag != "T")
                    {
                        ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                        AddColumns();
                        Clear_Controls();
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The INI value defaults to "T", so closing asks for confirmation unless the
                // company INI sets another value.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    if (MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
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
