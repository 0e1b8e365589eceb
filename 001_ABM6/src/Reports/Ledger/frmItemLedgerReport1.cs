/*
 * Shows the stock movements of one item over a chosen period in a read-only grid, with an opening
 * balance row, a running balance column, totals and a closing balance, and can send the grid to a
 * printed report. Load creates the two data layers, and Activated fills the group and voucher-type
 * lists, lays out the grid columns and presets the item and period. Choosing an item, changing the
 * voucher type or colour, pressing Enter or clicking Filter all call FillGV, which rebuilds the
 * grid from the ledger data layer. btnPrint_Click then reads the grid back by fixed column indexes
 * and by row offsets counted from the end, so both methods must keep to the same layout.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Reports.Ledger {
    /// <summary>
    /// Item Ledger report form.
    /// </summary>
    public class frmItemLedgerReport1 : Form {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlHeader;
        /// <summary>
        /// Supplies the FromDate and ToDate that FillGV passes to the ledger queries, and the
        /// Period, Month and MonthName values that btnPrint_Click turns into the report heading.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Hidden at design time, and its Checked state is read only by btnPrint_Click, where it
        /// picks the detailed or the plain report file.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSelectAll;
        /// <summary>
        /// Holds AmisysItem entries built by Fill_ComboItemGrp, and the selected entry's value
        /// becomes the group filter of the item picker.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbGroup;
        /// <summary>
        /// Its text is mapped to a voucher-type code in FillGV, so the entries added in Activated
        /// must match the strings compared there.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDuelist;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnfilter;
        /// <summary>
        /// Doubles as its own hint: when empty it holds a fixed placeholder sentence, and
        /// txtSerch_Leave skips searching while that text is shown.
        /// </summary>
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtColour;
        /// <summary>
        /// The selected item's SelId drives every query in FillGV, and a SelId of 0 means no item,
        /// which leaves the grid empty.
        /// </summary>
        private WeldanoItemListGrid alstItem;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Created in Load and passed to the opening and closing stock update at the start of
        /// FillGV.
        /// </summary>
        private LorraTor.AmiDataDL ObjAmiDL;
        /// <summary>
        /// Created in Load, so FillGV, btnPrint_Click and btnDuelist_Click rely on Load having run
        /// before they are called.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL;

        /// <summary>
        /// Scratch text shared by every catch block: each block builds it from the form or type
        /// name, the method name, the exception message and its source, then shows it and writes it
        /// to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Set by the caller before the form is shown: a value above 0, together with AccuntName,
        /// preselects that item on each activation, and 0 clears the item picker.
        /// </summary>
        public int AccountId = 0;
        public string AccuntName = "";

        /// <summary>
        /// Releases the designer container only when disposing is true and the container exists,
        /// then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the events that refresh the report: item
        /// selection, voucher-type change, colour change, the Filter button and the form's Enter
        /// key all lead to FillGV. KeyPreview is turned on so the form's KeyPress handler sees keys
        /// before the focused control does.
        /// </summary>
        private void InitializeComponent() {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDuelist = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtColour = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnfilter = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1019, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnDuelist);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(595, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDuelist
            // 
            this.btnDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDuelist.ForeColor = System.Drawing.Color.Purple;
            this.btnDuelist.Location = new System.Drawing.Point(148, 3);
            this.btnDuelist.Name = "btnDuelist";
            this.btnDuelist.Size = new System.Drawing.Size(95, 35);
            this.btnDuelist.TabIndex = 38;
            this.btnDuelist.Text = "&DueList";
            this.btnDuelist.UseVisualStyleBackColor = true;
            this.btnDuelist.Visible = false;
            this.btnDuelist.Click += new System.EventHandler(this.btnDuelist_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(497, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 35);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(288, 9);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(183, 24);
            this.cmbPrintList.TabIndex = 2;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbWork.Location = new System.Drawing.Point(6, 39);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1008, 564);
            this.gbWork.TabIndex = 51;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(5, 48);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(999, 485);
            this.gbWork1.TabIndex = 21;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 38);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(979, 441);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            // 
            // txtSerch
            // 
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 19;
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // alstItem
            // 
            this.alstItem.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstItem.Location = new System.Drawing.Point(539, 14);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = ((long)(0));
            this.alstItem.SelId = ((int)(0));
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(144, 22);
            this.alstItem.TabIndex = 5;
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.AlstAccName_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.AlstAccName_ShowList);

            // 
            // txtColour
            // 
            this.txtColour.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtColour.Location = new System.Drawing.Point(735, 15);
            this.txtColour.Name = "txtColour";
            this.txtColour.Size = new System.Drawing.Size(53, 24);
            this.txtColour.TabIndex = 7;
            this.txtColour.TextChanged += new System.EventHandler(this.txtColour_TextChanged);
            this.txtColour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColour_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(688, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "&3Color";
            // 
            // btnfilter
            // 
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(947, 14);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(46, 25);
            this.btnfilter.TabIndex = 10;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(8, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "&0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(789, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "&4 VchType";
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(860, 15);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(87, 23);
            this.cmbFilter.TabIndex = 9;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.Location = new System.Drawing.Point(20, 11);
            this.amPeriod.Month = "3";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(349, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "&1 Group";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(406, 16);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(82, 23);
            this.cmbGroup.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(492, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "&2 Item";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.chkSelectAll);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 49;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Item Ledger report\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(696, 29);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(71, 19);
            this.chkSelectAll.TabIndex = 47;
            this.chkSelectAll.Text = "Details";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Visible = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtColour);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1001, 42);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // frmItemLedgerReport1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmItemLedgerReport1";
            this.Text = "frmItemLedgerReport1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmItemLedgerReport1_Load);
            this.Activated += new System.EventHandler(this.frmItemLedgerReport1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmItemLedgerReport1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmItemLedgerReport1_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls, and the data layers are not ready until the Load handler runs.
        /// </summary>
        public frmItemLedgerReport1() {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme, makes Cancel answer the Escape key and creates both data layers from
        /// the shared company connection and global settings, logging the start and end. A failure
        /// is shown to the user and logged rather than rethrown, so the form still opens, but the
        /// data layers may then be null.
        /// </summary>
        private void frmItemLedgerReport1_Load(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;
                ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                ObjAmiDL = new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal);
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the saved layout named "ItemLedgerReport1", which also
        /// drops all rows. FillGV writes to column indexes 0 through 15, so that layout must define
        /// at least 16 columns in that order. Sorting and column reordering are turned off because
        /// the opening, total and closing rows depend on their fixed positions.
        /// </summary>
        public void AddColumns() {
            try {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ItemLedgerReport1", ref this.dataGridView1);
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.ReadOnly = true;
                this.dataGridView1.AllowUserToOrderColumns = false;
                for (int i = 0; i < this.dataGridView1.Columns.Count; i++) {
                    this.dataGridView1.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form, which raises FormClosed and resets the shared selections there.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                this.Close();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not just the first, so each return to the form reloads the
        /// group list, rebuilds the grid columns (clearing any shown report), resets the
        /// voucher-type and print choices and reapplies the preset item from AccountId.
        /// </summary>
        private void frmItemLedgerReport1_Activated(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Fill_ComboItemGrp();
                AddColumns();
                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("--- All ---");
                cmbFilter.Items.Add("Sales");
                cmbFilter.Items.Add("Purchase");
                cmbFilter.Items.Add("Sales Return");
                cmbFilter.Items.Add("Purchase Return");
                cmbFilter.Items.Add("Job In");
                cmbFilter.Items.Add("Job Out");
                // Selecting an entry through Text on a drop-down list changes the selected index,
                // which can raise SelectedIndexChanged and run FillGV with the item picker as it
                // stands at this point.
                cmbFilter.Text = cmbFilter.Items[0].ToString();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Ledger  Without BalQty");
                cmbPrintList.Items.Add("Ledger  With BalQty");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                cmbGroup.Focus();
                // An AccountId above 0 preselects the item passed in by the caller, and otherwise
                // the picker is cleared so that FillGV finds SelId 0 and shows nothing.
                if (this.AccountId > 0) {
                    alstItem.SelId = AccountId;
                    alstItem.SelText = AccuntName;
                } else {
                    alstItem.SelId = 0;
                    alstItem.SelText = "";
                }
                // The context menu is one shared global object, so its items are cleared and
                // replaced with handlers bound to this form before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, new System.EventHandler(CopyDataGridData_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
            // Reads the company setting for this report's period, with "M" as the default when the
            // key is missing. Only "M" presets the dates from the program-wide range and switches
            // the period control to month-wise with every month selected.
            string pINI = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ItemLedgerReport", "Period", "M");
                if (pINI == "M") {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                alstItem.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Escape reassigns the Cancel button, and Enter (character 13) reruns FillGV from the
        /// current filters. Because KeyPreview is on, Enter typed in any child control also
        /// refreshes the report.
        /// </summary>
        private void frmItemLedgerReport1_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                if (e.KeyChar == 27) {
                    this.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == 13) {
                    FillGV();
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Left empty, so changing the period does not refresh the grid by itself: the user has to
        /// press Enter, click Filter or change another filter.
        /// </summary>
        private void amPeriod_PeriodChanged() {
        }

        /// <summary>
        /// Rebuilds the whole report for the selected item. It first updates stored opening and
        /// closing stock, clears the grid and stops if no item is selected. It then inserts six
        /// placeholder rows: row 0 gets the opening balance, and ledger entries are inserted from
        /// row 2 onward, pushing the other placeholders down to become the total, closing and
        /// grand-total rows. With n entries and no other rows the grid holds n + 6 rows. For n = 3
        /// this gives entries in rows 2 to 4, Total in row 5, closing balance in row 6 and Grand
        /// Total in row 8.
        /// </summary>
        public void FillGV() {
            try {
                System.Collections.Generic.List<ABM6_Voucher.Defination.StockMaster> StockLedger;
                long AccId;
                string Filter;
                DateTime FromDate;
                DateTime ToDate;
                int i;
                int RowIndex;
                double DrQty;
                double CrQty;
                string fromdate;
                string todate;
                double OpeningBalance;
                double ClosBalance;

                StockLedger = new System.Collections.Generic.List<ABM6_Voucher.Defination.StockMaster>();

                AccId = this.alstItem.SelId;
                // Runs before the zero check below, so it is called with AccId 0 when no item is
                // selected.
                ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(AccId, Program.MyCmp2, Program.oGlobal, ObjAmiDL);

                this.dataGridView1.Rows.Clear();
                if (AccId == 0) {
                    return;
                }
                this.dataGridView1.Rows.Insert(0, 6);
                OpeningBalance = 0;
                ClosBalance = 0;
                fromdate = "";
                todate = "";
                FromDate = this.amPeriod.FromDate;
                // Dates go to the ledger query as yyyy-MM-dd text, while the grid shows them as
                // dd/MM/yyyy.
                fromdate = FromDate.ToString("yyyy-MM-dd");
                ToDate = this.amPeriod.ToDate;
                todate = ToDate.ToString("yyyy-MM-dd");

                // The opening balance is a signed quantity as of FromDate, with no colour or other
                // filters applied.
                OpeningBalance = this.ObjLedgerDL.GetOpeninItem_New(AccId, FromDate, 0, "", "");

                this.dataGridView1[2, 0].Value = FromDate.ToString("dd/MM/yyyy");
                this.dataGridView1[4, 0].Value = "--OpeningBalance--";
                // Column 12 holds inward quantity, 13 outward and 15 the signed running balance. A
                // positive or zero opening goes into column 12, and a negative one goes into
                // column 13 as its magnitude. For example, an opening of -4.5 gives column 13 =
                // 4.5, column 12 = 0 and column 15 = -4.5.
                if (OpeningBalance >= 0) {
                    this.dataGridView1[12, 0].Value = System.Math.Round(OpeningBalance, 2);
                    this.dataGridView1[13, 0].Value = 0;
                    this.dataGridView1[15, 0].Value = System.Math.Round(OpeningBalance, 2);
                }
                if (OpeningBalance < 0) {
                    this.dataGridView1[13, 0].Value = System.Math.Round(OpeningBalance, 2) * -1;
                    this.dataGridView1[12, 0].Value = 0;
                    this.dataGridView1[15, 0].Value = System.Math.Round(OpeningBalance, 2);
                }

                // Maps the voucher-type choice to the code the query expects: Sales to I, Purchase
                // to P, Sales Return to SR, Purchase Return to PR, Job In to JI and Job Out to JO.
                // "--- All ---" matches none of these and leaves the code empty.
                Filter = "";
                if (this.cmbFilter.Text == "Sales") {
                    Filter = "I";
                } else if (this.cmbFilter.Text == "Purchase") {
                    Filter = "P";
                }
                if (this.cmbFilter.Text == "Sales Return") {
                    Filter = "SR";
                }
                if (this.cmbFilter.Text == "Purchase Return") {
                    Filter = "PR";
                } else if (this.cmbFilter.Text == "Job In") {
                    Filter = "JI";
                } else if (this.cmbFilter.Text == "Job Out") {
                    Filter = "JO";
                } else if (Filter == "S") {
                    Filter = "Stock JV";
                }

                // The colour box text goes to the query as typed, and an empty box passes an empty
                // string.
                string ColourId = this.txtColour.Text;

                StockLedger = this.ObjLedgerDL.ReadAllStockLdgrNew(AccId, 0, fromdate, todate, Filter, ColourId, "", "", "", "");
                // The inward and outward totals start from the opening row's cells, so the totals
                // include the opening balance. Both cells are filled by the opening branches
                // above, one of which runs for any ordinary number.
                double TotalQty = Convert.ToDouble(this.dataGridView1[12, 0].Value.ToString());
                double TotalQty1 = Convert.ToDouble(this.dataGridView1[13, 0].Value.ToString());
                RowIndex = 0;
                for (i = 0; i < StockLedger.Count; i++) {
                    // Inserting at RowIndex + 2 keeps the entries in query order between the
                    // opening row (plus the empty row 1) and the trailing placeholder rows.
                    this.dataGridView1.Rows.Insert(RowIndex + 2, 1);
                    // Filter is reused here to hold each entry's voucher type, and known codes are
                    // shown as their full names while any other code is shown as it stands.
                    Filter = StockLedger[i].VoucherType__S_VoucherType;
                    this.dataGridView1[0, RowIndex + 2].Value = i + 1;
                    this.dataGridView1[1, RowIndex + 2].Value = StockLedger[i].Id__S_Id;
                    this.dataGridView1[2, RowIndex + 2].Value = StockLedger[i].Date__S_Date.ToShortDateString();
                    this.dataGridView1[3, RowIndex + 2].Value = StockLedger[i].AccId__S_AccId;
                    this.dataGridView1[4, RowIndex + 2].Value = StockLedger[i].AccName;
                    if (StockLedger[i].BillNo__S_BillNo != "") {
                        this.dataGridView1[7, RowIndex + 2].Value = StockLedger[i].BillNo__S_BillNo;
                    }
                    if (Filter == "I") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Sales";
                    } else if (Filter == "P") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Purchase";
                    } else if (Filter == "SR") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Sales Return";
                    } else if (Filter == "PR") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Purchase Return";
                    } else if (Filter == "JI") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Job IN";
                    } else if (Filter == "JO") {
                        this.dataGridView1[8, RowIndex + 2].Value = "Job Out";
                    } else {
                        this.dataGridView1[8, RowIndex + 2].Value = Filter;
                    }
                    this.dataGridView1[9, RowIndex + 2].Value = StockLedger[i].Godown__S_Godown;
                    this.dataGridView1[10, RowIndex + 2].Value = StockLedger[i].Color__S_Color;
                    this.dataGridView1[11, RowIndex + 2].Value = StockLedger[i].Size__S_Size;
                    DrQty = 0d;
                    CrQty = 0d;
                    // A '+' sign counts as inward: the quantity goes to column 12 and the inward
                    // total, and it raises the balance. A '-' sign goes to column 13 and the
                    // outward total, and it lowers the balance. An entry with any other sign fills
                    // neither column and leaves the balance and totals unchanged.
                    if (StockLedger[i].QtySign__S_QtySign == '+') {
                        this.dataGridView1[12, RowIndex + 2].Value = StockLedger[i].Qty__S_Qty;
                        TotalQty += StockLedger[i].Qty__S_Qty;
                        this.dataGridView1[13, RowIndex + 2].Value = 0;
                        CrQty = StockLedger[i].Qty__S_Qty;
                    }
                    if (StockLedger[i].QtySign__S_QtySign == '-') {
                        this.dataGridView1[12, RowIndex + 2].Value = 0;
                        this.dataGridView1[13, RowIndex + 2].Value = StockLedger[i].Qty__S_Qty;
                        TotalQty1 += StockLedger[i].Qty__S_Qty;
                        DrQty = StockLedger[i].Qty__S_Qty;
                    }
                    // Running balance after each entry, rounded to two places so that rounding
                    // errors do not build up. For an opening of 10 followed by +5 and then -3,
                    // column 15 shows 15 and then 12.
                    OpeningBalance = OpeningBalance + CrQty - DrQty;
                    OpeningBalance = System.Math.Round(OpeningBalance, 2);
                    this.dataGridView1[15, RowIndex + 2].Value = System.Math.Round(OpeningBalance, 2);
                    this.dataGridView1[14, RowIndex + 2].Value = StockLedger[i].Remarks__S_Remarks;
                    RowIndex++;
                }
                // The trailing rows are found by counting back from the end of the grid: Total
                // four rows up, closing balance three rows up, and Grand Total on the last row.
                int TotalRowCnt = this.dataGridView1.Rows.Count;
                this.dataGridView1[4, TotalRowCnt - 4].Value = "Total";
                this.dataGridView1[12, TotalRowCnt - 4].Value = System.Math.Round(TotalQty, 2);
                this.dataGridView1[13, TotalRowCnt - 4].Value = System.Math.Round(TotalQty1, 2);
                this.dataGridView1.Rows[TotalRowCnt - 4].DefaultCellStyle.BackColor = System.Drawing.Color.DarkGray;
                this.dataGridView1.Rows[TotalRowCnt - 4].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkRed;
                // The closing balance is written on the smaller side so that both columns reach
                // the same grand total. With inward 15 and outward 3, the closing amount 12 goes
                // into column 13 and both grand totals read 15. When the two totals are equal,
                // both branches run, the second overwrites the first, the closing cells are 0 and
                // both grand totals equal that shared total.
                if (TotalQty1 <= TotalQty) {
                    ClosBalance = TotalQty - TotalQty1;
                    this.dataGridView1[2, TotalRowCnt - 3].Value = ToDate.ToString("dd/MM/yyyy");
                    this.dataGridView1[4, TotalRowCnt - 3].Value = "--ClosingBalance--";
                    this.dataGridView1[13, TotalRowCnt - 3].Value = System.Math.Round(ClosBalance, 2);
                    this.dataGridView1[4, TotalRowCnt - 1].Value = "Grand Total";
                    this.dataGridView1[12, TotalRowCnt - 1].Value = System.Math.Round(TotalQty, 2);
                    this.dataGridView1[13, TotalRowCnt - 1].Value = System.Math.Round(TotalQty, 2);
                }
                if (TotalQty1 >= TotalQty) {
                    ClosBalance = TotalQty1 - TotalQty;
                    this.dataGridView1[2, TotalRowCnt - 3].Value = ToDate.ToString("dd/MM/yyyy");
                    this.dataGridView1[4, TotalRowCnt - 3].Value = "--ClosingBalance--";
                    this.dataGridView1[12, TotalRowCnt - 3].Value = System.Math.Round(ClosBalance, 2);
                    this.dataGridView1[4, TotalRowCnt - 1].Value = "Grand Total";
                    this.dataGridView1[12, TotalRowCnt - 1].Value = System.Math.Round(TotalQty1, 2);
                    this.dataGridView1[13, TotalRowCnt - 1].Value = System.Math.Round(TotalQty1, 2);
                }
                // The last row, the Grand Total, takes the program-wide colours used for a grid's
                // final row.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Left empty: the checkbox's state matters only when btnPrint_Click picks the report file.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e) {
        }

        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
        }

        /// <summary>
        /// Clears this machine's earlier print rows, copies the grid into report rows, saves them
        /// and opens the chosen report filtered by machine id. It reads the same column indexes and
        /// end offsets that FillGV writes, so it expects the grid as FillGV leaves it, and an empty
        /// or cleared grid fails in the closing-date conversion and lands in the catch block.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            try {
                int boolRtn;
                System.Collections.Generic.List<ABM6_Reports.Defination.RptItemLedger> objList;
                int iRow;
                int i;
                ABM6_Reports.Defination.RptItemLedger @object;
                string rptName;
                ABM_6.Reports.Master.rptViewerCustomer obj;

                boolRtn = this.ObjLedgerDL.Delete_rpt_itemledgerList(Convert.ToInt64(Program.oGlobal.MacId));
                objList = new System.Collections.Generic.List<ABM6_Reports.Defination.RptItemLedger>();

                iRow = dataGridView1.Rows.Count;
                i = 0;
                // Copies every row except the last five, which leaves out the trailing placeholder
                // rows. The closing balance and grand total are then read from the fixed offsets
                // instead and repeated on each copied row.
                for (i = 0; i < iRow - 5; i++) {
                    // Build item for print
                    @object = new ABM6_Reports.Defination.RptItemLedger();
                    // The heading text is the same for every row: a month-wise period with Month
                    // "0" gives a year heading, any other month gives the month name, and a
                    // date-wise period overrides both with a From and To range.
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month == "0") {
                        @object.FromDate__L_FromDate = "Year :  ";
                        @object.Month__L_Month = DateTime.Now.Year.ToString();
                        @object.Extra3__L_Extra3 = @object.FromDate__L_FromDate + Program.CurrentYear.ToString();
                    } else {
                        @object.FromDate__L_FromDate = "Month :";
                        @object.Month__L_Month = amPeriod.MonthName;
                        @object.Extra3__L_Extra3 = @object.FromDate__L_FromDate + @object.Month__L_Month;
                    }
                    if (amPeriod.Period == "DATEWISE") {
                        @object.Year__L_Year = "From :";
                        @object.Month__L_Month = "-  To :";
                        @object.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        @object.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                        @object.Extra3__L_Extra3 = @object.Year__L_Year + @object.Month__L_Month + @object.FromDate__L_FromDate + "- " + @object.Todate__L_Todate;
                    }
                    @object.MacId__L_MacId = Program.oGlobal.MacId;
                    @object.Id__L_Id = i + 1;
                    // Rows without a date, such as the empty row after the opening balance, are
                    // flagged with Extra1 = "Y" instead of a date. Dates are read back from text
                    // with the current culture's date format.
                    if (dataGridView1[2, i].Value != null) {
                        @object.Date__L_Date = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());
                    } else {
                        @object.Extra1__L_Extra1 = "Y";
                    }
                    if (dataGridView1[4, i].Value != null) {
                        @object.Particulars__L_Particulars = dataGridView1[4, i].Value.ToString();
                    }
                    if (dataGridView1[5, i].Value != null) {
                        @object.Narration__L_Narration = dataGridView1[5, i].Value.ToString();
                    }
                    if (dataGridView1[7, i].Value != null) {
                        @object.VchNo__L_VchNo = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null) {
                        @object.Type__L_Type = dataGridView1[8, i].Value.ToString();
                    }
                    // FillGV fills both quantity cells on every entry row, so the "-" check runs
                    // last and sets the sign to "-" whenever column 13 holds a value, even a 0.
                    if (dataGridView1[12, i].Value != null) {
                        @object.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        @object.Sign__L_Sign = "+";
                    }
                    if (dataGridView1[13, i].Value != null) {
                        @object.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        @object.Sign__L_Sign = "-";
                    }
                    @object.BalQty__L_BalQty = "0";
                    if (dataGridView1[15, i].Value != null) {
                        @object.BalQty__L_BalQty = dataGridView1[15, i].Value.ToString();
                    }
                    if (dataGridView1[14, i].Value != null) {
                        @object.Extra__L_Extra = dataGridView1[14, i].Value.ToString();
                    }
                    @object.Extra2__L_Extra2 = "Y";
                    @object.AccId__L_AccId = Convert.ToInt64(alstItem.SelId);
                    @object.AccName__L_AccName = alstItem.SelText;
                    if (dataGridView1[12, iRow - 3].Value != null) {
                        @object.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[12, iRow - 3].Value.ToString());
                    }
                    if (dataGridView1[13, iRow - 3].Value != null) {
                        @object.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1[13, iRow - 3].Value.ToString());
                    }
                    // The closing date and grand total are converted without a null check, so any
                    // grid that lacks the closing and grand-total rows throws here.
                    @object.ClosingDate__L_ClosingDate = Convert.ToDateTime(dataGridView1[2, iRow - 3].Value.ToString());
                    @object.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[12, iRow - 1].Value.ToString());
                    objList.Add(@object);
                }
                this.ObjLedgerDL.SaveIntoRptItemLedger(objList);

                rptName = "";
                // Picks one of four report files from the print choice and the Details checkbox.
                // If the print text matches neither entry, the report name stays empty.
                if (cmbPrintList.Text == "Ledger  Without BalQty") {
                    if (chkSelectAll.Checked) {
                        rptName = "ItemLedgerDetails.rpt";
                    }
                    if (!chkSelectAll.Checked) {
                        rptName = "ItemLedger.rpt";
                    }
                }
                if (cmbPrintList.Text == "Ledger  With BalQty") {
                    if (chkSelectAll.Checked) {
                        rptName = "ItemLedgerDetaisBal.rpt";
                    }
                    if (!chkSelectAll.Checked) {
                        rptName = "ItemLedgerBal.rpt";
                    }
                }
                obj = new ABM_6.Reports.Master.rptViewerCustomer();
                obj.ReportName = rptName;
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                // Only the machine id is passed, which matches the rows saved for this machine
                // above.
                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();
            } catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a customer due list for the selected entry, but only when its group number equals
        /// the global customer group; otherwise it shows a message and stops. The button starts
        /// hidden, and the invoice report rows are cleared and refilled for the current period
        /// before the viewer opens.
        /// </summary>
        private void btnDuelist_Click(object sender, EventArgs e) {
            try {
                int retValinvoice;
                long customerno;
                long grpNo;
                ABM_6.Reports.Master.rptViewerCustomer displayInvoice;

                retValinvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                customerno = this.alstItem.SelId;

                grpNo = this.ObjLedgerDL.GetGrpNo(customerno);

                if (!(Program.oGlobal.GrpCustomer == grpNo)) {
                    System.Windows.Forms.MessageBox.Show("DueList NotAvailable for this Ledger........");
                    return;
                }
                // Load Due List Data into table
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(customerno, "C", amPeriod.FromDate, amPeriod.ToDate);
                displayInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                displayInvoice.ReportName = "CustomerDueList.rpt";
                displayInvoice.ReportPath = Program.oGlobal.RptPath;
                displayInvoice.ParameterFieldCount = 3;
                displayInvoice.item[0] = Program.oGlobal.MacId.ToString();
                displayInvoice.Show();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCust_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Called when the item picker opens its list: it places the list relative to the work
        /// area, passes the company connection and reads the item search option from the company's
        /// common settings, defaulting to "false".
        /// </summary>
        private void AlstAccName_ShowList() {
            try {
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                // The group filter comes from the selected group's value, so cmbGroup must hold
                // AmisysItem entries and must have a selection.
                alstItem.GrpNo = ((Weldano.AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A selection of 0 clears the grid without a query, and any real item rebuilds the report.
        /// </summary>
        private void AlstAccName_SelIndexChanged() {
            try {
                if (alstItem.SelId == 0) {
                    this.dataGridView1.Rows.Clear();
                    return;
                }
                FillGV();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the group list with a leading "---All---" entry (value 0) followed by each group
        /// from the item data layer. The loop's match against the global item group uses index i +
        /// 1 to skip that leading entry.
        /// </summary>
        public void Fill_ComboItemGrp() {
            try {
                System.Collections.Generic.List<ABM6_Item.ItemGroup> List_ItemGroup = new System.Collections.Generic.List<ABM6_Item.ItemGroup>();
                List_ItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (List_ItemGroup.Count > 0) {
                    for (int i = 0; i < List_ItemGroup.Count; i++) {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(((ABM6_Item.baseItem)List_ItemGroup[i]).Name__IM_ItemName.ToString(), ((ABM6_Item.baseItem)List_ItemGroup[i]).Id__IM_ItemId));
                        if (((ABM6_Item.baseItem)List_ItemGroup[i]).Id__IM_ItemId == Program.oGlobal.ItemGroup) {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                }
                // The selection ends on the "---All---" entry, whose value 0 becomes the group
                // filter in AlstAccName_ShowList.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change of voucher type rebuilds the report, including the change made while
        /// Activated fills the list.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                FillGV();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e) {
        }

        private void btnfilter_Click(object sender, EventArgs e) {
            try {
                FillGV();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// When the box is left, it searches the grid for the typed text unless the placeholder
        /// sentence is shown. If the box is empty, that search runs with empty text first and the
        /// placeholder is then put back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e) {
            try {
                if (this.txtSerch.Text != "type what you looking") {
                    Weldano.AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                }
                if (txtSerch.Text.Length == 0) {
                    txtSerch.Text = "type what you looking";
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the colour box opens a modal picker listing keyword group 51. A letter key
        /// from A to Z (key values 65 to 90) seeds the picker's search with that letter. The chosen
        /// text replaces the box contents, which raises TextChanged and rebuilds the report, and
        /// the simulated Tab then moves focus on.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e) {
            Weldano.AmisysItem pReturn;
            ABM_6.MDI.frmList frmobj = new ABM_6.MDI.frmList();
            frmobj.strKeyCode = "Colour";
            frmobj.intKeyNo = 51;
            if (e.KeyValue >= 65 && e.KeyValue <= 90) {
                frmobj.InputText = e.KeyCode.ToString();
            }
            System.Collections.Generic.List<ABM6_Item.Keyword> ListData = new System.Collections.Generic.List<ABM6_Item.Keyword>();
            ListData = Program.ObjKeywordDL.FillList(51);
            System.Collections.Generic.List<Weldano.AmisysItem> List_Item = new System.Collections.Generic.List<Weldano.AmisysItem>();
            for (int i = 0; i < ListData.Count; i++) {
                List_Item.Add(new Weldano.AmisysItem(ListData[i].KeyValue__Z_KeyValue, (long)ListData[i].GrpNo__Z_GrpNo));
            }
            frmobj.Myitems = List_Item;
            frmobj.X_Axis = gbWork.Location.X + 670;
            frmobj.Y_Axis = gbWork.Location.Y - 10;
            frmobj.W_Width = 200;
            frmobj.H_Height = 220;
            frmobj.ShowDialog();
            pReturn = frmobj.SelItem;
            frmobj.Dispose();
            this.txtColour.Text = pReturn.Text;
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Every change of the colour text, typed or chosen, reruns the full report query.
        /// </summary>
        private void txtColour_TextChanged(object sender, EventArgs e) {
            FillGV();
        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids to 0 and points the
        /// program's ledger-form reference at a new instance of this form.
        /// </summary>
        private void frmItemLedgerReport1_FormClosed(object sender, FormClosedEventArgs e) {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZitemLedger = new frmItemLedgerReport1();
        }

        /// <summary>
        /// Copies the grid contents through the shared grid helper, and it is reached from the Copy
        /// item of the context menu set up in Activated.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e) {
            Weldano.AmiGridView.CopyDataGridData(ref this.dataGridView1);
        }
    }
}
