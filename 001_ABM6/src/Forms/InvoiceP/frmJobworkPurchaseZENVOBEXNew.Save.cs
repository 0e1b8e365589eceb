/*
 * Loads jobwork records into the invoice grid and saves the form as a purchase invoice, with the
 * grid and input handlers that support editing it. Fill_DirectData_FromJobworkNew reads header and
 * transaction lists through ObjJobworkDL for one Id and JID pair. It joins header values into
 * comma-separated text boxes and builds grid rows in three passes: one row per transaction, then
 * extra rows for worker lines, then extra rows for lines with sorted pieces. btnSave_Click
 * validates dates, numbers and duplicates, calls Set_DataObject to build ObjInvoice from the form,
 * and passes it to ObjPurchaseDL to insert or update depending on SaveFlag. The grid handlers
 * recompute totals through InvoiceGridCalculate only while blnGridChanged is true. They copy the
 * last grid row's columns 28 and 35 into txtP and txtTotal. Form-level state shared across these
 * methods includes ObjInvoice, SaveFlag, Flag, blnGridChanged, ItemId and LogMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using ABM6_Complaint;
using LorraTor;
using IxveRix;
using ABM6_Attendence;
using ABM6_Quote;
using ExpandableGridView;
using SyncModels;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : Form
    {
        #region Fill_DirectData_FromJobworkNew
        /// <summary>
        /// Both data reads below use the same Id and JID pair. If the header read returns an empty
        /// list, lstJobwork[0] throws ArgumentOutOfRangeException, and the catch block shows and
        /// logs the message, leaving the form as it was.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> lstJobwork = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork ObjJB = new ABM6_Invoice.Defination.Jobwork();
                lstJobwork = ObjJobworkDL.Read_JobworkNewForDirectNew_ZENVOBEX(Id, JID);
                // Customer, challan date, suffix and remarks come from the first record only. Any
                // further records contribute only to the joined invoice, bale and id lists built
                // below.
                ObjJB = lstJobwork[0];
                //================Bind InvoiceNumber===================
                string InvoiceNumber = "";
                string FID = "";
                string BaleNo = "";
                // Each record appends its value followed by a comma. For example, invoice numbers
                // 12 and 15 give "12,15," before the trailing comma is removed.
                for (int i = 0; i < lstJobwork.Count; i++)
                {
                    InvoiceNumber = InvoiceNumber + lstJobwork[i].InvoiceNumber__IM_InvoiceNo + ',';
                    BaleNo = BaleNo + lstJobwork[i].BaleNo__IM_BaleNo + ',';
                    FID = FID + lstJobwork[i].Id__IM_Id.ToString() + ',';
                }
                // Substring drops only the final comma, so "12,15," becomes "12,15". txtJobID is
                // written only when at least one record was read.
                if (FID.Length > 0)
                {
                    FID = FID.Substring(0, FID.Length - 1);
                    txtJobID.Text = FID;
                }
                if (InvoiceNumber.Length > 0)
                {
                    InvoiceNumber = InvoiceNumber.Substring(0, InvoiceNumber.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = InvoiceNumber.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                //========================================
                alstCustomer.SelId = int.Parse(ObjJB.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjJB.CustName.ToString();
                dtpChallanDate.Value = ObjJB.Date__IM_Date;
                txtSuffix.Text = ObjJB.Suffix__IM_Suffix.ToString();
                // The suffix is kept both in the text box and in the form's Suffix member, so
                // later code can read either one.
                Suffix = ObjJB.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = ObjJB.Remarks1__IM_Remarks1;

                ItemGroup ItemGroupObj = new ItemGroup();
                ABM6_Item.Item ItemObj = new ABM6_Item.Item();
                
                List<ABM6_Invoice.Defination.JobworkTransaction> lstItemTransaction = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                lstItemTransaction = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie_ZENVOBEX(Id, JID);

                // GroupNo is reused to hold item ids, and ItemGrpNo holds the group number read
                // back from the item record.
                int GroupNo, ItemGrpNo;
                int i1 = 0;
                int Grow = 0;
                // Pass one writes one row per transaction at index i1 + 1, so grid row 0 is left
                // above the inserted rows. Column 0 holds a 1-based serial number: three
                // transactions fill rows 1, 2 and 3 with serials 1, 2 and 3.
                for (i1 = 0; i1 < lstItemTransaction.Count; i1++)
                {
                    dataGridView1.Rows.Insert(i1 + 1, 1);
                    dataGridView1[0, i1 + 1].Value = i1 + 1;
                    GroupNo = Convert.ToInt32(lstItemTransaction[i1].ItemId__IT_ItemId.ToString());
                    // ReadItem is called once per row to fetch the item's group number and group
                    // name for columns 2 and 3.
                    ItemObj = Program.ObjItemDL.ReadItem(GroupNo);
                    ItemGrpNo = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i1 + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i1 + 1].Value = ItemGrpNo;
                    dataGridView1[3, i1 + 1].Value = ItemObj.GroupName;
                    dataGridView1[4, i1 + 1].Value = lstItemTransaction[i1].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i1 + 1].Value = lstItemTransaction[i1].ItemName.ToString();
                    // The "I" in column 10 is what dataGridView1_UserDeletingRow checks before it
                    // allows a row to be deleted.
                    dataGridView1[10, i1 + 1].Value = "I";
                    dataGridView1[6, i1 + 1].Value = lstItemTransaction[i1].Remark1__IT_Remark1;
                    dataGridView1[7, i1 + 1].Value = lstItemTransaction[i1].Pcs__IT_Pcs.ToString();
                    dataGridView1[8, i1 + 1].Value = lstItemTransaction[i1].DamagedPCS__IT_DamagedPCS.ToString();
                    
                    dataGridView1[9, i1 + 1].Value = lstItemTransaction[i1].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[11, i1 + 1].Value = lstItemTransaction[i1].RMExtra3__IT_RMExtra3.ToString();
                    dataGridView1[31, i1 + 1].Value = lstItemTransaction[i1].RateType__IT_RateType.ToString();
                    dataGridView1[33, i1 + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i1 + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i1 + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i1 + 1].Value = lstItemTransaction[i1].Pcs__IT_Pcs.ToString();
                    dataGridView1[33, i1 + 1].Value = lstItemTransaction[i1].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i1 + 1].Value = lstItemTransaction[i1].Rate__IT_Rate.ToString();
                    dataGridView1[35, i1 + 1].Value = lstItemTransaction[i1].SubTotal__IT_SubTotal.ToString();

                    // Grow counts the rows inserted so far. The worker and sorted passes insert at
                    // Grow + 1, which appends their rows after pass one's rows in the order they
                    // are added.
                    Grow = Grow + 1;
                }

                #region Worker
                // Pass two adds a second row for each transaction whose RMExtra3 is exactly
                // "Worker", using the RM item id and name instead of the main item. Pcs, quantity
                // and rate columns take Mtrs. Column 12 is "W", column 31 is "M", and the row is
                // shaded light pink.
                i1 = 0;
                for (i1 = 0; i1 < lstItemTransaction.Count; i1++)
                {
                    if (lstItemTransaction[i1].RMExtra3__IT_RMExtra3 == "Worker")
                    {
                        dataGridView1.Rows.Insert(Grow + 1, 1);
                        dataGridView1[0, Grow + 1].Value = Grow + 1;
                        GroupNo = Convert.ToInt32(lstItemTransaction[i1].RMItemId__IT_RMItemId.ToString());
                        ItemObj = Program.ObjItemDL.ReadItem(GroupNo);
                        ItemGrpNo = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());
                        dataGridView1[1, Grow + 1].Value = alstCustomer.SelId;
                        dataGridView1[2, Grow + 1].Value = ItemGrpNo;
                        dataGridView1[3, Grow + 1].Value = ItemObj.GroupName;
                        dataGridView1[4, Grow + 1].Value = lstItemTransaction[i1].RMItemId__IT_RMItemId.ToString();
                        dataGridView1[5, Grow + 1].Value = lstItemTransaction[i1].RMName.ToString();
                        dataGridView1[10, Grow + 1].Value = "I";
                        dataGridView1[6, Grow + 1].Value = lstItemTransaction[i1].Remark1__IT_Remark1;
                        dataGridView1[7, Grow + 1].Value = lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString();
                        dataGridView1[8, Grow + 1].Value = lstItemTransaction[i1].DamagedPCS__IT_DamagedPCS.ToString();
                        dataGridView1[9, Grow + 1].Value = lstItemTransaction[i1].SortedPcs__IT_SortedPcs.ToString();
                        dataGridView1[11, Grow + 1].Value = lstItemTransaction[i1].RMExtra3__IT_RMExtra3.ToString();
                        dataGridView1[12, Grow + 1].Value = "W";
                        dataGridView1[31, Grow + 1].Value = "M";
                        dataGridView1[33, Grow + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[28, Grow + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, Grow + 1].Value = Convert.ToDouble(lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[32, Grow + 1].Value = lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString();
                        dataGridView1[33, Grow + 1].Value = lstItemTransaction[i1].Mtrs__IT_Mtrs.ToString();
                        dataGridView1[34, Grow + 1].Value = lstItemTransaction[i1].MRP__IT_MRP.ToString();
                        // The amount is MRP times Mtrs, rounded to two places. For example, MRP
                        // 12.5 and Mtrs 3.333 give 41.6625, which is stored as "41.66".
                        double amt = lstItemTransaction[i1].MRP__IT_MRP * lstItemTransaction[i1].Mtrs__IT_Mtrs;
                        amt = Math.Round(amt, 2);
                        dataGridView1[35, Grow + 1].Value = amt.ToString();
                        dataGridView1.Rows[Grow+1].DefaultCellStyle.BackColor = Color.LightPink;
                        Grow = Grow + 1;
                    }


                }
                #endregion worker

                #region Sorted
                // Pass three adds a row for each transaction with SortedPcs above zero. Its piece
                // and quantity columns are "0", column 29 holds SortedPcs, column 12 is "D", and
                // the row is shaded light blue. The passes are independent, so a Worker
                // transaction that also has sorted pieces gets rows in both.
                i1 = 0;
                for (i1 = 0; i1 < lstItemTransaction.Count; i1++)
                {
                    if (lstItemTransaction[i1].SortedPcs__IT_SortedPcs > 0)
                    {
                        dataGridView1.Rows.Insert(Grow + 1, 1);
                        dataGridView1[0, Grow + 1].Value = Grow + 1;
                        GroupNo = Convert.ToInt32(lstItemTransaction[i1].RMItemId__IT_RMItemId.ToString());
                        ItemObj = Program.ObjItemDL.ReadItem(GroupNo);
                        ItemGrpNo = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());
                        dataGridView1[1, Grow + 1].Value = alstCustomer.SelId;
                        dataGridView1[2, Grow + 1].Value = ItemGrpNo;
                        dataGridView1[3, Grow + 1].Value = ItemObj.GroupName;
                        dataGridView1[4, Grow + 1].Value = lstItemTransaction[i1].RMItemId__IT_RMItemId.ToString();
                        dataGridView1[5, Grow + 1].Value = lstItemTransaction[i1].RMName.ToString();
                        dataGridView1[10, Grow + 1].Value = "I";
                        dataGridView1[6, Grow + 1].Value = lstItemTransaction[i1].Remark4__IT_Remark4;
                        dataGridView1[7, Grow + 1].Value = "0";
                        dataGridView1[8, Grow + 1].Value = "0";
                        dataGridView1[9, Grow + 1].Value = "0";
                        dataGridView1[11, Grow + 1].Value = lstItemTransaction[i1].RMExtra3__IT_RMExtra3.ToString();
                        dataGridView1[12, Grow + 1].Value = "D";
                        dataGridView1[31, Grow + 1].Value = "M";
                        dataGridView1[32, Grow + 1].Value = "0";
                        dataGridView1[33, Grow + 1].Value = "0";
                        dataGridView1[28, Grow + 1].Value = "0";
                        dataGridView1[29, Grow + 1].Value = lstItemTransaction[i1].SortedPcs__IT_SortedPcs.ToString();
                        dataGridView1[34, Grow + 1].Value = lstItemTransaction[i1].MRP__IT_MRP.ToString();
                        // The amount here is MRP times SortedPcs, rounded to two places. For
                        // example, MRP 4.25 with 6 sorted pieces gives 25.5.
                        double amt = lstItemTransaction[i1].MRP__IT_MRP * lstItemTransaction[i1].SortedPcs__IT_SortedPcs;
                        amt = Math.Round(amt, 2);
                        dataGridView1[35, Grow + 1].Value = amt.ToString();
                        dataGridView1.Rows[Grow + 1].DefaultCellStyle.BackColor = Color.LightBlue;
                        Grow = Grow + 1;
                    }


                }
                #endregion worker


                // The history grid is filled from the form's strJobworkRefId member, not from the
                // Id or JID arguments passed to this method.
                Fillgv_History(strJobworkRefId, "0");

                //======================

                int lirow = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, lirow].Value.ToString();
                txtTotal.Text = dataGridView1[35, lirow].Value.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_DirectData_FromJobworkNew

        #region btnSave_Click
        /// <summary>
        /// Checks run first. Each failure shows a message, moves focus to the offending control and
        /// returns before anything is written. A successful save refreshes the next invoice number,
        /// resets the grid and closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long rowAffected = 0;
            string ErrDate = "";
            List<ABM6_Invoice.Defination.Invoice> FH = new List<ABM6_Invoice.Defination.Invoice>();

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                rowAffected = 0;
                #region Validation
                // ErrDate is cleared before each call because Validate_Date_License fills it by
                // ref with the text shown on failure. The three dates are checked in the order
                // invoice date, challan date, then LR date.
                ErrDate = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ErrDate))
                {
                    MessageBox.Show(ErrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                ErrDate = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrDate))
                {
                    MessageBox.Show(ErrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                ErrDate = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ErrDate))
                {
                    MessageBox.Show(ErrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                FH = new List<ABM6_Invoice.Defination.Invoice>();
               
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

               
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                long LII;
                string IS;
                LII = alstCustomer.SelId;
                IS = txtPurchaseInvNo.Text.ToString();
                // ItemId is taken from the current ObjInvoice id before Set_DataObject runs. It is
                // passed to both duplicate checks along with the prefix.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                int INNO;
                // int.Parse throws a FormatException when the invoice number is not numeric; the
                // outer catch block shows and logs it.
                INNO = int.Parse(txtInvNo.Text.ToString());
                // The first duplicate check covers prefix, suffix and invoice number. The second
                // check, below, covers the selected customer id LII and the purchase invoice text
                // IS.
                bool DUP = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), INNO, ItemId);

                if (DUP == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }



                bool IsD = ObjPurchaseDL.IsDuplicate_Record(LII, IS.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (IsD == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                #endregion
                // Set_DataObject fills ObjInvoice from the form. The item-count, bill-amount and
                // received-amount checks below read its result, so this call must come before
                // them.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused. A received amount greater than the
                // bill is also refused, but an equal amount passes.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
              
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A new record gets an empty WhereCondition plus the current user and year before
                // the save call. It counts as saved when rowAffected is above 0, and the controls
                // are then cleared.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    rowAffected = ObjPurchaseDL.Save_InJobworkForBELSAREX(ObjInvoice);
                    if (rowAffected > 0)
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    rowAffected = ObjPurchaseDL.Save_InJobworkForBELSAREX(ObjInvoice);
                    if (rowAffected > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                int cinNum = 0;


                cinNum = 0;
                // This early return uses the same thresholds as the two branches above: Edit needs
                // more than 1, and any other flag needs more than 0. If SaveFlag is neither "New"
                // nor "Edit", rowAffected stays 0 and the method returns here.
                if (SaveFlag == "Edit" ? rowAffected <= 1 : rowAffected <= 0)
                {
                    return;
                }
                // The next number for this prefix and suffix is written into txtInvNo. When the
                // text changes, this raises txtInvNo_TextChanged, which refreshes txtInvoiceNo and
                // txtBaleNo.
                cinNum = ObjPurchaseDL.GetInvNo(txtPrefix.Text,txtSuffix.Text.ToString());
                txtInvNo.Text = cinNum.ToString();
                // blnGridChanged is cleared before the grid is emptied, so the CurrentCellChanged
                // and CellValueChanged handlers skip recalculation. Columns are removed along with
                // rows, so AddColumns must rebuild them before the grid is used again.
                blnGridChanged = false;
                if (rowAffected > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long cid = rowAffected;
                alstCustomer.Focus();
                this.Close();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnSave_Click

        #region Direct_Print_AfterSave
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
        #endregion Direct_Print_AfterSave

        #region btnCancel_Click
        /// <summary>
        /// Closing happens only after the user answers Yes; answering No returns with the form
        /// still open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlg = MessageBox.Show("Do You want to Close the Invoice ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dlg != DialogResult.No)
                {

                }
                else
                {
                    return;
                }
                this.Close();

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
        #endregion btnCancel_Click

        #region txtInvNo_TextChanged
        /// <summary>
        /// An empty box passes 0 to GetInvoiceNumber. Non-numeric text makes Convert.ToInt32 throw,
        /// so each such keystroke shows and logs an error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int x = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    x = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(x);
                // txtBaleNo mirrors the invoice number here, so any later change to txtInvNo
                // replaces the joined bale list written by Fill_DirectData_FromJobworkNew.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtInvNo_TextChanged

        #region dataGridView1_CurrentCellChanged
        /// <summary>
        /// Recalculation runs only while blnGridChanged is true. InvoiceGridCalculate receives the
        /// grid by ref with the "F" argument, and the last row's columns 28 and 35 are then copied
        /// to txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int l_Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, l_Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, l_Row - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1_CurrentCellChanged

        #region dataGridView1_DoubleClick
        /// <summary>
        /// btnAdd is relabelled "Edit" before the selected row's values are loaded into the entry
        /// controls by Fill_Controls_From_GridView.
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
        #endregion dataGridView1_DoubleClick

        #region dataGridView1_CellValueChanged
        /// <summary>
        /// This handler runs the same recalculation as dataGridView1_CurrentCellChanged, but on
        /// each cell value change. The same blnGridChanged guard applies, so bulk fills made while
        /// the flag is false do not trigger it.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int l_Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, l_Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, l_Row - 1].Value.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1_CellValueChanged

        #region dataGridView1_UserDeletingRow
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every deletion is cancelled and the row stays visible, so the
                // row being edited must be added back first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long rowAffected = dataGridView1.Rows.Count;
                // This ItemId is a local string used only as a "T" marker. It hides the form's
                // ItemId member that btnSave_Click sets.
                string ItemId = "";
                int i = e.Row.Index;
                // Only rows whose column 10 is "I" can be deleted; any other row has the deletion
                // cancelled. All three fill passes in Fill_DirectData_FromJobworkNew write "I", so
                // the rows they add are all deletable.
                if (Convert.ToString(dataGridView1[10, i].Value) == "I")
                {
                    ItemId = "T";
                }

                if (ItemId == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the same sender and event args before
                    // the name of the current cell is logged.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1_UserDeletingRow

        #region dataGridView1_UserDeletedRow
        /// <summary>
        /// This handler runs only for deletions that dataGridView1_UserDeletingRow did not cancel,
        /// and then calls Fill_SequenceNo.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1_UserDeletedRow

        #region txtPcs_KeyPress
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Which keys are accepted in txtPcs is decided in KeyPressValidation, which
                // receives the box by ref together with the event args.
                KeyPressValidation(ref txtPcs, e);


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtPcs_KeyPress

        #region txtRate_KeyPress
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtRate uses the same KeyPressValidation routine as txtPcs.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtRate_KeyPress

        #region txtPcs_Enter
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets the first keystroke replace the old value
                // instead of appending to it.
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtPcs_Enter

        #region txtRate_Enter
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtRate_Enter

        #region txtItemRemarks_Enter
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtItemRemarks_Enter

        #region txtLrNo_Enter
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtLrNo_Enter

        #region txtNoOfBales_Enter
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }
        #endregion txtNoOfBales_Enter

        #region frmJobworkPurchaseZENVOBEXNew_KeyPress
        /// <summary>
        /// Pressing Enter is turned into a Tab keystroke, so Enter moves focus to the next control.
        /// </summary>
        private void frmJobworkPurchaseZENVOBEXNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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
        #endregion frmJobworkPurchaseZENVOBEXNew_KeyPress

        #region alstCustomer_KeyPress
        /// <summary>
        /// The customer list gets the same Enter-to-Tab handling as the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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
        #endregion alstCustomer_KeyPress



        #region alstItem_ShowList
        /// <summary>
        /// The item list is placed at a fixed offset of 150 and 280 from gbWork's location. It is
        /// filtered by the group selected in cmbGroup, and its search mode is read from the company
        /// INI key ItemFilter in section Common, defaulting to "false". If no group is selected,
        /// the cast and the Value call throw, and the catch block shows and logs the error.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion alstItem_ShowList		
    }
}
