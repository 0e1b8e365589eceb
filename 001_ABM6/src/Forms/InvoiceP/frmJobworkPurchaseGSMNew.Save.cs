/*
 * Loads jobwork challan records into this purchase form and saves the form as a jobwork purchase
 * invoice. The two fill methods read header records and item transactions through ObjJobworkDL,
 * join challan and bale numbers into comma lists, insert one grid row per transaction starting at
 * row index 1, and then copy totals from the grid's last row into txtP and txtTotal. btnSave_Click
 * runs a fixed chain of checks before calling ObjPurchaseDL with a New or Edit flag: the purchase
 * account, three license dates, required fields, two duplicate lookups, then item count and
 * amounts. The grid change handlers recalculate through Weldano.AmiGridView.InvoiceGridCalculate
 * only while blnGridChanged is true. A delete is allowed only for rows whose column 10 holds "I",
 * the mark the fill methods write.
 */
namespace ABM_6.Forms.InvoiceP
{
    using ABM6_Account;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ABM6_Invoice.DataLayer;
    using ABM6_Item;
    using LorraTor;
    using Weldano;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmJobworkPurchaseGSMNew : Form
    {
        /// <summary>
        /// Fills the header controls from the first record that Read_JobworkNewFOrDirect returns
        /// for Id. It fills the item grid from Read_Transaction_ItemForDirectToInvocie, which is
        /// called with the strJobworkId field and an empty string rather than with the Id argument.
        /// An empty record list makes the [0] index throw, and the catch turns this into a shown
        /// and logged message before any control is touched.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> oInvoiceList_ExistingRecords = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork oInvoice = new ABM6_Invoice.Defination.Jobwork();
                oInvoiceList_ExistingRecords = this.ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                // Header values come only from this first record; the other records add nothing
                // but their challan and bale numbers in the loop below.
                oInvoice = oInvoiceList_ExistingRecords[0];
                string Chlnno = "";
                string BaleNo = "";
                for (int i = 0; i < oInvoiceList_ExistingRecords.Count; i++)
                {
                    // Each record adds its invoice number and bale number followed by a comma. For
                    // example, records with invoice numbers 12 and 15 build "12,15," before the
                    // trailing comma is cut.
                    Chlnno = Chlnno + oInvoiceList_ExistingRecords[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + oInvoiceList_ExistingRecords[i].BaleNo__IM_BaleNo + ",";
                }
                if (Chlnno.Length > 0)
                {
                    // Removes the single trailing comma. The length guard keeps Substring from
                    // receiving -1 on an empty string, although an empty list has already thrown
                    // at the [0] index.
                    Chlnno = Chlnno.Substring(0, Chlnno.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                this.txtChallanNo.Text = Chlnno.ToString();
                this.txtBaleNo.Text = BaleNo.ToString();
                // int.Parse on the id's text throws FormatException when that text is not an
                // integer. The method then stops in the catch with the supplier, dates and grid
                // left unfilled.
                this.alstCustomer.SelId = int.Parse(oInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = oInvoice.CustName.ToString();
                this.alstSupp.SelId = int.Parse(oInvoice.SuppId__IM_SuppId.ToString());
                this.alstSupp.SelText = oInvoice.SuppName.ToString();
                // Both the invoice date and the challan date take the jobwork date here; the GSM
                // variant below sets only the challan date.
                this.dtpDate.Value = oInvoice.Date__IM_Date;
                this.dtpChallanDate.Value = oInvoice.Date__IM_Date;
                this.txtSuffix.Text = oInvoice.Suffix__IM_Suffix.ToString();
                this.Suffix = oInvoice.Suffix__IM_Suffix.ToString();
                this.txtRemarks.Text = oInvoice.Remarks1__IM_Remarks1;
                ItemGroup objItemGroup = new ItemGroup();
                Item objItem = new Item();
                List<ABM6_Invoice.Defination.JobworkTransaction> oInvoiceItemDetailList_ExistingRecords = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                oInvoiceItemDetailList_ExistingRecords = this.ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(this.strJobworkId, "");
                // One row is inserted per transaction at index k + 1, so row 0 stays above the
                // filled rows and the serial number in column 0 starts at 1. Inserting at index 1
                // needs the grid to hold at least one row already; on an empty grid the first
                // insert throws into the catch.
                for (int k = 0; k < oInvoiceItemDetailList_ExistingRecords.Count; k++)
                {
                    this.dataGridView1.Rows.Insert(k + 1, 1);
                    this.dataGridView1[0, k + 1].Value = k + 1;
                    int ItemId = Convert.ToInt32(oInvoiceItemDetailList_ExistingRecords[k].ItemId__IT_ItemId.ToString());
                    // ReadItem runs once per row to supply the group number and group name for
                    // columns 2 and 3. The item id and name in columns 4 and 5 come from the
                    // transaction itself.
                    objItem = Program.ObjItemDL.ReadItem((long) ItemId);
                    int GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the customer id set above from the header record, so every
                    // inserted row carries the same customer.
                    this.dataGridView1[1, k + 1].Value = this.alstCustomer.SelId;
                    this.dataGridView1[2, k + 1].Value = GroupNo;
                    this.dataGridView1[3, k + 1].Value = objItem.GroupName;
                    this.dataGridView1[4, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].ItemName.ToString();
                    // The "I" in column 10 is the value dataGridView1_UserDeletingRow tests before
                    // it passes a row on to Delete_RowFrom_ItemGridView.
                    this.dataGridView1[10, k + 1].Value = "I";
                    this.dataGridView1[6, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Remark1__IT_Remark1;
                    this.dataGridView1[7, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].RcvdPcs__IT_RcvdPcs.ToString();
                    this.dataGridView1[8, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].DamagedPCS__IT_DamagedPCS.ToString();
                    this.dataGridView1[9, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].SortedPcs__IT_SortedPcs.ToString();
                    this.dataGridView1[31, k + 1].Value = "P";
                    this.dataGridView1[33, k + 1].Value = Convert.ToDouble(oInvoiceItemDetailList_ExistingRecords[k].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 28 holds the received pieces as a double. txtP is later filled from
                    // column 28 of the grid's last row.
                    this.dataGridView1[28, k + 1].Value = Convert.ToDouble(oInvoiceItemDetailList_ExistingRecords[k].RcvdPcs__IT_RcvdPcs.ToString());
                    this.dataGridView1[32, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[33, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].RcvdPcs__IT_RcvdPcs.ToString();
                    this.dataGridView1[34, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].SubTotal__IT_SubTotal.ToString();
                }
                // The totals are read from the last grid row without a recalculation in this
                // method. 0x1c and 0x23 are columns 28 and 35, the same cells the GSM variant
                // reads. A null Value in either cell makes ToString throw into the catch.
                int no = this.dataGridView1.Rows.Count - 1;
                this.txtP.Text = this.dataGridView1[0x1c, no].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[0x23, no].Value.ToString();
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the method name found through
                // reflection, and the exception's message and source. It is shown and then written
                // to the exception log, and the exception is not rethrown, so the caller sees a
                // normal return.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This variant passes both Id and JID to Read_JobworkNewFOrDirectGSM, together with a
        /// DataTable by ref, and the same two values to Read_Transaction_ItemForDirectToInvocie_GSM
        /// for the item rows. Unlike the first fill, it also collects the record ids into txtJobID
        /// and uses Pcs rather than RcvdPcs for the piece columns. It leaves dtpDate unchanged and
        /// runs the grid calculation before it reads the totals.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> oInvoiceList_ExistingRecords = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork oInvoice = new ABM6_Invoice.Defination.Jobwork();
                DataTable dt = new DataTable();
                oInvoiceList_ExistingRecords = this.ObjJobworkDL.Read_JobworkNewFOrDirectGSM(Id,JID,ref dt);
                oInvoice = oInvoiceList_ExistingRecords[0];
                String Chlnno = "";
                string BaleNo = "";
                string JWRIdList = "";
                for (int i = 0; i < oInvoiceList_ExistingRecords.Count; i++)
                {
                    Chlnno = Chlnno + oInvoiceList_ExistingRecords[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + oInvoiceList_ExistingRecords[i].BaleNo__IM_BaleNo + ",";
                    // Record ids are joined in the same way as the challan numbers. For example,
                    // ids 4 and 9 put "4,9" into txtJobID once the trailing comma is cut.
                    JWRIdList = JWRIdList + oInvoiceList_ExistingRecords[i].Id__IM_Id.ToString() + ",";
                }
                if (JWRIdList.Length > 0)
                {
                    JWRIdList = JWRIdList.Substring(0, JWRIdList.Length - 1);
                    txtJobID.Text = JWRIdList;
                }
                if (Chlnno.Length > 0)
                {
                    Chlnno = Chlnno.Substring(0, Chlnno.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                this.txtChallanNo.Text = Chlnno.ToString();
                this.txtBaleNo.Text = BaleNo.ToString();
                this.alstCustomer.SelId = int.Parse(oInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = oInvoice.CustName.ToString();
                this.alstSupp.SelId = int.Parse(oInvoice.SuppId__IM_SuppId.ToString());
                this.alstSupp.SelText = oInvoice.SuppName.ToString();
                // Only the challan date is copied here, so dtpDate keeps whatever value it had
                // before the call.
                this.dtpChallanDate.Value = oInvoice.Date__IM_Date;
                this.txtSuffix.Text = oInvoice.Suffix__IM_Suffix.ToString();
                this.Suffix = oInvoice.Suffix__IM_Suffix.ToString();
                this.txtRemarks.Text = oInvoice.Remarks1__IM_Remarks1;
                ItemGroup objItemGroup = new ItemGroup();
                Item objItem = new Item();

                List<ABM6_Invoice.Defination.JobworkTransaction> oInvoiceItemDetailList_ExistingRecords = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                oInvoiceItemDetailList_ExistingRecords = this.ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie_GSM(Id, JID);
                for (int k = 0; k < oInvoiceItemDetailList_ExistingRecords.Count; k++)
                {
                    // Rows go in at k + 1 as in the first fill, which again needs row 0 to exist
                    // before the loop starts.
                    this.dataGridView1.Rows.Insert(k + 1, 1);
                    this.dataGridView1[0, k + 1].Value = k + 1;
                    int ItemId = Convert.ToInt32(oInvoiceItemDetailList_ExistingRecords[k].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem((long)ItemId);
                    int GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    this.dataGridView1[1, k + 1].Value = this.alstCustomer.SelId;
                    this.dataGridView1[2, k + 1].Value = GroupNo;
                    this.dataGridView1[3, k + 1].Value = objItem.GroupName;
                    this.dataGridView1[4, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].ItemName.ToString();
                    this.dataGridView1[10, k + 1].Value = "I";
                    this.dataGridView1[6, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Remark1__IT_Remark1;
                    // Column 7 and the numeric columns 28 and 33 take Pcs in this variant, where
                    // the first fill uses RcvdPcs.
                    this.dataGridView1[7, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[8, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].DamagedPCS__IT_DamagedPCS.ToString();
                    this.dataGridView1[9, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].SortedPcs__IT_SortedPcs.ToString();
                    this.dataGridView1[31, k + 1].Value = "P";
                    this.dataGridView1[33, k + 1].Value = Convert.ToDouble(oInvoiceItemDetailList_ExistingRecords[k].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[28, k + 1].Value = Convert.ToDouble(oInvoiceItemDetailList_ExistingRecords[k].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[32, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[33, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[34, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, k + 1].Value = oInvoiceItemDetailList_ExistingRecords[k].SubTotal__IT_SubTotal.ToString();
                }
                // The grid calculation with "F" runs before columns 28 and 35 of the last row are
                // copied, the same order the cell-changed handlers use.
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                // no is the row count here, so no - 1 is the last row, the same index the first
                // fill reaches as Count - 1.
                int no = this.dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[28, no - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, no - 1].Value.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows a message and moves
        /// focus to its control. The chain needs a purchase account in cmbsales, three dates that
        /// pass Validate_Date_License, and a filled invoice number, worker and purchase invoice
        /// number. Neither duplicate lookup may find a match. The built invoice needs at least one
        /// item, a positive bill amount and a received amount no larger than the bill. Only then
        /// does a save run.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                // An empty cmbsales stops the save with the purchase account message before any
                // date or field is checked. This is the only failure that uses return; the later
                // ones fall out through the else chain.
                if (this.cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                long Id = 0L;
                string strLog = "";
                // The invoice, challan and LR dates are checked one after another. strLog is reset
                // before each call because it is passed by ref and filled with the text shown when
                // a date fails.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref strLog))
                {
                    MessageBox.Show(strLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpDate.Focus();
                }
                else
                {
                    strLog = "";
                    if (!MyString.Validate_Date_License(this.dtpChallanDate.Value, ref strLog))
                    {
                        MessageBox.Show(strLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.dtpChallanDate.Focus();
                    }
                    else
                    {
                        strLog = "";
                        if (!MyString.Validate_Date_License(this.dtpLrDate.Value, ref strLog))
                        {
                            MessageBox.Show(strLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.dtpLrDate.Focus();
                        }
                        else
                        {
                            List<Invoice> PurchaseList = new List<Invoice>();
                            if (this.txtInvNo.Text == "")
                            {
                                MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.txtInvNo.Focus();
                            }
                            else if (this.alstCustomer.SelText == "")
                            {
                                MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.alstCustomer.Focus();
                            }
                            else if (this.txtPurchaseInvNo.Text == "")
                            {
                                MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.txtPurchaseInvNo.Focus();
                            }
                            else
                            {
                                // The id of the invoice held in ObjInvoice is stored in ItemId and
                                // passed to both duplicate lookups along with the values being
                                // tested.
                                this.ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                                long CustNo = this.alstCustomer.SelId;
                                String PInvNo = this.txtPurchaseInvNo.Text.ToString();
                                // int.Parse throws on non-numeric invoice number text, which ends
                                // in the catch message and saves nothing.
                                int InvNo = int.Parse(this.txtInvNo.Text.ToString());
                                bool _Blnflag = false;
                                // The first lookup tests prefix, suffix and invoice number
                                // together. The lookup below tests the customer, the purchase
                                // invoice number and the prefix.
                                _Blnflag = this.ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), InvNo, this.ItemId);
                                if (_Blnflag)
                                {
                                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    this.txtInvNo.Focus();
                                }
                                else
                                {
                                    bool blnIFound = false;
                                    blnIFound = this.ObjPurchaseDL.IsDuplicate_Record(CustNo, PInvNo.ToString(), this.txtPrefix.Text.ToString(), this.ItemId);
                                    if (blnIFound)
                                    {
                                        MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        this.txtPurchaseInvNo.Focus();
                                    }
                                    else
                                    {
                                        // Set_DataObject is called before the item count and
                                        // amount checks, which read their values from ObjInvoice.
                                        this.Set_DataObject();
                                        if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                                        {
                                            MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            this.cmbGroup.Focus();
                                        }
                                        else if (this.ObjInvoice.BillAmt__IM_BillAmt <= 0.0)
                                        {
                                            MessageBox.Show("You Can Not Save Zero Amount Bill ");
                                        }
                                        else if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                                        {
                                            MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        }
                                        else
                                        {
                                            // SaveFlag selects the path. Any value other than
                                            // "New" or "Edit" skips both saves and leaves Id at 0
                                            // for the steps that follow.
                                            if (this.SaveFlag == "New")
                                            {
                                                this.ObjInvoice.SaveFlag = "New";
                                                this.ObjInvoice.WhereCondition = "";
                                                this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                                                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                                                // A new record goes through Save_InJobworkForGSM
                                                // with an empty WhereCondition and the current user
                                                // and year. A returned Id above 0 counts as success
                                                // and clears the controls.
                                                Id = this.ObjPurchaseDL.Save_InJobworkForGSM(this.ObjInvoice);
                                                if (Id > 0L)
                                                {
                                                    this.LogMessage = "Record Succesfully Saved ";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                    this.Clear_Controls();
                                                }
                                                else
                                                {
                                                    this.LogMessage = "Record Not Saved ";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                }
                                            }
                                            else if (this.SaveFlag == "Edit")
                                            {
                                                this.ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id);
                                                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                                                this.ObjInvoice.SaveFlag = "Edit";
                                                // An edit sets WhereCondition to the loaded record's
                                                // id, for example "IM_Id=57". It then calls
                                                // Set_DataObject a second time after setting the
                                                // year and flags, and saves through
                                                // Save_InJobworkForQuadalio.
                                                this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                                                this.Set_DataObject();
                                                Id = this.ObjPurchaseDL.Save_InJobworkForQuadalio(this.ObjInvoice);
                                                if (Id > 0L)
                                                {
                                                    this.LogMessage = "Record Update Successfully";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                    this.Clear_Controls();
                                                    base.Close();
                                                }
                                                else
                                                {
                                                    this.LogMessage = "Record are Not Updated.";
                                                    MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                                }
                                            }
                                            // These steps run after either path, whatever the
                                            // outcome. A positive Id closes the form, and GetInvNo
                                            // then fetches the next number for the current prefix
                                            // and suffix into txtInvNo. A positive Id also clears
                                            // the grid rows and columns and rebuilds the columns
                                            // through AddColumns.
                                            int NoOfinv = 0;
                                            if (Id > 0L)
                                            {
                                                base.Close();
                                            }
                                            NoOfinv = this.ObjPurchaseDL.GetInvNo(this.txtPrefix.Text, this.txtSuffix.Text.ToString());
                                            this.txtInvNo.Text = NoOfinv.ToString();
                                            // With blnGridChanged set to false, the
                                            // CurrentCellChanged and CellValueChanged handlers
                                            // skip their recalculation until the flag is set to
                                            // true again.
                                            this.blnGridChanged = false;
                                            if (Id > 0L)
                                            {
                                                this.dataGridView1.Rows.Clear();
                                                this.dataGridView1.Columns.Clear();
                                                this.AddColumns();
                                            }
                                            long chalanId = Id;
                                            this.alstCustomer.Focus();
                                            Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Any answer other than No closes the form; when the answer is No, nothing changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
                {
                    base.Close();
                    
                        if ((this.SaveFlag == "Edit") || (this.SaveFlag == "View"))
                        {
                            base.Close();
                        }
                    
                    
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        /// <summary>
        /// On each text change, the invoice number text is converted to a number, with empty text
        /// treated as 0. That number is passed to GetInvoiceNumber, whose result is shown in
        /// txtInvoiceNo, and the raw text is copied into txtBaleNo. This copy replaces any bale
        /// list a fill method wrote. Non-numeric text makes Convert.ToInt32 throw, so the catch
        /// shows a message on that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(this.txtInvNo.Text);
                }
                this.txtInvoiceNo.Text = this.ObjPurchaseDL.GetInvoiceNumber((long)InvNo);
                this.txtBaleNo.Text = this.txtInvNo.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true; after a save clears the flag, moving
        /// between cells does nothing here.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int no = this.dataGridView1.Rows.Count;
                    // 0x1c and 0x23 are columns 28 and 35 of the last row, the cells the fill
                    // methods also copy into txtP and txtTotal.
                    this.txtP.Text = this.dataGridView1[0x1c, no - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, no - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets btnAdd's caption to "Edit" first and then calls Fill_Controls_From_GridView, so the
        /// caption changes even if that call throws.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.btnAdd.Text = "Edit";
                this.Fill_Controls_From_GridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// CellValueChanged is also raised when code writes a cell value. The blnGridChanged guard
        /// therefore decides whether the per-cell writes in the fill loops each trigger a
        /// recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int no = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, no - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, no - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// While the form's Flag field is "E", every delete is cancelled and the row is kept
        /// visible. Otherwise a row goes on to Delete_RowFrom_ItemGridView only when its column 10
        /// holds "I". Any other row is cancelled and kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    long Count = this.dataGridView1.Rows.Count;
                    // This local Flag hides the form's Flag field tested above; from here on, Flag
                    // means the local value, which is "T" only for rows marked "I".
                    string Flag = "";
                    // The row tested is e.Row, the row being deleted, so each selected row is
                    // checked on its own.
                    int rowindex = e.Row.Index;
                    if (this.dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        Flag = "T";
                    }
                    if (Flag == "T")
                    {
                        this.Delete_RowFrom_ItemGridView(sender, e);
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After a delete, the serial numbers in column 0 are recomputed so they stay
                // continuous, and the totals rows are recalculated without the row.
                this.Fill_SequenceNo();
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the pieces box is handed to KeyPressValidation, with the text box
        /// passed by ref and the event args passed on.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The rate box uses the same KeyPressValidation call with its own text box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry means the first typed character replaces the old
                // value instead of being added to it.
                this.txtPcs.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // The rate box selects all of its text on entry, so typing replaces the old rate.
                this.txtRate.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // The item remarks box selects all of its text on entry, so typing replaces the
                // old remark.
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // The LR number box selects all of its text on entry, so typing replaces the old
                // number.
                this.txtLrNo.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An Enter key pressed on the form is sent on as Tab, which moves focus to the next
        /// control. WinForms delivers child-control keys to this form-level handler only when the
        /// form's KeyPreview is true.
        /// </summary>
        private void frmJobworkPurchaseGSMNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The customer list sends Enter on as Tab through its own handler, which does not depend
        /// on the form's KeyPreview setting.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
