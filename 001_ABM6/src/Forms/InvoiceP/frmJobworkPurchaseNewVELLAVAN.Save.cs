/*
 * Runs a jobwork purchase entry form. It can prefill the header and item grid from a jobwork
 * record, fill worker, agent and design lists, rebuild totals as the grid changes, and check then
 * save the invoice through ObjPurchaseDL. State is shared through form fields. SaveFlag ("New" or
 * "Edit", with "View" also tested on cancel) picks the branch in the add, save and cancel
 * handlers. blnGridChanged gates grid recalculation. ObjInvoice is filled by Set_DataObject before
 * it is saved. Grid cells are reached by fixed column index, so the columns created by AddColumns
 * must keep their order. Each method shown wraps its work in the same try/catch that shows and
 * logs the error without rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;
using ABM6_Account;
using Weldano;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using IxveRix;
using ABM6_Quote;
using ABM6_Challan;
using SyncModels;
using ABM6_Item.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVELLAVAN : Form
    {
        #region Functions
        /// <summary>
        /// Fills the form from the jobwork identified by Id. It joins the challan and bale numbers
        /// of every returned header row into comma lists, copies the first row's header fields into
        /// the controls, and then inserts one grid row for each transaction item.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<Jobwork> Jrows = new List<Jobwork>();
                Jobwork  obj_mst = new Jobwork();
                // If Read_JobworkNewFOrDirect returns no rows, Jrows[0] throws before any control
                // is touched, and the catch below reports it.
                Jrows = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                obj_mst = Jrows[0];
                string ChallanNo = ""; string BaleNo = "";
                // Each value gets a trailing comma and the last one is cut off below. For example,
                // challan numbers 12 and 15 give "12,15," and then "12,15".
                for (int i = 0; i < Jrows.Count; i++)
                {
                    ChallanNo = ChallanNo + Jrows[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + Jrows[i].BaleNo__IM_BaleNo + ",";
                }
                // The length checks keep Substring from being called with a length of -1 when the
                // list added nothing.
                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }

                txtChallanNo.Text = ChallanNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                // The ids go through ToString and int.Parse, so a value outside the int range
                // throws and ends the fill at this point, leaving the later controls unchanged.
                alstCustomer.SelId = int.Parse(obj_mst.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = obj_mst.CustName.ToString();
                alstSupp.SelId = int.Parse(obj_mst.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = obj_mst.SuppName.ToString();
                // The jobwork date is used for both the invoice date and the challan date pickers.
                dtpDate.Value = obj_mst.Date__IM_Date;
                dtpChallanDate.Value = obj_mst.Date__IM_Date;
                txtSuffix.Text = obj_mst.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = obj_mst.Remarks1__IM_Remarks1;


                ItemGroup Iobj = new ItemGroup();
                ABM6_Item.Item Iobj2 = new ABM6_Item.Item();

                List<JobworkTransaction> Jobj_Rows = new List<JobworkTransaction>();
                // Transaction rows are read by the form field strJobworkId, not by the Id
                // argument, so that field has to hold the matching jobwork id before this method
                // runs.
                Jobj_Rows = ObjJobworkDL.Read_Transaction_ItemForDirectToJobwork(strJobworkId);

                for (int i = 0; i < Jobj_Rows.Count; i++)
                {
                    // Rows are inserted from index 1 upward, so grid row 0 stays in front of the
                    // new rows. With three transactions, rows are inserted at 1, 2 and 3, and
                    // column 0 shows 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    int val0;
                    int val1;
                    val0 = Convert.ToInt32(Jobj_Rows[i].ItemId__IT_ItemId.ToString());
                    // Each row costs one item lookup, which supplies the group number and group
                    // name for columns 2 and 3.
                    Iobj2 = Program.ObjItemDL.ReadItem(val0);
                    val1 = Convert.ToInt32(Iobj2.GroupNo__IM_GrpNo.ToString());
                    // Column 1 receives the selected worker's id, not an item value, so every
                    // inserted row carries the worker set just above.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = val1;
                    dataGridView1[3, i + 1].Value = Iobj2.GroupName;
                    dataGridView1[4, i + 1].Value = Jobj_Rows[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Jobj_Rows[i].ItemName.ToString();
                    // Column 10 is set to "I". dataGridView1_UserDeletingRow lets a user delete a
                    // row only when this marker is "I".
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = Jobj_Rows[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = Jobj_Rows[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = Jobj_Rows[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = Jobj_Rows[i].SortedPcs__IT_SortedPcs.ToString();

                    // Metres, pieces and RM cut are stored as doubles, while the other quantities
                    // and the rate are kept as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Jobj_Rows[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Jobj_Rows[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Jobj_Rows[i].RMCut__IT_RMCut.ToString());
                    
                    // Column 31 is marked "M" for every row filled from a jobwork.
                    dataGridView1[31, i + 1].Value = "M";

                    dataGridView1[32, i + 1].Value = Jobj_Rows[i].RMCut__IT_RMCut.ToString();
                    dataGridView1[32, i + 1].Value = Jobj_Rows[i].RMCut__IT_RMCut.ToString();

                    dataGridView1[34, i + 1].Value = Jobj_Rows[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Jobj_Rows[i].SubTotal__IT_SubTotal.ToString();
                }

                // The last grid row is read for the totals, in the same way as the two grid-change
                // handlers below. Column 28 goes to txtP and column 35 goes to txtTotal.
                int val = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, val].Value.ToString();
                txtTotal.Text = dataGridView1[35, val].Value.ToString();


            }
            catch (Exception ex)
            {
                // Every catch in this form builds one message: "Err ~ ", the form name, the method
                // name with "()", the exception text and its source. It shows the message and then
                // writes it to the exception log. The exception is not rethrown, so a caller such
                // as a button click carries on as if the method had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Form Events
        /// <summary>
        /// On load, the form applies the shared theme and then the current user's rights to its
        /// controls, with start and end entries written to the log.
        /// </summary>
        private void frmJobworkPurchaseNewVELLAVAN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // UserStatus receives the whole form and Program.LstUserRights, so rights are
                // applied after the theme has been set on the same controls.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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

        #region Controls' Events
        /// <summary>
        /// Prepares the worker list popup before it opens. It places the popup relative to the
        /// gbWork group box, sets the company, and limits entries to two account groups.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 135;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;

                //Group Number's for Jobwork Parties
                alstCustomer.GrpNo = Program.oGlobal.GrpWorker.ToString()+ "," + Program.oGlobal.GrpSupplierPacking.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a worker is chosen, the form copies that account's agent, transport, city and
        /// credit days into the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long intId = alstCustomer.SelId;
                // A SelId of zero or less means nothing valid is selected, so the agent and detail
                // fields keep their current values.
                if (intId > 0)
                {
                    ABM6_Account.Account aobj = new ABM6_Account.Account();
                    aobj = Program.ObjAccountDL.ReadAccountNew(intId);

                    // The agent id is parsed through int.Parse, so an agent id that does not fit
                    // in an int throws and leaves transport, city and days unchanged.
                    alstAgent.SelId = int.Parse(aobj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = aobj.AccDetails.AgentName1;
                    txtTransport.Text = aobj.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = aobj.AccDetails.City__AD_City;
                    // The account's credit days are written to the payment days box.
                    txtpymtdays.Text = aobj.AccDetails.creditDays__AD_CreditDays.ToString();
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
        /// Opens the agent popup at a fixed offset and size from gbWork, loaded with accounts in
        /// the supplier agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // Items is rebuilt from the database each time the list is shown, so newly added
                // agents appear without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the design list from keyword set 1. Each keyword becomes one list item, with its
        /// KeyValue as the text and its Id as the value.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> KeyworList = new List<Keyword>();
                KeyworList = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < KeyworList.Count; i++)
                {
                    Items.Add(new AmisysItem(KeyworList[i].KeyValue__Z_KeyValue, KeyworList[i].Id__Z_Id));
                }
                alstDesign.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates the item entered in the grid edit boxes through AddItem, and then clears
        /// those boxes. Both branches first require an item to be selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {


                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    // In New mode AddItem gets 0, the id used for a row that is not yet stored.
                    AddItem(0);
                    Clear_GridTextBoxes();

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    // In Edit mode the row id comes from txtid. Text that is not numeric throws
                    // here and the item is not added. ItemId is a form field, and btnSave_Click
                    // later reuses it to hold the invoice id.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string SelText = alstItem.SelText;
                    long SelId = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Checks the invoice entry and returns false if any check fails. The checks do not stop at
        /// the first failure: each failing one shows its own warning and moves focus, so focus ends
        /// on the last control that failed.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                long CustomerId = alstCustomer.SelId;
                string PurchaseInvoiceNumber = txtPurchaseInvNo.Text.ToString();

                bool returnvalue = true;
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    returnvalue = false;
                }

                // The worker, purchase invoice number and prefix must not match another record.
                // InvoiceId is passed so the record being edited can be told apart from others.
                bool iscc_no = ObjPurchaseDL.IsDuplicate_Record(CustomerId, PurchaseInvoiceNumber.ToString(), txtPrefix.Text.ToString(), InvoiceId);
                if (iscc_no)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    returnvalue = false;
                }

                // txtInvoiceNo must hold an integer. Any other text throws, and the catch returns
                // false.
                int TempInvnum = Convert.ToInt32(txtInvoiceNo.Text.ToString());

                // The prefix, suffix and numeric invoice number together must not already be in
                // use by another record.
                bool InvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), TempInvnum, InvoiceId);
                if (InvoiceNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    returnvalue = false;
                }
                return returnvalue;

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
        /// Saves the invoice after checks that run in a fixed order: the account setting, the
        /// license dates, the required fields, the duplicate checks, building ObjInvoice, and the
        /// amount checks. Any failure shows a message and returns before anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // An empty cmbsales means no jobwork purchase or packing account has been set up,
                // so saving is blocked before any other check.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C OR Packing A/C ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    return;
                }

                long val = 0;
                string ErrorMsg = "";
                // Each of the three dates is checked separately against the license with a fresh
                // ErrorMsg, so the first failing date sets the message and gets focus.
                if (!MyString.Validate_Date_License(dtpDate.Value , ref ErrorMsg))
                {
                    MessageBox.Show(ErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                ErrorMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value , ref ErrorMsg))
                {
                    MessageBox.Show(ErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                ErrorMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value , ref ErrorMsg))
                {
                    MessageBox.Show(ErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }


                List<ABM6_Invoice.Defination.Invoice> Jrows = new List<ABM6_Invoice.Defination.Invoice>();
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

                long checkc = alstCustomer.SelId;
                string checkps = txtPurchaseInvNo.Text.ToString();
                // ItemId is reused here to hold the current invoice's id. That id is passed to
                // both duplicate checks so the record being edited can be told apart from others.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int TempInvnum = Convert.ToInt32(txtInvoiceNo.Text.ToString());

                bool InvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), TempInvnum, ItemId);
                if (InvoiceNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                bool iscc_no = ObjPurchaseDL.IsDuplicate_Record(checkc, checkps.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (iscc_no)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the checks below, because they read the item
                // list, bill amount and received amount from ObjInvoice.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // A bill of zero or less is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // The received amount may not be greater than the bill. For example, a bill of
                // 1000 with 1200 received is rejected, while 1000 against 1000 is accepted.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition together with SaveFlag "New" marks the save as an
                    // insert. Save_InJobwork returns a value above zero when it succeeds.
                    ObjInvoice.WhereCondition = "";
                    val = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                    if (val > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // After a new record is saved and the form cleared, the TDS handler runs
                        // again so its dependent fields match the empty form.
                        cmbTDS_SelectedIndexChanged(sender,e);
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
                    // For an edit, the target row is named by id. For example, id 42 gives
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    val = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                    if (val > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so the lines after the branch still run
                        // after a successful edit.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                //Direct Sale
                if (DirectFlag == "T" && val > 0)
                {
                    Close();
                }

                int Temp = 0;
                // The next invoice number for the current prefix is fetched after every save
                // attempt. Setting txtInvNo fires txtInvNo_TextChanged, which also rewrites
                // txtInvoiceNo and txtBaleNo.
                Temp = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = Temp.ToString();

                // blnGridChanged is cleared before the grid is emptied, so the grid-change
                // handlers skip recalculation while rows and columns are removed and rebuilt.
                blnGridChanged = false;
                if (SaveFlag == "New")
                {
                    if (val > 0)
                    {
                        // Only a successful new save wipes the grid and recreates its columns
                        // through AddColumns, ready for the next invoice.
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                }

                long InvoiceId = val;
                // The TDS handler runs again at the end so its fields match the refreshed invoice
                // number and grid.
                cmbTDS_SelectedIndexChanged(sender,e);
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

        /// <summary>
        /// Takes an invoice id and a print flag. Errors here are reported through the same catch as
        /// every other method.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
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
        /// Closes the form. It asks for confirmation first when the CloseWindowProbing setting is
        /// "T".
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default value "T" means confirmation is asked for when the key is missing
                // from the company INI file.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    var result1 = MessageBox.Show("Do You want to Close the Jobwork Purchase", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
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


        /// <summary>
        /// Keeps the derived invoice number and the bale number in step with txtInvNo on every
        /// change, including changes made by code such as the refresh after a save.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Result = 0;
                // Empty text is treated as 0, so clearing the box still calls GetInvoiceNumber
                // with 0. Text that is not numeric throws, and the two boxes below keep their old
                // values.
                if (txtInvNo.Text.Length > 0)
                {
                     Result = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Result);
                // The bale number is overwritten with the invoice number, which replaces any bale
                // list set by Fill_DirectData_FromJobwork whenever txtInvNo changes later.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When blnGridChanged is set, moving between cells reruns the shared grid calculation and
        /// copies the last row's totals to txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with the option "F". The totals below are read
                    // only after this call has updated the grid.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");


                    int rwi = dataGridView1.Rows.Count;
                    // The last row is read for the totals. An empty grid gives an index of -1,
                    // which throws and is reported by the catch.
                    txtP.Text = dataGridView1[28, rwi - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rwi - 1].Value.ToString();


                    // The TDS setting defaults to "F" when the key is missing from the company INI
                    // file.
                    string chkTotalAmtCalcFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "TDSCalculationFlag", "F");
                    if (chkTotalAmtCalcFlag == "T")
                    {
                        int rwin = dataGridView1.Rows.Count;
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
        /// Double-clicking a row loads it into the edit boxes and relabels the add button to
        /// "Edit". btnAdd_Click itself branches on SaveFlag, not on this label.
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

        /// <summary>
        /// Recalculates after any cell edit while blnGridChanged is set. It copies the same two
        /// last-row totals as the cell-change handler.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rwi = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rwi - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rwi - 1].Value.ToString();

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
        /// Decides whether a user may delete a row. Deletion is refused while Flag is "E".
        /// Otherwise only rows whose column 10 holds "I" are removed, through
        /// Delete_RowFrom_ItemGridView, and any other row is kept by cancelling the delete.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting e.Cancel stops the grid from removing the row, and the row is made
                    // visible again.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long RowCount = dataGridView1.Rows.Count;
                string ItemReceived = "";
                int IndexNo = e.Row.Index;
                // Column 10 is the row marker written as "I" when rows are filled. If that cell is
                // empty, ToString throws and the catch reports it.
                if (dataGridView1[10, IndexNo].Value.ToString() == "I")
                    ItemReceived = "T";
                if (ItemReceived == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log entry records the formatted value of the grid's current cell.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs after the grid has removed a row, so Fill_SequenceNo renumbers the rows that
        /// remain.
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
        /// Passes the pieces box and the key event to the shared KeyPressValidation helper.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same KeyPressValidation helper to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole pieces value when the box gets focus, so typing replaces it rather
        /// than adding to it.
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

        /// <summary>
        /// Selects the whole rate value when the box gets focus, so typing replaces it.
        /// </summary>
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


        #endregion
    }
}
