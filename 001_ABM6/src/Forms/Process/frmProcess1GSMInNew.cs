/*
 * Drives an entry screen that records a job-in against an earlier job-out record and saves it
 * through JobworkDL.SaveToJobInP1_GSM. A caller fills the screen either from the job-out reference
 * (Fill_DirectData_FromJobworkOut) or from a saved record (Fill_ControlsWithData); both paths load
 * three grids and the header fields through JobworkDL reads. The user edits the pieces,
 * damaged-pieces and rate cells in dgItemDetail, and each value change reruns Grid_Calculation,
 * which numbers the rows, sets each row's total and writes the column sums into the grid's last
 * row. On save, btnSave_Click validates the header, copies the screen into the shared ObjInvoice
 * through Set_DataObject and sends it as a new or edited record, depending on SaveFlag. The
 * account combo sets the number prefix and the next number, and the first activation builds the
 * grid columns and clears the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ABM6_Account;
using System.Net.NetworkInformation;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Reports;
using LorraTor;
using ABM6_Invoice.DataLayer;
using System.Security.Cryptography.X509Certificates;
using ABM6_Challan.DataLayer;
namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmProcess1GSMInNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        public string EditSrNo = "0";
        /// <summary>
        /// Chooses the save path in btnSave_Click: "New" inserts and "Edit" updates the record that
        /// Fill_ControlsWithData loaded. Any other value, such as "View", saves nothing.
        /// Set_DataObject also stamps the entry date only when the value is "New".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Record id passed to every JobworkDL read and to the duplicate check. It stays 0 unless
        /// the caller sets it, and an edit save overwrites it with ObjInvoice's id.
        /// </summary>
        public Int64 EditId = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Id of the job-out record this entry refers to. Set_DataObject writes it as the header
        /// RefId and as the RefId of every item line, and Fill_ControlsWithData reloads it from
        /// IM_RefId.
        /// </summary>
        public Int64 SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// When "T", each activation disables btnSave, and nothing in this class enables it again.
        /// </summary>
        public string ClearFlag = "F";
        public Int64 ProcessId = 0;
        private string LogMessage;
        /// <summary>
        /// Guards the one-time column setup and clearing in the Activated handler.
        /// </summary>
        private bool FormInitialised = false;
        public int IntRow;
        public string Originaldup;
        public int GrpId;
        public int DesginId;
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Created together with the form and used for every read, number lookup, duplicate check
        /// and save on this screen.
        /// </summary>
        private ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One instance is reused for the life of the form: Fill_ControlsWithData writes ids into
        /// it, Set_DataObject refills it and the save sends it. Its item list must therefore be
        /// emptied before each refill.
        /// </summary>
        private ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();

        public frmProcess1GSMInNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header fields and the filled grid rows into ObjInvoice so that a single
        /// object can be passed to the save call. Any exception is shown and logged here and is not
        /// rethrown; the item lines are then emptied, so btnSave_Click refuses the save.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear.ToString();
                // The entry date is set only for a new record, so an edit leaves the object's
                // entry date as it was.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }


                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstGrpItem.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // txtInvNo accepts only typed digits and at most five characters, and
                // btnSave_Click rejects it when empty, so the parse fits an int. Pasted text that
                // is not a number throws and ends in the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtJobOutNo.Text.ToString();
                // Taking the Date part drops the time of day, so only the
                // calendar date is stored.
                ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtpjobout.Value).Date;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = Convert.ToDateTime(dtpDate.Value).Date;
                ObjInvoice.To__IM_To = txtInvSuffix.Text;
                // SelectedItem is null when the account list came back empty, and reading Value
                // from it then throws. Control goes to the catch, which leaves no item lines.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // Lines are removed from the end so that each removal leaves the remaining indexes
                // valid. Without this clear, a second save attempt on the reused object would send
                // the earlier lines again.
                int CTCN;
                CTCN = ObjInvoice.InvoiceItemDetail.Count;
                for (int i = CTCN - 1; i >= 0; i--)
                {
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                }

                TransactionLogString = "frmProcess1GSMInNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The loop stops before the grid's last row, which holds the column totals written
                // by Grid_Calculation.
                for (int Index = 0; Index < dgItemDetail.Rows.Count - 1; Index++)
                {
                    // Only rows whose total-pieces cell (column 16) has a value become lines.
                    // Grid_Calculation fills that cell, and it also fills the serial in column 0
                    // that the next statements parse.
                    if (dgItemDetail[16, Index].Value != null && dgItemDetail[16, Index].Value.ToString() != "" && (dgItemDetail[16, Index].Value != null) && (dgItemDetail[16, Index].Value.ToString() != ""))
                    {
                        ABM6_Invoice.Defination.JobworkTransaction ObjInvoiceItemDetail = new ABM6_Invoice.Defination.JobworkTransaction();

                        ObjInvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dgItemDetail[0, Index].Value.ToString());
                        // Every line takes the header's finished item from alstGrpItem, not an
                        // item of its own row.
                        ObjInvoiceItemDetail.ItemId__IT_ItemId = alstGrpItem.SelId;



                        if (dgItemDetail[14, Index].Value != null && dgItemDetail[14, Index].Value.ToString() != "")
                            ObjInvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dgItemDetail[14, Index].Value.ToString());
                        if (dgItemDetail[15, Index].Value != null && dgItemDetail[15, Index].Value.ToString() != "")
                            ObjInvoiceItemDetail.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dgItemDetail[15, Index].Value.ToString());
                        if (dgItemDetail[16, Index].Value != null && dgItemDetail[16, Index].Value.ToString() != "")
                            ObjInvoiceItemDetail.TotalPCS__IT_TotalPCS = Convert.ToDouble(dgItemDetail[16, Index].Value.ToString());
                        if (dgItemDetail[17, Index].Value != null && dgItemDetail[17, Index].Value.ToString() != "")
                            ObjInvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dgItemDetail[17, Index].Value.ToString());


                        // InvQty and StockQty both take good pieces only. Example: a row with 10
                        // pieces and 2 damaged sends TotalPCS 12, but InvQty and StockQty 10.
                        ObjInvoiceItemDetail.RateType__IT_RateType = "P";
                        ObjInvoiceItemDetail.InvQty__IT_InvQty = ObjInvoiceItemDetail.Pcs__IT_Pcs;
                        ObjInvoiceItemDetail.StockQty__IT_StockQty = ObjInvoiceItemDetail.Pcs__IT_Pcs;
                        ObjInvoiceItemDetail.RefId__IT_refId = SelectedId;
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItemDetail);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                {
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                }
            }
        }

        /// <summary>
        /// Loads cmbsales with the accounts returned for the configured Process1InAcc value, each
        /// as an AmisysItem carrying a name and an id, and then selects the first one. Errors are
        /// shown and logged, not rethrown.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                // Clearing first stops repeated calls from Clear_Controls from stacking duplicate
                // entries.
                cmbsales.Items.Clear();

                string custStr = "0";

                custStr = Program.oGlobal.Process1InAcc.ToString();

                List<ABM6_Account.Account> ObjLstGrp = new List<Account>();
                ObjLstGrp = Program.ObjAccountDL.ReadAccountAll(custStr.ToString());

                if (ObjLstGrp.Count > 0)
                {
                    for (int grp = 0; grp < ObjLstGrp.Count; grp++)
                    {
                        cmbsales.Items.Add(new AmisysItem(ObjLstGrp[grp].Name__AM_AccName.ToString(), ObjLstGrp[grp].Id__AM_AccId));
                    }

                    if (cmbsales.Items.Count > 0)
                    {
                        // Setting Text on a DropDownList combo selects the matching item. This
                        // raises SelectedIndexChanged, which fills in the prefix and the next job
                        // number.
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the columns of the three grids from named layouts through AmiGridView and fixes
        /// their edit and selection modes. AllowUserToAddRows keeps one spare row at the bottom of
        /// each grid, and the fill and calculation methods use that last row as the totals row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                AmiGridView.SetGridViewList("JobworkInProcss1GSMNew", ref dgItemDetail);
                dgItemDetail.AllowUserToAddRows = true;
                dgItemDetail.ReadOnly = true;
                // Cell selection, rather than full-row selection, lets dgItemDetail_CellEnter
                // decide for each cell whether editing is allowed.
                dgItemDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;

                AmiGridView.SetGridViewList("JobworkInProcss1ItemHistory", ref dgitemhistory);
                dgitemhistory.AllowUserToAddRows = true;
                dgitemhistory.ReadOnly = true;
                dgitemhistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("JobworkOutInProcss1GSMNew", ref dgHistory);
                dgHistory.AllowUserToAddRows = true;
                dgHistory.ReadOnly = true;
                dgHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the controls through AmiTheme, then restores the fixed suffix and reloads the
        /// accounts. The reload runs after the reset, so the prefix and next number it sets are
        /// written after the reset.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                // The suffix is part of the key passed to Check_Invoice_Duplication and is stored
                // with every record.
                txtSuffix.Text = "P1";
                fill_comboSales();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. The Activated handler
        /// repeats both each time the form is activated.
        /// </summary>
        private void frmProcess1GSMInNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills a new entry from the job-out record RefId. The material history runs first because
        /// it also sets the worker, item, remarks and job-out number and date. An exception in any
        /// of the three fills skips the ones after it, and the catch here shows and logs it.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(Int64 RefId)
        {
            try
            {
                FillGV_Material_History(RefId);
                FillGV_Item_History(RefId);
                FillGV_Item(RefId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the raw-material history of RefId to dgHistory and copies header values from its
        /// first row. The method has no catch of its own: an empty result makes Rows[0] throw, and
        /// the caller's catch handles it.
        /// </summary>
        public void FillGV_Material_History(Int64 RefId)
        {
            System.Data.DataTable dt = ObjJobworkDL.Read_JobworkInMaterial_GSM(RefId, this.EditId);
            dgHistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgHistory.DataSource = dt;

            alstWorker.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
            alstWorker.SelText = dt.Rows[0]["CustName"].ToString();
            alstGrpItem.SelId = int.Parse(dt.Rows[0]["IM_HasteId"].ToString());
            alstGrpItem.SelText = dt.Rows[0]["FinishedItem"].ToString();
            txtRemarks.Text = dt.Rows[0]["IM_Remarks1"].ToString();
            this.txtJobOutNo.Text = dt.Rows[0]["IM_InvoiceNo"].ToString();
            this.dtpjobout.Value = Convert.ToDateTime(dt.Rows[0]["IM_Date"].ToString());

            // With AllowUserToAddRows on, the last grid row is the spare row below the bound data.
            // It is coloured and used as the totals row.
            dgHistory.Rows[dgHistory.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dgHistory.Rows[dgHistory.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            // Compute returns DBNull when there are no rows or no values, and its text is then
            // empty, so the total cell is left blank. Example: rows with 120 and 80 metres put 200
            // in the last row.
            if (dt.Compute("Sum(IT_Mtrs)", "") != null && dt.Compute("Sum(IT_Mtrs)", "").ToString() != "")
            {
                this.dgHistory["IT_Mtrs", (dgHistory.Rows.Count - 1)].Value = dt.Compute("Sum(IT_Mtrs)", "");
            }
        }

        /// <summary>
        /// Binds the finished-item history of RefId to dgitemhistory and writes the sums of pieces,
        /// damaged pieces and total pieces into the spare last row. Each sum is written only when
        /// it is not empty.
        /// </summary>
        public void FillGV_Item_History(Int64 RefId)
        {
            System.Data.DataTable dt = ObjJobworkDL.Read_JobworkItemHistory_GSM(RefId, this.EditId);
            dgitemhistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgitemhistory.DataSource = dt;

            dgitemhistory.Rows[dgitemhistory.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dgitemhistory.Rows[dgitemhistory.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            if (dt.Compute("Sum(IT_Pcs)", "") != null && dt.Compute("Sum(IT_Pcs)", "").ToString() != "")
            {
                this.dgitemhistory["IT_Pcs", (dgitemhistory.Rows.Count - 1)].Value = dt.Compute("Sum(IT_Pcs)", "");
            }
            if (dt.Compute("Sum(IT_DamagedPcs)", "") != null && dt.Compute("Sum(IT_DamagedPcs)", "").ToString() != "")
            {
                this.dgitemhistory["IT_DamagedPcs", (dgitemhistory.Rows.Count - 1)].Value = dt.Compute("Sum(IT_DamagedPcs)", "");
            }
            if (dt.Compute("Sum(IT_TotalPcs)", "") != null && dt.Compute("Sum(IT_TotalPcs)", "").ToString() != "")
            {
                this.dgitemhistory["IT_TotalPcs", (dgitemhistory.Rows.Count - 1)].Value = dt.Compute("Sum(IT_TotalPcs)", "");
            }
        }

        /// <summary>
        /// Adds one editable line to dgItemDetail for each row that the job-in transaction read
        /// returns for RefId.
        /// </summary>
        public void FillGV_Item(Int64 RefId)
        {
            System.Data.DataTable dt = ObjJobworkDL.Read_JobworkINTransation_GSM(RefId, this.EditId);

            for (int Index = 0; Index < dt.Rows.Count; Index++)
            {
                // Inserting at Index keeps each new row above the spare last row, which stays the
                // totals row. Existing rows are not removed, so a second call puts its rows at the
                // top.
                dgItemDetail.Rows.Insert(Index, 1);

                // This serial goes in column 1. Grid_Calculation later writes its own serial into
                // column 0, which is the one Set_DataObject reads.
                dgItemDetail[1, Index].Value = (Index + 1);// Srno
                dgItemDetail[2, Index].Value = dt.Rows[Index]["IM_Id"].ToString();

                dgItemDetail[9, Index].Value = dt.Rows[Index]["ItemName"].ToString();

                    dgItemDetail[10, Index].Value = dt.Rows[Index]["IM_PackingCharges"].ToString();
                    dgItemDetail[11, Index].Value = dt.Rows[Index]["IM_CommAmt"].ToString();

                    dgItemDetail[12, Index].Value = dt.Rows[Index]["RcvdPcs"].ToString();

                    dgItemDetail[13, Index].Value = dt.Rows[Index]["Pending"].ToString();

                // Columns 14, 15 and 17 are the cells the user may edit, and an empty source value
                // leaves the cell blank. Column 16 is not set here, because Grid_Calculation
                // derives it.
                if (dt.Rows[Index]["IT_Pcs"] != null && dt.Rows[Index]["IT_Pcs"].ToString() != "")
                    dgItemDetail[14, Index].Value = dt.Rows[Index]["IT_Pcs"].ToString();
                if (dt.Rows[Index]["IT_DamagedPcs"] != null && dt.Rows[Index]["IT_DamagedPcs"].ToString() != "")
                    dgItemDetail[15, Index].Value = dt.Rows[Index]["IT_DamagedPcs"].ToString();

                // The commission percentage becomes the line's rate (column 17), which
                // Set_DataObject sends as Rate.
                if (dt.Rows[Index]["IM_CommPer"] != null && dt.Rows[Index]["IM_CommPer"].ToString() != "")
                    dgItemDetail[17, Index].Value = dt.Rows[Index]["IM_CommPer"].ToString();
            }
             dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        /// <summary>
        /// Runs before the worker list opens and configures it: its position relative to gbWork, a
        /// 420 by 350 size, the list layout name, and a group filter made of two configured group
        /// ids joined by a comma.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbWork.Location.X + 130;
                alstWorker.Y_Axis = gbWork.Location.Y + 125;

                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;

                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates and saves the entry. The checks run in this order: the date against the
        /// licence, a non-empty job number, a duplicate job number, at least one item line, then a
        /// selected worker. The first check that fails shows a warning and returns. On success the
        /// form is cleared and closed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                Int64 resultId = 0;
                string msg = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    System.Windows.Forms.MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                if (txtInvNo.Text.ToString().Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Enter JobNo ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> tempInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The duplicate check uses the formatted number with the prefix, the suffix and
                // the extra suffix field. It also passes EditId, which stays 0 unless the caller
                // sets it.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(),
                    txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(),
                    "", this.EditId))
                {
                    System.Windows.Forms.MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the count check because it rebuilds the lines. On
                // any error it leaves them empty, so the check below stops the save.
                Set_DataObject();


                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {

                    if (alstWorker.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A new record counts as saved when the returned id is above 0.
                    resultId = ObjJobworkDL.SaveToJobInP1_GSM(ObjInvoice);
                    if (resultId > 0)
                    {

                        LogMessage = "Record Saved Succesfully ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstWorker.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }

                    // Id__IM_Id is set only by Fill_ControlsWithData, so an edit save needs that
                    // call first. Example: id 42 gives the condition IM_Id=42.
                    this.EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    resultId = ObjJobworkDL.SaveToJobInP1_GSM(ObjInvoice);
                    // This branch treats only results above 1 as an update.
                    if (resultId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares and shows the job-in report for Id. The steps run in this order: the report
        /// data is cleared, rows for Id are inserted with a fixed label, received flag 'Y' and the
        /// current prefix, and then the viewer opens with the machine id as its first item.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                string Opt = "";

                int Exe = ObjJobworkDL.Delete_rpt_invoice();

                Opt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                 Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                
                
                char PrintRecevied = 'Y';
                // The PrintFlag argument is replaced here, so the insert always receives this
                // label.
                PrintFlag = "Jobwork In";
                string Prefix = txtPrefix.Text;
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag ,PrintRecevied, Prefix);

                rptViewerCustomer ObjForm = new rptViewerCustomer();
                ObjForm.ReportName = "JobInProcess.rpt";
                ObjForm.ReportPath = Program.oGlobal.RptPath;
                ObjForm.ParameterFieldCount = 3;
                string[] ParameterItems = new string[10];
                ParameterItems[0] = Program.oGlobal.MacId.ToString();
                ObjForm.item[0] = Program.oGlobal.MacId.ToString();
                ObjForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation and closes the form only on Yes. Nothing on the screen is saved on
        /// this path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if ((result == DialogResult.No) || (result == DialogResult.No))
                    return;
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the displayed job number from the typed number on each change. Empty text sends
        /// 0. Text that is not a number throws, is shown, and leaves txtInvoiceNo unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int AxY = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    AxY = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(AxY);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview lets this handler see keys for every control. Enter (13) is turned into Tab,
        /// which moves focus to the next control.
        /// </summary>
        private void frmProcess1GSMInNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same Enter-to-Tab mapping to keys raised by the worker list control.
        /// </summary>
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not only the first. The grid columns are built and the
        /// controls are cleared on the first activation only.
        /// </summary>
        private void frmProcess1GSMInNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes the Escape key click btnCancel, which asks before closing.
                this.CancelButton = btnCancel;
                if (!FormInitialised)
                {
                    FormInitialised = true;
                    // Column setup and clearing run only once, so fills done by a caller are not
                    // wiped when the form is activated again.
                    AddColumns();
                    Clear_Controls();
                }
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }

                if (ClearFlag == "T")
                    btnSave.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When an account is chosen, reads its detail and takes ContactPerson1__AD_CtPerson1 as
        /// the number prefix. It then asks for the next number for that prefix and formats that
        /// number into txtInvoiceNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail d = new ABM6_Account.AccountDetail();
                d = ObjJobworkDL.Read(Id);
                txtPrefix.Text = d.ContactPerson1__AD_CtPerson1;
                var PrefixName = txtPrefix.Text;
                // Setting txtInvNo also fires txtInvNo_TextChanged, which formats the number once;
                // the lines below format it again.
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(PrefixName));
                int AxY = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(AxY);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters a key for t so that its text stays a number with at most one dot and two
        /// decimals. Example: with "12.3" a digit is accepted, while with "12.34" another digit is
        /// rejected but Backspace (8) still works. A second dot is rejected once one is present.
        /// The decimal count looks at the whole text after the dot, wherever the caret is.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        string strAfterDecimal = t.Text;
                        int intIndex = strAfterDecimal.IndexOf('.');

                        strAfterDecimal = strAfterDecimal.Substring(intIndex + 1);

                        if (strAfterDecimal.Length >= 2)
                        {
                            if (e.KeyChar == (char)Keys.Back)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }

                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits and Backspace (8), which together with MaxLength 5 keeps typed
        /// numbers within int range.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Recomputes dgItemDetail after a cell change. Each row except the last gets a serial in
        /// column 0 and a total in column 16 equal to pieces (14) plus damaged pieces (15), with
        /// blanks counting as 0. The sums of the three columns go into the last row. Example: rows
        /// of 10+2 and 5+0 give totals 12 and 5, and a last row of 15, 2 and 17.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                int Ctr;



                double TotPcs = 0; double TotDambPcs = 0;
                double TOTAL = 0;
                for (Ctr = 0; Ctr < dgItemDetail.Rows.Count - 1; Ctr++)
                {
                    double Pcss = 0, Total = 0;
                    double DambPcs = 0;

                    dgItemDetail[0, Ctr].Value = (Ctr + 1);

                    if (dgItemDetail[14, Ctr].Value != null && dgItemDetail[14, Ctr].Value.ToString() != "")
                        Pcss = Convert.ToDouble(dgItemDetail[14, Ctr].Value.ToString());
                    if (dgItemDetail[15, Ctr].Value != null && dgItemDetail[15, Ctr].Value.ToString() != "")
                        DambPcs = Convert.ToDouble(dgItemDetail[15, Ctr].Value.ToString());


                    // The total is written even when both inputs are blank, giving "0", so after a
                    // calculation every line has a total and Set_DataObject includes it.
                    dgItemDetail[16, Ctr].Value = (Pcss + DambPcs).ToString();

                    if (dgItemDetail[16, Ctr].Value != null && dgItemDetail[16, Ctr].Value.ToString() != "")
                        Total = Convert.ToDouble(dgItemDetail[16, Ctr].Value.ToString());

                    TotPcs += Pcss;
                    TotDambPcs += DambPcs;
                    TOTAL += Total;
                }

                dgItemDetail[14, dgItemDetail.Rows.Count - 1].Value = TotPcs.ToString();
                dgItemDetail[15, dgItemDetail.Rows.Count - 1].Value = TotDambPcs.ToString();
                dgItemDetail[16, dgItemDetail.Rows.Count - 1].Value = TOTAL.ToString();

                dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dgItemDetail.Rows[dgItemDetail.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved entry Id into the form and into ObjInvoice, then fills the three grids
        /// from the job-out record it refers to.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                InvoiceFilter filter = new InvoiceFilter();
                filter.EditId = Id;

                ObjJobworkDL.ReadAll_JobworkInProcess1_GSM(filter, ref dt);

                for (int intI = 0; intI < dt.Rows.Count; intI++)
                {
                    ObjInvoice.Id__IM_Id = Int64.Parse(dt.Rows[intI]["IM_Id"].ToString());
                    ObjInvoice.RecordId__IM_RecId = int.Parse(dt.Rows[intI]["IM_RecId"].ToString());
                    ObjInvoice.MacId__IM_MacId = int.Parse(dt.Rows[intI]["IM_MacId"].ToString());
                    ObjInvoice.UserId__IM_UserId = int.Parse(dt.Rows[intI]["IM_UserId"].ToString());
                    ObjInvoice.Year__IM_Year = dt.Rows[intI]["IM_Year"].ToString();
                    alstWorker.SelId = int.Parse(dt.Rows[intI]["IM_CustId"].ToString());
                    alstWorker.SelText = dt.Rows[intI]["CustName"].ToString();
                    alstGrpItem.SelText = (dt.Rows[intI]["ItemName"].ToString());
                    alstGrpItem.SelId = int.Parse(dt.Rows[intI]["IM_HasteId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(dt.Rows[intI]["IM_SalesAccId"].ToString());
                    // Selects the combo item whose Value equals the stored account, which works
                    // only for items already loaded by fill_comboSales. Selecting it raises
                    // cmbsales_SelectedIndexChanged, which writes a fresh prefix and number.
                    for (int i = 0; i < cmbsales.Items.Count; i++)
                    {
                        AmisysItem SItem = new AmisysItem();
                        SItem = (AmisysItem)cmbsales.Items[i];
                        if (SItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbsales.Text = SItem.Text;
                        }
                    }


                    dtpDate.Value = DateTime.Parse(dt.Rows[intI]["IM_Date"].ToString());
                    // These stored values are set after the combo selection, so they replace what
                    // its handler wrote. Setting txtInvNo also reformats txtInvoiceNo, and the
                    // next line then replaces that with the stored value.
                    txtPrefix.Text = dt.Rows[intI]["IM_Prefix"].ToString();
                    txtInvNo.Text = dt.Rows[intI]["IM_InvNo"].ToString();
                    txtInvoiceNo.Text = dt.Rows[intI]["IM_InvoiceNo"].ToString();
                    txtSuffix.Text = dt.Rows[intI]["IM_Suffix"].ToString();
                    txtInvSuffix.Text = dt.Rows[intI]["IM_To"].ToString();
                    txtRemarks.Text = dt.Rows[intI]["IM_Remarks1"].ToString();
                    SelectedId = Int64.Parse(dt.Rows[intI]["IM_RefId"].ToString());
                    ObjInvoice.RefId__IM_RefId = SelectedId;
                    // Id is switched to the reference id, so FillGV_Item reads the same job-out
                    // record as the history fills. When no rows come back, Id keeps the saved
                    // entry's id.
                    Id = ObjInvoice.RefId__IM_RefId;

                }


                FillGV_Item(Id);
                FillGV_Material_History(ObjInvoice.RefId__IM_RefId);
                FillGV_Item_History(ObjInvoice.RefId__IM_RefId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the whole grid as the current cell moves. Only pieces (14), damaged
        /// pieces (15) and rate (17) are editable, and never in the last row, which holds the
        /// totals. Example: entering column 16 keeps the grid read-only, because Grid_Calculation
        /// derives that value.
        /// </summary>
        private void dgItemDetail_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell;
            cell = dgItemDetail.CurrentCell;
            int Rws, CellIndex, rw;
            Rws = dgItemDetail.Rows.Count;
            CellIndex = cell.ColumnIndex;
            rw = cell.RowIndex;

            dgItemDetail.ReadOnly = true;

            if (rw != Rws - 1)
            {
                if ( CellIndex == 14 || CellIndex == 15 || CellIndex == 17)
                {
                    dgItemDetail.ReadOnly = false;
                }
            }

        }

        /// <summary>
        /// Keeps the serials and totals current after each changed value.
        /// </summary>
        private void dgItemDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Grid_Calculation();
        }

        /// <summary>
        /// Saves the edited item name and selling rate for the selected item through
        /// Update_ItemName. A blank rate is stored as 0, and text that does not parse also gives 0.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("Enter ItemName");
                return ;
            }
            if (txtMRate.Text.ToString().Trim() == "")
            {
                txtMRate.Text = "0" ;
          
            }
           double MRate = 0;
            double.TryParse(txtMRate.Text.ToString(), out MRate);
            ObjJobworkDL.Update_ItemName((Int64)alstGrpItem.SelId,txtName.Text.ToString(),MRate);
            System.Windows.Forms.MessageBox.Show("Update Successfully");
        }

        /// <summary>
        /// When an item with an id above 0 is chosen, copies its name into txtName and the
        /// IM_SRate1 of the first row from ReadItemInvoice_dt into txtMRate. An empty result leaves
        /// the old rate text in place.
        /// </summary>
        private void alstGrpItem_SelIndexChanged()
        {
          if (alstGrpItem.SelId > 0)
            {
                txtName.Text = alstGrpItem.SelText;
                System.Data.DataTable dt = new DataTable();
                dt = Program.ObjItemDL.ReadItemInvoice_dt(0,(Int64)alstGrpItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    txtMRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                }
               
            }
        }

        /// <summary>
        /// Allows digits, Backspace and a single dot with no limit on decimals, while MaxLength 5
        /// caps the length.
        /// </summary>
        private void txtMRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtMRate.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
