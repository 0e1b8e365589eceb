/*
 * Windows Forms screen for entering, editing and printing a process-2 job-out record. The record
 * holds a worker, a job number built from a prefix and a counter, header remarks and a grid of
 * material lines. Lines come either from a modal pending-material dialog or, with Manual Entry
 * checked, from a purchase challan form; the challan lines are collected the next time this form
 * is activated. The grid's last row is the user-add row, reused as a totals row that
 * Grid_Calculation rewrites whenever a cell changes outside a bulk fill. On save, Set_DataObject
 * copies the header and the eligible grid rows into one reusable Jobwork object plus stock
 * references, and JobworkDL writes it as a new record or as an update before an optional print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

#region Designer :

namespace ABM_6.Forms.Process
{
    public partial class frmProcess2QuavaliaNew : Form
    {
        #region GroupBoxes :

        private GroupBox gbMain;
        private GroupBox gbWork;

        #endregion

        #region TextBoxes :

        /// <summary>
        /// Header remark saved as Remarks1; txtRemarks1 further down is the one saved as Remarks2.
        /// </summary>
        private TextBox txtRemarks;
        private DateTimePicker dtpDate;
        /// <summary>
        /// Editable numeric part of the job number; its TextChanged handler rebuilds txtInvoiceNo,
        /// and MaxLength 5 with the digit-only key filter keeps it within int range.
        /// </summary>
        private TextBox txtInvNo;
        /// <summary>
        /// Full job number as returned by JobworkDL.GetInvoiceNumber; disabled, and used for the
        /// duplicate check and the stock references.
        /// </summary>
        private TextBox txtInvoiceNo;
        /// <summary>
        /// Shows P1 at design time; Clear_Controls replaces it with P2.
        /// </summary>
        private TextBox txtSuffix;
        /// <summary>
        /// Filled from the selected sales account's first contact-person field in
        /// cmbsales_SelectedIndexChanged.
        /// </summary>
        private TextBox txtPrefix;
        private Label label9;
        private Label label5;
        private Label label4;
        private Label label1;
        /// <summary>
        /// Hidden account combo; its selection still drives the prefix and job number, and its
        /// selected value is saved as the sales account id.
        /// </summary>
        private ComboBox cmbsales;
        /// <summary>
        /// Saved as the To field and included in the duplicate check.
        /// </summary>
        private TextBox txtInvSuffix;
        /// <summary>
        /// Worker picker; SelId becomes the customer id and SelText is the value checked before
        /// saving.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstWorker;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private Label label7;
        private TextBox txtRemarks1;
        private GroupBox groupBox1;
        /// <summary>
        /// Line grid whose last row is the user-add row, reused for totals; the loops below stop
        /// one row short of Rows.Count for that reason.
        /// </summary>
        private DataGridView dataGridView1;

        /// <summary>
        /// Item picker limited to the group chosen in cmbGroup when its list opens.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtCut;
        private Label label36;
        private TextBox txtDesign;
        /// <summary>
        /// Disabled; written only by txtCut_TextChanged as cut times pieces.
        /// </summary>
        private TextBox txtMtrs;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label2;
        private Label lblDesign;
        private Label label12;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        /// <summary>
        /// Mapped to the report's HeaderVisible parameter as Y or N.
        /// </summary>
        private CheckBox chkWithAddress;
        /// <summary>
        /// When unchecked, the report viewer prints directly.
        /// </summary>
        private CheckBox chkPrintPreview;
        /// <summary>
        /// Chooses between the pending-material dialog (unchecked) and the purchase challan form
        /// (checked) when Add is pressed.
        /// </summary>
        private CheckBox chkManualEntry;


        #endregion

        #region Buttons :

        private Button btnAdd ;

        #endregion

        #region etc..... :


        /// <summary>
        /// Never assigned in InitializeComponent, which is why Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, lays them out and wires every event handler used below. The grid
        /// starts read-only with full-row selection. KeyPreview is on, so the form's KeyPress runs
        /// for keys typed in any control. cmbsales, txtDesign and lblDesign are created hidden.
        /// Layout is suspended during construction and resumed at the end so positions are applied
        /// once.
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkManualEntry = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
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
            this.gbWork.Controls.Add(this.groupBox1);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkManualEntry);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.cmbsales);
            this.groupBox1.Controls.Add(this.txtCut);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.txtDesign);
            this.groupBox1.Controls.Add(this.txtMtrs);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtPcs);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblDesign);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.txtItemRemarks);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.IndianRed;
            this.groupBox1.Location = new System.Drawing.Point(4, 123);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 431);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // chkManualEntry
            // 
            this.chkManualEntry.AutoSize = true;
            this.chkManualEntry.Location = new System.Drawing.Point(11, 23);
            this.chkManualEntry.Name = "chkManualEntry";
            this.chkManualEntry.Size = new System.Drawing.Size(107, 21);
            this.chkManualEntry.TabIndex = 0;
            this.chkManualEntry.Text = "Manual Entry";
            this.chkManualEntry.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 98);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(991, 321);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(118, 68);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(200, 22);
            this.alstItem.TabIndex = 4;
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(159, 11);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(103, 23);
            this.cmbsales.TabIndex = 6;
            this.cmbsales.Visible = false;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(520, 68);
            this.txtCut.Name = "txtCut";
            this.txtCut.Size = new System.Drawing.Size(61, 24);
            this.txtCut.TabIndex = 8;
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(524, 50);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(28, 17);
            this.label36.TabIndex = 7;
            this.label36.Text = "&Cut";
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(339, 195);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.Size = new System.Drawing.Size(200, 24);
            this.txtDesign.TabIndex = 5;
            this.txtDesign.Visible = false;
            this.txtDesign.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesign_KeyDown);
            // 
            // txtMtrs
            // 
            this.txtMtrs.Enabled = false;
            this.txtMtrs.Location = new System.Drawing.Point(644, 68);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Size = new System.Drawing.Size(104, 24);
            this.txtMtrs.TabIndex = 12;
            this.txtMtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(673, 50);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(36, 17);
            this.label16.TabIndex = 11;
            this.label16.Text = "&Mtrs";
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(581, 68);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Size = new System.Drawing.Size(63, 24);
            this.txtPcs.TabIndex = 10;
            this.txtPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(596, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 17);
            this.label15.TabIndex = 9;
            this.label15.Text = "&Pcs";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Item &Group";
            // 
            // lblDesign
            // 
            this.lblDesign.AutoSize = true;
            this.lblDesign.Location = new System.Drawing.Point(413, 177);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Size = new System.Drawing.Size(57, 17);
            this.lblDesign.TabIndex = 4;
            this.lblDesign.Text = "Material";
            this.lblDesign.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(165, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "&Item Name";
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(754, 68);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 24);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(320, 68);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Size = new System.Drawing.Size(200, 24);
            this.txtItemRemarks.TabIndex = 6;
            this.txtItemRemarks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtItemRemarks.WordWrap = false;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(4, 68);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(114, 23);
            this.cmbGroup.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(398, 50);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 17);
            this.label14.TabIndex = 5;
            this.label14.Text = "Remarks";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(300, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 17);
            this.label7.TabIndex = 35;
            this.label7.Text = "Note:";
            // 
            // txtRemarks1
            // 
            this.txtRemarks1.Location = new System.Drawing.Point(344, 92);
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks1.Size = new System.Drawing.Size(332, 24);
            this.txtRemarks1.TabIndex = 11;
            // 
            // alstWorker
            // 
            this.alstWorker.Location = new System.Drawing.Point(344, 41);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(332, 24);
            this.alstWorker.TabIndex = 6;
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(501, 14);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(36, 24);
            this.txtInvSuffix.TabIndex = 4;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(344, 65);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(332, 24);
            this.txtRemarks.TabIndex = 10;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(586, 14);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(90, 24);
            this.dtpDate.TabIndex = 5;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(385, 14);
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
            this.txtInvoiceNo.Location = new System.Drawing.Point(421, 14);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(55, 24);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(475, 14);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(27, 24);
            this.txtSuffix.TabIndex = 3;
            this.txtSuffix.Text = "P1";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(344, 14);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(41, 24);
            this.txtPrefix.TabIndex = 0;
            this.txtPrefix.Text = "JO";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(278, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 17);
            this.label9.TabIndex = 29;
            this.label9.Text = "Remarks:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(541, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(288, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Job No:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(248, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name:";
            // 
            // frmProcess2QuavaliaNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProcess2QuavaliaNew";
            this.Text = "Process";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess2QuavaliaNew_Load);
            this.Activated += new System.EventHandler(this.frmProcess2QuavaliaNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProcess2QuavaliaNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess2QuavaliaNew_KeyPress);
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


        #endregion
    }
}

#endregion


namespace ABM_6.Forms.Process
{
    #region Designer :

    public partial class frmProcess2QuavaliaNew : Form
    {
        #region Objects :

        /// <summary>
        /// Challan form used for manual entry; btnAdd_Click replaces it with a fresh instance each
        /// time, and the Activated handler reads its InvoiceItemDetail and GvEditId after the user
        /// returns.
        /// </summary>
        private ABM_6.Forms.Challan.frmPurchaseChallanNew frm=new Challan.frmPurchaseChallanNew() ;

        #region StringFlags :

        /// <summary>
        /// Either "F" or "T"; saved as Note1 and written into column 20 of every row Fillgv loads,
        /// where "T" makes the row read-only, undeletable and excluded from the save.
        /// </summary>
        String StrFlag = "F";
        /// <summary>
        /// Becomes "E" once a grid row has been loaded into the entry fields; while it is "E", row
        /// deletion is refused.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Index of the row loaded for editing, or -1 when none; Clear_GridTextBoxes resets it.
        /// </summary>
        public int IntRow = -1;
        public string Originaldup;
        /// <summary>
        /// Passed to alstItem as SelGroupId when a row is loaded for editing.
        /// </summary>
        public int GrpId = 0;
        public int DesginId = 0;

        /// <summary>
        /// "New", "Edit" or "View"; decides the save path, whether the job number is refreshed
        /// after saving and whether Save stays enabled after loading.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Id of the record being edited or viewed; passed to the loading query, the duplicate
        /// check and the pending-material dialog.
        /// </summary>
        public Int64 EditId = 0;

        public String MasterLogString = "", TransactionLogString = "";
        private string LogMessage;

        #endregion

       #region Booleans :

        /// <summary>
        /// Kept false while rows are filled in bulk so CellValueChanged does not rerun
        /// Grid_Calculation for every cell; each fill sets it back to true and then calls
        /// Grid_Calculation once.
        /// </summary>
        private Boolean blnGridChanged = false;
        /// <summary>
        /// Makes sure the grid columns are built and the screen is cleared only on the first
        /// activation.
        /// </summary>
        private Boolean blnControlsReady = false;

        #endregion

        #region Integer's :

        /// <summary>
        /// Comma-separated source ids of the last batch added to the grid, rebuilt from empty by
        /// each call to Fillgv_FromPendingRoll.
        /// </summary>
        private string PurchaseIds = "";
        /// <summary>
        /// "T" from the moment the challan form is opened for a manual line until this form is next
        /// activated, which then imports that form's lines and resets it to "F".
        /// </summary>
        public string ChallanFlag = "F";

        #endregion

        #region BaseClasses :

        ABM6_Account.baseAccount   ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One Jobwork object reused for every save from this form, which is why Set_DataObject
        /// clears its item and stock lists first.
        /// </summary>
        ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();

        #endregion

        #region DataLayer :

        /// <summary>
        /// Data layer for reads, number generation, duplicate checks and saves, built with the
        /// program-wide company and global objects.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        #endregion

        #region Generic List's :

        /// <summary>
        /// Lines returned by the pending-material dialog on its last accepted close.
        /// </summary>
        private List<ABM6_Challan.PChallanTransaction> lstPendingInvoiceTran = new List<ABM6_Challan.PChallanTransaction>();
        /// <summary>
        /// Snapshot of the grid's current rows handed to the pending-material dialog, rebuilt by
        /// Set_Existing_Value before each opening.
        /// </summary>
        private List<ABM6_Challan.PChallanTransaction> TemplstPendingInvoiceTran = new List<ABM6_Challan.PChallanTransaction>();

        #endregion

        #endregion

        #region Constructor :

        /// <summary>
        /// Only builds the controls; columns and combos are set up on the first activation.
        /// </summary>
        public frmProcess2QuavaliaNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods :

        /// <summary>
        /// Copies the header fields and the eligible grid rows into ObjInvoice. Returns false when
        /// copying finishes and true after any exception, which has already been shown and logged;
        /// btnSave_Click stops on true. Any parse failure ends up on that path, for example an
        /// unselected sales account or a required cell left empty.
        /// </summary>
        public bool Set_DataObject()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");

                bool blnVal = false;

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                #region In Base Invoice Objects :

                // The entry date is stamped only for new records, so an edit leaves EntryDate as
                // ObjInvoice already holds it.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = this.alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty job number, but btnSave_Click rejects that case
                // before calling this method.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.To__IM_To = txtInvSuffix.Text.ToString();

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day, so only the calendar date is
                // stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                // Customer Address :-
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(this.alstWorker.SelId));
                // The printing address comes from the worker's account record read just above, so
                // the saved address is the one on the account at save time.
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                // Throws when cmbsales has no selection, as happens when the configured account
                // group returns no accounts; the exception makes this method return true.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());                
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtRemarks1.Text;
                // StrFlag is "T" only when a loaded record was found to have received or returned
                // quantity.
                ObjInvoice.Note1__IM_Note1 = StrFlag;

                #endregion

                #region Invoice Items Details :

                int cnt = ObjInvoice.InvoiceItemDetail.Count;

                if (cnt > 0)
                {
                    // Removes the existing items from the end so the indexes of items not yet
                    // removed stay valid; this empties the list left by an earlier save.
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // Skips the last grid row, which holds the totals. Only rows with metres above
                // zero and column 20 not "T" become items, and SrNo keeps the grid position: with
                // three rows where the middle one has 0 metres, the items get SrNo 1 and 3.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    ABM6_Invoice.Defination.JobworkTransaction ObjItemTransaction = new ABM6_Invoice.Defination.JobworkTransaction();

                    // Column 16 must hold a value in every data row, because this read decides the
                    // filter before any null check.
                    ObjItemTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());

                    if (ObjItemTransaction.Mtrs__IT_Mtrs > 0 && dataGridView1[20,i].Value.ToString() != "T")
                    {
                        #region Set Item Details :
                        ObjItemTransaction.SrNo__IT_SrNo = i + 1;

                        ObjItemTransaction.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                        ObjItemTransaction.Desc2__IT_Desc2 = dataGridView1[4, i].Value.ToString();
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Remark1__IT_Remark1 = dataGridView1[24, i].Value.ToString();
                        }

                        ObjItemTransaction.ItemId__IT_ItemId = System.Convert.ToInt64(dataGridView1[8, i].Value.ToString());

                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Cut__IT_Cut = System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.RMItemId__IT_RMItemId = System.Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }

                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }

                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Desc3__IT_Desc3 = dataGridView1[11, i].Value.ToString();
                        }

                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        }

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.RMExtra3__IT_RMExtra3 = dataGridView1[19, i].Value.ToString();
                        }

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                        {
                            ObjItemTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }

                        // Reference serial, reference id and reference type link the item to the
                        // pending line or challan it came from; they are parsed without checks, so
                        // columns 1, 2 and 10 must be filled.
                        ObjItemTransaction.RefSrNo__IT_RefSrNo = System.Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        ObjItemTransaction.RefId__IT_refId = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjItemTransaction.RefType__IT_RefType = dataGridView1[10, i].Value.ToString();
                        #endregion Set Item Details :

 
                        ObjInvoice.InvoiceItemDetail.Add(ObjItemTransaction);
                    }

                }

                // After the loop, column 16 of the last row holds the total written by
                // Grid_Calculation, and that total is stored in the packing charges field.
                if (dataGridView1[16, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = System.Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString());
                }

                #endregion Invoice Items Details :

            #region Stock Summry Details : 

                // Stock references are rebuilt from scratch in the same way as the item list.
                cnt = ObjInvoice.StockSummory.Count;

                if (cnt > 0)
                {
                    ObjInvoice.StockSummory.Clear();
                }

                // Uses the same rows as the item list, namely metres present and not "0" and
                // column 20 not "T"; each row becomes a stock reference dated with the job date
                // and tagged with the prefix as its type.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[16, i].Value != null)
                    {
                        if (dataGridView1[16, i].Value.ToString() != "" && dataGridView1[16, i].Value.ToString() != "0")
                        {
                            if (dataGridView1[20,i].Value.ToString() != "T")
                            {
                                ABM6_Voucher.Defination.Stockreference Objs = new ABM6_Voucher.Defination.Stockreference();
                                Objs.UserId__SR_UserId = Program.UserId;
                                Objs.Year__SR_Year = Program.CurrentYear;
                                Objs.AccId__SR_AccId = Int64.Parse(this.alstWorker.SelId.ToString());
                                Objs.Date__SR_Date = dtpDate.Value.Date;
                                Objs.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                Objs.Type__SR_Type = txtPrefix.Text.ToString();
                                // The serial comes from column 0, the row's displayed sequence
                                // number, whereas the item list above uses the grid position.
                                Objs.SrNo__SR_SRNo = int.Parse(dataGridView1[0, i].Value.ToString());
                                Objs.RefType__SR_RefType = dataGridView1[10, i].Value.ToString();
                                Objs.RefId__SR_RefId = long.Parse(dataGridView1[1, i].Value.ToString());
                                if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                                {
                                    Objs.RefNo__SR_RefNo = dataGridView1[2, i].Value.ToString();
                                }
                                
                                Objs.ItemId__SR_ItemId = System.Convert.ToInt64(dataGridView1[8, i].Value.ToString());

                                if (dataGridView1[16, i].Value.ToString() != "" && dataGridView1[16, i].Value.ToString() != "0")
                                {
                                    Objs.Mtrs__SR_Mtrs = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                                }

                                if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                                {
                                    Objs.BaleNo__SR_BaleNo = dataGridView1[11, i].Value.ToString();
                                }

                                if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                                {
                                    Objs.Rate__SR_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                                }

                                // Each reference starts as not cleared.
                                Objs.Clear__SR_Clear = "F";

                                ObjInvoice.StockSummory.Add(Objs);
                            }
                        }
                    }
                }

            #endregion Stock Summry Details : 

                return blnVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Loads the saved lines of job record Id into the grid starting at row 0, so the grid
        /// should hold only its add row when this is called. Columns 15 and 16 both get the saved
        /// metres. Every row is stamped with the current StrFlag in column 20. The editable columns
        /// 16, 26 and 28 are tinted pink, and a single Grid_Calculation then fills the totals row.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.JobworkTransaction> ObjlstJobworkRT = new List<ABM6_Invoice.Defination.JobworkTransaction>();

                ObjlstJobworkRT = ObjJobworkDL.Read_Transaction_OutProcess1_Quavalia(Id);
                // Suspends recalculation while the cells are filled.
                blnGridChanged = false;

                for (int i = 0; i < ObjlstJobworkRT.Count; i++)
                {
                    dataGridView1.Rows.Add();
                
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = ObjlstJobworkRT[i].RefId__IT_refId.ToString();
                    dataGridView1[2, i].Value = ObjlstJobworkRT[i].RefSrNo__IT_RefSrNo.ToString();
                    dataGridView1[3, i].Value = ObjlstJobworkRT[i].Desc1__IT_Desc1.ToString(); 
                    dataGridView1[4, i].Value = ObjlstJobworkRT[i].InvoiceNo.ToString();
                    // Dates are shown as day/month/year text, which Set_Existing_Value later
                    // parses back.
                    dataGridView1[5, i].Value = ObjlstJobworkRT[i].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    dataGridView1[6, i].Value = ObjlstJobworkRT[i].RMItemId__IT_RMItemId.ToString();
                    dataGridView1[7, i].Value = ObjlstJobworkRT[i].RMName.ToString();
                    dataGridView1[8, i].Value = ObjlstJobworkRT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[9, i].Value = ObjlstJobworkRT[i].ItemName.ToString();
                    dataGridView1[19, i].Value = ObjlstJobworkRT[i].RMExtra3__IT_RMExtra3;
                    dataGridView1[24, i].Value = ObjlstJobworkRT[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[10, i].Value = ObjlstJobworkRT[i].RefType__IT_RefType.ToString();
                    dataGridView1[11, i].Value = ObjlstJobworkRT[i].Desc3__IT_Desc3.ToString();
                    // All loaded rows share one flag; when it is "T" the rows are locked by
                    // CellEnter and skipped by Set_DataObject.
                    dataGridView1[20, i].Value = StrFlag;
                    dataGridView1[15, i].Value =ObjlstJobworkRT[i].Mtrs__IT_Mtrs;
                    dataGridView1[16, i].Value =ObjlstJobworkRT[i].Mtrs__IT_Mtrs;
                    dataGridView1[17, i].Value = ObjlstJobworkRT[i].Cut__IT_Cut;
                    dataGridView1[18, i].Value = ObjlstJobworkRT[i].Pcs__IT_Pcs;
                    // Column 31 is set to "M" for every row, as Fillgv_FromPendingRoll also does.
                    dataGridView1[31, i].Value = "M";
                    dataGridView1[33, i].Value = ObjlstJobworkRT[i].Mtrs__IT_Mtrs;
                    dataGridView1[34, i].Value = ObjlstJobworkRT[i].Rate__IT_Rate;
                    dataGridView1[35, i].Value = ObjlstJobworkRT[i].SubTotal__IT_SubTotal;

                    dataGridView1[16, i].Style.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1[26, i].Style.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1[28, i].Style.BackColor = System.Drawing.Color.LightPink;
                }

                blnGridChanged = true;
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filter for decimal text boxes. Digits and backspace (char 8) always pass, and a '.'
        /// passes only while the text has no point yet. Typing '.' into "12.5" is rejected; typing
        /// it into "12" is accepted. The box is passed by ref but is only read.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the PrintPreview entry from the company INI file's JobworkOutNew section, with an
        /// empty default; errors are shown and logged.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String StrPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the hidden sales combo with the accounts read for the configured Process2OutAcc
        /// value and selects the first one. Setting Text on this drop-down list selects the
        /// matching item, which raises SelectedIndexChanged and so resets the prefix, the job
        /// number and the full job number. When no accounts come back, the combo stays empty with
        /// nothing selected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                string CountId = "0";
                // The account group id comes from the global Process2OutAcc setting and is passed
                // to ReadAccountAll as text.
                CountId = Program.oGlobal.Process2OutAcc.ToString();


                List<ABM6_Account.Account> ObjReadAccList = new List<ABM6_Account.Account>();
                ObjReadAccList = Program.ObjAccountDL.ReadAccountAll(CountId.ToString());

                if (ObjReadAccList.Count > 0)
                {
                    for (int i = 0; i < ObjReadAccList.Count; i++)
                    {
                        // Each item pairs the account name (display) with the account id (value)
                        // that Set_DataObject saves.
                        this.cmbsales.Items.Add(new Weldano.AmisysItem(ObjReadAccList[i].Name__AM_AccName.ToString(),  ObjReadAccList[i].Id__AM_AccId));
                    }

                    if (this.cmbsales.Items.Count > 0)
                    {
                        this.cmbsales.Text = this.cmbsales.Items[0].ToString();
                    }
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
        /// Columns come from the saved grid layout named "JobworkOutProcss2QuavaliaNew". All the
        /// column indexes used in this form depend on that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Columns are cleared before the saved layout is applied so repeated calls do not
                // stack columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("JobworkOutProcss2QuavaliaNew", ref dataGridView1);
                // Selection mode and the add row are set again after the layout is applied so
                // these settings win over the layout's; the add row is what later serves as the
                // totals row.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = true;

            }

            catch (Exception ex)
            {
                // Unlike the other handlers here, a failure is only logged, not shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user whether a duplicate item is allowed; the method returns nothing after
        /// either answer.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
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
        /// Loads record EditId for editing or viewing. It reads the header row through
        /// ReadAll_JobList_Process2_Quavalia with flag "D", puts the ids into ObjInvoice and the
        /// values into the controls, then fills the grid with Fillgv. Save is disabled in View
        /// mode. When no row comes back, nothing changes. cmbsales should already be filled, since
        /// the saved sales account is matched against its items.
        /// </summary>
        public void Fill_ControlsWithData()
        {

            try
            {
                DataTable dt = new DataTable();
                Weldano.InvoiceFilter ObjInv = new Weldano.InvoiceFilter();
                ObjInv.EditId = EditId;
                ObjInv.Flag = "D";
                ObjJobworkDL.ReadAll_JobList_Process2_Quavalia(ref dt, ObjInv);

                if (dt.Rows.Count > 0)
                {

                    // These ids on ObjInvoice are what the Edit save path uses to build its IM_Id
                    // where condition.
                    ObjInvoice.Id__IM_Id = long.Parse(dt.Rows[0]["IM_Id"].ToString());
                    ObjInvoice.RecordId__IM_RecId = int.Parse(dt.Rows[0]["IM_RecId"].ToString());
                    ObjInvoice.MacId__IM_MacId = int.Parse(dt.Rows[0]["IM_MacId"].ToString());
                    ObjInvoice.UserId__IM_UserId = int.Parse(dt.Rows[0]["IM_UserId"].ToString());
                    ObjInvoice.Year__IM_Year = dt.Rows[0]["IM_Year"].ToString();
                    // The worker picker gets the saved customer id and name directly, without
                    // opening its list.
                    this.alstWorker.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
                    this.alstWorker.SelText = dt.Rows[0]["CustName"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(dt.Rows[0]["IM_SalesAccId"].ToString());


                    // Selecting the matching account raises cmbsales_SelectedIndexChanged, which
                    // generates a fresh prefix and job number; the saved values are assigned after
                    // this loop so they overwrite those.
                    for (int i = 0; i < cmbsales.Items.Count; i++)
                    {
                        Weldano.AmisysItem ObjAcc = new Weldano.AmisysItem();
                        ObjAcc = (Weldano.AmisysItem)cmbsales.Items[i];
                        if (ObjAcc.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbsales.Text = ObjAcc.Text;
                        }
                    }

                    // Parsed with the current culture's date rules.
                    dtpDate.Value = System.DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());

                    txtPrefix.Text = dt.Rows[0]["IM_Prefix"].ToString();
                    // Setting the job number triggers txtInvNo_TextChanged, which rebuilds the
                    // full number; the next line replaces that with the saved one.
                    txtInvNo.Text = dt.Rows[0]["IM_InvNo"].ToString();
                    txtInvoiceNo.Text = dt.Rows[0]["IM_InvoiceNo"].ToString();
                    txtSuffix.Text = dt.Rows[0]["IM_Suffix"].ToString();
                    txtInvSuffix.Text = dt.Rows[0]["IM_To"].ToString();


                    txtRemarks.Text = dt.Rows[0]["IM_Remarks1"].ToString();
                    txtRemarks1.Text = dt.Rows[0]["IM_Remarks2"].ToString();

                    // RcvdQty and RetrunMtrs are read from ObjInvoice as it stands; when either is
                    // above zero, StrFlag turns "T" before the grid is filled, so every loaded row
                    // is locked.
                    if (ObjInvoice.RcvdQty > 0 || ObjInvoice.RetrunMtrs > 0)
                    {
                        StrFlag = "T";
                    }

                    Fillgv(ObjInvoice.Id__IM_Id);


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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Resets the screen for a new entry. A library call clears the form's controls, then
        /// suffix P2 is restored and the worker picker, the sales combo and the item group combo
        /// are reset. Refilling the sales combo selects its first account, which regenerates the
        /// prefix and the job number.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                txtSuffix.Text = "P2";

                alstWorker.Clear();
                fill_comboSales();

                Fill_ComboItemGrp();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights; columns and data are set up later in the
        /// Activated handler.
        /// </summary>
        private void frmProcess2QuavaliaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Called when the worker picker opens its list. It places the popup relative to gbWork,
        /// sizes it, names its layout section and limits it to two comma-joined account groups
        /// taken from global settings.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                this.alstWorker.X_Axis = this.gbWork.Location.X + 150;
                this.alstWorker.Y_Axis = this.gbWork.Location.Y + 115;
                this.alstWorker.objCmp = Program.MyCmp2;
                this.alstWorker.W_Width = 420;
                this.alstWorker.H_Height = 350;
                this.alstWorker.strSectionName = "UserAccountList12";
                this.alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry row, then adds lines either through the modal pending-material
        /// dialog or, with Manual Entry checked, by opening the challan form modelessly. In the
        /// manual case the lines arrive later, when this form is activated again. Focus then goes
        /// to the item picker, stays where it is, or goes to the group combo, depending on the
        /// AddItemFocus setting.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();
                    return;
                }

                // Empty boxes become "0" so the numeric conversions below cannot throw; these
                // assignments also rerun txtCut_TextChanged, which recomputes the metres.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }


                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                // Cut and pieces must both be above zero, so the metres passed on are positive.
                if (System.Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Entrt Cut", " ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCut.Focus();
                    return;
                }

                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Entrt Pcs", " ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPcs.Focus();
                    return;
                }

                if (chkManualEntry.Checked == false)
                {
                    Add_Rawmaterial();
                }
                else
                {

                    // Set before the challan form is shown so the next Activated call imports its
                    // lines instead of reinitialising.
                    this.ChallanFlag = "T";
                    frm = new ABM_6.Forms.Challan.frmPurchaseChallanNew();
                    frm.MdiParent = this.MdiParent;
                    frm.DirectFlag = "T";
                    frm.Itemname = alstItem.SelText;
                    frm.ItemIdP = alstItem.SelId;
                    frm.Mtrs = txtMtrs.Text.ToString();
                    // Show is modeless, so this method carries on at once and the grid is still
                    // unchanged when focus moves below.
                    frm.Show();
                }

                // AddItemFocus defaults to "Group": "Item" focuses the item picker, "Barcode"
                // leaves focus alone, and any other value focuses the group combo.
                string HoldFocusData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Process", "AddItemFocus", "Group");

                if (HoldFocusData == "Item")
                {
                    alstItem.Focus();
                }
                else if (HoldFocusData != "Barcode")
                {
                    cmbGroup.Focus();
                }
            }


            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the pending-material dialog for the chosen item, passing the metres computed from
        /// cut and pieces and a snapshot of the grid's current rows. The dialog's selected lines
        /// are kept and appended to the grid, with challan id 0, only when it reports CancelFlag
        /// "N".
        /// </summary>
        public void Add_Rawmaterial()
        {
            try
            {
                if (alstItem.SelText.ToString().Trim() == "")
                {
                    MessageBox.Show("Select First Material");
                    alstItem.Focus();
                    return;
                }
             
                frmPendinMaterialQuavalia frm = new frmPendinMaterialQuavalia();
                frm.ItemId = alstItem.SelId;

                // In edit mode the dialog also gets this record's id as text.
                if (SaveFlag == "Edit")
                {
                    frm.GvId = EditId.ToString();
                }

                // txtMtrs holds a number here because btnAdd_Click turns an empty box into "0".
                frm.Mtrs = System.Convert.ToDouble(txtMtrs.Text.ToString());
                frm.ItemName = alstItem.SelText;
                frm.SaveFlag = this.SaveFlag;

                // Rebuilt just before the dialog opens so it reflects rows added or deleted since
                // the last opening.
                Set_Existing_Value();

                frm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                frm.ShowDialog();

                if (frm.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = frm.ObjlstInvoiceTran;

                    // An accepted dialog that returns no lines leaves the grid unchanged.
                    if (lstPendingInvoiceTran.Count > 0)
                    {
                        Fillgv_FromPendingRoll(lstPendingInvoiceTran, 0);
                    }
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
        /// Rebuilds TemplstPendingInvoiceTran from every data row, skipping the totals row. Column
        /// 2 supplies SrNo, column 1 both Id and RefId, columns 8 and 6 the two item ids as 32-bit
        /// ints, column 10 the reference type and column 16 the metres. Columns 1, 2, 6, 8 and 10
        /// are parsed without checks, so every data row must have them filled.
        /// </summary>
        public void Set_Existing_Value()
        {

            TemplstPendingInvoiceTran = new List<ABM6_Challan.PChallanTransaction>();

            for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
            {
                ABM6_Challan.PChallanTransaction ObjJobTran = new ABM6_Challan.PChallanTransaction();

                ObjJobTran.SrNo__IT_SrNo = int.Parse(dataGridView1[2, i].Value.ToString());
                ObjJobTran.Id__IT_Id = long.Parse(dataGridView1[1, i].Value.ToString());

                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                {
                    // Parses the dd/MM/yyyy text written into column 5; the parse follows the
                    // current culture.
                    ObjJobTran.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dataGridView1[5, i].Value.ToString());
                }

                ObjJobTran.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                ObjJobTran.ItemId1__IT_ItemId1 = System.Convert.ToInt32(dataGridView1[6, i].Value.ToString());

                ObjJobTran.RefId__IT_refId = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                ObjJobTran.RefType__IT_RefType = dataGridView1[10, i].Value.ToString();

                if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                {
                    ObjJobTran.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                }

                TemplstPendingInvoiceTran.Add(ObjJobTran);
            }
        }

        /// <summary>
        /// Appends one grid row per line, after the existing data rows and before the totals row,
        /// then recomputes the totals and clears the entry fields. With Manual Entry unchecked, a
        /// row takes its id, type and metres from the pending line and its item from alstItem. With
        /// it checked, a row takes its item and metres from the challan line, reference type "P"
        /// and PurchaseChallanId as its id. Column 19 records the path: "F" for pending, "T" for
        /// manual.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<ABM6_Challan.PChallanTransaction> ObjlstInvoiceTran, Int64 PurchaseChallanId)
        {
            try
            {
                this.PurchaseIds = "";
                // Index of the current add row. Rows.Add inserts before it, so the new row takes
                // this index; with two data rows cnt is 2, and the first added row shows serial 3.
                int cnt = dataGridView1.Rows.Count - 1;
                blnGridChanged = false;

                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, cnt].Value = cnt + 1;

                    if (chkManualEntry.Checked == false)
                    {
                        // Each source id is followed by a comma, and the trailing comma is trimmed
                        // after the loop, so ids 12 and 15 give "12,15".
                        this.PurchaseIds = this.PurchaseIds + ObjlstInvoiceTran[i].Id__IT_Id.ToString() + ",";
                        dataGridView1[1, cnt].Value = ObjlstInvoiceTran[i].Id__IT_Id.ToString();
                        dataGridView1[8, cnt].Value = alstItem.SelId;
                        dataGridView1[9, cnt].Value = alstItem.SelText;
                        dataGridView1[10, cnt].Value = ObjlstInvoiceTran[i].RefType__IT_RefType.ToString();
                        dataGridView1[15, cnt].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                        // Column 15 gets the line's metres and column 16 its InvQty;
                        // Grid_Calculation later resets column 16 to "0" if it exceeds column 15.
                        dataGridView1[16, cnt].Value = ObjlstInvoiceTran[i].InvQty__IT_InvQty;
                        dataGridView1[19, cnt].Value = "F";
                    }
                    else
                    {
                        dataGridView1[10, cnt].Value = "P";
                        this.PurchaseIds = this.PurchaseIds + PurchaseChallanId + ",";
                        dataGridView1[1, cnt].Value = PurchaseChallanId.ToString();
                        dataGridView1[8, cnt].Value = ObjlstInvoiceTran[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[9, cnt].Value = ObjlstInvoiceTran[i].ItemName.ToString();
                        dataGridView1[15, cnt].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                        // Both metre columns take the challan metres, so a manual row starts with
                        // column 16 equal to column 15.
                        dataGridView1[16, cnt].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                        dataGridView1[19, cnt].Value = "T";
                    }

                    dataGridView1[2, cnt].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[3, cnt].Value = ObjlstInvoiceTran[i].Extra4__IT_Extra4.ToString();


                    if (ObjlstInvoiceTran[i].Extra3__IT_Extra3 != null)
                    {
                        dataGridView1[4, cnt].Value = ObjlstInvoiceTran[i].Extra3__IT_Extra3.ToString();
                    }
                    else
                    {
                        dataGridView1[4, cnt].Value = "";
                    }
                    dataGridView1[5, cnt].Value = ObjlstInvoiceTran[i].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    dataGridView1[6, cnt].Value = ObjlstInvoiceTran[i].ItemId1__IT_ItemId1.ToString();

                    if (ObjlstInvoiceTran[i].ItemName1 != null)
                    {
                        dataGridView1[7, cnt].Value = ObjlstInvoiceTran[i].ItemName1.ToString();
                    }
                    dataGridView1[11, cnt].Value = ObjlstInvoiceTran[i].Desc3__IT_Desc3.ToString();
                    // Remarks, cut and pieces come from the entry boxes, so every row of one batch
                    // shares them.
                    dataGridView1[24, cnt].Value = this.txtItemRemarks.Text.ToString();
                    dataGridView1[17, cnt].Value = txtCut.Text.ToString();
                    dataGridView1[18, cnt].Value = txtPcs.Text.ToString();
                    // Column 20 "F" leaves the row editable and included in the save.
                    dataGridView1[20, cnt].Value = "F";

                    // Columns 28 and 26 start at zero.
                    Double PenddingMtrs = 0;
                    dataGridView1[28, cnt].Value = PenddingMtrs;
                    dataGridView1[26, cnt].Value = "0";

                    dataGridView1[31, cnt].Value = "M";
                    dataGridView1[33, cnt].Value = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                    dataGridView1[34, cnt].Value = ObjlstInvoiceTran[i].Rate__IT_Rate;

                    // The subtotal is metres times rate; for example, 25.5 × 40 = 1020.
                    Double Qty = ObjlstInvoiceTran[i].Mtrs__IT_Mtrs;
                    Double Rate = ObjlstInvoiceTran[i].Rate__IT_Rate;
                    Double SubT = Qty * Rate;
                    dataGridView1[35, cnt].Value = SubT;

                    dataGridView1[16, cnt].Style.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1[26, cnt].Style.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1[28, cnt].Style.BackColor = System.Drawing.Color.LightPink;

                    cnt++;
                }

                blnGridChanged = true;

                if (this.PurchaseIds.Length > 0)
                {
                    this.PurchaseIds = this.PurchaseIds.Substring(0, this.PurchaseIds.Length - 1);
                }
                // Moves the current cell to the last data row, which exists whenever Rows.Count is
                // above 1.
                if (dataGridView1.Rows.Count > 1)
                {
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, cnt - 1];
                }

                // Totals and clearing run after blnGridChanged is true again, so one recalculation
                // covers the whole batch.
                Grid_Calculation();
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the entry row after lines are added. No row is marked as being edited, the item,
        /// cut, metres, remarks and design are emptied, and focus goes to the group combo; txtPcs
        /// keeps its text.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                alstItem.Clear();
                // Clearing the cut reruns txtCut_TextChanged, which writes 0 to the metres before
                // the next line empties them.
                this.txtCut.Text = "";
                this.txtMtrs.Text = "";
                txtItemRemarks.Text = "";

                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry, builds ObjInvoice and saves it as a new record or as an update of
        /// ObjInvoice.Id. Validation stops at the first failure: empty job number, no worker, a job
        /// number already in use (EditId is passed along), then the date check against the license.
        /// After a new save the next job number is fetched, and a successful new save rebuilds the
        /// grid. A print prompt follows a successful save when the INI PrintFlag allows it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.  SaveFlag : " + SaveFlag);

                Int64 Result;
                Result = 0;
                string btnSave_Click;
                btnSave_Click = "T";

                #region Validations :

                if (txtInvNo.Text.ToString().Trim() == "")
                {
                    MessageBox.Show("Enter JobNo ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }


                if (this.alstWorker.SelText.Trim() == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstWorker.Focus();
                    return;
                }

                // The duplicate check uses the full job number together with the prefix, the
                // suffix and the To value.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId))
                {
                    MessageBox.Show("This Job No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                string strMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                #endregion

                #region Set Base Class Details

                // True means an exception happened while copying, and it has already been
                // reported.
                if (this.Set_DataObject())
                {
                    return;
                }

                // Stops when no row qualified, for example when every row has 0 metres or is
                // locked.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add Transaction");
                    return;
                }
                #endregion Set Base Class Details

                #region Save And Update :

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Result = ObjJobworkDL.SaveProcessMST1(ObjInvoice);

                    // A positive return value means the insert succeeded; the same value is later
                    // passed to the print call.
                    if (Result > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clearing refills the sales combo, which also regenerates the job number
                        // before the explicit refresh below.
                        this.Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        btnSave_Click = "F";

                    }
                }
                else if (SaveFlag == "Edit")
                {
                    EditId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The where condition targets the loaded record by its IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Result = ObjJobworkDL.SaveProcessMST1(ObjInvoice);

                    // An update counts as successful when the returned value is above 1; the form
                    // is then cleared and closed.
                    if (Result > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        btnSave_Click = "F";
                    }
                }

                int invnumber = 0;

                // For a new job it runs after every save attempt, whether it succeeded or not. It
                // refreshes the job number for the current prefix.
                if (SaveFlag == "New")
                {
                    invnumber = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text);
                    txtInvNo.Text = invnumber.ToString();
                }

                if (SaveFlag == "New")
                {

                    // Rows and columns are both cleared and the layout reapplied, leaving only a
                    // fresh add row.
                    if (Result > 0)
                    {
                        this.dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }

                }


                long RecordId;
                // The print call receives SaveProcessMST1's return value as its id list.
                RecordId = Result;

                // After a successful save, the INI PrintFlag replaces the outcome held in this
                // variable, so the print prompt appears only when the save succeeded.
                if (btnSave_Click != "F")
                {
                    btnSave_Click = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1QuavaliaNew", "PrintFlag", "F");
                }
                if (btnSave_Click != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            Print_JobOut(RecordId.ToString());
                            break;

                        case DialogResult.No:
                            {
                                break;
                            }
                    }
                }


                #endregion Save And Update :

                #region Clear Controls :

                // Focus returns to the worker picker after any save attempt that gets this far.
                this.alstWorker.Focus();

                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the report viewer on rptJobOut1.Rpt with four parameters: header visibility from
        /// With Address, the ids to print, a DMFactor read from the INI file (default "20") and the
        /// company name as footer. With Preview unchecked, the viewer prints directly. The viewer
        /// is shown modelessly.
        /// </summary>
        public void Print_JobOut(string StrRefIds)
        {
            string strheader = "N";

            // strheader is Y with the address and N without it.
            if (chkWithAddress.Checked == true)
            {
                strheader = "Y";
            }
            else
            {
                strheader = "N";
            }

            ABM_6.Reports.Master.rptViewer frmV = new Reports.Master.rptViewer();
            frmV.ReportName = "rptJobOut1.Rpt";
            frmV.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
            {
                frmV.DirectPrint = "T";
            }

            string blnDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
            lstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, strheader, 0));
            lstItem.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
            lstItem.Add(new Weldano.AmisysItem("DMFactor", 0, blnDMFactor, 0));
            lstItem.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            frmV.ParameterList = lstItem;


            frmV.Show(); 
        }

        /// <summary>
        /// Closes the form after the user confirms; answering No keeps it open with its data.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                DialogResult result = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the full job number from the numeric part whenever it changes; an empty box
        /// uses 0. The digit filter and the five-character limit keep typed values within int
        /// range, 99999 at most. Pasted non-digit text makes the conversion throw, and the error is
        /// shown and logged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = System.Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview lets this handler see Enter in any control and turn it into Tab, moving focus
        /// to the next control.
        /// </summary>
        private void frmProcess2QuavaliaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the worker picker moves focus on with a Tab.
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
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation. On the first one, unless a manual challan has just been
        /// opened, it rebuilds the grid columns and clears the screen. Later activations keep the
        /// grid and header.
        /// </summary>
        private void frmProcess2QuavaliaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");

                // The theme and rights are reapplied every time the form becomes active.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Escape then presses Cancel, which asks before closing.
                CancelButton = btnCancel;

                if (ChallanFlag == "F")
                {
                    if (!blnControlsReady)
                    {
                        AddColumns();
                        Clear_Controls();
                        blnControlsReady = true;
                    }
                }
                else
                {

                    List<ABM6_Challan.PChallanTransaction> ObjInvoiceTran = new List<ABM6_Challan.PChallanTransaction>();

                    // The lines come from the challan form held in frm, and its GvEditId becomes
                    // each row's id.
                    ObjInvoiceTran = frm.ObjInvoice.InvoiceItemDetail;

                    Fillgv_FromPendingRoll(ObjInvoiceTran, frm.GvEditId);
                    // Reset so later activations do not import the same lines again.
                    ChallanFlag = "F";

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the sales account changes, its detail record supplies the prefix from its first
        /// contact-person field. The data layer then gives the next job number for that prefix, and
        /// the full job number is rebuilt. Setting txtInvNo also fires txtInvNo_TextChanged, so the
        /// full number is computed twice from the same input.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int cnt = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail Def = new ABM6_Account.AccountDetail();
                Def = ObjJobworkDL.Read(cnt);
                txtPrefix.Text = Def.ContactPerson1__AD_CtPerson1;

                string Pref = txtPrefix.Text;

                txtInvNo.Text = System.Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Pref));

                int InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the item groups and preselects the one whose id equals the ItemGroupProcessOut
        /// setting. With the setting at 0 the first group is chosen; with a non-zero setting that
        /// matches no group, nothing is selected. An empty list leaves the combo empty.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroupProcessOut )
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroupProcessOut  == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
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
        /// The job number accepts only digits and backspace, which keeps Convert.ToInt32 in
        /// txtInvNo_TextChanged from failing on typed input.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Makes the whole grid read-only on every cell entry, then unlocks it only for columns 16,
        /// 26 and 28 of a data row whose column 20 is not "T". The totals row always stays
        /// read-only. The flag is grid-wide, so it is reset on each entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (dataGridView1[20, e.RowIndex].Value != null)
                    {
                        if (dataGridView1[20, e.RowIndex].Value.ToString() == "T")
                        {
                            dataGridView1.ReadOnly = true;
                            return;
                        }
                    }


                    if (e.ColumnIndex == 16 || e.ColumnIndex == 26 || e.ColumnIndex == 28)
                    {
                        dataGridView1.ReadOnly = false;
                        dataGridView1[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    }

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
        /// Recalculates the totals after an edit, except during a bulk fill, when blnGridChanged is
        /// false.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Grid_Calculation();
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
        /// Copies the current row back into the entry fields when its column 10 is "I" and its
        /// column 1 contains no 'T'. It records the row in IntRow and sets Flag to "E", which
        /// blocks row deletion. Rows of any other type are left alone.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow ObjGridRow = new System.Windows.Forms.DataGridViewRow();
                ObjGridRow = dataGridView1.CurrentRow;


                if (dataGridView1[10, ObjGridRow.Index].Value != null && dataGridView1[10, ObjGridRow.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, ObjGridRow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, ObjGridRow.Index].Value.ToString() == "I")
                        {
                            this.IntRow = ObjGridRow.Index;
                            string GrpName = dataGridView1[3, ObjGridRow.Index].Value.ToString();
                            this.cmbGroup.Text = GrpName.ToString();

                            this.alstItem.SelGroup = GrpName.ToString();
                            this.alstItem.SelGroupId = this.GrpId;

                            int ItemId = int.Parse(dataGridView1[4, ObjGridRow.Index].Value.ToString());
                            string ItemTxt = dataGridView1[5, ObjGridRow.Index].Value.ToString();
                            this.alstItem.SelText = ItemTxt.ToString();
                            this.alstItem.SelId = ItemId;

                            txtDesign.Text = dataGridView1[7, ObjGridRow.Index].Value.ToString();
                            this.txtItemRemarks.Text = dataGridView1[21, ObjGridRow.Index].Value.ToString();

                            this.txtCut.Text = dataGridView1[26, ObjGridRow.Index].Value.ToString();
                            this.txtPcs.Text = dataGridView1[28, ObjGridRow.Index].Value.ToString();
                            this.txtMtrs.Text = dataGridView1[29, ObjGridRow.Index].Value.ToString();
                            Flag = "E";
                        }
                    }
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
        /// Each time a cell editor appears, the library's digit filter is attached to its KeyPress.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a user delete may go ahead. It is refused while Flag is "E", on the
        /// totals row, and on rows whose column 20 is "T". Rows with any other value in column 20
        /// may be deleted; rows with an empty column 20 only when their reference type is "P". An
        /// allowed delete still needs confirmation in Delete_RowFrom_ItemGridView, and a refused or
        /// declined delete sets Cancel and keeps the row visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int Index = 0;

                String IsDelete = "";
                DataGridViewRow ObjGridRow = new System.Windows.Forms.DataGridViewRow();
                ObjGridRow = dataGridView1.CurrentRow;

                Index = ObjGridRow.Index;

                // IsDelete stays empty for the totals row, which leads to the cancel branch.
                if (dataGridView1.Rows.Count - 1 != Index)
                {
                    if (dataGridView1[20, Index].Value != null)
                    {
                        if (dataGridView1[20, Index].Value.ToString() == "T")
                        {
                            IsDelete = "F";
                        }
                        else
                        {
                            IsDelete = "T";
                        }
                    }
                    else
                    {
                        if (dataGridView1[10, Index].Value.ToString() == "P")
                        {
                            IsDelete = "T";
                        }
                    }
                }

                if (IsDelete == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log records the current cell's displayed text under the label Item Name.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    if (e.Cancel)
                    {
                        e.Row.Visible = true;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sums columns 15 and 16 over all data rows into the totals row and gives that row the
        /// program's last-row colours. Column 16 is set to "0" on any row where it exceeds column
        /// 15. With rows of 50/40 and 30/30, the totals row shows 80 and 70.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                // RCnt is both the number of data rows and the index of the totals row.
                int RCnt = dataGridView1.Rows.Count - 1;
                double TMtrs = 0;
                double TMtrs1 = 0;

                for (int i = 0; i < RCnt; i++)
                {
                    double Mtrs = 0;
                    double RetMtrs = 0;
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        Mtrs = System.Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                    }
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        RetMtrs = System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }

                    // Writing "0" here raises CellValueChanged, which reruns this method while
                    // blnGridChanged is true.
                    if (RetMtrs > Mtrs)
                    {
                        dataGridView1[16, i].Value = "0";
                    }

                    TMtrs = TMtrs + Mtrs;
                    TMtrs1 = TMtrs1 + RetMtrs;
                }

                dataGridView1[15, RCnt].Value = TMtrs;
                dataGridView1[16, RCnt].Value = TMtrs1;

                // Rows.Count - 1 here is the same row as RCnt.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Confirms a delete that UserDeletingRow has already allowed: Yes lets it proceed, No
        /// cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            break;
                        }
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;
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
        /// Renumbers column 0 with each row's position plus one, but only on rows whose reference
        /// type is "I"; other rows keep their numbers. After the second of three "I" rows is
        /// deleted, the remaining two show 1 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 cntRow = dataGridView1.Rows.Count - 1;

                for (int i = 0; i < cntRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i + 1;
                    }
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
        /// Renumbers the rows once the delete has finished.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0 and stores a new
        /// instance of this form in Program.frmZJobworkOutDuptaNew, so that shared reference no
        /// longer points at the closed form.
        /// </summary>
        private void frmProcess2QuavaliaNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutDuptaNew = new ABM_6.Forms.Process.frmProcess2QuavaliaNew();
        }

        /// <summary>
        /// Any key opens the design keyword list (keyword number 60) modally. A letter key A–Z, key
        /// values 65 to 90, is passed as the starting search text, and Enter is flagged to the
        /// list. The selected keyword's text goes into the box and focus moves on with Tab.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ObjItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();

                frmList.strKeyCode = "DesignNo";
                frmList.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {

                    frmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(frmList.intKeyNo);
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword pairs its value text with its group number.
                    lstItem.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = lstItem;
                frmList.X_Axis = this.gbWork.Location.X + 275;
                frmList.Y_Axis = this.gbWork.Location.Y + 505 ;
                frmList.W_Width = 300;
                frmList.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmList.EnterKeyPressed = true; else frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                ObjItem = frmList.SelItem;

                txtDesign.Text = ObjItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Called when the item list opens. It positions the list relative to gbWork, limits it to
        /// the group selected in cmbGroup and takes the search mode from the Common/ItemFilter INI
        /// entry, default "false". A group must be selected, because the selected item is cast and
        /// read without a check.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = this.gbWork.Location.X + 125;
            alstItem.Y_Axis = this.gbWork.Location.Y + 630;
            alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;

            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Recomputes the metres as cut times pieces, rounded to two decimals with halves away from
        /// zero, so 0.125 × 3 = 0.375 shows as 0.38. The cut is read with TryParse, so text such as
        /// "." counts as 0; the pieces are converted directly and rely on the digit-only key
        /// filter.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            Double dbCut = 0;
            Double dbPcs = 0;
            Double Mtrs = 0;

            if (txtCut.Text != "")
            {
                double.TryParse(txtCut.Text.ToString(), out dbCut);
            }

            if (txtPcs.Text != "")
            {
                dbPcs = Convert.ToDouble(txtPcs.Text.ToString().Trim());
            }

            Mtrs = dbCut * dbPcs;

            Mtrs = Math.Round(Mtrs, 2, MidpointRounding.AwayFromZero);

            this.txtMtrs.Text = Mtrs.ToString();
        }

        /// <summary>
        /// A change in pieces reuses the same calculation.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            this.txtCut_TextChanged(sender, e);
        }

        /// <summary>
        /// Accepts digits and backspace only.
        /// </summary>
        private void txtMPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Same decimal filter as KeyPressValidation, allowing at most one point.
        /// </summary>
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.txtCut.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Pieces are whole numbers, so no decimal point is accepted.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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

    #endregion
}
