/*
 * Lists the open stock_reference entries of job type 'I' for one item, shows how much of each is
 * still pending once matching 'O' entries are subtracted, and lets the user enter an OutMtrs
 * quantity per row. The caller sets the public fields (ItemId, Level, ItemName, GvId,
 * tempObjlstInvoiceTran) before showing the form. Load applies the INI settings for the return
 * filter and then calls FillGV, which rebuilds the columns, runs the MySQL query, fills the
 * computed columns and the total row, and colours rows against tempObjlstInvoiceTran. The supplier
 * picker and the return filter both rerun FillGV. Save copies the chosen rows into
 * ObjlstInvoiceTran and sets CancelFlag to "N", Cancel sets it to "T", and the caller reads both
 * after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using Weldano;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    public class frmRefPendinMaterial : Form
    {
        #region Variable Decleration

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtItemNane;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbContainer1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;
        private ObbeNix.ObbeNixGrid alstcustomer;
        private System.Windows.Forms.Label lblreturnFilter;
        private System.Windows.Forms.ComboBox cmbReturnFilter;

        public long CmpId = 0;
        /// <summary>
        /// Used in both subqueries of FillGV and as one of the keys when matching rows against
        /// tempObjlstInvoiceTran.
        /// </summary>
        public Int64 ItemId = 0;
        /// <summary>
        /// Exclusive upper bound: FillGV keeps only entries whose SR_Level is strictly below this
        /// value, on both the 'I' and the 'O' side.
        /// </summary>
        public int Level = 0;
        /// <summary>
        /// Overwritten from the supplier picker's SelId on every FillGV call; 0 means no supplier
        /// filter.
        /// </summary>
        public long SuppId = 0;
        /// <summary>
        /// Comma-separated SR_Id values whose 'O' entries are left out of the received sums; FillGV
        /// drops any part that is not a whole number.
        /// </summary>
        public string GvId = "";
        public string SaveFlag = "";
        public long ProcessId = 0;
        /// <summary>
        /// Copied into the read-only item text box on Load only, so it must be set before the form
        /// is shown.
        /// </summary>
        public string ItemName = "";
        public long CustId = 0;
        /// <summary>
        /// Starts as "T" and only btnSave_Click sets "N", so closing by Escape, Cancel or the
        /// window's close button all leave it "T".
        /// </summary>
        public string CancelFlag = "T";

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Quantities the caller has already allotted; FillGV sums them per matching row into
        /// Current and CurrentPending, and rows covered in full turn green.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Output of Save; it is replaced by a new list on each save and left untouched by Cancel.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran = new List<JobworkTransaction>();
        private string LogMessage;
        /// <summary>
        /// Reassigned on every FillGV call from Program.MyCmp2.ConnectForReader().
        /// </summary>
        MySqlConnection cn;
        #endregion

        #region Designer
        /// <summary>
        /// The grid starts ReadOnly with FullRowSelect; AddColumns switches it to cell selection
        /// and CellEnter lifts ReadOnly only for editable cells. The return filter label and combo
        /// start hidden until Load reads the INI setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer1 = new System.Windows.Forms.GroupBox();
            this.lblreturnFilter = new System.Windows.Forms.Label();
            this.cmbReturnFilter = new System.Windows.Forms.ComboBox();
            this.alstcustomer = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtItemNane = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer1);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(0, -6);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(885, 497);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(5, 449);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(875, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(473, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(376, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 14);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(718, 25);
            this.pnlHeader.TabIndex = 135;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(125, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD NEW JOBOUT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbContainer1
            // 
            this.gbContainer1.Controls.Add(this.lblreturnFilter);
            this.gbContainer1.Controls.Add(this.cmbReturnFilter);
            this.gbContainer1.Controls.Add(this.alstcustomer);
            this.gbContainer1.Controls.Add(this.label2);
            this.gbContainer1.Controls.Add(this.dataGridView1);
            this.gbContainer1.Controls.Add(this.label1);
            this.gbContainer1.Controls.Add(this.txtItemNane);
            this.gbContainer1.Location = new System.Drawing.Point(5, 40);
            this.gbContainer1.Name = "gbContainer1";
            this.gbContainer1.Size = new System.Drawing.Size(875, 403);
            this.gbContainer1.TabIndex = 0;
            this.gbContainer1.TabStop = false;
            // 
            // lblreturnFilter
            // 
            this.lblreturnFilter.AutoSize = true;
            this.lblreturnFilter.Location = new System.Drawing.Point(716, 16);
            this.lblreturnFilter.Name = "lblreturnFilter";
            this.lblreturnFilter.Size = new System.Drawing.Size(104, 17);
            this.lblreturnFilter.TabIndex = 8;
            this.lblreturnFilter.Text = "Return Filter:";
            this.lblreturnFilter.Visible = false;
            // 
            // cmbReturnFilter
            // 
            this.cmbReturnFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReturnFilter.FormattingEnabled = true;
            this.cmbReturnFilter.Location = new System.Drawing.Point(821, 13);
            this.cmbReturnFilter.Name = "cmbReturnFilter";
            this.cmbReturnFilter.Size = new System.Drawing.Size(47, 24);
            this.cmbReturnFilter.TabIndex = 7;
            this.cmbReturnFilter.Visible = false;
            this.cmbReturnFilter.SelectedIndexChanged += new System.EventHandler(this.cmbReturnFilter_SelectedIndexChanged);
            // 
            // alstcustomer
            // 
            this.alstcustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.alstcustomer.Location = new System.Drawing.Point(404, 13);
            this.alstcustomer.Name = "alstcustomer";
            this.alstcustomer.SelId = 0;
            this.alstcustomer.SelText = "";
            this.alstcustomer.Size = new System.Drawing.Size(306, 22);
            this.alstcustomer.TabIndex = 3;
            this.alstcustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstcustomer_SelIndexChanged);
            this.alstcustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstcustomer_ShowList);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(326, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Supplier : ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 38);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(864, 347);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "ItemName : ";
            // 
            // txtItemNane
            // 
            this.txtItemNane.Location = new System.Drawing.Point(101, 12);
            this.txtItemNane.Name = "txtItemNane";
            this.txtItemNane.ReadOnly = true;
            this.txtItemNane.Size = new System.Drawing.Size(219, 23);
            this.txtItemNane.TabIndex = 1;
            // 
            // frmRefPendinMaterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 489);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRefPendinMaterial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmRefPendinMaterial";
            this.Load += new System.EventHandler(this.frmRefPendinMaterial_Load);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer1.ResumeLayout(false);
            this.gbContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        public frmRefPendinMaterial()
        {
            InitializeComponent();
        }

        #region Event

        /// <summary>
        /// Order matters: the filter combo is filled and given its default before FillGV runs, so
        /// the first query already uses the chosen return filter.
        /// </summary>
        private void frmRefPendinMaterial_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                #region GLOBAL CONTROL
                
                // Makes Escape fire btnCancel_Click, which sets CancelFlag to "T" before closing.
                CancelButton = btnCancel;

                   #endregion

                txtItemNane.Text = ItemName;

                // Only an exact "T" under PendingMaterial1/ReturnFilterVisible shows the filter; a
                // missing key reads as "F" and keeps it hidden.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PendingMaterial1", "ReturnFilterVisible", "F") == "T")
                {
                    lblreturnFilter.Visible = true;
                    cmbReturnFilter.Visible = true;
                }
                else
                {
                    lblreturnFilter.Visible = false;
                    cmbReturnFilter.Visible = false;
                }

                // Clearing first keeps the three choices from being added twice if Load runs
                // again.
                cmbReturnFilter.Items.Clear();
                cmbReturnFilter.Items.Add("ALL");
                cmbReturnFilter.Items.Add("T");
                cmbReturnFilter.Items.Add("F");
                // ReturnFilterDefault "T" or "F" selects that item, while any other value,
                // including the missing-key default "A", selects ALL. Setting Text to an item of
                // this DropDownList combo changes its selection, which raises SelectedIndexChanged
                // and so can run FillGV before the explicit call below.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PendingMaterial1", "ReturnFilterDefault", "A") == "T")
                {
                    cmbReturnFilter.Text = "T";
                }
                else if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PendingMaterial1", "ReturnFilterDefault", "A") == "F")
                {
                    cmbReturnFilter.Text = "F";
                }
                else
                {
                    cmbReturnFilter.Text = "ALL";
                }
                FillGV();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Column

        /// <summary>
        /// Rebuilds the grid columns from the "PendingMaterial1" layout on every refresh. Because
        /// AutoGenerateColumns is false, the DataTable fills only the columns that layout defines,
        /// so every column name read in FillGV and Save must exist in it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                // Cell selection replaces the designer's FullRowSelect so that a single OutMtrs
                // cell can become the current, editable cell.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("PendingMaterial1", ref dataGridView1, "F");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // The new-row placeholder this keeps at the end of the grid is the row FillGV uses
                // for totals, which is why every loop stops at Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion

        #region FillDate
        /// <summary>
        /// Rebuilds the grid from the database and recomputes every derived column; any exception
        /// is shown and logged, and the remaining steps are skipped.
        /// </summary>
        public void FillGV()
        {
            try
            {
                string Query = "";
               // Column Add
                AddColumns();
                
                Query = Environment.NewLine;
                // Reading the picker here is what lets alstcustomer_SelIndexChanged filter simply
                // by calling FillGV again.
                SuppId = alstcustomer.SelId;
                Query = "  select  *  from    " + Environment.NewLine;
              
                // Subquery A: uncleared ('F') inward ('I') entries of the item below Level, joined
                // to the account name (SuppName) and the unit name (Unit).
                Query += "  (select SR.*,S.AM_AccName SuppName,UM.UM_Unit Unit from stock_reference SR,account_master S ,unit_master UM   " + Environment.NewLine;
             
                Query += "   where   SR.SR_AccId = S.AM_AccId  and SR.Sr_UnitId = UM.UM_Id and SR.SR_Clear = 'F' and SR.SR_jobType = 'I'  " + Environment.NewLine;
                Query += "   and  SR.SR_ItemId = " + ItemId + "  and SR.SR_Level   < " + Level + "  " + Environment.NewLine;
              
                if (SuppId > 0)
                {
                    Query += " and SR.SR_AccId =" + SuppId + " " + Environment.NewLine;
                }
                // "F" keeps entries whose Sr_Return is not 'T', "T" keeps only 'T', and ALL adds
                // no condition.
                if (cmbReturnFilter.Text == "F")
                {
                    Query += " and SR.Sr_Return != 'T' " + Environment.NewLine;

                }
                else if (cmbReturnFilter.Text == "T")
                {
                    Query += " and SR.Sr_Return = 'T' " + Environment.NewLine;

                }
                Query += "    ) A  " + Environment.NewLine;

                // Subquery B: outward ('O') entries of the item below Level, summed as RcvdMtrs
                // per SrNo, item, reference id, reference type and level.
                Query += "  Left join (select SR_SrNo SrNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Qty) RcvdMtrs,SR_Level,SR_jobType " + Environment.NewLine;

                Query += "  from stock_reference " + Environment.NewLine;

                Query += "  where SR_ItemId =  " + ItemId + " and SR_jobType = 'O' and SR_Level  <  " + Level + " " + Environment.NewLine;
               
                // Example: GvId "'12', 15,abc" trims spaces and single quotes from each part and
                // keeps 12 and 15, giving "not in (12,15)"; if no part parses, no exclusion clause
                // is added.
                if (GvId.Length > 0)
                {
                    List<string> safeIds = new List<string>();
                    foreach (string part in GvId.Split(','))
                    {
                        long idValue;
                        if (long.TryParse(part.Trim().Trim('\''), out idValue))
                        {
                            safeIds.Add(idValue.ToString());
                        }
                    }
                    if (safeIds.Count > 0)
                    {
                        Query += " and SR_Id not in  (" + string.Join(",", safeIds) + ") " + Environment.NewLine;
                    }
                }
                Query += "   Group by SR_RefId,SR_ItemId,SR_SrNo,SR_RefType,SR_Level) B on  " + Environment.NewLine;

                // An 'O' row counts against an 'I' row when its SR_RefId is that row's SR_Id, its
                // SR_RefType is that row's SR_Type, and SrNo, item and level are the same. Because
                // this is a left join, 'I' rows with no match keep a null RcvdMtrs.
                Query += "  A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SrNo and B.SR_RefId = A.SR_Id  and B.SR_RefType = A.SR_Type " + Environment.NewLine;
                Query += "  and A.SR_Level = B.SR_Level  " + Environment.NewLine;
               
                Query += "    order by SR_Date,SR_InvNo,Sr_SrNo   " + Environment.NewLine;
               
                cn = Program.MyCmp2.ConnectForReader();
               
                DataTable dt1 = new DataTable();
                MySqlDataAdapter da1 = new MySqlDataAdapter(Query, cn);
                da1.Fill(dt1);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt1;
                int i = 0;
                double Sum = 0.0;
               
                // Example: SR_Qty 100 and RcvdMtrs 40 give Pending 60, and a null RcvdMtrs counts
                // as 0. Sum collects Pending over all data rows for the total row.
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double Mtrs = 0.0, RcvdMtrs = 0.0, Pending = 0.0;
                    if (dataGridView1["SR_Qty", i].Value != null && dataGridView1["SR_Qty", i].Value.ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dataGridView1["SR_Qty", i].Value.ToString());
                    }
                    if (dataGridView1["RcvdMtrs", i].Value != null && dataGridView1["RcvdMtrs", i].Value.ToString() != "")
                    {
                        RcvdMtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString());
                    }
                    Pending = Mtrs - RcvdMtrs;
                    Sum = Sum + Pending;
                    dataGridView1["Pending", i].Value = Pending.ToString();
                    // Pink marks OutMtrs, the only column the user may edit.
                    dataGridView1["OutMtrs", i].Style.BackColor = Color.LightPink;
                }
                // The placeholder row becomes the total row. With no data rows it is the only row,
                // so Pending shows 0.
                dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = Sum.ToString();
                // Compute returns DBNull when a column holds only nulls or the table is empty; its
                // string is empty, so that total cell is left blank.
                if(dt1.Compute("Sum(RcvdMtrs)","") != null && dt1.Compute("Sum(RcvdMtrs)","").ToString() != "")
                {
                    dataGridView1["RcvdMtrs", dataGridView1.Rows.Count - 1].Value = dt1.Compute("Sum(RcvdMtrs)", "");
                }
                if (dt1.Compute("Sum(SR_Qty)", "") != null && dt1.Compute("Sum(SR_Qty)", "").ToString() != "")
                {
                    dataGridView1["SR_Qty", dataGridView1.Rows.Count - 1].Value = dt1.Compute("Sum(SR_Qty)", "");
                }
                // Example: Pending 60 with matching allotments 20 and 25 gives Current 45 and
                // CurrentPending 15. Allotments of 40 and 20 reach 60, so the row turns green;
                // Save skips green rows and CellEnter locks them.
                if (tempObjlstInvoiceTran != null)
                {
                    for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        // Pending was written as a string in the loop above and is converted back
                        // here; a null SR_Level or SR_Id in a row throws and ends FillGV through
                        // the catch.
                        double Mtrs = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                        string srno = dataGridView1["SR_SrNo", i].Value.ToString();
                        string Id = dataGridView1["SR_Id", i].Value.ToString();
                        string refType = dataGridView1["SR_Type", i].Value.ToString();
                        int flage = int.Parse(dataGridView1["SR_Level", i].Value.ToString());

                        double sum1 = 0.0;
                        int j = 0;
                        for (j = 0; j < tempObjlstInvoiceTran.Count; j++)
                        {
                            if (Id == tempObjlstInvoiceTran[j].RefId__IT_refId.ToString() && srno == tempObjlstInvoiceTran[j].SrNo__IT_SrNo.ToString() && ItemId == tempObjlstInvoiceTran[j].ItemId__IT_ItemId && refType == tempObjlstInvoiceTran[j].RefType__IT_RefType && flage == tempObjlstInvoiceTran[j].Flag__IT_Flag)
                            {
                                sum1 = sum1 + tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                                // Current is written only when a match exists, so rows with no
                                // allotment keep a blank Current while CurrentPending still equals
                                // Pending.
                                dataGridView1["Current", i].Value=sum1;
                            }
                        }
                        dataGridView1["CurrentPending", i].Value = (Mtrs - sum1).ToString();
                        if (sum1 >= Mtrs)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                    }
                }
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Narrows whichever column is last in the layout to 20 pixels.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;

               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Save 
        /// <summary>
        /// Builds ObjlstInvoiceTran from every non-green, non-total row whose OutMtrs is above 0,
        /// then sets CancelFlag to "N", which tells the caller that saving took place, and closes. The
        /// list is built fresh, so earlier results are replaced.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int TotalColumn = dataGridView1.Columns.Count;
                ObjlstInvoiceTran = new List<JobworkTransaction>();
             
                // Stops before the total row.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                    {

                    }
                    else
                    {
                        if (dataGridView1["OutMtrs", i].Value==null||dataGridView1["OutMtrs", i].Value.ToString() == "")
                        {
                            // A blank OutMtrs is written back as "0"; this raises
                            // CellValueChanged, which leaves it alone because 0 does not exceed a
                            // non-negative CurrentPending.
                            dataGridView1["OutMtrs", i].Value = "0";
                        }

                        if (Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString()) > 0)
                        {

                            JobworkTransaction objInvoiceTran = new JobworkTransaction();
                            // SR_AccId goes into RMItemId and SuppName into RMName. Mtrs takes
                            // Pending, the amount before the caller's allotments, while InvQty
                            // takes the entered OutMtrs.
                            objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1["SR_SrNo", i].Value.ToString());
                            objInvoiceTran.RefType__IT_RefType = dataGridView1["SR_Type", i].Value.ToString();
                            objInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1["SR_Id", i].Value.ToString());
                            objInvoiceTran.Flag__IT_Flag = Convert.ToInt32(dataGridView1["SR_level", i].Value.ToString());
                            objInvoiceTran.RMItemId__IT_RMItemId = int.Parse(dataGridView1["SR_AccId", i].Value.ToString());
                            objInvoiceTran.RMName = dataGridView1["SuppName", i].Value.ToString();
                            objInvoiceTran.UnitId__IT_UnitId = int.Parse(dataGridView1["Sr_UnitId", i].Value.ToString());
                            objInvoiceTran.Unit = dataGridView1["Unit", i].Value.ToString();
                            if (dataGridView1["Sr_Date", i].Value != null && dataGridView1["Sr_Date", i].Value.ToString() != "")
                            {
                                objInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1["Sr_Date", i].Value.ToString());
                            }
                            if (dataGridView1["SR_InvNo", i].Value != null && dataGridView1["SR_InvNo", i].Value.ToString() != "")
                            {
                                objInvoiceTran.Extra3__IT_Extra3 = dataGridView1["SR_InvNo", i].Value.ToString();
                            }
                            else
                            {
                                objInvoiceTran.Extra3__IT_Extra3 = "";
                            }
                            if (dataGridView1["Sr_RefNo", i].Value.ToString() != "")
                            {
                                objInvoiceTran.Extra4__IT_Extra4 = dataGridView1["Sr_RefNo", i].Value.ToString();
                            }

                            if (dataGridView1["Sr_Return", i].Value.ToString() != "")
                            {
                                objInvoiceTran.Extra2__IT_Extra2 = dataGridView1["Sr_Return", i].Value.ToString();
                            }

                            if (dataGridView1["Sr_BaleNo", i].Value != null)
                            {
                                objInvoiceTran.Desc3__IT_Desc3 = dataGridView1["Sr_BaleNo", i].Value.ToString();
                            }

                            if (dataGridView1["Pending", i].Value != null && dataGridView1["Pending", i].Value.ToString() != "")
                            {
                                objInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                            }
                            if (dataGridView1["OutMtrs", i].Value != null && dataGridView1["OutMtrs", i].Value.ToString() != "")
                            {
                                objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                            }
                            if (dataGridView1["SR_Rate", i].Value != null && dataGridView1["SR_Rate", i].Value.ToString() != "")
                            {
                                objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1["SR_Rate", i].Value.ToString());
                            }
                            
                           
                            
                            ObjlstInvoiceTran.Add(objInvoiceTran);
                        }
                    }

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Reached only when every row converted; an exception in the loop leaves
                // CancelFlag unchanged and the form open.
                CancelFlag = "N";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion

        #region Cancel
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // ObjlstInvoiceTran keeps whatever an earlier save put there.
                CancelFlag = "T";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion

        #region Data Grid Event
        /// <summary>
        /// ReadOnly is switched for the whole grid as the current cell moves. Editing is possible
        /// only in OutMtrs on a data row that is not green; every other cell is read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            int TotalRow = dataGridView1.Rows.Count;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            // Trace for the total row: any column other than OutMtrs is caught here, and OutMtrs
            // fails the rowIndex test two branches down and falls to the last else, so the total
            // row is never editable.
            if (dataGridView1.Columns[columnIndex].Name != "OutMtrs" && rowIndex == TotalRow - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
                if (dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    dataGridView1.ReadOnly = true;
                }
                else if (dataGridView1.Columns[columnIndex].Name == "OutMtrs" && rowIndex != TotalRow - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Every editing control that is shown gets the digit filter on its KeyPress, once.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        /// <summary>
        /// Lets through digits, code 8 (backspace) and code 46 ('.'), and suppresses every other
        /// key. It is attached to every editing control, but only OutMtrs cells can reach edit
        /// mode.
        /// </summary>
        private void CheckKeyDigit(Object sender, KeyPressEventArgs e)
        {
            try
            {
                int colindex = dataGridView1.CurrentCell.ColumnIndex;
                string aa = dataGridView1.Columns[colindex].Name;

                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;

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

        #region ObbeNixgrid Event
        /// <summary>
        /// A new supplier choice reruns FillGV, which reads SelId into SuppId.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            FillGV();
        }

        /// <summary>
        /// Sets the drop-down position relative to gbContainer1, its size, its settings section,
        /// the company object and the supplier group before the list opens.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            alstcustomer.X_Axis = gbContainer1.Location.X + 585;
            alstcustomer.Y_Axis = gbContainer1.Location.Y + 110;
            alstcustomer.objCmp = ABM_6.Program.MyCmp2;
            alstcustomer.W_Width = 420;
            alstcustomer.H_Height = 350;
            alstcustomer.strSectionName = "UserAccountList12";
            alstcustomer.GrpNo = ABM_6.Program.oGlobal.GrpSupplier.ToString();
        } 
        #endregion

        /// <summary>
        /// Runs for every cell change, including the writes FillGV makes, but it writes only when
        /// OutMtrs exceeds CurrentPending. Example: with CurrentPending 15, an entry of 20 is reset
        /// to "0" and an entry of 15 is kept. A blank CurrentPending counts as 0.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                double Pending = 0.0, Mtrs = 0.0;
                if (dataGridView1["CurrentPending", e.RowIndex].Value != null && dataGridView1["CurrentPending", e.RowIndex].Value.ToString() != "")
                {
                    Pending = Convert.ToDouble(dataGridView1["CurrentPending", e.RowIndex].Value.ToString());
                    
                }
                if (dataGridView1["OutMtrs", e.RowIndex].Value != null && dataGridView1["OutMtrs", e.RowIndex].Value.ToString() != "")
                {
                    Mtrs = Convert.ToDouble(dataGridView1["OutMtrs", e.RowIndex].Value.ToString());
                }
                if (Mtrs > Pending)
                {
                   dataGridView1["OutMtrs", e.RowIndex].Value = "0";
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
        /// Each filter choice reruns FillGV, which reads cmbReturnFilter.Text directly.
        /// </summary>
        private void cmbReturnFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGV();
        }
    }
}
