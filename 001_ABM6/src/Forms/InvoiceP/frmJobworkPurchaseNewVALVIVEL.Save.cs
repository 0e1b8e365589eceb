/*
 * Runs a jobwork purchase entry form: it loads a jobwork record into the header controls and the
 * item grid, sets up the pop-up pick lists for worker, agent and design, and checks and saves the
 * invoice. Item rows in dataGridView1 carry "I" in column 10, and after each grid recalculation
 * the code reads columns 28 and 35 of the last row into txtP and txtTotal. SaveFlag ("New" or
 * "Edit") decides how btnAdd_Click adds a row and how btnSave_Click saves. blnGridChanged turns
 * grid recalculation on or off, and Flag "E" blocks row deletion. Each method catches its
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
public partial class frmJobworkPurchaseNewVALVIVEL : Form
{

    #region Fill_Direct From Backup

    /// <summary>
    /// Copies the first jobwork row's customer, supplier, date, suffix and remarks into the header
    /// and joins the bale numbers of all rows with commas. Item rows come from a second read keyed
    /// on the form field strJobworkId, so that field must be set before the call.
    /// </summary>
    public void Fill_DirectData_FromJobwork(string Id)
    {
        try
        {
            List<Jobwork> JobList = new List<Jobwork>();
            Jobwork Job = new Jobwork();
            JobList = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
            // An empty result makes JobList[0] throw, and the catch below reports it, so the grid
            // is never filled.
            Job = JobList[0];
            string BaleNo;
            BaleNo = "";
            // Each row adds a trailing comma, which the next step drops. For example, bale numbers
            // 12 and 15 give "12,15," and then "12,15".
            for (int i = 0; i < JobList.Count; i++)
            {
                BaleNo = BaleNo + JobList[i].BaleNo__IM_BaleNo + ",";
            }
            if (BaleNo.Length > 0)
            {
                BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
            }
           

            txtBaleNo.Text = BaleNo.ToString();
            // int.Parse on the ToString text throws if the id is not numeric, which ends the fill
            // in the catch block.
            alstCustomer.SelId = int.Parse(Job.CustomerId__IM_CustId.ToString());
            alstCustomer.SelText = Job.CustName.ToString();
            alstSupp.SelId = int.Parse(Job.SuppId__IM_SuppId.ToString());
            alstSupp.SelText = Job.SuppName.ToString();
           // The voucher date and the challan date both take the jobwork date.
           dtpDate.Value = Job.Date__IM_Date;
            dtpChallanDate.Value = Job.Date__IM_Date;
            txtSuffix.Text = Job.Suffix__IM_Suffix.ToString();
            txtRemarks.Text = Job.Remarks1__IM_Remarks1;


            ABM6_Item.Item Itm = new ABM6_Item.Item();
            List<JobworkTransaction> JTList = new List<JobworkTransaction>();
            JTList = ObjJobworkDL.Read_Transaction_ItemForDirectToJobwork(strJobworkId);
            int itmid, GrpId;
            for (int i = 0; i < JTList.Count; i++)
            {
                // Inserting at i + 1 keeps row 0 above the filled rows, so the grid must already
                // hold at least one row. Column 0 gets the serial number i + 1.
                dataGridView1.Rows.Insert(i + 1, 1);
                dataGridView1[0,i + 1].Value = (object)(i + 1);
                // Each item is read again to get its group number and group name for columns 2 and
                // 3.
                itmid = Convert.ToInt32(JTList[i].ItemId__IT_ItemId.ToString());
                Itm = Program.ObjItemDL.ReadItem((long)itmid);
                GrpId = Convert.ToInt32(Itm.GroupNo__IM_GrpNo.ToString());
                // Column 1 holds the selected customer id set a few lines above, not a value from
                // the transaction.
                dataGridView1[1,i + 1].Value = (object)alstCustomer.SelId;
                dataGridView1[2,i + 1].Value = (object)GrpId;
                dataGridView1[3,i + 1].Value = (object)Itm.GroupName;
                dataGridView1[4,i + 1].Value = (object)JTList[i].ItemId__IT_ItemId.ToString();
                dataGridView1[5,i + 1].Value = (object)JTList[i].ItemName.ToString();
                // The "I" marker is what dataGridView1_UserDeletingRow checks before it lets a row
                // be deleted.
                dataGridView1[10,i + 1].Value = (object)"I";
                dataGridView1[6,i + 1].Value = (object)JTList[i].Remark1__IT_Remark1;
                dataGridView1[7,i + 1].Value = (object)JTList[i].RcvdPcs__IT_RcvdPcs.ToString();
                dataGridView1[8,i + 1].Value = (object)JTList[i].DamagedPCS__IT_DamagedPCS.ToString();
                dataGridView1[9,i + 1].Value = (object)JTList[i].SortedPcs__IT_SortedPcs.ToString();
                // Columns 33, 28 and 29 hold doubles, while the other copied values are stored as
                // strings.
                dataGridView1[33,i + 1].Value = (object)Convert.ToDouble(JTList[i].Mtrs__IT_Mtrs.ToString());
                dataGridView1[28,i + 1].Value = (object)Convert.ToDouble(JTList[i].Pcs__IT_Pcs.ToString());
                dataGridView1[29,i + 1].Value = (object)Convert.ToDouble(JTList[i].RMCut__IT_RMCut.ToString());
                // Column 31 always gets "M", and RMCut is written twice: as a double in column 29
                // and as text in column 32.
                dataGridView1[31,i + 1].Value = (object)"M";
                dataGridView1[32,i + 1].Value = (object)JTList[i].RMCut__IT_RMCut.ToString();
                dataGridView1[34,i + 1].Value = (object)JTList[i].Rate__IT_Rate.ToString();
                dataGridView1[35,i + 1].Value = (object)JTList[i].SubTotal__IT_SubTotal.ToString();
            }
            // The last grid row is read for the piece and amount totals. A null value there throws
            // and is reported by the catch.
            int row = dataGridView1.Rows.Count - 1;
            txtP.Text = this.dataGridView1[28, row].Value.ToString();
           txtTotal.Text = this.dataGridView1[35, row].Value.ToString();
            
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            
        }
    }

    #endregion Fill_Direct From Backup


    #region Form Events

    /// <summary>
    /// Logs the start to the form log, applies the theme, applies the current user's rights to the
    /// form's controls, and then logs the end.
    /// </summary>
    private void frmJobworkPurchaseNewVALVIVEL_Load(object sender, EventArgs e)
    {
        try
        {
            Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            Weldano.AmiTheme2016.ApplyTheme(this);
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Form Events


    #region Alist_Events

    #region Supplier

    /// <summary>
    /// Places the customer list relative to gbWork and limits it to two account groups as a
    /// comma-separated string. For example, group numbers 5 and 9 give GrpNo "5,9".
    /// </summary>
    private void alstCustomer_ShowList()
    {
        try
        {
            alstCustomer.X_Axis = gbWork.Location.X + 135;
            alstCustomer.Y_Axis = gbWork.Location.Y + 90;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpSupplierPacking.ToString();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Supplier

    #region Customer

    /// <summary>
    /// A selected id greater than 0 loads that account and fills the agent, transport, city and
    /// payment-day fields from its details. An id of 0 or less leaves those fields as they are.
    /// </summary>
    private void alstCustomer_SelIndexChanged()
    {
        try
        {
            long Id = alstCustomer.SelId;
           if (Id > 0L)
          {
            ABM6_Account.Account oAcc = new ABM6_Account.Account();
            oAcc = Program.ObjAccountDL.ReadAccountNew(Id);
                 // The agent id is parsed from text, so a non-numeric value throws and the
                 // remaining fields are not filled.
                 alstAgent.SelId = int.Parse(oAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                 alstAgent.SelText = oAcc.AccDetails.AgentName1;
               txtTransport.Text = oAcc.AccDetails.Transport__AD_Transport.ToString();
               txtCity.Text = oAcc.AccDetails.City__AD_City;
               txtpymtdays.Text = oAcc.AccDetails.creditDays__AD_CreditDays.ToString();

         }
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Customer

    #region Agent

    /// <summary>
    /// Places the agent list to the right of gbWork and 10 pixels above it, at a fixed 300 by 350
    /// size. Its items are fetched again each time the list opens.
    /// </summary>
    private void alstAgent_ShowList()
    {
        try
        {
            alstAgent.X_Axis = gbWork.Location.X + 650;
            alstAgent.Y_Axis = gbWork.Location.Y - 10;
            alstAgent.W_Width = 300;
            alstAgent.H_Height = 350;
            alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Agent

    #region Design

    /// <summary>
    /// Builds the design list from keyword list 1 each time it opens. Each keyword becomes an
    /// AmisysItem of its value and its id.
    /// </summary>
    private void alstDesign_ShowList()
    {
        try
        {
            
            List<Keyword> List = new List<Keyword>();
            List = Program.ObjKeywordDL.FillList(1L);
            List<AmisysItem> Items = new List<AmisysItem>();
            for (int i = 0; i < List.Count; i++)
            {
                Items.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].Id__Z_Id));
            }
            alstDesign.Items = Items;
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Design

    #endregion Alist_Events


    #region Save_New/Edit :

    /// <summary>
    /// Both modes require an item. New adds the row with id 0, and Edit passes the id parsed from
    /// txtid. Any other SaveFlag, such as "View", does nothing.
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
                AddItem(0L);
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
                // ItemId is a shared field that btnSave_Click also overwrites. A non-numeric txtid
                // throws here, and the catch reports it.
                ItemId = Convert.ToInt64(this.txtid.Text);
                AddItem(ItemId);
                Clear_GridTextBoxes();
            }
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Runs all three checks without stopping at the first failure, so one call can show several
    /// warnings. It returns false if any check fails or if anything throws.
    /// </summary>
    private bool Validate_Entry()
    {
        try
        {

            long CustomerId = alstCustomer.SelId;
            string PurchaseInvNo = this.txtPurchaseInvNo.Text.ToString();
            bool result = true;

            if (this.txtPurchaseInvNo.Text.ToString() == "")
            {
                MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtPurchaseInvNo.Focus();
                result = false;
            }
            // The duplicate check still runs when the purchase invoice number is empty, so an
            // empty number can raise two warnings.
            bool blnDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustomerId, PurchaseInvNo.ToString(),this.txtPrefix.Text.ToString(), InvoiceId);


            if (blnDuplicate)
            {
                MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtPurchaseInvNo.Focus();
                result = false;
            }
            // The number is read from txtInvoiceNo, but focus goes to txtInvNo on a duplicate. An
            // empty or non-numeric txtInvoiceNo throws, and the method then returns false through
            // the catch.
            int InvoiceNo = Convert.ToInt32(this.txtInvoiceNo.Text.ToString());
            bool blnDuplicateInv = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(),this.txtSuffix.Text.ToString(), InvoiceNo, InvoiceId);
            if (blnDuplicateInv)
            {
                MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtInvNo.Focus();
                result = false;
            }
            
            return result;
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            return false;
        }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {

        try
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            
            // Saving is refused while cmbsales is empty. The message ties this to the jobwork
            // purchase or packing account setting.
            if (cmbsales.Text == "")
            {
                MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C OR Packing A/C ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            long Result = 0;
            string Message1 = "";
            // Message1 is cleared before each date check, so a warning from one check is not shown
            // for the next.
            if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Message1))
            {
                MessageBox.Show(Message1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtpDate.Focus();
                return;
            }

            Message1 = "";
            if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref Message1))
            {
                MessageBox.Show(Message1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.dtpChallanDate.Focus();
                return;
            }
            Message1 = "";
            if (!LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref Message1))
            {
                MessageBox.Show(Message1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtpLrDate.Focus();
                return;
            }

            // The required fields are checked in a fixed order, and each failure moves focus to
            // its control and ends the save.
            if (txtInvNo.Text == "")
            {
                MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtInvNo.Focus();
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
                MessageBox.Show("Please Enter PurchaseInvNumber","Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtPurchaseInvNo.Focus();
                return;
            }

            long CustomerId = alstCustomer.SelId;
            string PurchaseInvNo = this.txtPurchaseInvNo.Text.ToString();
            // ItemId takes ObjInvoice's current id before Set_DataObject runs, and both duplicate
            // checks receive it as their last argument.
            ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
            
            // txtInvoiceNo is filled by txtInvNo_TextChanged from GetInvoiceNumber. A non-integer
            // value throws here, and the catch reports it.
            int InvoiceNo = Convert.ToInt32(this.txtInvoiceNo.Text.ToString());
            bool InvNoDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(),this.txtSuffix.Text.ToString(), InvoiceNo, ItemId);
            if (InvNoDuplicate)
            {
                MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtInvNo.Focus();
                return;
            }
            bool blnDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustomerId, PurchaseInvNo.ToString(),this.txtPrefix.Text.ToString(), ItemId);

            if (blnDuplicate)
            {
                MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtPurchaseInvNo.Focus();
                return;
            }

            // This call must come before the checks below, because they read ObjInvoice's item
            // details, bill amount and received amount.
            Set_DataObject();
           


            if (ObjInvoice.InvoiceItemDetail.Count == 0)
            {
                MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbGroup.Focus();
                return;
            }
            
            // A bill of 0 or less is refused, and so is a received amount above the bill. For
            // example, a bill of 1000 with 1000 received passes, but 1001 received fails.
            if (ObjInvoice.BillAmt__IM_BillAmt <= 0.0)
            {
                MessageBox.Show("You Can Not Save Zero Amount Bill ");
                return;
            }
            if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
            {
                MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A new record is saved with SaveFlag "New" on the AmiData base and an empty
            // WhereCondition.
            if (this.SaveFlag == "New")
            {
                ((AmiData)ObjInvoice).SaveFlag = "New";
                ((AmiData)ObjInvoice).WhereCondition = "";
                Result = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                if (Result > 0L)
                {
                    LogMessage = "Record Succesfully Saved ";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // After a successful new save, the controls are cleared and the TDS handler
                    // runs again.
                    Clear_Controls();
                    cmbTDS_SelectedIndexChanged(sender, e);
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
                
                // The update targets one row through WhereCondition. For example, id 42 gives
                // "IM_Id=42". Set_DataObject runs a second time just before the save.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                ((AmiData)ObjInvoice).SaveFlag = "Edit";
                ((AmiData)ObjInvoice).WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                Set_DataObject();
                        Result = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                // An edit counts as a success when Result is greater than 0, the same as a new
                // save. A result of 0 or less is reported as not updated.
                if (Result > 0L)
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

            // In direct mode the form closes after a successful save; a failed one leaves it
            // open. The code below still runs against the closing form.
            if (DirectFlag == "T" && Result > 0L)
            {
                this.Close();
            }

            // The next invoice number is fetched for the current prefix whether or not the save
            // succeeded. Setting txtInvNo fires txtInvNo_TextChanged, which also refreshes
            // txtInvoiceNo and txtBaleNo.
            int InvNo = 0;
            InvNo = ObjPurchaseDL.GetInvNo(this.txtPrefix.Text);
            this.txtInvNo.Text = InvNo.ToString();
            
            // Clearing blnGridChanged stops the grid events from recalculating while the grid is
            // reset.
            blnGridChanged = false;
            if (SaveFlag == "New" )
            {
                // Only a successful new save clears the grid's rows and columns. AddColumns then
                // rebuilds the layout the column indexes above depend on.
                if (Result > 0L)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }
            }

            cmbTDS_SelectedIndexChanged(sender, e);
            alstCustomer.Focus();
            
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
        }

        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Save_New/Edit :

    #region Cancel :

    /// <summary>
    /// Asks for confirmation only when the CloseWindowProbing entry in the company INI file is "T",
    /// which is also the default when the entry is missing. Answering No keeps the form open.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {

            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
            {
                DialogResult dr = MessageBox.Show("Do You want to Close the Jobwork Purchase", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            this.Close();
            if (SaveFlag == "Edit" || SaveFlag == "View")
            {
                this.Close();
            }
        }

        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Cancel :

    #region OtherGrid Events

    /// <summary>
    /// An empty invoice number is treated as 0, and non-numeric text throws into the catch. Copying
    /// the number into txtBaleNo replaces any bale list set by Fill_DirectData_FromJobwork.
    /// </summary>
    private void txtInvNo_TextChanged(object sender, EventArgs e)
    {
        try
        {
                int InvNo = 0;
                if (this.txtInvNo.Text.Length > 0)
                    InvNo = Convert.ToInt32(this.txtInvNo.Text);
                this.txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)InvNo);
                this.txtBaleNo.Text =this.txtInvNo.Text;
      }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Recalculates the grid with the "F" flag only while blnGridChanged is set, then reads the
    /// last row's columns 28 and 35 into the total boxes.
    /// </summary>
    private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
    {
        try
        {
            if (blnGridChanged)
            {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int total = dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[28, total - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, total - 1].Value.ToString();

                string strTDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "TDSCalculationFlag", "F");
            }
        }

        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Changes the Add button's caption to "Edit" and loads the clicked grid row back into the
    /// entry controls.
    /// </summary>
    private void dataGridView1_DoubleClick(object sender, EventArgs e)
    {
        try
        {
                this.btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Applies the same recalculation and total refresh as dataGridView1_CurrentCellChanged, but
    /// whenever a cell value changes.
    /// </summary>
    private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            if (blnGridChanged)
            {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                int total = dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[28, total - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, total - 1].Value.ToString();
            }
        }

        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    /// <summary>
    /// Deletion is cancelled while Flag is "E" and for any row without "I" in column 10. An item
    /// row is passed to Delete_RowFrom_ItemGridView before the grid removes it.
    /// </summary>
    private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
        try
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            if (Flag == "E")
            {
                MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                // Cancelling alone does not undo any hiding of the row, so the row is made visible
                // again.
                e.Row.Visible = true;
                return;
            }
            string blnCheckItemRow = "";
            int CurrentRow = e.Row.Index;
            if (this.dataGridView1[10, CurrentRow].Value.ToString() == "I")
            {
                blnCheckItemRow = "T";
            }

            if(blnCheckItemRow == "T")
            {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log records the current cell's formatted value, which may not be the
                    // item name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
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
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

    }

    /// <summary>
    /// Renumbers the remaining rows once a deletion has finished.
    /// </summary>
    private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
        try
        {
           Fill_SequenceNo();
        }

        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion OtherGrid Events


    #region Other :

    /// <summary>
    /// Passes the text box by reference to KeyPressValidation, which txtRate_KeyPress also uses.
    /// </summary>
    private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
    {
        try
        {
            KeyPressValidation(ref txtPcs, e);
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

    }

    /// <summary>
    /// Selecting all the text on entry lets a new value replace the old one as the user types.
    /// </summary>
    private void txtPcs_Enter(object sender, EventArgs e)
    {
        try
        {
            this.txtPcs.SelectAll();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    private void txtRate_Enter(object sender, EventArgs e)
    {
        try
        {
            this.txtRate.SelectAll();
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }

    #endregion Other :

    }
}
