/*
 * Loads jobwork records into a purchase form and saves the form as a purchase invoice. The two
 * Fill_DirectData methods read jobwork headers through ObjJobworkDL, join their challan and bale
 * numbers into text boxes, and take customer, supplier, date, suffix and remarks from the first
 * record. They then insert one grid row per transaction, starting at row 1, and copy the quantity
 * and total from the last grid row into txtP and txtTotal. btnSave_Click validates the form,
 * checks for duplicate numbers through ObjPurchaseDL, fills ObjInvoice with Set_DataObject and
 * saves it as new or edited according to SaveFlag. Grid events recalculate totals while
 * blnGridChanged is true and refuse to delete rows that are not marked "I" in column 10.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {
        /// <summary>
        /// Fill Direct Data For Not Using FromMEnu
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            // Any failure is caught below, shown in a message box and written to the exception
            // log. This includes an empty result list, which makes pList[0] throw, and a
            // non-numeric customer or supplier id, which makes int.Parse throw.
            try
            {
                List<Jobwork> pList = new List<Jobwork>();
                Jobwork pItem = new Jobwork();
                // The header list is read by the Id argument. Every record in it adds its challan
                // and bale numbers, but the customer, supplier, dates, suffix and remarks come
                // from the first record.
                pList = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                pItem = pList[0];

                string strChallanNos = "";
                string  strBaleNos = "";

                // Each number is followed by a comma, and the trailing comma is cut off after the
                // loop. For example, challans 12 and 13 build "12,13," and end as "12,13".
                for (int i = 0; i < pList.Count; i++)
                {
                    strChallanNos += pList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNos += pList[i].BaleNo__IM_BaleNo + ",";

                }
                // The length check keeps Substring from being called with -1 when the list had no
                // entries.
                if (strChallanNos.Length > 0) { strChallanNos = strChallanNos.Substring(0, strChallanNos.Length - 1); }
                if (strBaleNos.Length > 0) { strBaleNos = strBaleNos.Substring(0, strBaleNos.Length - 1); }


                txtChallanNo.Text = strChallanNos.ToString();
                txtBaleNo.Text = strBaleNos.ToString();


                alstCustomer.SelId = int.Parse(pItem.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = pItem.CustName.ToString();
                alstSupp.SelId = int.Parse(pItem.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = pItem.SuppName.ToString();
                dtpDate.Value = pItem.Date__IM_Date;
                dtpChallanDate.Value = pItem.Date__IM_Date;
                 
                txtSuffix.Text = pItem.Suffix__IM_Suffix.ToString();
                // The suffix is kept in the Suffix field as well as the text box, so other code on
                // the form can read it without the control.
                Suffix = pItem.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = pItem.Remarks1__IM_Remarks1;
                 
                ABM6_Item.Item pItem2 = new ABM6_Item.Item();
                List<JobworkTransaction> pList1 = new List<JobworkTransaction>();
                // The transactions are read by the form's strJobworkId field, not by the Id
                // argument, with an empty second argument.
                pList1 = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId,"");
                int IId = 0, GId = 0;
                // Rows are inserted at i + 1, so row 0 and any rows after the inserted block stay
                // in place. Column 0 gets the 1-based serial number.
                for (int i = 0; i < pList1.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Each item is looked up through Program.ObjItemDL to get its group number and
                    // group name for columns 2 and 3. This costs one item read per transaction
                    // row.
                    IId = System.Convert.ToInt32(pList1[i].ItemId__IT_ItemId.ToString());
                    pItem2 = Program.ObjItemDL.ReadItem(IId);
                    GId = System.Convert.ToInt32(pItem2.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GId;
                    dataGridView1[3, i + 1].Value = pItem2.GroupName;
                    dataGridView1[4, i + 1].Value = pList1[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = pList1[i].ItemName.ToString();

                    // Column 10 = "I" marks the row as an item row. dataGridView1_UserDeletingRow
                    // relies on this mark to allow deletion.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = pList1[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = pList1[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = pList1[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = pList1[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P"; //Flete
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(pList1[i].RcvdPcs__IT_RcvdPcs.ToString()); //  Fletrecd
                    // Received pieces are used as the quantity in column 28 and are converted to
                    // double here. Column 28 is the value that is later read from the last row
                    // into txtP.
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(pList1[i].RcvdPcs__IT_RcvdPcs.ToString());     // Qty

                    dataGridView1[32, i + 1].Value = pList1[i].StockQty__IT_StockQty.ToString();        //StockQty
                    dataGridView1[33, i + 1].Value = pList1[i].RcvdPcs__IT_RcvdPcs.ToString();          //FleteRec_Lab
                    dataGridView1[34, i + 1].Value = pList1[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = pList1[i].SubTotal__IT_SubTotal.ToString();

                }
                // The last grid row is read as the totals row. Its quantity (column 28) and amount
                // (column 35) are shown in txtP and txtTotal. A null cell there makes ToString
                // throw, and the error is handled by the catch block.
                int count = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, count].Value.ToString();
                txtTotal.Text = dataGridView1[35, count].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill Direct Data For Not Using FromMEnu
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_DirectData_FromJobworkNew(string Id,string JID)
        {
            // Errors here follow the same path as in Fill_DirectData_FromJobwork: an empty list, a
            // bad id or a null cell is caught, shown and logged.
            try
            {
                List<Jobwork> pList = new List<Jobwork>();
                Jobwork pItem = new Jobwork();
                // Headers are read by both Id and JID. The transactions are also read by both
                // values further down, so the grid rows match the headers shown.
                pList = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id,JID);
                pItem = pList[0];

                string strChallanNos = "";
                string strID = "";
                string strBaleNos = "";

                // Besides the challan and bale numbers, the header ids are joined into a comma
                // list for txtJobID. For example, ids 5 and 7 give "5,7".
                for (int i = 0; i < pList.Count; i++)
                {
                    strChallanNos += pList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNos += pList[i].BaleNo__IM_BaleNo + ",";
                    strID += pList[i].Id__IM_Id.ToString() + ",";
                }
                // txtJobID is changed only when at least one header id was added, so with no
                // headers it keeps its previous text.
                if (strID.Length > 0) { strID = strID.Substring(0, strID.Length - 1); txtJobID.Text=strID; }
                if (strChallanNos.Length > 0) { strChallanNos = strChallanNos.Substring(0, strChallanNos.Length - 1); }
                if (strBaleNos.Length > 0) { strBaleNos = strBaleNos.Substring(0, strBaleNos.Length - 1); }


                txtChallanNo.Text = strChallanNos.ToString();
                txtBaleNo.Text = strBaleNos.ToString();


                alstCustomer.SelId = int.Parse(pItem.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = pItem.CustName.ToString();
                // txtSuffix first gets the stored Suffix field. A few lines down, both the box and
                // the field are overwritten with the first record's suffix, so the record's value
                // is the one that remains.
                txtSuffix.Text = Suffix;
                alstSupp.SelId = int.Parse(pItem.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = pItem.SuppName.ToString();
                // Only the challan date is taken from the record here. dtpDate keeps whatever
                // value it already held.
                dtpChallanDate.Value = pItem.Date__IM_Date;

                 
                txtSuffix.Text = pItem.Suffix__IM_Suffix.ToString();
                Suffix = pItem.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = pItem.Remarks1__IM_Remarks1;

                ABM6_Item.Item pItem2 = new ABM6_Item.Item();
                List<JobworkTransaction> pList1 = new List<JobworkTransaction>();
                pList1 = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id,JID);
                int IId = 0,GId=0;
                // The grid rows are built the same way as in Fill_DirectData_FromJobwork: rows are
                // inserted from row 1 onward, with an item and group lookup for each transaction.
                for (int i = 0; i < pList1.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    IId = System.Convert.ToInt32(pList1[i].ItemId__IT_ItemId.ToString());
                    pItem2 = Program.ObjItemDL.ReadItem(IId);
                    GId = System.Convert.ToInt32(pItem2.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GId;
                    dataGridView1[3, i + 1].Value = pItem2.GroupName;
                    dataGridView1[4, i + 1].Value = pList1[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = pList1[i].ItemName.ToString();

                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = pList1[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = pList1[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = pList1[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = pList1[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P"; //FlatScrn
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(pList1[i].RcvdPcs__IT_RcvdPcs.ToString()); // FlatScrnRec
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(pList1[i].RcvdPcs__IT_RcvdPcs.ToString());   // Qty

                    dataGridView1[32, i + 1].Value = pList1[i].StockQty__IT_StockQty.ToString();        //StockQty
                    dataGridView1[33, i + 1].Value = pList1[i].RcvdPcs__IT_RcvdPcs.ToString();          //FleteRec_Lab
                    dataGridView1[34, i + 1].Value = pList1[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = pList1[i].SubTotal__IT_SubTotal.ToString();

                }
                // Totals are taken from the last row, which these methods treat as the totals row,
                // just as the single-Id method does.
                int count = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, count].Value.ToString();
                txtTotal.Text = dataGridView1[35, count].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region AddUpdate

        /// <summary>
        /// Checks run in a fixed order and the method returns at the first one that fails. The
        /// order is: purchase account, the three dates, invoice number, worker, purchase bill
        /// number, the two duplicate checks, item count, bill amount, and finally the received
        /// amount against the bill.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // An empty cmbsales means no purchase account has been set, and saving is refused
                // before any other check runs.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long Id = 0;
                string strMsg = "";
                // Each date picker is checked with MyString.Validate_Date_License. strMsg is
                // cleared before each call so that a message from an earlier date cannot be
                // reused.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;

                }

                if ((txtInvNo.Text == ""))
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;

                }

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;

                }

                // ItemId is the id already held in ObjInvoice. It is passed to both duplicate
                // checks together with the number being tested.
                ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                long suppId = alstCustomer.SelId;
                string suppBillNo = txtPurchaseInvNo.Text.ToString();
                // int.Parse throws on a non-numeric invoice number. The exception is caught below
                // and reported, and nothing is saved.
                int invNo = int.Parse(txtInvNo.Text.ToString());
                bool blnFlag = false;
                // The first check is on prefix, suffix and invoice number.
                blnFlag = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),
                    invNo, ItemId);
                if (blnFlag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                bool blnFlag1 = false;
                // The second check is on the worker id from alstCustomer, the purchase bill number
                // and the prefix.
                blnFlag1 = ObjPurchaseDL.IsDuplicate_Record(suppId, suppBillNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (blnFlag1)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;

                }

                // Set_DataObject fills ObjInvoice from the form. It must run before the checks
                // below, because they read InvoiceItemDetail, BillAmt and ReceivedAmount from
                // ObjInvoice.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused. For example, a grid whose rows add up
                // to 0 cannot be saved.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");                    
                    return;
                }
                // The bill is refused when the received amount is larger than it. For example, a
                // bill of 500 with 600 received is stopped, while 500 received is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine +
                        " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // SaveFlag decides the mode. "New" saves with an empty WhereCondition and stamps
                // the user and year. "Edit" sets WhereCondition to the record's IM_Id. Any other
                // value skips both saves and leaves Id at 0.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    // The id returned by Save_InJobworkForQuadalio decides whether the save counts
                    // as done. A value greater than 0 shows success and clears the controls.
                    Id = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);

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
                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.SaveFlag = "Edit";
                    // WhereCondition is built as "IM_Id=" plus the id. For example, id 42 gives
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs again here, after SaveFlag, Year and WhereCondition have
                    // been set and just before the record is saved.
                    Set_DataObject();
                    Id = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    // An edit is reported as done only when the returned id is greater than 1. In
                    // that case the form clears, closes and returns, so the steps after this
                    // branch do not run.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                int InvNo = 0;
                // Close does not end this handler, so the lines below still run after a new record
                // is saved. They fetch the next invoice number for the prefix and suffix, turn off
                // grid recalculation, and rebuild the grid columns.
                if (Id > 0)
                {
                    this.Close();
                }
                InvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                txtInvNo.Text = InvNo.ToString();
                // With blnGridChanged false, the CurrentCellChanged and CellValueChanged handlers
                // skip recalculation while the grid is being cleared and rebuilt.
                blnGridChanged = false;
                if (Id > 0)
                {
                    // Rows and columns are both cleared and AddColumns recreates the columns, so
                    // the grid starts empty after a successful save.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Closing needs a Yes answer. No returns and leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.No)
                {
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

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Whenever the invoice number changes, the formatted invoice number is looked up from it
        /// and the same text is copied into txtBaleNo. Empty text looks up number 0, and
        /// non-numeric text throws in Convert.ToInt32 and is reported.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = System.Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While blnGridChanged is true, InvoiceGridCalculate with "F" recalculates the grid. The
        /// last row's quantity (column 28) and amount (column 35) are then copied into txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int cnt1 = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, cnt1 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, cnt1 - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A double-click switches the Add button to "Edit" and loads the clicked grid row into the
        /// entry controls.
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

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// This does the same recalculation as dataGridView1_CurrentCellChanged, and it is likewise
        /// gated by blnGridChanged.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int cnt1 = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, cnt1 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, cnt1 - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletion is cancelled while Flag is "E", meaning a row is being edited. Setting
        /// e.Row.Visible back to true keeps the cancelled row on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record."
                        , "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                string dType = "";
                // The row is judged by the row being deleted. Only item rows (column 10 = "I")
                // are passed to Delete_RowFrom_ItemGridView; all other rows, such as the totals
                // row, are kept.
                int index = e.Row.Index;
                if (dataGridView1[10, index].Value.ToString() == "I")
                {
                    dType = "T";
                }
                if (dType == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log uses the current cell's formatted value, which may be a different
                    // cell from the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Serial numbers are renumbered after a row is removed so that they stay
                // consecutive, and the totals rows are recalculated without it.
                Fill_SequenceNo();
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Characters typed into the pieces box are passed to KeyPressValidation with the box by
        /// reference.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Characters typed into the rate box go through the same KeyPressValidation.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entering the box, all its text is selected, so typing replaces the old value.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An Enter key press is turned into a Tab, which moves focus to the next control.
        /// </summary>
        private void frmJobworkPurchaseJobNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the customer list also sends a Tab, so pressing Enter moves on from the worker
        /// selection.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {

                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
