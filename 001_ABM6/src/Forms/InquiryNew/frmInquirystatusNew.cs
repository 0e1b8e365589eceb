/*
 * Shows the solution history of one record and adds a new entry to it. Load builds the header,
 * fills two engineer lists (only the first preselects EId), fills fixed status and priority lists
 * (defaulting to Open and Medium), then fills the history grid. Save checks the engineer and the
 * report, builds a solution_master from the controls, and passes it to Save_Solution with CompId
 * and SType. When the result is positive, it clears the text fields and reloads the history. Each
 * handler catches exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CMS_ComplaintNew.DataLayer;
using CMS_ComplaintNew.Defination;

namespace ABM_6.Forms.InquiryNew
{
    /// <summary>
    /// The follow-up of one inquiry, proposal or complaint (CompId; SType "I" inquiry, "P" proposal,
    /// "C" complaint, from Complaint List's Solution): the solution entries made so far, and a new
    /// entry (engineers, date, report, status, priority, version, expected completion, remarks)
    /// added with SaveFlag "New". EId is the engineer the
    /// record is assigned to and Area its area; FlagCount is 1 when the record already has a
    /// status other than "UnSolved".
    /// </summary>
    public partial class frmInquirystatusNew : Form
    {
        public long CompId = 0;
        public long EId = 0;
        public string Area = "";
        public string SType = "I";
        public string SaveFlag = "New";
        public int FlagCount = 0;
        private string LogMessage;
        private ComplaintDL ObjCompBL = new ComplaintDL(Program.MyCmp2, Program.oGlobal);

        public frmInquirystatusNew()
        {
            InitializeComponent();
        }

        private void frmInquirystatusNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Example: SType "P" with Area "North" gives "Proposal Status  -  North". Any
                // SType other than "P" or "C" reads as "Inquiry".
                lblHeader.Text = (SType == "P" ? "Proposal" : SType == "C" ? "Complaint" : "Inquiry") + " Status" + (Area != "" ? "  -  " + Area : "");
                Fill_Engineer(cmbEngg, EId);
                // The second engineer starts at the placeholder row, since 0 matches its id "0".
                Fill_Engineer(cmbEngg2, 0);
                cmbStatus.Items.Clear();
                cmbStatus.Items.AddRange(new object[] { "Open", "UnSolved", "Development", "Training", "CF", "CF/Payment", "Close" });
                cmbStatus.SelectedIndex = 0;
                cmbPriority.Items.Clear();
                cmbPriority.Items.AddRange(new object[] { "Low", "Medium", "High" });
                cmbPriority.SelectedIndex = 1;
                Fill_Solutions();
            }
            catch (Exception ex)
            {
                // The message holds the form name, the failing method, the exception text and its
                // source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the employee accounts into a table and inserts a placeholder row at the top, with
        /// id "0" and text of dashes. It binds the table, then selects the row whose id string
        /// equals lngSelId. With no match the placeholder stays selected. The loop doesn't break,
        /// so if several rows match, the last one wins.
        /// </summary>
        private void Fill_Engineer(ComboBox cmb, long lngSelId)
        {
            DataTable dt = new DataTable();
            Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dt, 0, Program.oGlobal.GrpEmployee);
            DataRow dr = dt.NewRow();
            dr["am_accname"] = "--------";
            dr["am_accid"] = "0";
            dt.Rows.InsertAt(dr, 0);
            cmb.DisplayMember = "am_accname";
            cmb.ValueMember = "am_accid";
            // DisplayMember and ValueMember are set before DataSource, so the binding uses those
            // columns from the start.
            cmb.DataSource = dt;
            cmb.SelectedIndex = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Ids are compared as strings, so the column's ToString form must match the long's
                // text exactly.
                if (dt.Rows[i]["am_accid"].ToString() == lngSelId.ToString())
                    cmb.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The solution entries made so far for the record, oldest first.
        /// </summary>
        private void Fill_Solutions()
        {
            DataTable dt = new DataTable();
            // Reads every solution row for CompId, whatever its type. The type filter is applied
            // below.
            ObjCompBL.ReadAllSolutionNew(ref dt, CompId);
            dataGridView1.Rows.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows whose sl_type differs from SType are skipped, so the grid shows only
                // entries of this record's kind.
                if (dt.Rows[i]["sl_type"].ToString() != SType)
                    continue;
                DateTime dtDate;
                // When the value can't be parsed, dtDate stays DateTime.MinValue and shows as
                // 01/01/0001.
                DateTime.TryParse(dt.Rows[i]["sl_allocateddate"].ToString(), out dtDate);
                // Values are passed in the order the grid's columns were added: Sr., Date,
                // Engineer, Status, Report, Remarks.
                dataGridView1.Rows.Add(dt.Rows[i]["sl_srno"], dtDate.ToString("dd/MM/yyyy"), dt.Rows[i]["EngName"],
                    dt.Rows[i]["sl_taskstatus"], dt.Rows[i]["sl_enggreport"], dt.Rows[i]["sl_enggremarks"]);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A null value or "0" means the placeholder row is selected, so no real engineer
                // was chosen.
                if (cmbEngg.SelectedValue == null || cmbEngg.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Select Engineer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbEngg.Focus();
                    return;
                }
                // The text is trimmed first, so a report of only spaces is rejected.
                if (txtReport.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Report", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtReport.Focus();
                    return;
                }
                solution_master ObjSL = new solution_master();
                ObjSL.SaveFlag = SaveFlag;
                ObjSL.userid__sl_userid = Program.UserId;
                ObjSL.EnggId__sl_enggid = long.Parse(cmbEngg.SelectedValue.ToString());
                // The second engineer is optional. The placeholder saves as 0, from
                // long.Parse("0").
                ObjSL.Engg2Id__sl_engg2id = cmbEngg2.SelectedValue == null ? 0 : long.Parse(cmbEngg2.SelectedValue.ToString());
                ObjSL.AllocatedDate__sl_allocateddate = dtpDate.Value;
                ObjSL.entrydate__sl_entrydate = DateTime.Now;
                ObjSL.ReportNo__sl_reportno = txtReportNo.Text;
                ObjSL.Enggreport__sl_enggreport = txtReport.Text;
                ObjSL.EnggRemarks__sl_enggremarks = txtRemarks.Text;
                ObjSL.TaskStatus__sl_taskstatus = cmbStatus.Text;
                // The chosen status text goes into both the task status and the master status.
                ObjSL.MasterStatus__sl_masterstatus = cmbStatus.Text;
                ObjSL.Priority__sl_priority = cmbPriority.Text;
                ObjSL.Type__sl_type = SType;
                ObjSL.Version__sl_version = txtVersion.Text;
                ObjSL.UpdateVersion__sl_updateversion = "";
                ObjSL.estcompsolndate__sl_estcompsolndate = dtpEstDate.Value;
                // A result greater than zero counts as saved. Zero or less takes the warning
                // branch.
                int intResult = ObjCompBL.Save_Solution(ObjSL, CompId, SType);
                if (intResult > 0)
                {
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Only the report number, report and remarks are cleared. The engineers,
                    // dates, status, priority and version stay set for the next entry.
                    txtReportNo.Text = "";
                    txtReport.Text = "";
                    txtRemarks.Text = "";
                    // The grid is reloaded so the new entry appears in it.
                    Fill_Solutions();
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private DataGridView dataGridView1;
        private TableLayoutPanel tblFields;
        private ComboBox cmbEngg, cmbEngg2, cmbStatus, cmbPriority;
        private DateTimePicker dtpDate, dtpEstDate;
        private TextBox txtReportNo, txtReport, txtVersion, txtRemarks;
        private Button btnSave, btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the caption label and then the control to the two-column table. The table fills
        /// cell by cell, so each call makes one row: the label in the 120-pixel column and the
        /// control filling the remaining width. The order of the calls sets the order of the rows.
        /// </summary>
        private void Add_Field(string strCaption, Control ctl)
        {
            Label lbl = new Label();
            lbl.Text = strCaption;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            ctl.Dock = DockStyle.Fill;
            this.tblFields.Controls.Add(lbl);
            this.tblFields.Controls.Add(ctl);
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.dataGridView1 = new DataGridView();
            this.tblFields = new TableLayoutPanel();
            this.cmbEngg = new ComboBox();
            this.cmbEngg2 = new ComboBox();
            this.cmbStatus = new ComboBox();
            this.cmbPriority = new ComboBox();
            this.dtpDate = new DateTimePicker();
            this.dtpEstDate = new DateTimePicker();
            this.txtReportNo = new TextBox();
            this.txtReport = new TextBox();
            this.txtVersion = new TextBox();
            this.txtRemarks = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // lblHeader
            //
            this.lblHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(8, 6);
            this.lblHeader.Size = new System.Drawing.Size(600, 20);
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Location = new System.Drawing.Point(8, 30);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(640, 160);
            this.dataGridView1.Columns.Add("sl_srno", "Sr.");
            this.dataGridView1.Columns.Add("sl_allocateddate", "Date");
            this.dataGridView1.Columns.Add("EngName", "Engineer");
            this.dataGridView1.Columns.Add("sl_taskstatus", "Status");
            this.dataGridView1.Columns.Add("sl_enggreport", "Report");
            this.dataGridView1.Columns.Add("sl_enggremarks", "Remarks");
            //
            // tblFields
            //
            this.tblFields.ColumnCount = 2;
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblFields.Location = new System.Drawing.Point(8, 198);
            this.tblFields.Size = new System.Drawing.Size(640, 270);
            this.cmbEngg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEngg.Name = "cmbEngg";
            this.cmbEngg2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEngg2.Name = "cmbEngg2";
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Name = "cmbStatus";
            this.cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPriority.Name = "cmbPriority";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpEstDate.Format = DateTimePickerFormat.Short;
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            Add_Field("Engineer", this.cmbEngg);
            Add_Field("Engineer 2", this.cmbEngg2);
            Add_Field("Date", this.dtpDate);
            Add_Field("Report No", this.txtReportNo);
            Add_Field("Report", this.txtReport);
            Add_Field("Status", this.cmbStatus);
            Add_Field("Priority", this.cmbPriority);
            Add_Field("Version", this.txtVersion);
            Add_Field("Expected By", this.dtpEstDate);
            Add_Field("Remarks", this.txtRemarks);
            //
            // btnSave, btnCancel
            //
            this.btnSave.Location = new System.Drawing.Point(482, 476);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(568, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // frmInquirystatusNew
            //
            this.ClientSize = new System.Drawing.Size(656, 510);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tblFields);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmInquirystatusNew";
            this.Text = "Status";
            this.Load += new EventHandler(this.frmInquirystatusNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
