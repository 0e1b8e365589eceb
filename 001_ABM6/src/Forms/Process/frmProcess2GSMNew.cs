/*
 * Enters, edits and shows one process-2 job-out: a worker, a job account with its generated job
 * number, and a grid of item rows holding cut, pieces and metres. The entry fields feed
 * SetAddItemNew, which either inserts a row or overwrites the one being edited. Grid_Calculation
 * keeps each row's metres and a totals row at the bottom of the grid up to date. On save,
 * Set_DataObject copies the header fields and every row marked "I" into ObjInvoice, and
 * btnSave_Click passes it to JobworkDL.SaveProcess2_GSM and may then print it. The first
 * activation builds the columns and fills the combo lists; Fill_ControlsWithData and
 * Fill_DirectData_FromJobworkOut write by column index and match combo entries, so they depend on
 * that setup.
 */
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Item;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    /// <summary>
    /// One Jobwork object, ObjInvoice, lives as long as the form and is refilled on each save.
    /// Header values that Set_DataObject does not assign, such as the Id and RecId set by
    /// Fill_ControlsWithData, therefore carry over from one save to the next.
    /// </summary>
    public class frmProcess2GSMNew : Form
    {
        //Other Form Settings
        public string Flag = "N", Originaldup;
        /// <summary>
        /// Grid index of the row being edited, or -1 when none. SetAddItemNew overwrites this row
        /// in edit mode and leaves it out of its duplicate-item check.
        /// </summary>
        public int IntRow = -1;
        /// <summary>
        /// Chooses the save path. "New" inserts and clears the form, "Edit" updates by IM_Id and
        /// closes the form, and "View" disables Save once a job is loaded.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Record id used to load the job in Fill_ControlsWithData. It is also passed to the
        /// duplicate-number check and to the pending-items query, and btnSave_Click sets it from
        /// IM_Id when editing.
        /// </summary>
        public long EditId = 0;

        private string LogMessage;
        /// <summary>
        /// Set on the first activation, so the columns are built and the fields cleared once only.
        /// </summary>
        private bool FormInitialised = false;

        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Copied into the item list's group id when a grid row is loaded for editing.
        /// </summary>
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Passed with EditId to Read_JobworkOut_ForPaking to choose the job-out records whose
        /// pending pieces are brought into the grid.
        /// </summary>
        public string strIds = "";
        public string DirectFlag = "F";

        baseAccount ObjAccount = new baseAccount();

        //Business Logic Layer
        Jobwork ObjInvoice = new Jobwork();
        //Data Access Layer
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        //Design
        private System.ComponentModel.IContainer components = null;

        GroupBox gbMain;
        GroupBox gbWork;
        /// <summary>
        /// txtPrefix, txtInvNo and txtSuffix are the parts of the job number. txtInvoiceNo shows
        /// the number that GetInvoiceNumber builds from txtInvNo.
        /// </summary>
        TextBox txtRemarks, txtInvNo, txtInvoiceNo, txtSuffix, txtPrefix;
        Label label9, label5, label4, label1;
        TextBox txtRemarks1;
        GroupBox groupBox1;
        DataGridView dataGridView1;
        ComboBox cmbsales, cmbGroup;
        DateTimePicker dtpDate;
        /// <summary>
        /// Hidden field that Clear_Controls sets to "JO". It is saved as IM_To and passed to the
        /// duplicate-number check.
        /// </summary>
        TextBox txtInvSuffix;
        /// <summary>
        /// Worker picker. Its SelId is saved as IM_CustId and is used to read the account whose
        /// printing address goes into the header.
        /// </summary>
        ObbeNixGrid alstWorker;
        TextBox txtPcs;
        /// <summary>
        /// Item picker. Its SelId becomes the item id in grid column 4 and is the value the
        /// duplicate check compares.
        /// </summary>
        WeldanoItemListGrid alstItem;
        TextBox txtCut;
        Label label36;
        /// <summary>
        /// Disabled box that txtCut_TextChanged fills with Cut × Pcs. Its label reads Qty.
        /// </summary>
        TextBox txtRate;
        Label label16;
        Label label15;
        Label label2;
        Label label12;
        Button btnAdd;
        TextBox txtItemRemarks;
        Label label14;
        Panel pnlHeader;
        Label lblHeader;
        Panel pnlFooter;
        Button btnCancel;
        Button btnSave;
        Label label7;
        private CheckBox chkWithAddress;
        private CheckBox chkPrintPreview;
        private Label label21;
        private Label label20;
        private TextBox txtOtherRefNo;

        //Constructor
        public frmProcess2GSMNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header fields and the grid's item rows into ObjInvoice. The return value
        /// works the opposite way to a success flag: false when the copy finished, and true when an
        /// exception was caught and already shown. btnSave_Click stops on true. A null column 10 or
        /// a non-numeric cell in an item row ends up in that catch.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                bool Result = false;

                Account ObjUserAccount = new Account();
                // EntryDate is stamped only when SaveFlag is "New". ModifiedDate is stamped on
                // every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // txtInvNo accepts at most five typed digits, so the value fits an int.
                // btnSave_Click rejects an empty number before this runs.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.To__IM_To = txtInvSuffix.Text.ToString();
                ObjInvoice.From__IM_From = "JO";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part of the picker value is kept, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

               

                // The worker account is read by SelId so that its printing address is stored with
                // the job.
                ObjUserAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstWorker.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjUserAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Needs a selected entry in cmbsales; fill_comboSales selects the first account it
                // adds. With an empty list, SelectedItem is null, reading Value throws, and
                // control lands in the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtRemarks1.Text;

                // Earlier details are removed from the end backward, so the list is rebuilt from
                // the grid on each attempt. A second press after a failed save therefore does not
                // add the rows twice.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                //Set Sub Table Object Details 
                TransactionLogString = "frmProcess2GSMNew ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Rows.Count - 1 stops before the last row, which holds the totals. Only rows
                // marked "I" in column 10 become transactions.
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction ObjInvoiceTransactionObj = new JobworkTransaction();

                        // Column 0 holds the serial, column 1 the stored id (0 for rows added on
                        // this form), column 4 the item id and column 21 the item remarks.
                        ObjInvoiceTransactionObj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjInvoiceTransactionObj.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjInvoiceTransactionObj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjInvoiceTransactionObj.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        
                        // An optional numeric cell is copied only when it is not null and not a
                        // single space. Otherwise the property keeps the value the new
                        // JobworkTransaction starts with. Fillgv leaves column 33 empty, so InvQty
                        // is skipped for rows it loaded.
                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != " ")
                            {
                                ObjInvoiceTransactionObj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                        }

                        if (dataGridView1[26, i].Value != null)
                        {
                            if (dataGridView1[26, i].Value.ToString() != " ")
                            {
                                ObjInvoiceTransactionObj.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                        }

                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != " ")
                            {
                                ObjInvoiceTransactionObj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != " ")
                            {
                                ObjInvoiceTransactionObj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            }
                        }
                        // Columns 31 and 35 are read without a null check. SetAddItemNew and
                        // Fillgv both fill them.
                        ObjInvoiceTransactionObj.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != " ")
                            {
                                ObjInvoiceTransactionObj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                        }

                        ObjInvoiceTransactionObj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransactionObj);
                    }
                }

                //----------Total---------
                if (dataGridView1[29, (dataGridView1.Rows.Count - 1)].Value != null)
                {
                    if (dataGridView1[29, (dataGridView1.Rows.Count - 1)].Value.ToString() != " ")
                    {
                        ObjInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(dataGridView1[29, (dataGridView1.Rows.Count - 1)].Value.ToString());
                    }
                }
                if (dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value != null)
                {
                    if (dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString() != " ")
                    {
                        ObjInvoice.CommAmt__IM_CommAmt = Convert.ToDouble(dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString());
                    }
                }
                // The process 2 list and its JobIn (frmProcess2ManufacturingInNew) read the job's item
                // from IM_AgentId and the pieces sent from IM_Pcs.
                if (ObjInvoice.InvoiceItemDetail.Count > 0)
                {
                    // Only row 0's item id is used, even when the grid has several item rows.
                    ObjInvoice.AgentId__IM_AgentId = (int)ObjInvoice.InvoiceItemDetail[0].ItemId__IT_ItemId;
                }
                // Since CommAmt was just taken from the totals row, IM_Pcs equals the total
                // pieces. If that cell was null or a single space, CommAmt keeps whatever
                // ObjInvoice held before.
                ObjInvoice.Pcs__IM_Pcs = ObjInvoice.CommAmt__IM_CommAmt;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true tells btnSave_Click to stop the save.
                return true;
            }
        }

        //Function To Fill All Teams In datagridview1
        public void Fillgv(long Id)
        {
            try
            {
                //GetData From Database
                List<JobworkTransaction> resultJobworkTransaction = new List<JobworkTransaction>();
                // Loads the stored transactions of job Id. Each one is inserted at its own index
                // i, so the rows keep the read order above the totals row, get serials 1, 2, 3,
                // and get the passed job id in column 1.
                resultJobworkTransaction = ObjJobworkDL.Read_Transaction_OutProcess2_GSM(Id);
                //read each record and poput into grid
                for (int i = 0; i < resultJobworkTransaction.Count; i++)
                {

                    dataGridView1.Rows.Insert(i, 1);
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = Id;
                    dataGridView1[2, i].Value = resultJobworkTransaction[i].GrpId;
                    dataGridView1[3, i].Value = resultJobworkTransaction[i].GrpName;
                    dataGridView1[4, i].Value = resultJobworkTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i].Value = resultJobworkTransaction[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[21, i].Value = resultJobworkTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[31, i].Value = resultJobworkTransaction[i].RateType__IT_RateType.ToString();
                    // Cut, Pcs and Mtrs are stored as doubles, while rate, subtotal and stock
                    // quantity are stored as text. Columns 20 and 33 are left empty.
                    dataGridView1[26, i].Value = Convert.ToDouble(resultJobworkTransaction[i].Cut__IT_Cut.ToString());
                    dataGridView1[28, i].Value = Convert.ToDouble(resultJobworkTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i].Value = Convert.ToDouble(resultJobworkTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i].Value = resultJobworkTransaction[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i].Value = resultJobworkTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i].Value = resultJobworkTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
                // Recomputes column 29 as Cut × Pcs for every row and refreshes the totals row.
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //User Define Function For Verifying key And Restricting Input
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Digits and Backspace are always accepted. A '.' is accepted only while the text
                // has none, so at most one decimal point can be typed. Setting Handled to true
                // drops the key.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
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

        //Function To Fill Print_PreView_CheckBox If Checked Then 1 else 0
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string templist = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Function To Fill Account In ComboBox
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strGroupNo = "0";
                strGroupNo = Program.oGlobal.Process3OutAcc.ToString();
                List<Account> resultAccount = new List<Account>();
                // Lists the accounts of group GrpProcess as AmisysItem entries of name and id,
                // leaving out the account whose id equals Process3InAcc.
                resultAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpProcess.ToString(), "", "", "");
                if (resultAccount.Count > 0)
                {
                    for (int i = 0; i < resultAccount.Count; i++)
                    {
                        if (resultAccount[i].Id__AM_AccId != Program.oGlobal.Process3InAcc)
                        {
                            cmbsales.Items.Add(new AmisysItem(resultAccount[i].Name__AM_AccName.ToString(), resultAccount[i].Id__AM_AccId));
                        }
                    }
                    if (cmbsales.Items.Count > 0)
                    {
                        // Setting Text to the first entry selects it. That raises
                        // SelectedIndexChanged, so cmbsales_SelectedIndexChanged fills the prefix
                        // and the job number.
                        cmbsales.Text = cmbsales.Items[0].ToString();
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

        //Function To AddColumns In DatagrdView1
        public void AddColumns()
        {
            try
            {
                //DataGridView Settings
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The columns come from the "JobworkOutProcss2GSMNew" layout. The indexes used
                // across this form, such as 10 for the row type and 29 for metres, depend on that
                // layout.
                AmiGridView.SetGridViewList("JobworkOutProcss2GSMNew", ref dataGridView1);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows on, the grid keeps one trailing row that is not data.
                // This form writes the totals into it, and its loops stop at Rows.Count - 1.
                // Unlike the other handlers, a failure here is only logged, not shown.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //To Show Message Box With Some Message
        public void Duplicate_ItemEntry()
        {
            try
            {
                // Displays the MessageBox.
                DialogResult result;
                result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill Data From JobworkOutNo Program
        public void Fill_DirectData_FromJobworkOut()
        {
            try
            {
                // Brings in pending job-out lines. The first row supplies the worker and the other
                // reference number, and each row then becomes a grid item through SetAddItemNew.
                // An empty table makes Rows[0] throw, and the catch shows only the exception
                // message.
                DataTable newData1 = ObjJobworkDL.Read_JobworkOut_ForPaking(strIds, EditId);
                alstWorker.SelId = int.Parse(newData1.Rows[0]["IM_SuppId"].ToString());
                alstWorker.SelText = newData1.Rows[0]["SuppName"].ToString();
                txtOtherRefNo.Text = newData1.Rows[0]["IM_InvoiceNo"].ToString();
                for (int i = 0; i < newData1.Rows.Count; i++)
                {
                    // Cut is fixed at 1. Setting txtCut and txtPcs raises their TextChanged
                    // handlers, which put Cut × Pcs into txtRate before SetAddItemNew reads it. A
                    // pending value of 12 therefore gives 12 metres.
                    txtCut.Text = "1";
                    txtPcs.Text = newData1.Rows[i]["Pending"].ToString();
                    alstItem.SelId = int.Parse(newData1.Rows[i]["IM_HasteId"].ToString());
                    alstItem.SelText = newData1.Rows[i]["ItemName"].ToString();
                    long RefId = long.Parse(newData1.Rows[i]["IM_Id"].ToString());
                    // Flag is "N" here, so the source record's IM_Id is stored in column 20. The
                    // duplicate-item prompt can still stop a line when an earlier row has the same
                    // item.
                    SetAddItemNew(RefId);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //Function For Filling Controls With Readed Data From Databse 
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable newData = new DataTable();
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.EditId = EditId;
                ObjInvoiceFilter.Flag = "D";        //Opebing Flag
                ObjJobworkDL.ReadAll_JobList_Process2_GSM(ref newData, ObjInvoiceFilter);
                // Header read with filter Flag "D" for EditId. When no row comes back, nothing on
                // the form changes.
                if (newData.Rows.Count > 0)
                {
                    //Invoice Id
                    ObjInvoice.Id__IM_Id = long.Parse(newData.Rows[0]["IM_Id"].ToString());
                    ObjInvoice.RecordId__IM_RecId = int.Parse(newData.Rows[0]["IM_RecId"].ToString());
                    ObjInvoice.MacId__IM_MacId = int.Parse(newData.Rows[0]["IM_MacId"].ToString());
                    ObjInvoice.UserId__IM_UserId = int.Parse(newData.Rows[0]["IM_UserId"].ToString());
                    ObjInvoice.Year__IM_Year = newData.Rows[0]["IM_Year"].ToString();
                    //Customer-Supplier Name
                    alstWorker.SelId = int.Parse(newData.Rows[0]["IM_CustId"].ToString());
                    alstWorker.SelText = newData.Rows[0]["CustName"].ToString();
                    //Sales Name In Combox Box
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(newData.Rows[0]["IM_SalesAccId"].ToString());
                    // Selects the job account whose Value matches the stored IM_SalesAccId.
                    // Setting Text raises cmbsales_SelectedIndexChanged, which writes a fresh
                    // prefix and job number. The stored values assigned after this loop replace
                    // those.
                    for (int i = 0; i < cmbsales.Items.Count; i++)
                    {
                        AmisysItem AmiItems = new AmisysItem();
                        AmiItems = (AmisysItem)cmbsales.Items[i];
                        if (AmiItems.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbsales.Text = AmiItems.Text;
                        }
                    }
                    dtpDate.Value = DateTime.Parse(newData.Rows[0]["IM_Date"].ToString());
                    txtPrefix.Text = newData.Rows[0]["IM_Prefix"].ToString();
                    txtInvNo.Text = newData.Rows[0]["IM_InvNo"].ToString();
                    // Set after txtInvNo because changing txtInvNo recomputes txtInvoiceNo in
                    // txtInvNo_TextChanged. This line puts the stored number back.
                    txtInvoiceNo.Text = newData.Rows[0]["IM_InvoiceNo"].ToString();
                    txtSuffix.Text = newData.Rows[0]["IM_Suffix"].ToString();
                    txtInvSuffix.Text = newData.Rows[0]["IM_To"].ToString();
                    txtRemarks.Text = newData.Rows[0]["IM_Remarks1"].ToString();
                    txtRemarks1.Text = newData.Rows[0]["IM_Remarks2"].ToString();
                    //Customer Transaction
                    Fillgv(ObjInvoice.Id__IM_Id);
                    // In View mode the job stays on screen, but it cannot be saved.
                    if (SaveFlag == "View")
                    {
                        btnSave.Enabled = false;
                    }
                    else
                    {
                        btnSave.Enabled = true;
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

        //Function To Clear All Controls
        public void Clear_Controls()
        {
            try
            {
                // ClearFormControls empties the form, so the fixed "P2" suffix and the hidden "JO"
                // value are restored before fill_comboSales runs. Its selection raises
                // cmbsales_SelectedIndexChanged, which passes txtSuffix to GetInvNoTypeWise, so
                // "P2" must already be in place.
                AmiTheme.ClearFormControls(this);
                txtSuffix.Text = "P2";
                alstWorker.Clear();
                txtInvSuffix.Text = "JO";
                fill_comboSales();
                Fill_ComboItemGrp();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Form Events
        private void frmProcess2GSMNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme and user rights are applied here and again on each activation.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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

        private void alstWorker_ShowList()
        {
            try
            {
                // Runs when the worker list opens. It places the popup 150 and 115 pixels right of
                // and below gbWork's corner, and limits the list to the WrpGrp1Acc and GrpWorker
                // groups joined by a comma.
                alstWorker.X_Axis = gbWork.Location.X + 150;
                alstWorker.Y_Axis = gbWork.Location.Y + 115;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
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
                // Publishes the chosen worker id in the global SelectedSupplierId.
                // frmProcess2GSMNew_FormClosed sets it back to 0.
                Program.oGlobal.SelectedSupplierId = alstWorker.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void SetAddItemNew(long RefId)
        {
            try
            {
                // Writes the entry fields into the grid. With Flag "N" a new row is inserted, and
                // with "E" the row at IntRow is overwritten. RefId is the source record for lines
                // from Fill_DirectData_FromJobworkOut and is 0 when called from btnAdd_Click.
                int intsrno, j;
                j = 0;
                string CheckItem = "";
                int DMCount = dataGridView1.Rows.Count;
                // Any item row other than IntRow whose column 4 matches the chosen item marks a
                // duplicate. The trailing totals row is not checked.
                for (int i = 0; i < DMCount - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == (alstItem.SelId.ToString()))
                            CheckItem = "T";
                    }
                }
                if (CheckItem.ToString() == "T")
                {
                    //Warning Box To take Confirmation From User
                    // Displays the MessageBox.
                    DialogResult result;
                    // Answering No leaves the grid and the entry fields unchanged and returns
                    // focus to the item list.
                    result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                    }
                }
                if (Flag == "N")
                {
                    // New rows go right after the existing item rows. j counts rows marked "I",
                    // and the trailing row's null column 10 is skipped. With three item rows j is
                    // 3, so the row is inserted at index 3 with serial 4, above the totals row.
                    for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value != null)
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            {
                                j = j + 1;
                            }
                        }
                    }

                    dataGridView1.Rows.Insert(j, 1);
                }
                else
                {
                    // In edit mode the row keeps its place, and its serial is rewritten as IntRow
                    // + 1.
                    j = IntRow;
                }

                dataGridView1[0, j].Value = j + 1;
                // A row written here gets id 0 in column 1, so Set_DataObject sends Id 0 for it.
                dataGridView1[1, j].Value = 0;
                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, j].Value = alstItem.SelId;
                dataGridView1[5, j].Value = alstItem.SelText;
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[10, j].Value = "I";
                // RefId is written only for a new row, so an edited row keeps its column 20.
                if (Flag == "N")
                {
                    dataGridView1[20, j].Value = RefId.ToString();
                }
                // Column 29 takes txtRate, which holds Cut × Pcs. Grid_Calculation later
                // recomputes it from columns 26 and 28.
                dataGridView1[26, j].Value = txtCut.Text.ToString();
                dataGridView1[28, j].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, j].Value = txtRate.Text.ToString();
                dataGridView1[31, j].Value = "P";
                // Column 33, saved as InvQty, repeats the pieces. Column 34 holds the txtRate
                // value as a number.
                dataGridView1[33, j].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, j].Value = double.Parse(txtRate.Text);

                // Subtotal is pieces times the txtRate value. Pcs 5 with Cut 2 gives txtRate 10
                // and a subtotal of 50.
                double txtqty = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double qty = txtqty * rate;
                dataGridView1[35, j].Value = qty;
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, j];
                // Back to add mode, and the caption that dataGridView1_DoubleClick changed returns
                // to "&Add". Clear_GridTextBoxes then sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An item must be chosen. Empty Pcs, Rate and Cut become "0", so the parses below
                // cannot fail on empty text, and Cut and Pcs must then be above zero.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Entrt Cut", " ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtCut.Focus();
                    return;
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Entrt Pcs", " ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtPcs.Focus();
                    return;
                }

                // RefId is 0 because a row typed here has no source record. The INI key
                // Process/AddItemFocus then moves focus: "Item" to the item list, "Barcode" leaves
                // it unchanged, and anything else, including the "Group" default, goes to
                // cmbGroup.
                SetAddItemNew(0);
                string ItemAddFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Process", "AddItemFocus", "Group");
                if (ItemAddFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (ItemAddFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Clear txtControls In Grid
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow goes back to -1, so the next duplicate check compares against every item
                // row. Clearing txtPcs and txtCut raises their TextChanged handlers, which set
                // txtRate to 0; txtRate is emptied after them so that 0 does not stay.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtCut.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Save Button Click
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long result = 0;
                string Continue = "T", MsgText;
                //Basic Validations
                if (txtInvNo.Text.ToString().Trim() == "")
                {
                    MessageBox.Show("Enter JobNo ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                if (alstWorker.SelText.Trim() == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstWorker.Focus();
                    return;
                }
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId) == true)
                {
                    MessageBox.Show("This Job No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                MsgText = "";
                // The date must pass Validate_Date_License, whose message is shown when it fails.
                if (Convert.ToBoolean(MyString.Validate_Date_License(dtpDate.Value, ref MsgText)) == false)
                {
                    MessageBox.Show(MsgText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                //Setting Object Variables
                if (Set_DataObject())
                {
                    return;
                }
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add Transaction");
                    return;
                }

                //Insert Function
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    result = ObjJobworkDL.SaveProcess2_GSM(ObjInvoice);
                    if (result > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Continue = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // The update targets the loaded header's IM_Id. It counts as done only when
                    // the returned value is above 1, and success clears and closes the form.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    result = ObjJobworkDL.SaveProcess2_GSM(ObjInvoice);

                    if (result > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Continue = "F";
                    }
                }

                if (SaveFlag == "New")
                {
                    // After a new save, the grid's rows and columns are rebuilt, so the next job
                    // starts with only the trailing totals row.
                    if (result > 0)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                }
                long DMLastId;
                string PrintFlag;
                // The value returned by SaveProcess2_GSM is passed to the print as its id list.
                // The print prompt appears only when the INI key JobworkOutProcss2GSMNew/PrintFlag
                // is not "F", which is also its default.
                DMLastId = result;
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss2GSMNew", "PrintFlag", "F");
                if (PrintFlag != "F")
                {
                    //Warning Box To take Confirmation From User
                    // Displays the MessageBox.
                    DialogResult Printresult;
                    Printresult = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Printresult == DialogResult.Yes)
                    {
                        Print_JobOut(DMLastId.ToString());
                    }
                }
                alstWorker.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_JobOut(string StrRefIds)
        {
            #region RegularCrystalDesigner
            // HeaderVisible is "Y" when With Address is ticked. An unticked Preview sets
            // DirectPrint to "T", so the report rptJobOut2.Rpt is sent without preview.
            string HeaderVisible = "N";
            if (chkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            ABM_6.Reports.Master.rptViewer fpro2inreport = new ABM_6.Reports.Master.rptViewer();

            fpro2inreport.ReportName = "rptJobOut2.Rpt";
            fpro2inreport.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                fpro2inreport.DirectPrint = "T";
            }

            // DMFactor comes from the INI key JobworkOutProcss1GSMList/MaxCounter1 with default
            // "20". It goes to the report with the id list, the header switch and the company name
            // as footer.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");

            List<AmisysItem> Pr2InreportObj = new List<AmisysItem>();
            Pr2InreportObj.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            Pr2InreportObj.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            Pr2InreportObj.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            Pr2InreportObj.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            fpro2inreport.ParameterList = Pr2InreportObj;
            fpro2inreport.Show();
            #endregion
        }

        //Cancel Button Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //Confirmation Msg For Cancel
                // Displays the MessageBox.
                DialogResult result;
                // Asks before closing, and No keeps the form open.
                result = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                else
                {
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

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the shown number in step with txtInvNo, and an empty box passes 0 to
                // GetInvoiceNumber. txtInvNo_KeyPress limits typed keys to digits, and MaxLength 5
                // keeps Convert.ToInt32 in range.
                int no = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    no = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(no);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmProcess2GSMNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees keys first and turns Enter into Tab to move
                // to the next field.
                if (e.KeyChar == (char)Keys.Enter)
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
                // The same Enter-to-Tab move for the worker picker.
                if (e.KeyChar == (char)Keys.Enter)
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
        /// This runs every time the form is activated. The grid columns are built and all fields
        /// cleared only on the first activation, so later activations keep what was loaded or
        /// typed.
        /// </summary>
        private void frmProcess2GSMNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Set on each activation, so Esc raises btnCancel_Click.
                CancelButton = btnCancel;
                if (!FormInitialised)
                {
                    FormInitialised = true;
                    AddColumns();
                    Clear_Controls();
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

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing a job account sets the job number. The prefix is the account's
                // ContactPerson1 value from ObjJobworkDL.Read, GetInvNoTypeWise returns a number
                // for that prefix, the current suffix and "JO", and GetInvoiceNumber builds the
                // shown number. Writing txtInvNo also raises txtInvNo_TextChanged, which calls
                // GetInvoiceNumber with the same number.
                int a = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail detail = new AccountDetail();
                detail = ObjJobworkDL.Read(a);
                txtPrefix.Text = detail.ContactPerson1__AD_CtPerson1;
                string TempStr = txtPrefix.Text;
                txtInvNo.Text = System.Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(TempStr, txtSuffix.Text.ToString(), "JO", ""));
                int InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                // Lists the item groups and selects the one whose id equals ItemGroupProcessOut,
                // or the first group when that setting is 0. Items[i] matches the group because
                // items are added in list order. A non-zero setting with no match leaves no group
                // selected, and alstItem_ShowList needs one.
                List<ItemGroup> resultItemGroup = new List<ItemGroup>();
                resultItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                if (resultItemGroup.Count > 0)
                {
                    for (int i = 0; i < resultItemGroup.Count; i++)
                    {
                            cmbGroup.Items.Add(new AmisysItem(resultItemGroup[i].Name__IM_ItemName.ToString(), resultItemGroup[i].Id__IM_ItemId));
                            if (resultItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupProcessOut)
                            {
                                cmbGroup.Text = cmbGroup.Items[i].ToString();
                            }
                    }
                    if (Program.oGlobal.ItemGroupProcessOut == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and Backspace only, with no decimal point, since the number is parsed as an
            // int.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid stays read-only, so rows are changed through the entry fields and the
                // Add button.
                dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Any cell change reruns Grid_Calculation to refresh the metres and the totals.
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                // Loads the current row into the entry fields and switches to edit mode with Flag
                // "E" and IntRow set to the row index. Only rows marked "I" qualify, and a row
                // whose column 1 text contains "T" is left alone, so the totals row is ignored.
                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, dr.Index].Value.ToString().Contains("T"))
                        {
                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                IntRow = dr.Index;
                                string tempgrload = dataGridView1[3, dr.Index].Value.ToString();
                                cmbGroup.Text = tempgrload.ToString();
                                alstItem.SelGroup = tempgrload.ToString();
                                // The group id comes from the GrpId field, not from column 2.
                                alstItem.SelGroupId = GrpId;

                                int tempstockprintingload = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string tempload = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = tempload.ToString();
                                alstItem.SelId = tempstockprintingload;
                                txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                                txtCut.Text = dataGridView1[26, dr.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                                // txtRate gets column 29, the row's metres. Setting txtCut and
                                // txtPcs just before has already recomputed it as Cut × Pcs, so
                                // both agree after rounding.
                                txtRate.Text = dataGridView1[29, dr.Index].Value.ToString();
                                Flag = "E";
                            }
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-click loads the current row into the entry fields. SetAddItemNew later
                // sets the caption back to "&Add".
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell ACell = dataGridView1.CurrentCell;
                int DMCount = dataGridView1.Rows.Count;
                int ColIndex = ACell.ColumnIndex;
                int RowIndex = ACell.RowIndex;
                // When a cell editor opens in column 34, in the last row, or in a row not marked
                // "I", a key filter is attached to it. Column 3 gets AllowAll and column 34 gets
                // CheckKeyDigitForInvoice.
                if (ColIndex == 34 || RowIndex == (DMCount - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                        if (ColIndex == 3)
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                        }
                        else if (ColIndex == 34)
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Deleting is refused while a row is loaded for editing, so IntRow keeps pointing
                // at that row.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                else
                {

                }
                int d;
                d = e.Row.Index;
                string CheckItem = "";
                // Only item rows may be deleted, and any other row is kept by cancelling the
                // event.
                if (dataGridView1[10, d].Value.ToString() == "I")
                {
                    CheckItem = "T";
                }
                if (CheckItem == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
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

        public void Grid_Calculation()
        {
            try
            {
                // For each row above the last, column 29 gets Cut (26) × Pcs (28), rounded to 2
                // places with halves away from zero. A missing or empty cell counts as 0. The last
                // row then gets the summed pieces in column 28, the summed metres in column 29,
                // and the totals colours.
                double qty = 0;
                double piece = 0;
                //Calculation For Manuly Entering PIeces
                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                { 
                    double Cut= 0;
                    double Pcs = 0;
                    double Mts = 0;

                    // Rows are not filtered by column 10, so every row above the totals row adds
                    // its cut and pieces. For example, rows of 2.5 × 4 and 0.125 × 1 give 10 and
                    // 0.13 metres, for totals of 5 pieces and 10.13 metres.
                    if (dataGridView1[26, j].Value != null && dataGridView1[26, j].Value.ToString() != "")
                    { 
                        Cut = Convert.ToDouble(dataGridView1[26, j].Value.ToString());
                    }
                    if (dataGridView1[28, j].Value != null && dataGridView1[28, j].Value.ToString() != "")
                    {
                        Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                    }
                    Mts = Cut * Pcs;
                    Mts = Math.Round(Mts, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[29, j].Value = Mts.ToString();

                    // The metres are written back as text and then read again for the total, so
                    // the total adds the rounded values.
                    if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                    {
                        qty += Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                    }
                    piece += Pcs;
                }
                // Totals go into the trailing row that AddColumns enables, and Set_DataObject
                // reads them from there.
                dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value = piece;
                dataGridView1[29, (dataGridView1.Rows.Count - 1)].Value = qty;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                //Warning Box To Take Conformation From Deleting Rows
                // Displays the MessageBox.
                DialogResult result;
                // Yes lets the deletion go ahead. The row is still in the grid when
                // Grid_Calculation runs here, so dataGridView1_UserDeletedRow recomputes after it
                // is removed. No cancels and keeps the row visible.
                result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        Grid_Calculation();
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                // Serials follow grid position, so an item row at index j gets j + 1. After
                // deleting the second of three rows, the third becomes 2. Rows not marked "I" keep
                // their value, and a null column 10 throws into the catch.
                long n = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < n; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        dataGridView1[0, j].Value = j + 1;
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

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After removal, serials are renumbered first and then the totals are recomputed
                // without the deleted row.
                Fill_SequenceNo();
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmProcess2GSMNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the global selection ids. The program-wide form reference then gets a fresh
            // instance with FormInitialised false, so the next use builds its columns and clears
            // again.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutProcess2New = new frmProcess2GSMNew();
        }

        private void alstItem_ShowList()
        {
            // Places the item popup 125 and 630 pixels from gbWork's corner and limits it to the
            // group selected in cmbGroup, which must have a selection. SearchFlag comes from the
            // INI key Common/ItemFilter with default "false".
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            // Shows Cut × Pcs in txtRate, rounded to 2 places with halves away from zero, and text
            // that does not parse counts as 0. Cut 0.125 with Pcs 1 gives 0.13, and Cut 2.5 with
            // Pcs 3 gives 7.5.
            double Cut = 0;
            double Pcs = 0;
            double Mts = 0;
            if (txtCut.Text != "")
            { double.TryParse(txtCut.Text.ToString(), out Cut); }
            if (txtPcs.Text != "")
            { double.TryParse(txtPcs.Text.ToString().Trim(), out Pcs); }

            Mts = Cut * Pcs;
            Mts = Math.Round(Mts, 2, MidpointRounding.AwayFromZero);
            txtRate.Text = Mts.ToString();

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // A change to the pieces reruns the same calculation.
            txtCut_TextChanged(sender, e);
        }

        private void txtMPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same rule as KeyPressValidation for txtCut: digits, Backspace and one '.'.
            if (txtCut.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Whole pieces only: digits and Backspace, with no decimal point.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events this form relies on: the grid's cell, delete and
        /// double-click handlers, TextChanged on txtCut, txtPcs and txtInvNo, and the form's Load,
        /// Activated, FormClosed and KeyPress. txtRate, txtPrefix, txtSuffix and txtInvoiceNo are
        /// disabled because they show computed values, and KeyPreview lets the form handle Enter
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtOtherRefNo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRemarks1 = new System.Windows.Forms.TextBox();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.txtInvSuffix = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 43;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(7, 9);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.chkWithAddress.TabIndex = 170;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(120, 9);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(76, 19);
            this.chkPrintPreview.TabIndex = 169;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(549, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(452, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(339, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "ADD NEW JOBOUT - PROCESS 2";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.txtOtherRefNo);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtRemarks1);
            this.gbWork.Controls.Add(this.alstWorker);
            this.gbWork.Controls.Add(this.txtInvSuffix);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 2;
            this.gbWork.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(458, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 17);
            this.label20.TabIndex = 143;
            this.label20.Text = "Other Ref No:";
            // 
            // txtOtherRefNo
            // 
            this.txtOtherRefNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtOtherRefNo.Location = new System.Drawing.Point(551, 45);
            this.txtOtherRefNo.Name = "txtOtherRefNo";
            this.txtOtherRefNo.Size = new System.Drawing.Size(138, 24);
            this.txtOtherRefNo.TabIndex = 142;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(486, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 17);
            this.label21.TabIndex = 20;
            this.label21.Text = "Job A/c :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.txtCut);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.txtRate);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtPcs);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.txtItemRemarks);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.IndianRed;
            this.groupBox1.Location = new System.Drawing.Point(4, 141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 387);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 59);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(991, 321);
            this.dataGridView1.TabIndex = 15;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(118, 29);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(238, 22);
            this.alstItem.TabIndex = 3;
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(672, 29);
            this.txtCut.Name = "txtCut";
            this.txtCut.Size = new System.Drawing.Size(61, 24);
            this.txtCut.TabIndex = 9;
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(676, 11);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(28, 17);
            this.label36.TabIndex = 8;
            this.label36.Text = "&Cut";
            // 
            // txtRate
            // 
            this.txtRate.Enabled = false;
            this.txtRate.Location = new System.Drawing.Point(796, 29);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(104, 24);
            this.txtRate.TabIndex = 13;
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(827, 11);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(30, 17);
            this.label16.TabIndex = 12;
            this.label16.Text = "&Qty";
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(733, 29);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Size = new System.Drawing.Size(63, 24);
            this.txtPcs.TabIndex = 11;
            this.txtPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(748, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 17);
            this.label15.TabIndex = 10;
            this.label15.Text = "&Pcs";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Item &Group";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(165, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 17);
            this.label12.TabIndex = 2;
            this.label12.Text = "&Item Name";
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(906, 29);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 24);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(360, 29);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Size = new System.Drawing.Size(306, 24);
            this.txtItemRemarks.TabIndex = 7;
            this.txtItemRemarks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtItemRemarks.WordWrap = false;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(4, 29);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(114, 23);
            this.cmbGroup.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(438, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 17);
            this.label14.TabIndex = 6;
            this.label14.Text = "Remarks";
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(551, 16);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(249, 23);
            this.cmbsales.TabIndex = 6;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(73, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 17);
            this.label7.TabIndex = 35;
            this.label7.Text = "Note:";
            // 
            // txtRemarks1
            // 
            this.txtRemarks1.Location = new System.Drawing.Point(122, 93);
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks1.Size = new System.Drawing.Size(332, 24);
            this.txtRemarks1.TabIndex = 11;
            // 
            // alstWorker
            // 
            this.alstWorker.Location = new System.Drawing.Point(122, 42);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(332, 24);
            this.alstWorker.TabIndex = 6;
            this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(279, 15);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(36, 24);
            this.txtInvSuffix.TabIndex = 4;
            this.txtInvSuffix.Visible = false;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(122, 66);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(332, 24);
            this.txtRemarks.TabIndex = 10;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(364, 15);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(90, 24);
            this.dtpDate.TabIndex = 5;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(163, 15);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(36, 24);
            this.txtInvNo.TabIndex = 1;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(199, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(55, 24);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(253, 15);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(27, 24);
            this.txtSuffix.TabIndex = 3;
            this.txtSuffix.Text = "P2";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(122, 15);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(41, 24);
            this.txtPrefix.TabIndex = 0;
            this.txtPrefix.Text = "JO";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(44, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 17);
            this.label9.TabIndex = 29;
            this.label9.Text = "Remarks:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(316, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(56, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Job No:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(9, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name:";
            // 
            // frmProcess2GSMNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProcess2GSMNew";
            this.Text = "Process";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess2GSMNew_Load);
            this.Activated += new System.EventHandler(this.frmProcess2GSMNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProcess2GSMNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess2GSMNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
