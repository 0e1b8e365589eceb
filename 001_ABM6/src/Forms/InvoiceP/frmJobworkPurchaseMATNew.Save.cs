/*
 * Fills the jobwork purchase form from jobwork records, validates and saves the invoice, and keeps
 * the item grid's totals current. Fill_DirectData_FromJobworkNew stores its Id in strJobworkId,
 * and btnSave_Click passes that field to UpdateJobworkOutClear_BELSAREX after a new record is
 * stored, so a new save marks the jobwork records that method last loaded. SaveFlag chooses the
 * New or Edit path, and Set_DataObject fills ObjInvoice before it is checked and saved.
 * blnGridChanged gates the grid handlers that rerun AmiGridView.InvoiceGridCalculate and copy
 * columns 28 and 35 of the last row into txtP and txtTotal. The remaining handlers cover cancel,
 * row deletion, text selection and Enter-as-Tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Item;

using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using System.Reflection;
using ObbeNix;
using Weldano;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        #region "Function"
        /// <summary>
        /// Loads the jobwork records for Id into the form header and appends their item lines to
        /// dataGridView1. Unlike Fill_DirectData_FromJobworkNew, it sets dtpDate as well as
        /// dtpChallanDate, and it sets neither strJobworkId nor txtJobID.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<Jobwork> oJobwork = new List<Jobwork>();

                Jobwork objJob = new Jobwork();

                // Header fields come from the first record only. If the read returns an empty
                // list, oJobwork[0] throws and the catch block reports it before any control is
                // touched.
                oJobwork = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                objJob = oJobwork[0];
                string strChallanNo = "";
                string strBaleNo = "";
                // Joins every record's invoice and bale numbers, with a comma after each one. For
                // invoice numbers 12 and 15 this builds "12,15,", and the trim below leaves
                // "12,15".
                for (int i = 0; i < oJobwork.Count; i++)
                {
                    strChallanNo = strChallanNo + oJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + oJobwork[i].BaleNo__IM_BaleNo + ",";
                }

                if (strChallanNo.Length > 0)
                {
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                }

                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }


                txtChallanNo.Text = strChallanNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();
                // int.Parse over ToString throws if a stored customer or supplier id is not a
                // whole number. The fill then stops partway, with only the earlier controls set.
                alstCustomer.SelId = int.Parse(objJob.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJob.CustName.ToString();
                alstSupp.SelId = int.Parse(objJob.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJob.SuppName.ToString();
                dtpDate.Value = objJob.Date__IM_Date;
                dtpChallanDate.Value = objJob.Date__IM_Date;
                txtSuffix.Text = objJob.Suffix__IM_Suffix.ToString();
                Suffix = objJob.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = objJob.Remarks1__IM_Remarks1;

                ItemGroup objitemgroup = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                List<JobworkTransaction> oJobworkTransaction_DirectInvoice = new List<JobworkTransaction>();
                // Item lines are read with the strJobworkId field already on the form and an empty
                // second argument. The Id parameter is used only for the header read above.
                oJobworkTransaction_DirectInvoice = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId,"");
                for (int i = 0; i < oJobworkTransaction_DirectInvoice.Count; i++)
                {
                    // Each line is inserted at index i + 1, so row 0 must already exist. The
                    // loaded lines sit after it, and rows already at those positions move further
                    // down. Column 0 gets the 1-based sequence number.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int o_Item_ID = Convert.ToInt32(oJobworkTransaction_DirectInvoice[i].ItemId__IT_ItemId.ToString());
                    // Each item is read again through Program.ObjItemDL to get its group number
                    // and group name, one call per line.
                    oItem = Program.ObjItemDL.ReadItem(o_Item_ID);

                    int o_GroupNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = o_GroupNo;
                    dataGridView1[3, i + 1].Value = oItem.GroupName;
                    dataGridView1[4, i + 1].Value = oJobworkTransaction_DirectInvoice[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = oJobworkTransaction_DirectInvoice[i].ItemName.ToString();
                    // Column 10 is set to "I", the mark dataGridView1_UserDeletingRow requires
                    // before it lets a row be deleted.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = oJobworkTransaction_DirectInvoice[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = oJobworkTransaction_DirectInvoice[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = oJobworkTransaction_DirectInvoice[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 28 holds the received pieces as a number. It is the column the grid
                    // handlers later copy into txtP, just as column 35 feeds txtTotal.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = oJobworkTransaction_DirectInvoice[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, i + 1].Value = oJobworkTransaction_DirectInvoice[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = oJobworkTransaction_DirectInvoice[i].SubTotal__IT_SubTotal.ToString();
                }
                // Shows columns 28 and 35 of the last grid row, the same cells the grid handlers
                // read after InvoiceGridCalculate. No recalculation runs here, so they show
                // whatever that row already holds.
                int n = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, n].Value.ToString();
                txtTotal.Text = dataGridView1[35, n].Value.ToString();
            }
            catch (Exception ex)
            {
                // Every handler in this file ends in this same pattern. The form name, method
                // name, exception message and source go into LogMessage, which is shown in a
                // message box and written to the exception log. The exception is not rethrown, so
                // the caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }           
        }
        /// <summary>
        /// Same fill as Fill_DirectData_FromJobwork, with these differences: both reads are keyed
        /// by Id and JID, Id is stored in strJobworkId for btnSave_Click, the record ids are joined
        /// into txtJobID, and dtpDate is left unchanged.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<Jobwork> oJobwork = new List<Jobwork>();

                Jobwork objJob = new Jobwork();

                oJobwork = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id,JID);
                // strJobworkId is assigned before the list is indexed, so it keeps the new Id even
                // when the read returns no rows and the fill stops at oJobwork[0].
                strJobworkId = Id;
                objJob = oJobwork[0];
                string strChallanNo = "";
                string strBaleNo = "";
                string JobID = "";
                for (int i = 0; i < oJobwork.Count; i++)
                {
                    strChallanNo = strChallanNo + oJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + oJobwork[i].BaleNo__IM_BaleNo + ",";
                    // Record ids are joined the same way as the challan and bale numbers. txtJobID
                    // is written only when at least one id was added.
                    JobID = JobID + oJobwork[i].Id__IM_Id + ",";
                }
                if (JobID.Length > 0)
                {
                    JobID = JobID.Substring(0, JobID.Length - 1);
                    txtJobID.Text = JobID;
                }

                if (strChallanNo.Length > 0)
                {
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                }

                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }


                txtChallanNo.Text = strChallanNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(objJob.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJob.CustName.ToString();
                alstSupp.SelId = int.Parse(objJob.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJob.SuppName.ToString();
                dtpChallanDate.Value = objJob.Date__IM_Date;
                txtSuffix.Text = objJob.Suffix__IM_Suffix.ToString();
                Suffix = objJob.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = objJob.Remarks1__IM_Remarks1;

                ItemGroup objitemgroup = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                List<JobworkTransaction> oJobworkTransaction_DirectInvoice = new List<JobworkTransaction>();
                // Here the item read gets both Id and JID, not the strJobworkId field with an
                // empty string.
                oJobworkTransaction_DirectInvoice = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);
                for (int i = 0; i < oJobworkTransaction_DirectInvoice.Count; i++)
                {
                    // Lines are placed and filled exactly as in the older fill, including the "I"
                    // mark in column 10 that allows deletion.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int o_Item_ID = Convert.ToInt32(oJobworkTransaction_DirectInvoice[i].ItemId__IT_ItemId.ToString());
                    oItem = Program.ObjItemDL.ReadItem(o_Item_ID);

                    int o_GroupNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = o_GroupNo;
                    dataGridView1[3, i + 1].Value = oItem.GroupName;
                    dataGridView1[4, i + 1].Value = oJobworkTransaction_DirectInvoice[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = oJobworkTransaction_DirectInvoice[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = oJobworkTransaction_DirectInvoice[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = oJobworkTransaction_DirectInvoice[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = oJobworkTransaction_DirectInvoice[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = oJobworkTransaction_DirectInvoice[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = oJobworkTransaction_DirectInvoice[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, i + 1].Value = oJobworkTransaction_DirectInvoice[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = oJobworkTransaction_DirectInvoice[i].SubTotal__IT_SubTotal.ToString();
                }
                int n = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, n].Value.ToString();
                txtTotal.Text = dataGridView1[35, n].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }           
        }
        #endregion

        #region "Save/Delete/Cancel/Print"
        /// <summary>
        /// Validates the header, builds ObjInvoice through Set_DataObject and stores it with
        /// Save_InJobworkForQuadalio, taking the insert or update path by SaveFlag. Each failed
        /// check shows a message, usually moves focus to the offending control, and returns before
        /// anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);


                // cmbsales must show the Jobwork Purchase A/C account before any other check runs.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                long ret = 0;
                string strmsg = "";
                // Each of the three dates goes through Validate_Date_License, which fills strmsg
                // by ref with the text to show. strmsg is reset before each call, so one date's
                // message never carries into the next.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strmsg) == false)
                {

                    System.Windows.Forms.MessageBox.Show(strmsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;

                }
                strmsg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strmsg) == false)
                {

                    System.Windows.Forms.MessageBox.Show(strmsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;

                }
                strmsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strmsg) == false)
                {

                    System.Windows.Forms.MessageBox.Show(strmsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;

                }


                List<ABM6_Invoice.Defination.Invoice> InvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The prompt calls alstCustomer the worker. SelText is what is checked here, while
                // the duplicate check below uses SelId.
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

                // ItemId takes the id of the invoice currently held in ObjInvoice, and both
                // duplicate checks receive it.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                long custid = alstCustomer.SelId;

                string vchrsNo = txtPurchaseInvNo.Text.ToString();

                // int.Parse throws on a non-numeric invoice number, which lands in the catch block
                // and saves nothing.
                int invNo = int.Parse(txtInvNo.Text.ToString());

                // The first duplicate check uses prefix, suffix and invoice number. The second
                // uses the customer id, the number in txtPurchaseInvNo and the prefix.
                bool ret1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invNo, ItemId);
                if (ret1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                bool ret2 = ObjPurchaseDL.IsDuplicate_Record(custid, vchrsNo.ToString(), txtPrefix.Text.ToString(), ItemId);

                if (ret2 == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject runs before the item count and amount checks because those checks
                // read the ObjInvoice it fills. If a later check fails, the object stays filled
                // but is not saved.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused, and so is one below ReceivedAmount.
                // For a bill of 500 and a received amount of 600, the second check stops the save.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new record gets an empty WhereCondition and the current user and year before
                // it is stored. Only a ret above 0 counts as saved, and that ret is then passed on
                // with strJobworkId.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ret = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);

                    if (ret > 0)
                    {
                        // The jobs it was made from (CUTING OUT LIST's invoice) are marked invoiced.
                        ObjPurchaseDL.UpdateJobworkOutClear_BELSAREX(strJobworkId, ret, "");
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
                    // The edit path limits the update with IM_Id from the loaded invoice and calls
                    // Set_DataObject again after setting SaveFlag and WhereCondition. Success here
                    // needs ret greater than 1, so a return of 1 is reported as not updated.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    ret = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    if (ret > 1)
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

                // Close does not leave this method. After a successful new save or edit, the next
                // invoice number is still fetched and the grid is still rebuilt on the closing
                // form.
                int newinvno = 0;
                if (SaveFlag == "New" && ret > 0)
                {
                    this.Close();
                }
                // GetInvNo returns the next number for the prefix and suffix. When this changes
                // txtInvNo, txtInvNo_TextChanged runs, which refreshes txtInvoiceNo and copies the
                // number into txtBaleNo.
                newinvno = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                txtInvNo.Text = newinvno.ToString();
                // blnGridChanged is cleared first, so the CurrentCellChanged and CellValueChanged
                // handlers skip recalculation while the grid is emptied and its columns are
                // rebuilt.
                blnGridChanged = false;
             

                // When ret is 0 or less, the grid keeps its lines and columns.
                if (ret > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }

                long TransId = ret;
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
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
        /// Asks for confirmation and closes the form on Yes. On No, the form stays open as it was.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result;
                result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with txtInvNo on every
        /// change. Empty text is sent to GetInvoiceNumber as 0. Text that is not a whole number
        /// throws, so each such change shows the error box. Copying into txtBaleNo replaces any
        /// joined bale list a fill method put there.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Invoiceno = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    Invoiceno = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Invoiceno);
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

        #region "Events of DataGridView"
        /// <summary>
        /// Recalculates only while blnGridChanged is set, passing "F" to InvoiceGridCalculate, then
        /// shows columns 28 and 35 of the last row in txtP and txtTotal. CellValueChanged below
        /// does the same, so either moving between cells or editing one refreshes the totals.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowPos = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowPos - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowPos - 1].Value.ToString();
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
        /// A double-click sets btnAdd to Edit and copies the current row into the entry controls
        /// through Fill_Controls_From_GridView.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowPos = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowPos - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowPos - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", deletion is refused. Setting e.Row.Visible keeps the row
                // shown after the cancel.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long rowcount = dataGridView1.Rows.Count;
                string strFlag = "";


                // The row checked is e.Row, the row being deleted. Only rows marked "I" in
                // column 10 are removed through Delete_RowFrom_ItemGridView.
                int rowpos = e.Row.Index;
                // A null cell in column 10 makes ToString throw. The catch block does not set
                // e.Cancel, so that row is then deleted.
                if (dataGridView1[10, rowpos].Value.ToString() == "I")
                {
                    strFlag = "T";
                }

                if (strFlag == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log line takes the formatted value of whichever cell is current after
                    // Delete_RowFrom_ItemGridView has run.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers the sequence column after a deletion so the numbers run without gaps, and
        /// recalculates the totals rows without the deleted row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Sequence numbers are rewritten before the recalculation, and this handler does
                // not test blnGridChanged.
                Fill_SequenceNo();
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Heading TextBox KeyPress"
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keystroke filtering for the pieces box is left to KeyPressValidation, which
                // receives the text box by ref together with the event args. txtRate_KeyPress does
                // the same for the rate box.
                this.KeyPressValidation(ref this.txtPcs, e);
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
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets a typed value replace the old one. The rate,
                // item remark and LR number boxes do the same.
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
        }
        #endregion

        #region "Events KeyPress,Enter Form and Controls"
        private void frmJobworkPurchaseMATNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter (character 13) into a Tab so focus moves to the next control. A
                // form-level KeyPress handler sees keys typed in child controls only when the
                // form's KeyPreview is on.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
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
            try
            {
                // Same Enter-to-Tab move for the customer list, so Enter leaves it like a Tab.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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
    }
}
