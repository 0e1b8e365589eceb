/*
 * Collects a proposal record for a customer, which can be linked to an earlier inquiry, and saves
 * it through ComplaintDL together with a matching solution_master entry. Numbers are drawn per
 * month and prefix. GetCompNo asks the data layer for the next count, and TextChanged handlers
 * then rebuild txtComNo and txtCompLainNo as prefix, dash, two-digit month and three-digit count.
 * Combos are bound on the first activation; after that, Fill_ControlsWithData or Fill_Data can
 * load a stored proposal or the source inquiry into the controls. Saving runs ValidateEntry, a
 * duplicate-number check, SetDataObject and Save, then writes a text report file under the chosen
 * folder. SaveFlag ("New", "Edit" or "View") decides whether date and category changes draw a
 * fresh number or restore the stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.DataLayer;
using CMS_ComplaintNew.DataLayer;
using CMS_ComplaintNew.Defination;
using Weldano;
using System.IO;
using System.Linq;
using ABM6_Item;
using ABM_6.Properties;
using ClassLibrary1;

namespace ABM_6.Forms.InquiryNew
{
    public class frmProposalNew : Form
    {
        /// <summary>
        /// Data layer for numbering, lookup lists, loading and saving. It is built when the form is
        /// constructed from Program's shared company and global objects, so those must already
        /// exist when the form is created.
        /// </summary>
        ComplaintDL ObjCompBL = new ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Used only by btnUpdateContact_click to write contact details back to the customer
        /// account; the account reads in this form go through Program.ObjAccountDL instead.
        /// </summary>
        AccountDL ObjAccountDL = new AccountDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Shared scratch text for the error handlers. Each handler builds it from the form name,
        /// method name, message and source, shows it in a message box and writes it to the
        /// exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Record being saved. SetDataObject writes into this same instance instead of a new one,
        /// so an Id read by Fill_ControlsWithData survives into the Edit where condition built in
        /// btnSave_Click.
        /// </summary>
        Cust_Comp ObjCustComp = new Cust_Comp();
        /// <summary>
        /// Replaced with a new instance on every SetDataObject call, filled from ObjCustComp's
        /// copied values, and handed to Save beside it.
        /// </summary>
        solution_master ObjSolutionMaster = new solution_master();

        /// <summary>
        /// Id of the source inquiry. Fill_Data reads it with type "I", and SetDataObject stores it
        /// as the reference id; it stays 0 when no inquiry is given.
        /// </summary>
        public long InquiryId = 0;
        /// <summary>
        /// Id of the proposal read by Fill_ControlsWithData; btnSave_Click also passes it to
        /// Validate_CompNo together with the number being checked.
        /// </summary>
        public long CompId;
        /// <summary>
        /// When "T", every activation disables the numbering, customer, combo, date and several
        /// text fields, leaving contact fields two to four and the mobiles beyond the first
        /// editable.
        /// </summary>
        public string EditFlagClearBill = "F";
        /// <summary>
        /// Set true when the channel pick list opens and set false again in FormClosing.
        /// </summary>
        public bool ShowDialogflag = false;
        /// <summary>
        /// Started on each activation with a two-minute interval and stopped in FormClosing; its
        /// ticks keep a new record's date current.
        /// </summary>
        Timer timer = new Timer();
        /// <summary>
        /// Guards the one-time combo fill and clear in the Activated handler so that later
        /// activations keep what is typed.
        /// </summary>
        private bool ActivatedOnce = false;

        public frmProposalNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In New mode the picker is moved to the current time; dtpDate_ValueChanged then calls
        /// GetCompNo, so a form left open across a month boundary picks up the new month's number.
        /// Exceptions reaching this handler are discarded without a message.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    dtpDate.Value = DateTime.Now;
                }
            }
            catch (Exception ex)
            {

            }
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container's components only when called through Dispose rather
        /// than a finalizer, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with sizes, positions and text taken from the form's resources,
        /// and wires the event handlers. gbWork holds the entry fields, groupBox1 the status and
        /// engineer combos, groupBox2 the contact fields, and pnlFooter the save, cancel and folder
        /// controls. KeyPreview lets the form see keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProposalNew));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbOpen = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtBackupLoc = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.dtpInquiryDate = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtInquiryNo = new System.Windows.Forms.TextBox();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMobNo4 = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnUpdateContact = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbEngg = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtComNo = new System.Windows.Forms.TextBox();
            this.txtdbpath = new System.Windows.Forms.TextBox();
            this.txtversion = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbcmoType = new System.Windows.Forms.ComboBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.cmbCmpCateGory = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCompLainNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtctPerson2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtctPerson3 = new System.Windows.Forms.TextBox();
            this.txtctPerson1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMobNo2 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtMobNo1 = new System.Windows.Forms.TextBox();
            this.txtMobNo3 = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.pbOpen);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.txtBackupLoc);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbOpen
            // 
            this.pbOpen.BackColor = System.Drawing.Color.Transparent;
            this.pbOpen.BackgroundImage = global::ABM_6.Properties.Resources.folder;
            this.pbOpen.InitialImage = global::ABM_6.Properties.Resources.folder;
            resources.ApplyResources(this.pbOpen, "pbOpen");
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.TabStop = false;
            this.pbOpen.Tag = "19";
            this.pbOpen.Click += new System.EventHandler(this.pbOpen_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.txtBackupLoc, "txtBackupLoc");
            this.txtBackupLoc.Name = "txtBackupLoc";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Name = "lblHeader";
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.cmbPriority);
            this.gbWork.Controls.Add(this.dtpInquiryDate);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtInquiryNo);
            this.gbWork.Controls.Add(this.txtChannel);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.chk4);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.txtMobNo4);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.btnUpdateContact);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.txtComNo);
            this.gbWork.Controls.Add(this.txtdbpath);
            this.gbWork.Controls.Add(this.txtversion);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.cmbcmoType);
            this.gbWork.Controls.Add(this.txtDesc);
            this.gbWork.Controls.Add(this.txtCode);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.cmbCmpCateGory);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtCompLainNo);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtprifix);
            this.gbWork.Controls.Add(this.txtNo);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.gbWork, "gbWork");
            this.gbWork.Name = "gbWork";
            this.gbWork.TabStop = false;
            // 
            // cmbPriority
            // 
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPriority, "cmbPriority");
            this.cmbPriority.Name = "cmbPriority";
            // 
            // dtpInquiryDate
            // 
            resources.ApplyResources(this.dtpInquiryDate, "dtpInquiryDate");
            this.dtpInquiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInquiryDate.Name = "dtpInquiryDate";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtInquiryNo
            // 
            resources.ApplyResources(this.txtInquiryNo, "txtInquiryNo");
            this.txtInquiryNo.Name = "txtInquiryNo";
            // 
            // txtChannel
            // 
            resources.ApplyResources(this.txtChannel, "txtChannel");
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChannel_KeyDown);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // alstItem
            // 
            resources.ApplyResources(this.alstItem, "alstItem");
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGroup, "cmbGroup");
            this.cmbGroup.Name = "cmbGroup";
            // 
            // chk4
            // 
            resources.ApplyResources(this.chk4, "chk4");
            this.chk4.Name = "chk4";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtMobNo4
            // 
            resources.ApplyResources(this.txtMobNo4, "txtMobNo4");
            this.txtMobNo4.Name = "txtMobNo4";
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // btnUpdateContact
            // 
            resources.ApplyResources(this.btnUpdateContact, "btnUpdateContact");
            this.btnUpdateContact.Name = "btnUpdateContact";
            this.btnUpdateContact.UseVisualStyleBackColor = true;
            this.btnUpdateContact.Click += new System.EventHandler(this.btnUpdateContact_click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbStatus);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cmbEngg);
            this.groupBox1.Controls.Add(this.label13);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStatus, "cmbStatus");
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cmbEngg
            // 
            this.cmbEngg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEngg.FormattingEnabled = true;
            resources.ApplyResources(this.cmbEngg, "cmbEngg");
            this.cmbEngg.Name = "cmbEngg";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtComNo
            // 
            resources.ApplyResources(this.txtComNo, "txtComNo");
            this.txtComNo.Name = "txtComNo";
            this.txtComNo.TextChanged += new System.EventHandler(this.txtComNo_TextChanged);
            // 
            // txtdbpath
            // 
            resources.ApplyResources(this.txtdbpath, "txtdbpath");
            this.txtdbpath.Name = "txtdbpath";
            // 
            // txtversion
            // 
            resources.ApplyResources(this.txtversion, "txtversion");
            this.txtversion.Name = "txtversion";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cmbcmoType
            // 
            this.cmbcmoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcmoType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbcmoType, "cmbcmoType");
            this.cmbcmoType.Name = "cmbcmoType";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // txtCode
            // 
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.Name = "txtCode";
            // 
            // txtRemarks
            // 
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            // 
            // cmbCmpCateGory
            // 
            this.cmbCmpCateGory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCmpCateGory.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCmpCateGory, "cmbCmpCateGory");
            this.cmbCmpCateGory.Name = "cmbCmpCateGory";
            this.cmbCmpCateGory.SelectedIndexChanged += new System.EventHandler(this.cmbCmpCateGory_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtCompLainNo
            // 
            resources.ApplyResources(this.txtCompLainNo, "txtCompLainNo");
            this.txtCompLainNo.Name = "txtCompLainNo";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtprifix
            // 
            resources.ApplyResources(this.txtprifix, "txtprifix");
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.ReadOnly = true;
            this.txtprifix.TextChanged += new System.EventHandler(this.txtprifix_TextChanged);
            // 
            // txtNo
            // 
            resources.ApplyResources(this.txtNo, "txtNo");
            this.txtNo.Name = "txtNo";
            this.txtNo.TextChanged += new System.EventHandler(this.txtNo_TextChanged);
            this.txtNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNo_KeyPress);
            // 
            // alstCustomer
            // 
            resources.ApplyResources(this.alstCustomer, "alstCustomer");
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk3);
            this.groupBox2.Controls.Add(this.chK2);
            this.groupBox2.Controls.Add(this.chk1);
            this.groupBox2.Controls.Add(this.txtArea);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtFax);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.txtctPerson2);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtctPerson3);
            this.groupBox2.Controls.Add(this.txtctPerson1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtMobNo2);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.txtMobNo1);
            this.groupBox2.Controls.Add(this.txtMobNo3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chk3
            // 
            resources.ApplyResources(this.chk3, "chk3");
            this.chk3.Name = "chk3";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            resources.ApplyResources(this.chK2, "chK2");
            this.chK2.Name = "chK2";
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            resources.ApplyResources(this.chk1, "chk1");
            this.chk1.Name = "chk1";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtArea
            // 
            resources.ApplyResources(this.txtArea, "txtArea");
            this.txtArea.Name = "txtArea";
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtFax
            // 
            resources.ApplyResources(this.txtFax, "txtFax");
            this.txtFax.Name = "txtFax";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // txtctPerson2
            // 
            resources.ApplyResources(this.txtctPerson2, "txtctPerson2");
            this.txtctPerson2.Name = "txtctPerson2";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // txtctPerson3
            // 
            resources.ApplyResources(this.txtctPerson3, "txtctPerson3");
            this.txtctPerson3.Name = "txtctPerson3";
            // 
            // txtctPerson1
            // 
            resources.ApplyResources(this.txtctPerson1, "txtctPerson1");
            this.txtctPerson1.Name = "txtctPerson1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtMobNo2
            // 
            resources.ApplyResources(this.txtMobNo2, "txtMobNo2");
            this.txtMobNo2.Name = "txtMobNo2";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtMobNo1
            // 
            resources.ApplyResources(this.txtMobNo1, "txtMobNo1");
            this.txtMobNo1.Name = "txtMobNo1";
            // 
            // txtMobNo3
            // 
            resources.ApplyResources(this.txtMobNo3, "txtMobNo3");
            this.txtMobNo3.Name = "txtMobNo3";
            // 
            // frmProposalNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProposalNew";
            this.Load += new System.EventHandler(this.frmProposalNew_Load);
            this.Activated += new System.EventHandler(this.frmProposalNew_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProposalNew_FormClosing);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Folder picker used by pbOpen_Click to choose where Create_File writes report files.
        /// </summary>
        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
        /// <summary>
        /// Record type for this form. It is passed to numbering, duplicate checking, loading and
        /// saving, and is stored on both the proposal and the solution record.
        /// </summary>
        string SType = "P";
        /// <summary>
        /// Draws the next count for the picker's month, the form's type and the current prefix, and
        /// shows it raw in txtNo and as the month-plus-count code in txtComNo. Example: month 3 and
        /// count 7 give "7" and "03007"; month 11 and count 42 give "11042"; a count of 1234 is not
        /// cut, so month 3 gives "031234".
        /// </summary>
        public void GetCompNo()
        {
            try
            {
                int Month;
                Month = dtpDate.Value.Month;
                int No = ObjCompBL.GetCompNo(Month, SType, txtprifix.Text.ToString());
                string n = "";
                // Setting txtNo raises txtNo_TextChanged, which builds the same code; the
                // assignment to txtComNo below repeats it and raises txtComNo_TextChanged, which
                // rebuilds the full number.
                txtNo.Text = No.ToString();
                n = No.ToString("000");
                // Months below 10 get a leading zero so that the month part is always two digits
                // ahead of the count.
                if (Month < 10)
                {
                    n = "0" + Month + n;
                }
                else
                {
                    n = Month + n;
                }
                txtComNo.Text = n.ToString();
            }
            catch (Exception ex)
            {
                // On failure the previous number stays in the boxes, and the error is shown and
                // logged.
                LogMessage = "Err ~ frmCustomerComplain ~ GetCompNo() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights, maps Esc to btnCancel through CancelButton, and
        /// fills the item groups, which alstItem_ShowList needs because it casts the selected
        /// group. The other combos wait for the first activation.
        /// </summary>
        private void frmProposalNew_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                Fill_ComboItemGrp();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // FormClosing then stops the timer.
            Close();
        }

        /// <summary>
        /// Rebuilds the full number as prefix, dash and code, so "P" and "03007" show "P-03007".
        /// txtprifix_TextChanged does the same, so a change to either part keeps the full number
        /// current.
        /// </summary>
        private void txtComNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtCompLainNo.Text = txtprifix.Text.ToString() + "-" + txtComNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Before the grid shows its list, this places the list relative to gbWork's position and
        /// limits it to the customer account group for the shared company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 345;
                alstCustomer.Y_Axis = gbWork.Location.Y + 170;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Clears the contact fields first, so a cleared or unknown selection leaves them blank,
        /// then fills them from the account read for the selected id. The three contact check boxes
        /// are unticked only when a row comes back. txtMobNo4 is cleared but not refilled, and chk4
        /// is left as it is.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                txtctPerson1.Text = "";
                txtctPerson2.Text = "";
                txtctPerson3.Text = "";
                txtMobNo1.Text = "";
                txtMobNo2.Text = "";
                txtMobNo3.Text = "";
                txtMobNo4.Text = "";
                txtCode.Text = "";
                txtArea.Text = "";
                txtFax.Text = "";

                // An id of zero or below means no customer, so nothing is read and the fields stay
                // blank.
                if (alstCustomer.SelId > 0)
                {

                    DataTable dtb = new DataTable();

                    // The second argument is 0 here, while FillCmbEngineer passes the employee
                    // group with id 0. Only the first returned row is used.
                    Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dtb, alstCustomer.SelId, 0);

                    if (dtb.Rows.Count > 0)
                    {
                        txtctPerson1.Text = dtb.Rows[0]["ad_ctperson1"].ToString();
                        txtctPerson2.Text = dtb.Rows[0]["ad_ctperson2"].ToString();
                        txtctPerson3.Text = dtb.Rows[0]["ad_ctperson3"].ToString();
                        chk1.Checked = false;
                        chK2.Checked = false;
                        chk3.Checked = false;
                        txtMobNo1.Text = dtb.Rows[0]["ad_ctmob1"].ToString();
                        txtMobNo2.Text = dtb.Rows[0]["ad_ctmob2"].ToString();
                        txtMobNo3.Text = dtb.Rows[0]["ad_ctmob3"].ToString();
                        txtCode.Text = dtb.Rows[0]["am_acccode"].ToString();
                        txtArea.Text = dtb.Rows[0]["ad_area"].ToString();
                        txtFax.Text = dtb.Rows[0]["ad_fax"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Binds category names to their ids and selects the second row. Selecting it raises
        /// cmbCmpCateGory_SelectedIndexChanged, which sets the prefix, draws or restores a number
        /// and refills the type list. With fewer than two rows, the index assignment throws and the
        /// catch reports it.
        /// </summary>
        public void FillCmbCompCategory()
        {
            try
            {
                DataTable ComCategory = new DataTable();
                int Index = 1;
                ObjCompBL.ReadCategory(ref ComCategory);
                if (ComCategory.Rows.Count > 0)
                {
                    cmbCmpCateGory.DisplayMember = "c_categoryname";
                    cmbCmpCateGory.ValueMember = "c_id";
                    cmbCmpCateGory.DataSource = ComCategory;
                }
                cmbCmpCateGory.SelectedIndex = Index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }


        /// <summary>
        /// Loads the complaint types for the selected category with type "I" and selects the first
        /// one. There is no catch here, so a parse failure, or index 0 with no items in the combo,
        /// throws to the caller, such as the category handler's catch.
        /// </summary>
        public void FillCmbCompType()
        {
            // Before the category list is bound there is no selected value, so nothing is loaded.
            if (cmbCmpCateGory.SelectedValue != null)
            {
                long CategoryId = long.Parse(cmbCmpCateGory.SelectedValue.ToString());
                DataTable ComType = new DataTable();
                int Index = 0;
                ObjCompBL.ReadCompType(ref ComType, CategoryId, "I");
                if (ComType.Rows.Count > 0)
                {
                    cmbcmoType.DisplayMember = "ct_comptype";
                    cmbcmoType.ValueMember = "ct_id";
                    cmbcmoType.DataSource = ComType;
                }
                cmbcmoType.SelectedIndex = Index;
            }
        }

        /// <summary>
        /// Binds employee accounts by name and id, with row 0 turned into a placeholder and
        /// selected. An untouched form therefore saves engineer id 0 in both engineer fields that
        /// SetDataObject writes.
        /// </summary>
        public void FillCmbEngineer()
        {
            try
            {
                DataTable ComEngineer = new DataTable();
                int Index = 0;
                // The row is added before the read so that Rows[0] exists for the placeholder name
                // and the id 0 written below.
                ComEngineer.Rows.Add();
                Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref ComEngineer, 0, Program.oGlobal.GrpEmployee);
                ComEngineer.Rows[0]["am_accname"] = "--------";
                ComEngineer.Rows[0]["am_accid"] = "0";
                if (ComEngineer.Rows.Count > 0)
                {
                    cmbEngg.DisplayMember = "am_accname";
                    cmbEngg.ValueMember = "am_accid";
                    cmbEngg.DataSource = ComEngineer;
                }
                cmbEngg.SelectedIndex = Index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Binds priorities by name and id and selects the first. With no rows the combo stays
        /// empty, index 0 throws, and the catch reports it.
        /// </summary>
        public void FillCmbPriority()
        {
            try
            {
                DataTable ComType = new DataTable();
                int Index = 0;
                ObjCompBL.ReadPriority(ref ComType);
                if (ComType.Rows.Count > 0)
                {
                    cmbPriority.DisplayMember = "p_name";
                    cmbPriority.ValueMember = "p_id";
                    cmbPriority.DataSource = ComType;

                }
                cmbPriority.SelectedIndex = Index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Binds statuses of type "P" and preselects the one whose id is 21. With no rows the combo
        /// stays unbound and the preselection is skipped.
        /// </summary>
        public void FillCmbStatus()
        {
            try
            {
                DataTable ComStatus = new DataTable();
                ObjCompBL.ReadStatus(ref ComStatus, "P");
                if (ComStatus.Rows.Count > 0)
                {
                    cmbStatus.DisplayMember = "s_name";
                    cmbStatus.ValueMember = "s_id";
                    cmbStatus.DataSource = ComStatus;
                    cmbStatus.SelectedValue = 21;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmComplainList ~ FillCmbStatus() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the controls into ObjCustComp and builds a new ObjSolutionMaster from the copied
        /// values. Any exception sets SetDataFailed, so btnSave_Click stops before saving. Parsing
        /// fails, and sets the flag, when txtNo is not a number or when the category, type or
        /// engineer combo has no selected value.
        /// </summary>
        public void SetDataObject()
        {
            try
            {
                SetDataFailed = false;
                ObjCustComp.UserId__cm_userid = Program.UserId;
                ObjCustComp.CategoryId__cm_categoryid = CompId;
                ObjCustComp.No__cm_no = int.Parse(txtNo.Text.ToString());
                ObjCustComp.CompNo__cm_compno = txtComNo.Text.ToString();
                ObjCustComp.ComplainNo__cm_complainno = txtCompLainNo.Text.ToString();
                ObjCustComp.Date__cm_date = dtpDate.Value;
                ObjCustComp.CustId__cm_custid = alstCustomer.SelId;
                ObjCustComp.CategoryId__cm_categoryid = int.Parse(cmbCmpCateGory.SelectedValue.ToString());
                ObjCustComp.CompTypeId__cm_comptypeid = int.Parse(cmbcmoType.SelectedValue.ToString());
                ObjCustComp.ReportBy__cm_reportby = txtctPerson1.Text.ToString();
                ObjCustComp.ReportBy2__cm_reportby2 = txtctPerson2.Text.ToString();
                ObjCustComp.ReportBy3__cm_reportby3 = txtctPerson3.Text.ToString();
                ObjCustComp.productiid__cm_productiid = alstItem.SelId;
                ObjCustComp.MobNo__cm_mobno = txtMobNo1.Text.ToString();
                ObjCustComp.MobNo2__cm_mobno2 = txtMobNo2.Text.ToString();
                ObjCustComp.MobNo3__cm_mobno3 = txtMobNo3.Text.ToString();
                ObjCustComp.MobNo4__cm_mobno4 = txtMobNo4.Text.ToString();
                // The callback number and the fourth mobile number both come from txtMobNo4.
                ObjCustComp.callbackno__cm_callbackno = txtMobNo4.Text.ToString();
                ObjCustComp.CompReport__cm_compreport = txtDesc.Text.ToString();
                ObjCustComp.Remarks__cm_remarks = txtRemarks.Text.ToString();
                ObjCustComp.EnggId__cm_enggid = int.Parse(cmbEngg.SelectedValue.ToString());
                // Links the proposal to its source inquiry; 0 when no inquiry was given.
                ObjCustComp.RefId__cm_RefId = InquiryId;
                ObjCustComp.MainEngId__cm_mainengid = int.Parse(cmbEngg.SelectedValue.ToString());
                // Priority and status are stored as display text, not ids, which is why the fill
                // methods set them back through Text.
                ObjCustComp.Priority__cm_priority = cmbPriority.Text;

                ObjCustComp.Status__cm_status = cmbStatus.Text;
                ObjCustComp.Type__cm_type = SType;

                ObjCustComp.Prefix__cm_prefix = txtprifix.Text.ToString();
                ObjCustComp.Version__cm_version = txtversion.Text.ToString();
                // The channel text is stored in the DBPath field; txtdbpath is not read here.
                ObjCustComp.DBPath__cm_dBPath = txtChannel.Text.ToString();
                // The proposal record carries the form's type "P" in the type field and the
                // literal "S" in the intype field.
                ObjCustComp.intype__cm_intype = "S";

                // A fresh solution record on each call, so nothing from an earlier save carries
                // over. Its date, engineer, report, statuses, version, type, priority and remarks
                // are copied from ObjCustComp's new values, and its report number is "0".
                ObjSolutionMaster = new solution_master();
                ObjSolutionMaster.AllocatedDate__sl_allocateddate = ObjCustComp.Date__cm_date;
                ObjSolutionMaster.EnggId__sl_enggid = ObjCustComp.EnggId__cm_enggid;
                ObjSolutionMaster.userid__sl_userid = Program.UserId;
                ObjSolutionMaster.ReportNo__sl_reportno = "0";
                ObjSolutionMaster.Enggreport__sl_enggreport = ObjCustComp.CompReport__cm_compreport;
                ObjSolutionMaster.TaskStatus__sl_taskstatus = ObjCustComp.Status__cm_status;
                ObjSolutionMaster.MasterStatus__sl_masterstatus = ObjCustComp.Status__cm_status;
                ObjSolutionMaster.Version__sl_version = ObjCustComp.Version__cm_version;
                ObjSolutionMaster.Type__sl_type = ObjCustComp.Type__cm_type;
                ObjSolutionMaster.Priority__sl_priority = ObjCustComp.Priority__cm_priority;

                ObjSolutionMaster.EnggRemarks__sl_enggremarks = ObjCustComp.Remarks__cm_remarks;

            }
            catch (Exception ex)
            {
                // Raised before the message is shown so that btnSave_Click sees the failure
                // whichever step threw.
                SetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Mode string compared with "New", "Edit" and "View". btnSave_Click resets it to "New"
        /// after a successful edit.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared at the start of each SetDataObject call and set in its catch; btnSave_Click
        /// reads it right after the call.
        /// </summary>
        private bool SetDataFailed = false;

        /// <summary>
        /// Reads the customer rows for the given id and builds a message for each one. The message
        /// is sent to every ticked number with text, in the order callback, first, second, third.
        /// Only the last gateway reply is shown. A csv file under the application's SMS Outbox
        /// folder records one number and the message. If no number qualifies for a row, a notice is
        /// shown and the whole method returns, skipping later rows.
        /// </summary>
        public void sendSMS(string SMSType, string Id)
        {
            string ino, m;
            List<Cust_Comp> ComList = new List<Cust_Comp>();
            List<ABM6_Account.Account> CustList = new List<ABM6_Account.Account>();
            try
            {
                ino = Id;
                m = "";
                ComList = new List<Cust_Comp>();
                CustList = new List<ABM6_Account.Account>();
                // An empty id sends nothing and shows nothing.
                if (ino != "")
                {
                    ComList = ObjCompBL.ReadAll_SelectedCustomerNum(ref CustList, ino);

                    for (int i = 0; i < ComList.Count; i++)
                    {
                        string msg = "";

                        // Only "Complaint" gives the registration text; any other value gives the
                        // resolved text, with the date formatted dd-MM-yyyy.
                        if (SMSType == "Complaint")
                        {
                            msg = "Dear Customer, your complaint about " + ComList[i].CategoryName + " is registered with us. Your request number is " + ComList[i].Prefix__cm_prefix + "-" + ComList[i].CompNo__cm_compno + " , same shall be attended shortly. Thanks. Examplesoft";
                        }
                        else
                        {
                            msg = "Dear Customer,Complaint with registration no " + ComList[i].CompNo__cm_compno + " on  " + ComList[i].Date__cm_date.ToString("dd-MM-yyyy") + " has been resolved. please contact 09000000000 for queries. Thanks";
                        }
                        string msgText = msg;

                        // After the sends, number holds the last number that was sent, and that is
                        // the number the csv line records; j counts the sends for this row.
                        string number = "";
                        int j = 0;

                        if (chk4.Checked && txtMobNo4.Text.Length > 0)
                        {
                            number = txtMobNo4.Text.ToString();
                            j = j + 1;
                            m = sms.SendSMS_GateWay_New(number, msgText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }

                        if (chk1.Checked && txtMobNo1.Text.Length > 0)
                        {
                            number = txtMobNo1.Text.ToString();
                            j = j + 1;
                            m = sms.SendSMS_GateWay_New(number, msgText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (chK2.Checked && txtMobNo2.Text.Length > 0)
                        {
                            j = j + 1;
                            number = txtMobNo2.Text.ToString();
                            m = sms.SendSMS_GateWay_New(number, msgText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (chk3.Checked && txtMobNo3.Text.Length > 0)
                        {
                            j = j + 1;
                            number = txtMobNo3.Text.ToString();
                            m = sms.SendSMS_GateWay_New(number, msgText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        // Zero sends means no ticked box had a number, for example when all four
                        // boxes are unticked or their texts are empty.
                        if (j == 0)
                        {
                            MessageBox.Show("Mobile Number Is Not Valid..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
                        // m is the reply from the last send only; replies from earlier numbers are
                        // overwritten.
                        MessageBox.Show(m);

                        string appPath;
                        appPath = AppDomain.CurrentDomain.BaseDirectory;

                        // The SMS and Outbox folders are created when Outbox is missing.
                        if (!Directory.Exists(appPath + @"\SMS\Outbox"))
                        {
                            // CreateDirectory also creates missing parents and does nothing for a
                            // folder that already exists, so creating SMS and then Outbox works
                            // whether or not SMS is already there.
                            Directory.CreateDirectory(appPath + @"\SMS");
                            if (!Directory.Exists(appPath + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(appPath + @"\SMS\Outbox");
                            }
                        }

                        // Stamp laid out as yyyyMMdd_HHmmss from zero-padded parts. Each part
                        // reads DateTime.Now separately.
                        string datetime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") +
                                          DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The name is company code, stamp and complaint code. Two rows with the
                        // same code in the same second get the same name, and FileMode.Create
                        // overwrites the earlier file.
                        string sfile = appPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + datetime + "_" +
                                       ComList[i].CompNo__cm_compno.ToString() + ".csv";
                        // Create the SMS File
                        FileStream fsFil = new FileStream(sfile, FileMode.Create, FileAccess.Write);
                        StreamWriter swFile = new StreamWriter(fsFil);
                        // The file holds one line, "number,message".
                        msgText = number + "," + msgText;
                        swFile.WriteLine(msgText);
                        swFile.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }


        /// <summary>
        /// Checks run in order: a customer chosen (by its text), a number that is present and not
        /// "0", then a duplicate check for this number, type, prefix and month. On Yes the number
        /// is raised by one and the handler runs again, so duplicates are stepped through one
        /// prompt at a time: if 7 is taken the prompt offers 8, and if 8 is taken too it offers 9.
        /// Then SetDataObject, the save for the current mode, and the report file.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long SaveCompId = 0;

            try
            {
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Select Customer.....");

                    alstCustomer.Focus();
                    return;
                }

                if (!ValidateEntry())
                {
                    return;
                }
                // int.Parse throws on text that is not a number or does not fit an int, and the
                // catch below reports it; the key filter admits only digits and backspace.
                int CompNo = int.Parse(txtNo.Text.ToString());
                // True means the number is already in use, as the prompt below tells the user.
                bool Flag = ObjCompBL.Validate_CompNo(CompNo, CompId, SType, txtprifix.Text.ToString(), dtpDate.Value.Month);
                if (Flag == true)
                {
                    string ConfirmMsg = "Bill No " + CompNo.ToString() + "   Already Exists " + Environment.NewLine +
                                        " Do you want to incerement  no from " + CompNo + " to " + (CompNo + 1) + " ???";
                    DialogResult sel = MessageBox.Show(ConfirmMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (sel)
                    {
                        case DialogResult.No:
                            txtNo.Focus();
                            return;

                        case DialogResult.Yes:

                            txtNo.Text = (CompNo + 1).ToString();
                            // The inner call repeats every check with the new number and finishes
                            // the save; the outer call then returns at once, so nothing runs
                            // twice.
                            btnSave_Click(sender, e);
                            return;
                    }
                }

                // SetDataObject reports failure through SetDataFailed instead of throwing, after
                // showing its own message.
                SetDataObject();
                if (SetDataFailed)
                {
                    return;
                }


                if (SaveFlag == "New")
                {
                    ObjCustComp.SaveFlag = "New";
                    // New records get no where condition. Edit targets the loaded row through the
                    // cm_id kept in ObjCustComp.
                    ObjCustComp.WhereCondition = "";
                    ObjCustComp.Year__cm_year = Program.CurrentYear;

                    // A positive id counts as saved; zero or less counts as failure.
                    SaveCompId = ObjCompBL.Save(ObjCustComp, ObjSolutionMaster, SType);

                    if (SaveCompId > 0)
                    {
                        MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record is Saved Successfully Flag: New");
                        // The report file is written from the form's values, so it must run before
                        // Clear_Controls blanks them.
                        Create_File();
                    }
                    else
                    {
                        MessageBox.Show("Record Not Saved");
                        return;
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCustComp.SaveFlag = "Edit";
                    ObjCustComp.WhereCondition = "cm_id=" + ObjCustComp.Id__cm_id;
                    ObjCustComp.Year__cm_year = Program.CurrentYear;

                    SaveCompId = ObjCompBL.Save(ObjCustComp, ObjSolutionMaster, SType);

                    if (SaveCompId > 0)
                    {
                        MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record is Saved Successfully Flag: Edit");
                        Create_File();
                        // The mode is reset before closing, so the clearing and numbering below
                        // run as they do for a new record.
                        SaveFlag = "New";
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Record Could Not Be Saved ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record Could Not Be Saved. Flag: Edit");
                    }
                }
                // Runs after a successful new save and after a failed edit: the form is cleared
                // and a fresh number drawn.
                Clear_Controls();
                // Draws the next number for the cleared form. The date reset in Clear_Controls may
                // already have drawn one through dtpDate_ValueChanged in New mode.
                GetCompNo();
                alstCustomer.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Returns false, after a warning and with focus on txtNo, when the number is empty or
        /// exactly "0". Other values are left to the parse and duplicate checks in btnSave_Click.
        /// </summary>
        public bool ValidateEntry()
        {
            try
            {
                bool Result = true;

                if (!(txtNo.Text.Length > 0))
                {
                    MessageBox.Show("Enter Complain No:", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNo.Focus();
                    Result = false;
                    return Result;
                }

                if (txtNo.Text.ToString() == "0" || txtNo.Text.ToString() == "")
                {
                    MessageBox.Show("Enter Complain No:", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNo.Focus();
                    Result = false;
                    return Result;
                }

                return Result;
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
        /// Blanks the entry and contact fields and resets the customer and item picks. It ticks
        /// chk4, so the callback number is an SMS target by default, points the report folder at
        /// the configured root for the year, and resets the date. The combos, txtCode, txtNo,
        /// txtComNo and the inquiry fields are left as they are.
        /// </summary>
        public void Clear_Controls()
        {
            txtversion.Text = "";
            txtdbpath.Text = "";
            txtDesc.Text = "";
            txtRemarks.Text = "";
            txtMobNo1.Text = "";
            txtctPerson1.Text = "";
            txtctPerson2.Text = "";
            txtctPerson3.Text = "";

            txtMobNo2.Text = "";
            txtMobNo3.Text = "";
            alstCustomer.Items.Clear();
            alstCustomer.SelText = "";
            alstCustomer.SelId = 0;
            // Focus goes to the customer picker now; btnSave_Click focuses it again after the
            // number is drawn.
            alstCustomer.Focus();

            txtMobNo4.Text = "";
            chk4.Checked = true;
            txtArea.Text = "";
            txtFax.Text = "";
            txtChannel.Text = "";
            alstItem.SelText = "";
            alstItem.SelId = 0;

            String bugPath = "";
            // The report root is read from the company ini file, Common section, key bugPath; a
            // built-in default is used when the key is missing.
            bugPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\user\01 - ABM-6.2 Exes\");

            // The folder is root, current year and a trailing backslash. Create_File appends its
            // folder name directly, so the trailing backslash is needed.
            txtBackupLoc.Text = bugPath + Program.CurrentYear + @"\";
            // Moving the date raises dtpDate_ValueChanged when the value differs, and in New mode
            // that draws a number.
            dtpDate.Value = DateTime.Now;
        }

        /// <summary>
        /// Fixes the prefix at "P" on every category change, which raises txtprifix_TextChanged.
        /// New mode draws a number; other modes restore the stored number unless the stored prefix
        /// differs. The type list is then refilled for the new category, so the type is always
        /// chosen after the category.
        /// </summary>
        private void cmbCmpCateGory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtprifix.Text = "P";
                if (SaveFlag == "New")
                {
                    GetCompNo();
                }
                else
                {
                    // Example: an edited record stored with prefix "P" keeps its number and code,
                    // while one stored with any other prefix is given a fresh "P" number.
                    if (ObjCustComp.Prefix__cm_prefix != txtprifix.Text.ToString())
                    {
                        GetCompNo();
                    }
                    else
                    {
                        txtNo.Text = ObjCustComp.No__cm_no.ToString();
                        txtComNo.Text = ObjCustComp.CompNo__cm_compno.ToString();
                    }
                }
                FillCmbCompType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// The combos are filled and the form is cleared on the first activation only, so later
        /// activations keep anything typed or loaded.
        /// </summary>
        private void frmProposalNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme and the user's rights are applied again on every activation, not only
                // in Load.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;

                if (!ActivatedOnce)
                {
                    ActivatedOnce = true;
                    FillCmbCompCategory();
                    FillCmbEngineer();
                    FillCmbPriority();
                    FillCmbStatus();

                    // Clearing after the fill sets the report folder and the date. Anything loaded
                    // into the controls before this first activation is blanked here, and
                    // SelectedValue assignments made before the combos are bound find no items.
                    Clear_Controls();
                }

                // Checked on every activation, so the lock is applied again each time the form
                // comes to the front.
                if (EditFlagClearBill == "T")
                {
                    txtprifix.Enabled = false;
                    txtNo.Enabled = false;
                    txtversion.Enabled = false;
                    txtdbpath.Enabled = false;
                    txtDesc.Enabled = false;
                    txtRemarks.Enabled = false;
                    txtMobNo1.Enabled = false;
                    txtctPerson1.Enabled = false;

                    alstCustomer.Enabled = false;
                    cmbEngg.Enabled = false;
                    cmbPriority.Enabled = false;
                    cmbCmpCateGory.Enabled = false;
                    cmbcmoType.Enabled = false;
                    cmbStatus.Enabled = false;
                    dtpDate.Enabled = false;
                }

                alstCustomer.Focus();

                // Removing the handler before adding it keeps a single subscription however often
                // the form is activated. The interval is 2 × 60000 ms, which is two minutes.
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Tick += new EventHandler(timer_Tick);
                timer.Interval = 2 * 60000;
                timer.Enabled = true;
                timer.Start();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Loads proposal CompId with the form's type into the controls. ObjCustComp is replaced
        /// first, so the date and category handlers raised by these assignments compare against the
        /// loaded record and, outside New mode, restore its number when month and prefix match. The
        /// category is set before the type because the category handler refills the type list. View
        /// disables gbWork and btnSave; other modes enable them.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                ObjCustComp = ObjCompBL.ReadComplain(CompId, SType);
               
                txtprifix.Text = ObjCustComp.Prefix__cm_prefix.ToString();
                txtComNo.Text = ObjCustComp.CompNo__cm_compno.ToString();
                txtNo.Text = ObjCustComp.No__cm_no.ToString();
                txtCompLainNo.Text = ObjCustComp.ComplainNo__cm_complainno.ToString();
                // Converted through a string; the picker's ValueChanged then runs
                // dtpDate_ValueChanged against the record just read.
                dtpDate.Value = Convert.ToDateTime(ObjCustComp.Date__cm_date.ToString());
                alstCustomer.SelText = ObjCustComp.Custname.ToString();
                alstCustomer.SelId = int.Parse(ObjCustComp.CustId__cm_custid.ToString());

                txtctPerson1.Text = ObjCustComp.ReportBy__cm_reportby.ToString();
                txtctPerson2.Text = ObjCustComp.ReportBy2__cm_reportby2.ToString();
                txtctPerson3.Text = ObjCustComp.ReportBy3__cm_reportby3.ToString();
                txtMobNo1.Text = ObjCustComp.MobNo__cm_mobno.ToString();
                txtMobNo2.Text = ObjCustComp.MobNo2__cm_mobno2.ToString();
                txtMobNo3.Text = ObjCustComp.MobNo3__cm_mobno3.ToString();
                txtMobNo4.Text = ObjCustComp.MobNo4__cm_mobno4.ToString();
                // A non-empty callback number replaces the fourth mobile number set just above.
                if (ObjCustComp.callbackno__cm_callbackno != "")
                {
                    txtMobNo4.Text = ObjCustComp.callbackno__cm_callbackno;
                }

                // An empty or null version or channel leaves whatever text the control already
                // has.
                if (ObjCustComp.Version__cm_version != null && ObjCustComp.Version__cm_version.ToString() != "")
                {
                    txtversion.Text = ObjCustComp.Version__cm_version.ToString();
                }
                if (ObjCustComp.DBPath__cm_dBPath != null && ObjCustComp.DBPath__cm_dBPath.ToString() != "")
                {
                    txtChannel.Text = ObjCustComp.DBPath__cm_dBPath.ToString();
                }
                alstItem.SelId = ObjCustComp.productiid__cm_productiid;
                alstItem.SelText = ObjCustComp.ProductName;
                txtDesc.Text = ObjCustComp.CompReport__cm_compreport.ToString();
                txtRemarks.Text = ObjCustComp.Remarks__cm_remarks.ToString();
                cmbCmpCateGory.SelectedValue = ObjCustComp.CategoryId__cm_categoryid;
                cmbcmoType.SelectedValue = ObjCustComp.CompTypeId__cm_comptypeid;
                cmbEngg.SelectedValue = ObjCustComp.MainEngId__cm_mainengid;
                // Status and priority are matched by display text, the form in which SetDataObject
                // stores them.
                cmbStatus.Text = ObjCustComp.Status__cm_status;
                cmbPriority.Text = ObjCustComp.Priority__cm_priority;
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Loads source inquiry InquiryId with type "I" into the inquiry number and date fields. It
        /// also copies the customer, contacts, item, description, remarks, category, type and
        /// priority into this form's fields. The proposal number, engineer and status are not taken
        /// from the inquiry. View disables gbWork and btnSave as in Fill_ControlsWithData.
        /// </summary>
        public void Fill_Data()
        {
            try
            {
                ObjCustComp = ObjCompBL.ReadComplain(InquiryId, "I");
              
                txtInquiryNo.Text = ObjCustComp.ComplainNo__cm_complainno.ToString();
                dtpInquiryDate.Value = Convert.ToDateTime(ObjCustComp.Date__cm_date.ToString());
                alstCustomer.SelText = ObjCustComp.Custname.ToString();
                alstCustomer.SelId = int.Parse(ObjCustComp.CustId__cm_custid.ToString());

                txtctPerson1.Text = ObjCustComp.ReportBy__cm_reportby.ToString();
                txtctPerson2.Text = ObjCustComp.ReportBy2__cm_reportby2.ToString();
                txtctPerson3.Text = ObjCustComp.ReportBy3__cm_reportby3.ToString();
                txtMobNo1.Text = ObjCustComp.MobNo__cm_mobno.ToString();
                txtMobNo2.Text = ObjCustComp.MobNo2__cm_mobno2.ToString();
                txtMobNo3.Text = ObjCustComp.MobNo3__cm_mobno3.ToString();
                txtMobNo4.Text = ObjCustComp.MobNo4__cm_mobno4.ToString();
                if (ObjCustComp.callbackno__cm_callbackno != "")
                {
                    txtMobNo4.Text = ObjCustComp.callbackno__cm_callbackno;
                }
                if (ObjCustComp.Version__cm_version != null && ObjCustComp.Version__cm_version.ToString() != "")
                {
                    txtversion.Text = ObjCustComp.Version__cm_version.ToString();
                }
                if (ObjCustComp.DBPath__cm_dBPath != null && ObjCustComp.DBPath__cm_dBPath.ToString() != "")
                {
                    txtChannel.Text = ObjCustComp.DBPath__cm_dBPath.ToString();
                }
                alstItem.SelId = ObjCustComp.productiid__cm_productiid;
                alstItem.SelText = ObjCustComp.ProductName;
                txtDesc.Text = ObjCustComp.CompReport__cm_compreport.ToString();
                txtRemarks.Text = ObjCustComp.Remarks__cm_remarks.ToString();
                // Setting the category raises its handler, which draws or restores a number and
                // refills the types before the inquiry's type is selected on the next line.
                cmbCmpCateGory.SelectedValue = ObjCustComp.CategoryId__cm_categoryid;
                cmbcmoType.SelectedValue = ObjCustComp.CompTypeId__cm_comptypeid;
                cmbPriority.Text = ObjCustComp.Priority__cm_priority;
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Keeps the full number in step when the prefix changes; txtComNo_TextChanged does the
        /// same for the code.
        /// </summary>
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            txtCompLainNo.Text = txtprifix.Text.ToString() + "-" + txtComNo.Text;
        }

        /// <summary>
        /// Numbers run per month, so New mode draws a number on every date change. Other modes draw
        /// a new number only when the month differs from the stored record's month, and otherwise
        /// restore its stored number and code. Example: a March record moved to April is
        /// renumbered, and moved back to a March day it gets its own number again. Only the month
        /// is compared, so the same month in another year counts as unchanged.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (SaveFlag == "New")
            {
                GetCompNo();
            }
            else
            {
                if (dtpDate.Value.Month != ObjCustComp.Date__cm_date.Month)
                {
                    GetCompNo();
                }
                else
                {
                    txtNo.Text = ObjCustComp.No__cm_no.ToString();
                    txtComNo.Text = ObjCustComp.CompNo__cm_compno;

                }
            }
        }

        /// <summary>
        /// Reformats a typed count into the month code, so typing "45" in May gives "05045". Empty
        /// or non-numeric text leaves txtComNo as it was.
        /// </summary>
        private void txtNo_TextChanged(object sender, EventArgs e)
        {
            int Counter;
            if (txtNo.Text != "" && int.TryParse(txtNo.Text.ToString(), out Counter))
            {
                string n = "";
                n = Counter.ToString("000");
                int Month;
                Month = dtpDate.Value.Month;
                if (Month < 10)
                {
                    n = "0" + Month + n;
                }
                else
                {
                    n = Month + n;
                }
                txtComNo.Text = n.ToString();
            }
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 and backspace (character 8); all other typed
        /// characters are dropped.
        /// </summary>
        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Accepts digits and backspace, and accepts a dot only while the box has none, so at most
        /// one decimal point can be typed. In "12" a dot is accepted; in "12.5" it is refused. 48
        /// and 57 are the character codes of '0' and '9'.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                return;
            }
        }

        /// <summary>
        /// Replaces the report folder with the chosen folder plus a trailing backslash; cancelling
        /// the dialog keeps the current folder.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtBackupLoc.Text = folderBrowserDialog1.SelectedPath + @"\";
            }
        }



        /// <summary>
        /// Creates the report root if needed, then creates inside it a folder named "I_", the full
        /// number and the date as dd-MM-yy, and writes Set_Desc to a .txt file of the same name.
        /// Example: root R\ and number "P-03007" give
        /// R\I_P-03007_&lt;dd-MM-yy&gt;\I_P-03007_&lt;dd-MM-yy&gt;.txt. A failure here is shown and
        /// logged, and the saved record stays saved.
        /// </summary>
        public void Create_File()
        {
            try
            {
                string src;
                src = txtBackupLoc.Text.ToString();
                if (!Directory.Exists(src))
                {
                    Directory.CreateDirectory(src);
                }
                string BugFileName = "I_" + txtCompLainNo.Text.ToString() + "_" + dtpDate.Value.ToString("dd-MM-yy");
                string Filename = BugFileName.Substring(4);
                // The parts are joined without a separator, so the root must end with a backslash;
                // Clear_Controls and pbOpen_Click both add one.
                src = src + BugFileName;
                string srcPath = src;
                if (!Directory.Exists(src))
                {
                    Directory.CreateDirectory(src);
                }

                string sfile = src + "\\" + BugFileName + ".txt";
                string sBill = "";

                // Deleting first means a second save for the same number and date replaces the
                // file's contents.
                if (File.Exists(sfile))
                {
                    File.Delete(sfile);
                }
                FileStream fsFil = new FileStream(sfile, FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter swFile = new StreamWriter(fsFil);
                sBill = Set_Desc();
                swFile.WriteLine(sBill);
                swFile.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Builds the report text: the full number with the date as dd-MM-yyyy, the customer name,
        /// a reporting section whose first item is the description followed by four empty numbered
        /// items, and an instructions section with empty steps between the fixed first and last
        /// steps.
        /// </summary>
        public string Set_Desc()
        {
            string Desc;
            Desc = "";
            Desc = Desc + "Complaint No     : " + txtCompLainNo.Text.ToString();
            Desc = Desc + "   Date : " + dtpDate.Value.ToString("dd-MM-yyyy") + Environment.NewLine;
            Desc = Desc + "Customer Name    : " + alstCustomer.SelText.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine;

            Desc = Desc + "---------------------------------------------------------------------------" + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine;
            Desc = Desc + "Bug Reporting to Development Team " + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "1.   : " + txtDesc.Text.ToString() + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "2.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "3.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "4.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "5.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "Update Required By   :" + Environment.NewLine;
            Desc = Desc + "Note (if any)        :" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "---------------------------------------------------------------------------" + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine;
            Desc = Desc + "Instructions for Updates " + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "0.   : Take back up before making any changes. " + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "1.   :" + Environment.NewLine;
            Desc = Desc + "2.   :" + Environment.NewLine;
            Desc = Desc + "3.   :" + Environment.NewLine;
            Desc = Desc + "4.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "9.   : Take back up after changes. " + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "************************  ~~  HAVE A GOOD DAY  ~~  ************************";
            return Desc;
        }

        /// <summary>
        /// After a Yes, writes the contact names, mobiles, area, fax and the three tick flags back
        /// to the selected customer's account. It needs a selected customer and at least one
        /// non-empty name or mobile; area and fax alone are not enough. An exception from the
        /// update is not caught here, and nothing is shown when the update count is zero or less.
        /// </summary>
        private void btnUpdateContact_click(object sender, EventArgs e)
        {
            if (alstCustomer.SelId == 0)
            {
                MessageBox.Show("Please Select Any Customer", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if ((txtctPerson1.Text.ToString()) != "" || (txtctPerson2.Text.ToString()) != "" || (txtctPerson3.Text.ToString()) != "" ||
                        (txtMobNo1.Text.ToString()) != "" || (txtMobNo2.Text.ToString()) != "" || (txtMobNo3.Text.ToString()) != "")
            {
                DialogResult sel = MessageBox.Show("Do You Want to Update CustomerDeatil ? ", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (sel == DialogResult.No)
                {
                    return;
                }
                long AccId = alstCustomer.SelId;
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                ObjAccount.AccDetails.Area__AD_Area = txtArea.Text.ToString();
                ObjAccount.AccDetails.Fax__AD_Fax = txtFax.Text.ToString();
                ObjAccount.AccDetails.ContactPerson1__AD_CtPerson1 = txtctPerson1.Text.ToString();
                ObjAccount.AccDetails.ContactPerson2__AD_CtPerson2 = txtctPerson2.Text.ToString();
                ObjAccount.AccDetails.ContactPerson3__AD_CtPerson3 = txtctPerson3.Text.ToString();
                ObjAccount.AccDetails.CtMob1__AD_CtMob1 = txtMobNo1.Text.ToString();
                ObjAccount.AccDetails.CtMob2__AD_CtMob2 = txtMobNo2.Text.ToString();
                ObjAccount.AccDetails.CtMob3__AD_CtMob3 = txtMobNo3.Text.ToString();
                // Each tick is stored as 'T' or 'F'.
                if (chk1.Checked == true)
                {
                    ObjAccount.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                else
                {
                    ObjAccount.AccDetails.CtChk1__AD_CtChk1 = 'F';
                }
                if (chK2.Checked == true)
                {
                    ObjAccount.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                else
                {
                    ObjAccount.AccDetails.CtChk2__AD_CtChk2 = 'F';
                }
                if (chk3.Checked == true)
                {
                    ObjAccount.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }
                else
                {
                    ObjAccount.AccDetails.CtChk3__AD_CtChk3 = 'F';
                }

                int UpdateAcc = ObjAccountDL.Update_ContactDetail_inquiry(AccId, ObjAccount);
                if (UpdateAcc > 0)
                {
                    MessageBox.Show("Cutomer Detail Update Successfully", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Please First Enter Any Contact Detail.", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any key pressed in the area box opens a pick list of keyword group 3, placed near
        /// gbWork. A letter key (key values 65 to 90, A to Z) is passed on as the starting search
        /// text. The chosen item's text replaces the area, and a Tab moves focus on. The dialog is
        /// disposed after its selection is read.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ObjData = new Weldano.AmisysItem();
                ABM_6.MDI.frmList ObjFilter = new ABM_6.MDI.frmList();
                ObjFilter.strKeyCode = "Area";
                ObjFilter.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjFilter.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Obj = new List<Keyword>();
                Obj = Program.ObjKeywordDL.FillList(3);

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Obj.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(Obj[i].KeyValue__Z_KeyValue, Obj[i].GrpNo__Z_GrpNo));
                }
                ObjFilter.Myitems = Myitems;
                ObjFilter.X_Axis = gbWork.Location.X + 160;
                ObjFilter.Y_Axis = gbWork.Location.Y - 95;
                ObjFilter.W_Width = 330;
                ObjFilter.H_Height = 350;
                ObjFilter.ShowDialog();

                ObjData = ObjFilter.SelItem;
                ObjFilter.Dispose();
                txtArea.Text = ObjData.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as txtNo_KeyPress.
        /// </summary>
        private void txtsolutionDays_KeyPress(object sender, KeyPressEventArgs e)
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
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        #region item
        /// <summary>
        /// Places the item list and limits it to the group chosen in cmbGroup, read as an
        /// AmisysItem's Value; with no selected group this throws, and there is no catch here. The
        /// search mode comes from the company ini file's ItemFilter key, with "false" as the
        /// default.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;

            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Fills cmbGroup with item group names and ids and selects the first one by setting Text,
        /// which in a drop-down list selects the item with matching text. With no groups the combo
        /// stays empty.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ItemGroup = new List<ABM6_Item.ItemGroup>();
                ItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                if (ItemGroup.Count > 0)
                {
                    for (int i = 0; i < ItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ItemGroup[i].Name__IM_ItemName.ToString(), ItemGroup[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        #endregion

        /// <summary>
        /// Same pick-list flow as the area box, but with keyword group 12, a different position and
        /// width, and txtChannel as the target; SetDataObject saves its text in the DBPath field.
        /// </summary>
        private void txtChannel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem ObjData = new AmisysItem();
                ABM_6.MDI.frmList ObjFilter = new ABM_6.MDI.frmList();
                ObjFilter.strKeyCode = "Channel";
                ObjFilter.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjFilter.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Obj = new List<Keyword>();
                Obj = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Obj.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(Obj[i].KeyValue__Z_KeyValue, Obj[i].GrpNo__Z_GrpNo));
                }
                ObjFilter.Myitems = Myitems;
                ObjFilter.X_Axis = gbWork.Location.X + 620;
                ObjFilter.Y_Axis = gbWork.Location.Y + 170;
                ObjFilter.W_Width = 300;
                ObjFilter.H_Height = 350;
                ObjFilter.ShowDialog();

                ObjData = ObjFilter.SelItem;
                ObjFilter.Dispose();
                txtChannel.Text = ObjData.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void frmProposalNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer keeps its ticks from reaching the picker after the form closes.
            ShowDialogflag = false;
            timer.Stop();
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCompLainNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMobNo1;
        private System.Windows.Forms.TextBox txtctPerson1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.ComboBox cmbCmpCateGory;
        private System.Windows.Forms.ComboBox cmbcmoType;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.ComboBox cmbEngg;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Read-only in the designer; its text comes from the category handler or from the loaded
        /// record.
        /// </summary>
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.TextBox txtdbpath;
        private System.Windows.Forms.TextBox txtversion;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox2;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtMobNo3;
        private System.Windows.Forms.TextBox txtMobNo2;
        /// <summary>
        /// Holds the raw count; txtComNo holds the month-plus-count code derived from it.
        /// </summary>
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.PictureBox pbOpen;
        private System.Windows.Forms.TextBox txtBackupLoc;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtctPerson2;
        private System.Windows.Forms.TextBox txtctPerson3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnUpdateContact;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtComNo;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtMobNo4;
        private System.Windows.Forms.CheckBox chk4;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtChannel;
        /// <summary>
        /// Only Fill_Data writes this picker and txtInquiryNo below; saving does not read either of
        /// them.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpInquiryDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtInquiryNo;
    }
}
