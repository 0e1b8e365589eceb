/*
 * Loads pending transaction rows into the item grid, checks the header fields and bill numbers,
 * and saves or updates the return through ObjPurchaseDL, with keyboard and lookup helpers around
 * the form. The blnGridChanged flag is shared state: bulk grid fills switch it off, so
 * CellValueChanged and UserDeletedRow skip Grig_Calculat until the fill is done. A save runs its
 * checks in a fixed order, calls Set_DataObject to build ObjInvoice, and passes that to
 * Save_PurchaseReturn_BELSAREX with ObjreferenceMLst. After each save attempt the next invoice
 * number is fetched, and after a new save the grid columns are rebuilt. Every method catches
 * exceptions, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_reference;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewCALSALOR : Form
    {
        /// <summary>
        /// Inserts one grid row per transaction, just after the rows already marked "I" in column
        /// 10, and collects the transaction ids into PurchaseIds as a comma-separated list. An
        /// empty list inserts nothing, leaves PurchaseIds as "" and still recalculates the grid.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                // PurchaseIds is rebuilt from scratch on each call, so ids from an earlier fill
                // are dropped.
                PurchaseIds = "";
                // j counts the existing "I" rows and then serves as the insert position. For
                // example, with three "I" rows the first new row goes in at index 3 and the rest
                // follow at 4, 5 and so on.
                int j = 0;
                // The last row is left out of the count. A null Value in column 10 makes ToString
                // throw, and the catch below handles it.
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        j++;
                    }
                }
                // Turning the flag off stops each cell assignment below from firing a full
                // recalculation in CellValueChanged.
                blnGridChanged = false;

                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[i].Id__IT_Id.ToString() + ",";
                    dataGridView1.Rows.Insert(j, 1);

                    // Column 0 holds a 1-based serial that follows the insert position, not the
                    // transaction's own SrNo, which goes to column 16.
                    dataGridView1[0, j].Value = j + 1;
                    dataGridView1[1, j].Value = ObjlstInvoiceTran[i].Id__IT_Id.ToString();
                    dataGridView1[4, j].Value = ObjlstInvoiceTran[i].Extra3__IT_Extra3.ToString();
                    dataGridView1[5, j].Value = ObjlstInvoiceTran[i].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    dataGridView1[6, j].Value = alstGrpItem.SelId;
                    dataGridView1[7, j].Value = alstGrpItem.SelText;
                    dataGridView1[8, j].Value = ObjlstInvoiceTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[9, j].Value = ObjlstInvoiceTran[i].ItemName.ToString();
                    // Marking the row "I" means the next call counts it and inserts after it.
                    dataGridView1[10, j].Value = "I";

                    dataGridView1[11, j].Value = ObjlstInvoiceTran[i].RefType__IT_RefType.ToString();
                    // Null descriptions become empty strings, so later reads of columns 12 and 13
                    // can call ToString safely.
                    if (ObjlstInvoiceTran[i].Desc1__IT_Desc1 != null)
                    {
                        dataGridView1[12, j].Value = ObjlstInvoiceTran[i].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView1[12, j].Value = "";
                    }
                    if (ObjlstInvoiceTran[i].Desc4__IT_Desc4 != null)
                    {
                        dataGridView1[13, j].Value = ObjlstInvoiceTran[i].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView1[13, j].Value = "";
                    }

                    dataGridView1[15, j].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                    dataGridView1[16, j].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo;
                    // Columns 17 to 19 start at "0". Column 20 starts equal to the metres in
                    // column 15, and CellEnter makes column 20 the only editable one.
                    dataGridView1[17, j].Value = "0";
                    dataGridView1[18, j].Value = "0";
                    dataGridView1[19, j].Value = "0";
                    dataGridView1[20, j].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                    dataGridView1[23, j].Value = ObjlstInvoiceTran[i].Rate__IT_Rate;
                    j = j + 1;
                }
                // Turning the flag back on before the single Grig_Calculat call means that later
                // user edits recalculate as usual.
                blnGridChanged = true;
                // This trims the trailing comma. For ids 5 and 8 the loop builds "5,8," and the
                // result is "5,8".
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs all four checks even after one fails, showing a message and moving focus for each
        /// failure. The last failing check decides where focus ends up, and the method returns
        /// false if any check failed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool blnflag = true;
                long PartyId = alstCustomer.SelId;
                string RefNo = txtPurchaseInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    blnflag = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    blnflag = false;
                }
                // The duplicate reference check uses the supplier id, the supplier reference, the
                // prefix and the ItemId field. btnSave_Click sets ItemId from ObjInvoice before
                // its own copy of this check.
                bool isAlreadyExists = ObjPurchaseDL.IsDuplicate_Record(PartyId, RefNo, txtPrefix.Text.ToString(),ItemId);
                if (isAlreadyExists)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnflag = false;
                }
                // A non-numeric invoice number makes Convert throw, so the catch block returns
                // false after showing the error.
                int BillNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The bill-number duplicate check is keyed on prefix, suffix, number and GvId.
                bool isAlreadyExists1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), BillNo, GvId);
                if (isAlreadyExists1)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnflag = false;
                }
                return blnflag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Runs its guards in order and returns at the first one that fails, before anything is
        /// written. It then builds ObjInvoice, saves or updates according to SaveFlag, and
        /// refreshes the invoice number and grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // A save is refused outright while the account combo is blank.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                long Result = 0;
                string strDate = "";

                // Validate_Date_License returns its message through strDate. strDate is cleared
                // before each of the three date checks, so a message from one date cannot carry
                // over to the next.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strDate))
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                strDate = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strDate))
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                strDate = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strDate))
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                long PartyId = alstCustomer.SelId;
                string RefNo = txtPurchaseInvNo.Text.ToString();
                // ItemId has to be set from the current invoice before IsDuplicate_Record below,
                // because that check receives it.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                // As in Validate_Entry, non-numeric text in txtInvNo throws here and is reported
                // by the catch block.
                int BillNo = Convert.ToInt32(txtInvNo.Text.ToString());
                bool isAlreadyExists1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), BillNo, GvId);
                if (isAlreadyExists1)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                bool isAlreadyExists = ObjPurchaseDL.IsDuplicate_Record(PartyId, RefNo, txtPrefix.Text.ToString(),ItemId);
                if (isAlreadyExists)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject fills ObjInvoice, and every check from here on reads ObjInvoice
                // rather than the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // Bills of zero or negative amount are rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // Payment may equal the bill but not exceed it. A bill of 1000 with 1000 received
                // passes, while 1200 received is rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // A new record carries an empty WhereCondition. The edit path instead sets it
                    // to the record key, for example "IM_Id=57".
                    ObjInvoice.WhereCondition = "";
                    Result = ObjPurchaseDL.Save_PurchaseReturn_BELSAREX(ObjInvoice, ObjreferenceMLst);
                    // The code treats a result of 9 as the bill number already existing. For new
                    // records it offers to move to the next number.
                    if (Result == 9)
                    {
                        string Str;
                        Str = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        Str = Str + " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(Str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Setting the text also fires txtInvNo_TextChanged. The recursive
                                // call then repeats every check with the higher number, for
                                // example 41 becomes 42, and each further Yes adds one more.
                                txtInvNo.Text = (BillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive result counts as saved and clears the controls. Zero or a
                    // negative result shows the not-saved message but still goes on to the
                    // invoice-number refresh below.
                    if (Result > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // The edit path sets ItemId, SaveFlag and WhereCondition on ObjInvoice, and
                    // calls Set_DataObject again after them.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    Result = ObjPurchaseDL.Save_PurchaseReturn_BELSAREX(ObjInvoice, ObjreferenceMLst);
                    // On edit a result of 9 only reports the clash and returns, with no offer to
                    // change the number.
                    if (Result == 9)
                    {
                        string Str;
                        Str = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Str);
                        txtInvNo.Focus();
                        return;
                    }
                    if (Result > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // After a successful update the form is closed, but the statements after
                        // this branch still run within this call.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // This runs after every save attempt that did not return early, whatever the
                // result, and puts the next number from GetInvNo for the current prefix into
                // txtInvNo.
                int I = 0;
                I = (int)ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = I.ToString();
                blnGridChanged = false;
                // Only a successful new save clears both grids, rows and columns, and rebuilds the
                // columns through AddColumns for the next entry.
                if (Result > 0)
                {
                    if (SaveFlag == "New")
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();

                        DataGridView2.Rows.Clear();
                        DataGridView2.Columns.Clear();

                        AddColumns();
                    }
                }
                // When DirectFlag is "T" the form closes after the attempt, whether or not it
                // succeeded.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Direct_Print_AfterSave(long Id, String PrintFlag)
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
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt is controlled by the CloseWindowProbing key in the company INI file.
                // The default "T" is passed, so the confirmation is shown when the key is absent.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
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
        /// Keeps txtInvoiceNo and txtBaleNo in step with the number typed in txtInvNo. Programmatic
        /// changes, such as the increment in btnSave_Click, fire this handler too.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int j = 0;
                // Empty text passes 0 to GetInvoiceNumber. Non-numeric text throws, and the catch
                // block shows the error on every such change.
                if (txtInvNo.Text.Length > 0)
                {
                    j = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(j);
                // The bale number copies the raw text, not the formatted invoice number.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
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
        /// Recalculates only while blnGridChanged is true, so bulk fills do not trigger it on every
        /// cell. After recalculation it copies columns 17 and 24 of the last grid row into txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Grig_Calculat(ref dataGridView1);
                    int Rows = dataGridView1.Rows.Count;
                    // With no rows, Rows - 1 is -1 and the indexer throws, which the catch block
                    // reports.
                    txtP.Text = dataGridView1[17, Rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[24, Rows - 1].Value.ToString();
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
        /// Confirms each user deletion and cancels it when Flag is "E" or the user answers No.
        /// Making the row visible again after cancelling keeps it shown in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// <summary>
        /// The totals are recalculated after an allowed deletion, with the same blnGridChanged
        /// guard that CellValueChanged uses.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Grig_Calculat(ref this.dataGridView1);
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
        /// Builds a pick list from the keyword rows that FillList returns for number 12, the same
        /// number given to intKeyNo. It opens the list as a modal popup next to txtTransport and
        /// copies the chosen item's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem WeldanoItm;
                MDI.frmList ObjItemList = new MDI.frmList();
                ObjItemList.strKeyCode = "Transport";
                ObjItemList.intKeyNo = 12;

                List<ABM6_Item.Keyword> ObjKeywordList = new List<ABM6_Item.Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> ObjWeldanoItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    // GrpNo is cast to long, which is the id type AmisysItem takes.
                    ObjWeldanoItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, (long)(ObjKeywordList[i].GrpNo__Z_GrpNo)));
                }
                ObjItemList.Myitems = ObjWeldanoItemList;

                // The popup opens 20 pixels to the right of the text box, at the same height, with
                // a fixed size of 320 by 350.
                ObjItemList.X_Axis = txtTransport.Location.X + 20;
                ObjItemList.Y_Axis = txtTransport.Location.Y;
                ObjItemList.W_Width = 320;
                ObjItemList.H_Height = 350;

                ObjItemList.ShowDialog();

                WeldanoItm = ObjItemList.SelItem;

                // This replaces the box text with whatever SelItem holds. txtTransport_KeyDown,
                // unlike this handler, puts the old text back when the result is empty.
                txtTransport.Text = WeldanoItm.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as btnTransport_Click but uses keyword number 11 and fills
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem WeldanoItm;
                MDI.frmList ObjItemList = new MDI.frmList();
                ObjItemList.strKeyCode = "DeliveryAt";
                ObjItemList.intKeyNo = 11;

                List<ABM6_Item.Keyword> ObjKeywordList = new List<ABM6_Item.Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> ObjWeldanoItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    // GrpNo is cast to long for the AmisysItem id, as in the transport list.
                    ObjWeldanoItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, (long)(ObjKeywordList[i].GrpNo__Z_GrpNo)));
                }
                ObjItemList.Myitems = ObjWeldanoItemList;

                ObjItemList.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjItemList.Y_Axis = txtDeliveryAt.Location.Y;
                ObjItemList.W_Width = 320;
                ObjItemList.H_Height = 350;

                ObjItemList.ShowDialog();

                WeldanoItm = ObjItemList.SelItem;

                txtDeliveryAt.Text = WeldanoItm.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the old LR number
        /// rather than adding to it.
        /// </summary>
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
        /// Turns Enter into Tab, so pressing Enter while the form receives key presses moves focus
        /// to the next control in tab order.
        /// </summary>
        private void frmPurchaseReturnNewCALSALOR_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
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
        /// The supplier list gets the same Enter-to-Tab handling, so choosing a supplier with Enter
        /// moves on to the next field.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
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
        /// The grid is set read-only on entry to each cell and made editable only for column 20 in
        /// rows other than the last. The last row therefore can never be edited, while column 20
        /// holds the metres that Fillgv_FromPendingRoll first copies from column 15.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 20)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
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
        /// Any key pressed in txtTransport opens the transport pick list instead of typing into the
        /// box. The popup is placed relative to gbWork rather than to the text box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strOldText = txtTransport.Text.ToString();
                AmisysItem WeldanoItm;
                MDI.frmList ObjItemList = new MDI.frmList();
                ObjItemList.strKeyCode = "Transport";
                ObjItemList.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z. Their key name, for example "T"
                // for the T key, is passed as the list's starting InputText, so the typed letter
                // carries into the popup.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjItemList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjKeywordList = new List<ABM6_Item.Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> ObjWeldanoItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    ObjWeldanoItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, (long)(ObjKeywordList[i].GrpNo__Z_GrpNo)));
                }
                ObjItemList.Myitems = ObjWeldanoItemList;

                ObjItemList.X_Axis = gbWork.Location.X + 650;
                ObjItemList.Y_Axis = gbWork.Location.Y + 15;
                ObjItemList.W_Width = 320;
                ObjItemList.H_Height = 350;
                // EnterKeyPressed tells the popup whether Enter opened it. Every other key,
                // letters included, sets it to false.
                if (e.KeyCode == Keys.Enter)
                    ObjItemList.EnterKeyPressed = true;
                else
                    ObjItemList.EnterKeyPressed = false;

                ObjItemList.ShowDialog();

                WeldanoItm = ObjItemList.SelItem;

                txtTransport.Text = WeldanoItm.Text;

                // Tab is queued so focus leaves the box after the choice, and the check below
                // still runs before that key is handled.
                SendKeys.Send("{TAB}");

                // An empty selection puts back the text the box held before the key press, so
                // cancelling the popup does not wipe an earlier choice.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strOldText.ToString();
                }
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
