/*
 * Records the pieces a worker sends back against an earlier job out, and saves them as a job-in
 * record through JobworkDL.SaveToJobInP3. Fill_DirectData_FromJobworkOut loads a job out's header
 * and open lines into the form: it keeps the lines in LstLines and shows the pieces sent,
 * received, pending and current. Fill_ControlsWithData instead loads a saved record into the
 * controls. Clear_Controls refills the hidden account combo, and that combo's selection event
 * supplies the prefix and the next job-in number. Saving validates the inputs and lets
 * Set_DataObject copy the controls into ObjInvoice and spread the current pieces over LstLines. It
 * then calls the data layer in New or Edit mode according to SaveFlag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Weldano;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using LorraTor;
using ClassLibrary1;
using System.Reflection;
using ABM6_Account.DataLayer;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    using Invoice = ABM6_Invoice.Defination.Invoice;
    public partial class frmjobworkInPackingNewImages : Form
    {


        public frmjobworkInPackingNewImages()
        {

            InitializeComponent();
        }

        #region DECLARATIONS

        /// <summary>
        /// Chooses the save branch in btnSave_Click. The values tested in the shown code are "New",
        /// "Edit" and "View". Only "New" stamps the entry date.
        /// </summary>
        public string SaveFlag = "New";

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The data layer is built when the form is constructed, using Program.MyCmp2 and
        /// Program.oGlobal. It serves every read, number lookup, duplicate check and save on this
        /// form.
        /// </summary>
        private ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// This is the record being built and saved. Set_DataObject refills this same object on
        /// each save attempt, and Fill_ControlsWithData replaces it with a record read from the
        /// store.
        /// </summary>
        private ABM6_Invoice.Defination.Jobwork ObjInvoice = new Jobwork();
        public string MasterLogString = "", TransactionLogString = "";

        /// <summary>
        /// Holds the id of the job out this receipt refers to. Set_DataObject writes it into the
        /// header's RefId and into each line's RefId. Fill_ControlsWithData sets it from a saved
        /// record; otherwise it keeps whatever the caller assigned.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// Passed to the duplicate-number check on save. It is reassigned from the record's id only
        /// in the Edit branch, after that check has already run.
        /// </summary>
        public long ItemId;
        /// <summary>The open lines of the job out being received, as Fill_DirectData_FromJobworkOut reads them.</summary>
        List<JobworkTransaction> LstLines = new List<JobworkTransaction>();

        string LogMessage;
        /// <summary>
        /// Lets the Activated handler do its setup once, even though the form is activated again
        /// whenever it regains focus.
        /// </summary>
        bool ActivatedOnce = false;

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Reads the saved record with the given id and copies its header fields into the controls.
        /// The job out's prefix, number, challan number and challan date go into the read-only job
        /// out fields. The record's own suffix is shown both as the job-in suffix and as the job
        /// out suffix.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                List<Jobwork> ObjJobworklist = new List<Jobwork>();

                ObjInvoice = ObjJobworkDL.Read_JobworkNew(Id);

                txtInvSuffix.Text = ObjInvoice.To__IM_To;
              

                // The worker selector takes both the id and the display text directly, so no list
                // lookup is needed to show the saved worker.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString()); alstWorker.SelText = ObjInvoice.CustName.ToString(); 
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtprefixji.Text = ObjInvoice.From__IM_From.ToString();
                txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtsuffixJo.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Restoring the reference keeps a later save of this record tied to the same job
                // out.
                SelectedId = ObjInvoice.RefId__IM_RefId;

                List<JobworkTransaction> LstDetails = new List<JobworkTransaction>();
                LstDetails = ObjJobworkDL.Read_Transaction_ItemForEdit(Id);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the controls into ObjInvoice and rebuilds its item lines from LstLines. Any
        /// exception is logged and shown here but not rethrown, so btnSave_Click goes on to its own
        /// checks with whatever had been set before the failure.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty text. This is why btnSave_Click rejects an empty
                // number before calling this method.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.To__IM_To = txtInvSuffix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // Only the date part is kept, which drops the time of day. For example, 14:35 on
                // 3 March becomes midnight on 3 March.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
                // The sales account is the value of the selected item in the hidden combo. If
                // nothing is selected the cast fails and the catch below handles it.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem) cmbsales.SelectedItem).Value.ToString());
                int aCount = ObjInvoice.InvoiceItemDetail.Count;
                // The old lines are cleared before rebuilding, so pressing Save again after a
                // rejected attempt does not add the same pieces twice. The loop runs from the last
                // index down so the remaining indexes stay valid while items are removed.
                if (aCount > 0)
                {
                    for (int i = aCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // The pieces received now (txtCurrent) go to the job out's lines in order, each up to
                // its pending pieces, as the single-line twin frmjobworkInNewForPacking1 writes its line.
                double Current = 0;
                // Empty or non-numeric text leaves Current at 0. Then no line gets pieces, the
                // detail list stays empty and the save is refused.
                double.TryParse(txtCurrent.Text, out Current);
                ObjInvoice.InvQty = 0;
                foreach (JobworkTransaction line in LstLines)
                {
                    // Example: two lines with 10 sent and 6 received, then 5 sent and 0 received,
                    // and Current 7. The first line takes min(7, 4) = 4, leaving 3; the second
                    // takes min(3, 5) = 3. InvQty ends at 7. Any pieces beyond the total pending
                    // are not written to a line.
                    double Pcs = Math.Min(Current, line.Pcs__IT_Pcs - line.RcvdPcs__IT_RcvdPcs);
                    // A line with nothing pending, or any line reached after Current has run out,
                    // gets no row.
                    if (Pcs <= 0)
                        continue;
                    Current -= Pcs;
                    JobworkTransaction obj = new JobworkTransaction();
                    obj.SrNo__IT_SrNo = line.SrNo__IT_SrNo;
                    obj.ItemId__IT_ItemId = line.ItemId__IT_ItemId;
                    obj.RMItemId__IT_RMItemId = line.RMItemId__IT_RMItemId;
                    // The receipt line's sent, received, total and stock pieces are all set to the
                    // pieces allocated to it. For example, 4 pieces allocated gives 4 in each
                    // field.
                    obj.Pcs__IT_Pcs = obj.RcvdPcs__IT_RcvdPcs = obj.TotalPCS__IT_TotalPCS = obj.StockQty__IT_StockQty = Pcs;
                    obj.Rate__IT_Rate = line.Rate__IT_Rate;
                    // Example: 4 pieces at a rate of 12.5 give a subtotal of 50.
                    obj.SubTotal__IT_SubTotal = Pcs * line.Rate__IT_Rate;
                    obj.RefId__IT_refId = SelectedId;
                    // RefSrNo points back to the job out line these pieces came from.
                    obj.RefSrNo__IT_RefSrNo = line.SrNo__IT_SrNo;
                    ObjInvoice.InvoiceItemDetail.Add(obj);
                    ObjInvoice.InvQty += Pcs;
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
        /// Filters keys for a decimal number. It lets through digits, backspace (char 8) and a
        /// single '.'. Once the text already holds a dot, any further dot is blocked along with
        /// other non-digit keys.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if ((t.Text.Contains('.')))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
                else
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != 8) && (e.KeyChar != '.')))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Lists the accounts that ReadAccountAll returns for the account number held in
        /// Program.oGlobal.Process3InAcc, and pre-selects the one with that same id. The combo is
        /// hidden, but its selection still drives the prefix and numbering.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string AccountNo = "0";
                
                AccountNo = Program.oGlobal.Process3InAcc.ToString();

                List<Account> lstAcc = new List<Account>();
                lstAcc = Program.ObjAccountDL.ReadAccountAll(AccountNo.ToString());
                if (lstAcc.Count > 0)
                {
                    
                    for (int i = 0; i < lstAcc.Count; i++)
                    {
                        // Each item pairs the account name shown in the list with its account id,
                        // which the selection handler and Set_DataObject read back as Value.
                        cmbsales.Items.Add(new AmisysItem((lstAcc[i].Name__AM_AccName.ToString()), lstAcc[i].Id__AM_AccId));

                        if (lstAcc[i].Id__AM_AccId.ToString() == AccountNo)
                        {
                            // In a DropDownList combo, setting Text selects the item with matching
                            // text. That selection fires cmbsales_SelectedIndexChanged, which
                            // fills the prefix, the job-in number and the formatted number.
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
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
        /// Resets the form for a new entry. After clearing, it restores the fixed suffix and
        /// refills the account combo, which through its selection event also supplies a fresh
        /// prefix and number.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                txtSuffix.Text = "P3";
                fill_comboSales();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the current user's rights to the controls when the form loads.
        /// </summary>
        private void frmjobworkInPackingNewImages_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);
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

        /// <summary>
        /// Loads the job out with the given id as the source of this receipt. It fills the worker,
        /// the job out's prefix, number, suffix and date, and the open lines. SelectedId is not set
        /// here, so the reference saved later comes from the value the caller assigned.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {

                List<Jobwork> ObjJobworklist = new List<Jobwork>();
                Jobwork ObjJobwork = new Jobwork();

                ObjJobwork = ObjJobworkDL.Read_JobworkInNew(Id);

                alstWorker.SelId = int.Parse(ObjJobwork.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjJobwork.CustName.ToString();
                dtpjobworkOut.Value = ObjJobwork.Date__IM_Date;
                txtsuffixJo.Text = ObjJobwork.Suffix__IM_Suffix.ToString();
                txtInvoiceNumJo.Text = ObjJobwork.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNojo.Text = ObjJobwork.InvNo__IM_InvNo.ToString();
                txtprefixji.Text = ObjJobwork.Prefix__IM_Prefix.ToString();

                List<JobworkTransaction> LstDetails = new List<JobworkTransaction>();
                LstDetails = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonIn(Id, 0, 0);
                // The lines' pieces sent, received before and pending; all pending pieces are taken as received now.
                LstLines = LstDetails;
                // Example: lines with 10 sent and 6 received, and 5 sent and 0 received, give 15
                // out, 6 received, 9 pending, and 9 proposed as current.
                double OutPcs = 0, RcvdPcs = 0;
                foreach (JobworkTransaction line in LstLines)
                {
                    OutPcs += line.Pcs__IT_Pcs;
                    RcvdPcs += line.RcvdPcs__IT_RcvdPcs;
                }
                txtOutPcs.Text = OutPcs.ToString();
                txtRcvdPcs.Text = RcvdPcs.ToString();
                txtPendingPcs.Text = txtCurrent.Text = (OutPcs - RcvdPcs).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion 

        #region EVENTS

        /// <summary>
        /// Runs before the worker list pops up. It places the list relative to the group box, sets
        /// its size, and sets the company, section name and group number it is built from.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbContainer1.Location.X + 370;
                alstWorker.Y_Axis = gbContainer1.Location.Y + 120;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstWorker_SelIndexChanged()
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
        /// Checks run in this order: licence date, empty number, duplicate number, building the
        /// object, at least one line, non-zero pieces, worker chosen. Each failed check shows a
        /// message and returns before anything is saved. The empty-number check must come before
        /// Set_DataObject, which parses that number.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
              

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long saveFlags = 0;
             
                string Flag = "T";

                string msg = "";

                if (!MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
               
                List<Invoice> InvExistDataList = new List<Invoice>();


                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                
                // The duplicate check is given the formatted number, prefix, suffix, the text in
                // txtInvSuffix and ItemId.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),txtInvSuffix.Text, "", ItemId))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Set_DataObject();

                if(ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // InvQty is the pieces Set_DataObject took as received now.
                if (ObjInvoice.InvQty == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // A New save counts as successful when SaveToJobInP3 returns a value above 0.
                    // The form is then cleared and closed.
                    saveFlags = ObjJobworkDL.SaveToJobInP3(ObjInvoice);

                    if (saveFlags > 0)
                    {

                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();

                    }
                    else
                    {

                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }

                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to this record's id through the where text passed to
                    // the data layer.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    saveFlags = ObjJobworkDL.SaveToJobInP3(ObjInvoice);

                    // An Edit save is reported as updated only when SaveToJobInP3 returns more
                    // than 1.
                    if (saveFlags > 1)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();

                    }
                    else
                    {

                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // Whether to offer printing is read from the company INI file, section
                // JobworkInNewPacking, key PrintFlag, with "F" as the default. The question is
                // asked for any value other than "F".
                Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNewPacking", "PrintFlag", "F");
               
                if (Flag != "F")
                {

                    DialogResult dlgResult;
                    dlgResult = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dlgResult)
                    {
                        case DialogResult.Yes:

                            break;
                        case DialogResult.No:

                            break;

                    }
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
        /// Asks for confirmation before closing. Answering No leaves the form open with its data
        /// unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr;
                dr = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the formatted number from the typed number each time the text changes, using 0
        /// when the box is empty. MaxLength 5 and the digit-only KeyPress filter keep typed text
        /// within int range.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int k = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    k = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(k);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// KeyPreview is on, so this handler sees Enter from every control. It turns Enter into
        /// Tab, which moves focus to the next control.
        /// </summary>
        private void frmjobworkInPackingNewImages_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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

        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// On the first activation only, this applies the theme and user rights and maps Esc to the
        /// Cancel button, which asks before closing. It also resets the controls and puts focus on
        /// the worker selector for a new entry.
        /// </summary>
        private void frmjobworkInPackingNewImages_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (ActivatedOnce) { return; }
                ActivatedOnce = true;

                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;

                // This runs on the first activation only, so coming back to this form from another
                // window keeps what is on screen, including data loaded by Fill_ControlsWithData.
                Clear_Controls();
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                else
                {
                }

                string fd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNewPacking", "PrintPreview", "T");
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
        /// Reads the chosen account's details and uses the ContactPerson1 field as the job-in
        /// prefix. It then asks for the next number for that prefix and shows it with its formatted
        /// number. Setting txtInvNo also fires its TextChanged handler, which builds the same
        /// formatted number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id1 = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail obj = new AccountDetail();
                obj = ObjJobworkDL.Read(Id1);
                txtPrefix.Text = obj.ContactPerson1__AD_CtPerson1;
                string AccountNo = txtPrefix.Text;
                                
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(AccountNo));
                // This parse depends on GetInvNoTypeWise returning numeric text. Anything else
                // throws and is caught below.
                int invNo = Convert.ToInt32(txtInvNo.Text.ToString());
                
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(invNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Allows only digits and backspace (char 8) in the job-in number, with no dot or sign.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }
        #endregion 

    }
}
