/*
 * Collects report filters (period, customer and supplier parties and accounts, agent, city, bill
 * status, address and order options) and turns the chosen entry of cmbPrintList into a report
 * viewer call. btnPrint_Click matches the exact list text and hands off to one report method, and
 * several of those methods check the text again to pick the .rpt file. Each method reads the same
 * grid controls and resolves customer and supplier ids with its own precedence. It then either
 * passes name/value parameters to rptViewer, or calls Delete_rpt_invoice(0) and an Insert method
 * on Program.ObjInvoiceDL before opening rptViewerCustomer with Program.oGlobal.MacId. The first
 * Activated event fills the lists and sets FilterFlag to "T", which the list's
 * SelectedIndexChanged handler waits for. Closing the form resets shared selection ids and stores
 * a fresh instance in Program.frmMISReprot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Item;
using ABM6_Account;
namespace ABM_6.Reports.MIS
{
    /// <summary>
    /// All filter state lives in the controls themselves, so the report methods read it at print
    /// time. Nothing is cached between prints except FilterFlag and LogMessage.
    /// </summary>
    public class frmagencyReportPrint : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private GroupBox gbMain;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private Panel pnlFooter;
        private Button btnSuppDueList;
        private RadioButton rbtnWithoutAdd;
        private RadioButton rbtnWithAdd;
        /// <summary>
        /// Routing compares the selected Text as a literal string, spelling included. Renaming an
        /// item in fillcomboprint means changing the same string in btnPrint_Click and in any
        /// report method that checks the text again.
        /// </summary>
        private ComboBox cmbPrintList;
        private Button btnPrint;
        private Button btnCancel;
        private Button btnDueList;
        private Button btnInvoiceList;
        /// <summary>
        /// When checked, the report methods ignore the amPeriod range and use a fixed start date
        /// instead. The end comes from Program.CurrentYear in the parameter-based methods, and from
        /// a fixed constant in the InvoiceFilter methods.
        /// </summary>
        private CheckBox chkshowLastyer;
        private Label label23;
        private Label label18;
        /// <summary>
        /// Customer main party grid. Picking a party copies its SelId and SelText into alstCustomer
        /// through alstCustParty_SelIndexChanged, and its SelId becomes the MainPartyId that
        /// alstCustomer_ShowList hands to the account grid.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustParty;
        /// <summary>
        /// Supplier main party grid, wired to alstSupplier in the same way that alstCustParty is
        /// wired to alstCustomer.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private Label label2;
        private Label lblAgent;
        /// <summary>
        /// Single customer account grid. Some report methods prefer it over alstCustParty and
        /// others prefer the party, so the two grids are not interchangeable.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstSupplier;
        /// <summary>
        /// Supplies FromDate and ToDate to every report method unless chkshowLastyer replaces them.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// Bill status filter, visible only for the two sales summary entries. Any text other than
        /// the All entry becomes InvoiceFilter.BillType.
        /// </summary>
        private ComboBox CmbPaidType;
        private Label label22;
        private Label label14;
        private Label label17;
        private Label label16;
        /// <summary>
        /// Filled by the city picker opened in txtCity_KeyDown. Some methods pass the text through
        /// QuoteSqlText and others pass it raw.
        /// </summary>
        private TextBox txtCity;
        private ObbeNix.ObbeNixGrid alstAgent;
        /// <summary>
        /// Holds the error text composed in the most recent catch block. That text is shown in a
        /// MessageBox and, in most handlers, also written to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// "F" until the first Activated has finished its one-time setup, then "T". It stops later
        /// activations from resetting the user's choices, and it keeps
        /// cmbPrintList_SelectedIndexChanged from acting while the lists are being filled.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// Shown only for the two analysis reports. Checking it makes OutStandingPayment order by
        /// IM.IM_billAmt instead of by account name.
        /// </summary>
        private RadioButton rdOrderbyAmount;
        private RadioButton rdOrderbyAccount;

        /// <summary>
        /// Only builds the controls. The report list, bill status list and period are filled on
        /// first activation, not here.
        /// </summary>
        public frmagencyReportPrint()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Standard form disposal: releases components when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; the event wiring here is what connects the handlers
        /// below. rbtnWithAdd starts checked, so reports receive HeaderVisible "Y" by default.
        /// rdOrderbyAccount starts checked but hidden. btnDueList, btnSuppDueList and
        /// btnInvoiceList start hidden. Only the two party grids subscribe to SelIndexChanged, so
        /// only a party choice is mirrored into the account grid. KeyPreview is on and the form
        /// opens maximised.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new GroupBox();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.pnlFooter = new Panel();
            this.rbtnWithoutAdd = new RadioButton();
            this.btnSuppDueList = new Button();
            this.rbtnWithAdd = new RadioButton();
            this.btnPrint = new Button();
            this.btnDueList = new Button();
            this.btnCancel = new Button();
            this.btnInvoiceList = new Button();
            this.gbWork = new GroupBox();
            this.cmbPrintList = new ComboBox();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.chkshowLastyer = new CheckBox();
            this.label23 = new Label();
            this.label18 = new Label();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.label2 = new Label();
            this.lblAgent = new Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstSupplier = new ObbeNix.ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbPaidType = new ComboBox();
            this.label22 = new Label();
            this.label14 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.txtCity = new TextBox();
            this.rdOrderbyAccount = new RadioButton();
            this.rdOrderbyAmount = new RadioButton();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1019, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 183;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.PowderBlue;
            this.lblHeader.Font = new Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(339, 1);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "REPORT LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.btnSuppDueList);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnDueList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnInvoiceList);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1010, 43);
            this.pnlFooter.TabIndex = 15;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = Color.White;
            this.rbtnWithoutAdd.Location = new Point(440, 13);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Size = new Size(128, 21);
            this.rbtnWithoutAdd.TabIndex = 3;
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // btnSuppDueList
            // 
            this.btnSuppDueList.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSuppDueList.ForeColor = Color.Purple;
            this.btnSuppDueList.Location = new Point(494, 61);
            this.btnSuppDueList.Name = "btnSuppDueList";
            this.btnSuppDueList.Size = new Size(104, 26);
            this.btnSuppDueList.TabIndex = 48;
            this.btnSuppDueList.Text = "&SuppDueList";
            this.btnSuppDueList.UseVisualStyleBackColor = true;
            this.btnSuppDueList.Visible = false;
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.rbtnWithAdd.ForeColor = Color.White;
            this.rbtnWithAdd.Location = new Point(341, 13);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Size = new Size(106, 21);
            this.rbtnWithAdd.TabIndex = 2;
            this.rbtnWithAdd.TabStop = true;
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(583, 9);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(65, 23);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = Color.Purple;
            this.btnDueList.Location = new Point(583, 54);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new Size(86, 26);
            this.btnDueList.TabIndex = 47;
            this.btnDueList.Text = "&DueList";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(654, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(65, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList.ForeColor = Color.Purple;
            this.btnInvoiceList.Location = new Point(816, 54);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Size = new Size(105, 26);
            this.btnInvoiceList.TabIndex = 45;
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.UseVisualStyleBackColor = true;
            this.btnInvoiceList.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.rdOrderbyAmount);
            this.gbWork.Controls.Add(this.rdOrderbyAccount);
            this.gbWork.Controls.Add(this.cmbPrintList);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.chkshowLastyer);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.alstCustParty);
            this.gbWork.Controls.Add(this.alstSupplierParty);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.lblAgent);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.alstSupplier);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.CmbPaidType);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Location = new Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 569);
            this.gbWork.TabIndex = 184;
            this.gbWork.TabStop = false;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(369, 74);
            this.cmbPrintList.MaxDropDownItems = 15;
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(342, 21);
            this.cmbPrintList.TabIndex = 0;
            this.cmbPrintList.SelectedIndexChanged += new EventHandler(this.cmbPrintList_SelectedIndexChanged);
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new Point(424, 333);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new Size(279, 22);
            this.alstAgent.TabIndex = 6;
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new Point(424, 156);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new Size(117, 19);
            this.chkshowLastyer.TabIndex = 182;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.CheckedChanged += new EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = Color.Black;
            this.label23.Location = new Point(323, 308);
            this.label23.Name = "label23";
            this.label23.Size = new Size(97, 15);
            this.label23.TabIndex = 16;
            this.label23.Text = "Supplier Party";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(316, 217);
            this.label18.Name = "label18";
            this.label18.Size = new Size(104, 15);
            this.label18.TabIndex = 2;
            this.label18.Text = "Customer Main";
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new Point(424, 213);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new Size(279, 22);
            this.alstCustParty.TabIndex = 2;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Location = new Point(424, 277);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.Size = new Size(279, 22);
            this.alstSupplierParty.TabIndex = 4;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplierParty_ShowList);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(273, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(92, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "Reprot Name";
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblAgent.ForeColor = Color.Black;
            this.lblAgent.Location = new Point(377, 336);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new Size(43, 15);
            this.lblAgent.TabIndex = 6;
            this.lblAgent.Text = "Agent";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new Point(424, 241);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new Size(279, 22);
            this.alstCustomer.TabIndex = 3;
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // alstSupplier
            // 
            this.alstSupplier.Location = new Point(424, 305);
            this.alstSupplier.Name = "alstSupplier";
            this.alstSupplier.SelId = 0;
            this.alstSupplier.SelText = "";
            this.alstSupplier.Size = new Size(279, 22);
            this.alstSupplier.TabIndex = 5;
            this.alstSupplier.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new Point(369, 181);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(334, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new DateTime(2014, 1, 31, 0, 0, 0, 0);
            // 
            // CmbPaidType
            // 
            this.CmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbPaidType.FormattingEnabled = true;
            this.CmbPaidType.Location = new Point(424, 388);
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.Size = new Size(175, 21);
            this.CmbPaidType.TabIndex = 8;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(316, 244);
            this.label22.Name = "label22";
            this.label22.Size = new Size(104, 15);
            this.label22.TabIndex = 4;
            this.label22.Text = "Customer Party";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(390, 364);
            this.label14.Name = "label14";
            this.label14.Size = new Size(30, 15);
            this.label14.TabIndex = 12;
            this.label14.Text = "City";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(323, 281);
            this.label17.Name = "label17";
            this.label17.Size = new Size(97, 15);
            this.label17.TabIndex = 14;
            this.label17.Text = "Supplier Main";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(348, 393);
            this.label16.Name = "label16";
            this.label16.Size = new Size(72, 15);
            this.label16.TabIndex = 18;
            this.label16.Text = "Bill Status";
            // 
            // txtCity
            // 
            this.txtCity.Location = new Point(424, 361);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(279, 20);
            this.txtCity.TabIndex = 7;
            this.txtCity.KeyDown += new KeyEventHandler(this.txtCity_KeyDown);
            // 
            // rdOrderbyAccount
            // 
            this.rdOrderbyAccount.AutoSize = true;
            this.rdOrderbyAccount.Checked = true;
            this.rdOrderbyAccount.Location = new Point(355, 451);
            this.rdOrderbyAccount.Name = "rdOrderbyAccount";
            this.rdOrderbyAccount.Size = new Size(94, 17);
            this.rdOrderbyAccount.TabIndex = 183;
            this.rdOrderbyAccount.TabStop = true;
            this.rdOrderbyAccount.Text = "Order by name";
            this.rdOrderbyAccount.UseVisualStyleBackColor = true;
            this.rdOrderbyAccount.Visible = false;
            // 
            // rdOrderbyAmount
            // 
            this.rdOrderbyAmount.AutoSize = true;
            this.rdOrderbyAmount.Location = new Point(455, 451);
            this.rdOrderbyAmount.Name = "rdOrderbyAmount";
            this.rdOrderbyAmount.Size = new Size(103, 17);
            this.rdOrderbyAmount.TabIndex = 184;
            this.rdOrderbyAmount.TabStop = true;
            this.rdOrderbyAmount.Text = "Order by amount";
            this.rdOrderbyAmount.UseVisualStyleBackColor = true;
            this.rdOrderbyAmount.Visible = false;
            // 
            // frmagencyReportPrint
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmagencyReportPrint";
            this.Text = "frmagencyReportPrint";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmagencyReportPrint_Load);
            this.Activated += new EventHandler(this.frmagencyReportPrint_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmagencyReportPrint_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Writes a start and an end log entry and does nothing else. The list and period setup
        /// runs in frmagencyReportPrint_Activated instead.
        /// </summary>
        private void frmagencyReportPrint_Load(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Also reached with Esc, because Activated sets this button as the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Runs on every activation of the form. Theme, user rights, CancelButton and focus are
        /// reapplied each time, while the list and period setup runs only once per instance under
        /// FilterFlag.
        /// </summary>
        private void frmagencyReportPrint_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                // User rights are applied again on each activation, so any control state that
                // UserStatus sets is restored whenever the form regains focus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Esc now clicks btnCancel, which closes the form.
                base.CancelButton = this.btnCancel;

                // Skipped once FilterFlag is "T", so returning to the form keeps the user's
                // period, report choice and bill status.
                if (FilterFlag != "T")
                {
                    // The control is first seeded with the program-wide date range and then
                    // switched between modes. The state it ends in is month mode with the All
                    // month entry.
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";

                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";

                    // Called while FilterFlag is still "F", so any SelectedIndexChanged raised
                    // when fillcomboprint sets Text leaves visibility untouched. The lines that
                    // follow hide the bill status pair explicitly.
                    this.fillcomboprint();

                    // Item 0 is the All entry that the InvoiceFilter methods compare against to
                    // skip the BillType filter. Its text must stay identical to the literal used
                    // in those comparisons.
                    CmbPaidType.Items.Clear();
                    CmbPaidType.Items.Add("----All Bills----");
                    CmbPaidType.Items.Add("Paid Bills");
                    CmbPaidType.Items.Add("UnPaid Bills");
                    CmbPaidType.Items.Add("G.R.Bills");
                    // Selects the All entry by text, so a fresh form applies no bill status
                    // filter.
                    CmbPaidType.Text = CmbPaidType.Items[0].ToString();
                    CmbPaidType.Visible = false;
                    label16.Visible = false;
                    // Set last, so that an exception earlier in the block leaves the flag at "F"
                    // and the whole setup is retried on the next activation.
                    FilterFlag = "T";
                }

                // Runs on every activation, so focus returns to the period control each time the
                // form is reactivated.
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text is built from the form name, the method name, the exception
                // message and its source. Most catch blocks below repeat this format.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the list first so repeated calls do not duplicate items. The "-----------"
        /// entries only group the list, and btnPrint_Click ignores them. The default selection is
        /// the detail outstanding report, which btnPrint_Click routes to OutStandingPayment.
        /// </summary>
        public void fillcomboprint()
        {
            this.cmbPrintList.Items.Clear();
            this.cmbPrintList.Items.Add("Customer OutStanding - Only Amount");
            this.cmbPrintList.Items.Add("Customer OutStanding1 - Only Amount");
            this.cmbPrintList.Items.Add("Supplier OutStanding - Only Amount");
            this.cmbPrintList.Items.Add("Supplier OutStanding1 - Only Amount");
            this.cmbPrintList.Items.Add("CustomerList SupplierWise");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Incoming Payment");
            this.cmbPrintList.Items.Add("OutStandingPayment - Detail");
            this.cmbPrintList.Items.Add("OutStandingPayment_WithRef - Detail");
            this.cmbPrintList.Items.Add("OutStandingPayment");
            this.cmbPrintList.Items.Add("PaidBillPayment");
            this.cmbPrintList.Items.Add("OutStandingPayment Summary - Customer");
            this.cmbPrintList.Items.Add("OutStandingPayment Summary - Supplier");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Supp-DueList");
            this.cmbPrintList.Items.Add("Cust-dueList");
            this.cmbPrintList.Items.Add("Agent-dueList");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Sales Summary SupplierWise");
            this.cmbPrintList.Items.Add("Isues and Remarks");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Summary Registor - Supplier");
            this.cmbPrintList.Items.Add("Summary Registor - Customer");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Sales Aging - Supplier");
            this.cmbPrintList.Items.Add("Sales Aging - Customer");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Customer Analysis Reprot");
            this.cmbPrintList.Items.Add("Supplier Analysis Report");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor - Supplier");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor - Customer");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor All Charges");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor All Charges - Supplier");
            this.cmbPrintList.Items.Add("MonthWise Summary Registor All Charges - Customer");
            this.cmbPrintList.Items.Add("-----------");
            this.cmbPrintList.Items.Add("Monthly Sales Summary");
            // Selecting by Text needs an exact item match. With DropDownList style, a string that
            // matches no item selects nothing.
            this.cmbPrintList.Text = "OutStandingPayment - Detail";
        }

        /// <summary>
        /// ShowList handler for the customer party grid. It sets the popup position relative to
        /// gbWork, a 400 by 350 size, Program.MyCmp2 and the customer group number. It assigns
        /// MainPartyFlag "Y" with MainPartyId 0, which differs from what the account grids receive.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                // With gbWork at its designer location of (6, 34), the popup is placed at X 406
                // and Y 124.
                this.alstCustParty.X_Axis = gbWork.Location.X + 400;
                this.alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                this.alstCustParty.W_Width = 400;
                this.alstCustParty.H_Height = 350;
                this.alstCustParty.MainPartyFlag = "Y";
                this.alstCustParty.MainPartyId = 0;
                this.alstCustParty.objCmp = Program.MyCmp2;
                this.alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same settings as the customer party grid, placed 30 pixels lower and using the supplier
        /// group number.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                this.alstSupplierParty.X_Axis = gbWork.Location.X + 400;
                this.alstSupplierParty.Y_Axis = gbWork.Location.Y + 120;
                this.alstSupplierParty.W_Width = 400;
                this.alstSupplierParty.H_Height = 350;
                this.alstSupplierParty.MainPartyFlag = "Y";
                this.alstSupplierParty.MainPartyId = 0;
                this.alstSupplierParty.objCmp = Program.MyCmp2;
                this.alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// ShowList handler for the customer account grid. The party chosen when the list opens
        /// decides what this grid receives: a party SelId above 0 gives flag "S" and that id,
        /// anything else gives an empty flag and 0. Example: customer party 42 selected means
        /// MainPartyId 42. A party picked after the account list was opened has no effect until the
        /// list opens again.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // Placed 130 pixels to the right of the party grid's popup, at the same height.
                this.alstCustomer.X_Axis = gbWork.Location.X + 530;
                this.alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                this.alstCustomer.W_Width = 400;
                this.alstCustomer.H_Height = 350;
                if (this.alstCustParty.SelId > 0)
                {
                    this.alstCustomer.MainPartyFlag = "S";
                    this.alstCustomer.MainPartyId = this.alstCustParty.SelId;
                }
                else
                {
                    this.alstCustomer.MainPartyFlag = "";
                    this.alstCustomer.MainPartyId = 0;
                }
                this.alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Supplier account counterpart of alstCustomer_ShowList. The supplier party's SelId
        /// decides MainPartyFlag and MainPartyId in the same way.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                this.alstSupplier.X_Axis = gbWork.Location.X + 530;
                this.alstSupplier.Y_Axis = gbWork.Location.Y + 120;
                this.alstSupplier.W_Width = 400;
                this.alstSupplier.H_Height = 350;
                if (this.alstSupplierParty.SelId > 0)
                {
                    this.alstSupplier.MainPartyFlag = "S";
                    this.alstSupplier.MainPartyId = this.alstSupplierParty.SelId;
                }
                else
                {
                    this.alstSupplier.MainPartyFlag = "";
                    this.alstSupplier.MainPartyId = 0;
                }



                this.alstSupplier.objCmp = Program.MyCmp2;
                this.alstSupplier.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// ShowList handler for the agent grid: position, size, company object and agent group
        /// only. It sets no MainParty values and, unlike the other ShowList handlers, has no
        /// try/catch.
        /// </summary>
        private void alstAgent_ShowList()
        {
            this.alstAgent.X_Axis = gbWork.Location.X + 400;
            this.alstAgent.Y_Axis = gbWork.Location.Y + 90;
            this.alstAgent.W_Width = 400;
            this.alstAgent.H_Height = 350;
            this.alstAgent.objCmp = Program.MyCmp2;
            this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
        }

        /// <summary>
        /// Any key pressed in the city box opens the modal city picker, so the box is filled
        /// through the picker and not by typing. The picker shows keyword list 2, matching intKeyNo
        /// 2. The chosen item's Text replaces the box contents, and a Tab keystroke then moves
        /// focus to the next control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are Keys.A to Keys.Z, so only letter keys seed the picker's
                // search text. Example: pressing M gives InputText "M"; other keys open the picker
                // with no seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> _MyItems = new List<AmisysItem>();
                // Each keyword becomes one picker item made from its key value and group number,
                // kept in the order that FillList returns.
                for (int i = 0; i < lst.Count; i++)
                {
                    _MyItems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = _MyItems;
                frm.X_Axis = gbWork.Location.X + 220;
                frm.Y_Axis = gbWork.Location.Y - 10;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // SelItem is read before the dialog is disposed. Any exception from reading or
                // applying it goes to the catch below and leaves txtCity unchanged.
                oItem = frm.SelItem;
                frm.Dispose();
                txtCity.Text = oItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList, and the first matching branch wins.
        /// Several entries share one method, which then checks the text again to choose its .rpt
        /// file. A text that matches no branch and is not a separator falls through to
        /// Print_SummaryRegisterNew; that is how the six MonthWise entries are printed.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Print_CustDueList also handles the two "Summary Registor" entries, supplier one
            // included, and picks their report files from the text.
            if (this.cmbPrintList.Text == "Customer OutStanding - Only Amount" || this.cmbPrintList.Text == "Customer OutStanding1 - Only Amount" || this.cmbPrintList.Text == "Cust-dueList" || this.cmbPrintList.Text == "Summary Registor - Customer" || this.cmbPrintList.Text == "Summary Registor - Supplier")
            {
                this.Print_CustDueList();
            }
            else if (this.cmbPrintList.Text == "Supplier OutStanding - Only Amount" || this.cmbPrintList.Text == "Supplier OutStanding1 - Only Amount" || this.cmbPrintList.Text == "Supp-DueList")
            {
                this.Print_SuppDueList();
            }
            else if (this.cmbPrintList.Text == "Incoming Payment")
            {
                this.Incoming_Payment();
            }
            else if (this.cmbPrintList.Text == "Sales Summary")
            {
                this.Print_SalesSummary();
            }
            else if (this.cmbPrintList.Text == "Agent-dueList")
            {
                this.Print_AgentDueList();
            }
            else if (this.cmbPrintList.Text == "CustomerList SupplierWise")
            {
                this.Print_CustomerListSuppWise();
            }
            else if (this.cmbPrintList.Text == "OutStandingPayment - Detail" || this.cmbPrintList.Text == "OutStandingPayment" || this.cmbPrintList.Text == "PaidBillPayment" || this.cmbPrintList.Text == "OutStandingPayment Summary - Customer" || this.cmbPrintList.Text == "OutStandingPayment Summary - Supplier" || this.cmbPrintList.Text == "Sales Aging - Supplier" || this.cmbPrintList.Text == "Sales Aging - Customer" || this.cmbPrintList.Text == "OutStandingPayment_WithRef - Detail" || this.cmbPrintList.Text == "Customer Analysis Reprot" || this.cmbPrintList.Text == "Supplier Analysis Report")
            {
                this.OutStandingPayment();
            }
            else if (this.cmbPrintList.Text == "Sales Summary PartyWise")
            {
                this.Print_SalesSummaryNew();
            }
            else if (this.cmbPrintList.Text == "Sales Summary SupplierWise")
            {
                this.Print_SalesSummaryNew_Supp();
            }
            else if (this.cmbPrintList.Text == "Isues and Remarks")
            {
                this.Print_SalesSummaryNew_Cust();
            }
            else if(this.cmbPrintList.Text == "Monthly Sales Summary")
            {
                this.MonthlySummary();
            }
            else
            {
                // A separator does nothing. Every other unmatched text runs the summary register
                // method, which works out the specific register variant from the same text.
                if (this.cmbPrintList.Text == "-----------")
                {
                    return;
                }
                this.Print_SummaryRegisterNew();
            }
        }

        /// <summary>
        /// Opens SummaryRegister.Rpt with a header spanning the financial year formed from
        /// Program.Year1 and Program.Year2. None of the filter controls are read.
        /// </summary>
        public void Print_SummaryRegister()
        {
            string HeaderVisible = "Y";
            rptViewer oView = new rptViewer();
            oView.ReportName = "SummaryRegister.Rpt";
            oView.ReportPath = Program.oGlobal.RptPath;
            oView.DirectPrint = "F";
            List<AmisysItem> _PList = new List<AmisysItem>();
            string header = "SUMMERY REGISTOR   FROM  :  01/04/" + Program.Year1 + "  TO  31/03/" + Program.Year2;
            _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            _PList.Add(new AmisysItem("Header", 0, header, 0));
            _PList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
            oView.ParameterList = _PList;
            oView.Show();
        }

        /// <summary>
        /// Calls Delete_rpt_invoice(0), then the insert with both party ids 0, empty id strings,
        /// type code "IS", the amPeriod range and the agent's SelId. It then opens
        /// AgentDueListNew.rpt with MacId in item[0]. The insert count is not checked, so an empty
        /// result still opens the viewer.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string strCustIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;
                string strSuppIds = "";
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long tmpagentid = 0;
                if (alstAgent.SelId > 0)
                {
                    tmpagentid = alstAgent.SelId;
                }
                int i = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_CustPartyId, _SuppPartyId, strCustIds, "IS", amPeriod.FromDate, amPeriod.ToDate,strSuppIds, alstAgent.SelId);

                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "AgentDueListNew.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Party grids are checked before account grids, and a SelId counts only when its SelText
        /// is not empty. Example: customer party 10 and customer account 25 both selected gives
        /// _CustPartyId 10. The insert uses type code "IC" with the customer id first and the
        /// supplier id second, then opens CustomerDueListNew.rpt without checking the count.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strCustIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;
                string strSuppIds = "";
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplierParty.SelId;
                }
                else if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplier.SelId;
                }
                if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                {
                    _CustPartyId = this.alstCustParty.SelId;
                }
                else if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    _CustPartyId = this.alstCustomer.SelId;
                }
                int i = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_CustPartyId, _SuppPartyId, strCustIds, "IC", this.amPeriod.FromDate, this.amPeriod.ToDate, strSuppIds, this.alstAgent.SelId);
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "CustomerDueListNew.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();


            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resolves ids with the same party-first precedence as btnDueList_Click. It calls the
        /// insert with type code "IS", _SuppPartyId in the first party argument and _CustPartyId in
        /// the second, then opens SuppDueListNew.rpt.
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strCustIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;
                string strSuppIds = "";
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplierParty.SelId;
                }
                else if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplier.SelId;
                }
                if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                {
                    _CustPartyId = this.alstCustParty.SelId;
                }
                else if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    _CustPartyId = this.alstCustomer.SelId;
                }
                int i = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_SuppPartyId, _CustPartyId, strCustIds, "IS", this.amPeriod.FromDate, this.amPeriod.ToDate, strSuppIds, this.alstAgent.SelId);
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "SuppDueListNew.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Party-first id resolution, then the insert overload without the supplier id string,
        /// using type code "IC". A count of 0 stops with "No Record Found." before any viewer is
        /// created.
        /// </summary>
        public void Print_CustomerOutStandingOnlyAmount()
        {
            try
            {
                string strCustIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplierParty.SelId;
                }
                else if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplier.SelId;
                }
                if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                {
                    _CustPartyId = this.alstCustParty.SelId;
                }
                else if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    _CustPartyId = this.alstCustomer.SelId;
                }
                // The return value is treated as the number of rows inserted. Only 0 is handled
                // specially.
                int i = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_CustPartyId, _SuppPartyId, strCustIds, "IC", this.amPeriod.FromDate, this.amPeriod.ToDate, this.alstAgent.SelId);
                if (i == 0)
                {
                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "CustomerDueListNew_OnlyAmount.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Supplier counterpart of Print_CustomerOutStandingOnlyAmount. It passes the supplier id
        /// first with type code "IS" and opens SupplierDueListNew_OnlyAmount.rpt when rows exist.
        /// </summary>
        public void Print_SupplierOutStandingOnlyAmount()
        {
            try
            {
                string strCustIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplierParty.SelId;
                }
                else if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplier.SelId;
                }
                if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                {
                    _CustPartyId = this.alstCustParty.SelId;
                }
                else if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    _CustPartyId = this.alstCustomer.SelId;
                }
                int i = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_SuppPartyId, _CustPartyId, strCustIds, "IS", this.amPeriod.FromDate, this.amPeriod.ToDate, this.alstAgent.SelId);
                if (i == 0)
                {
                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "SupplierDueListNew_OnlyAmount.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Passes parameters straight to DailyIncome1.rpt and stages no rows. For each side the
        /// account grid wins over the party grid, a party is expanded to an id string by
        /// GetStrId_ByPartyWise, and "0" is sent when nothing is selected. Example: no supplier
        /// account but supplier party 8 gives SuppIds equal to whatever GetStrId_ByPartyWise
        /// returns for "8".
        /// </summary>
        public void Incoming_Payment()
        {
            try
            {
                string strCustId = "0";
                string strSuppId = "0";
                if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    strSuppId = this.alstSupplier.SelId.ToString();;
                }
                else
                {
                    if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                    {
                        strSuppId = Program.ObjAccountDL.GetStrId_ByPartyWise(this.alstSupplierParty.SelId.ToString());
                    }
                }
                if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    strCustId = this.alstCustomer.SelId.ToString();
                }
                else
                {
                    if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                    {
                        strCustId = Program.ObjAccountDL.GetStrId_ByPartyWise(this.alstCustParty.SelId.ToString());
                    }
                }

                // Dates go to the report as yyyy-MM-dd strings.
                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");

                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    // Substring(5) keeps Program.CurrentYear from index 5 onwards. A string
                    // shorter than five characters throws, and the catch reports it.
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }

                string HeaderVisible = "Y";
                // Checking rbtnWithoutAdd sends HeaderVisible "N"; the default rbtnWithAdd sends
                // "Y".
                if (!(this.rbtnWithAdd.Checked))
                {
                    HeaderVisible = "N";
                }
                string str15 = "";
                str15 = "DailyIncome1.rpt";


                rptViewer oView = new rptViewer();
                List<AmisysItem> _PList = new List<AmisysItem>();
                oView.ReportName = str15;
                oView.ReportPath = Program.oGlobal.RptPath;
                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                // The agent's SelId is sent unchanged, so no agent gives "0".
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("CustIds", 0, strCustId, 0));
                _PList.Add(new AmisysItem("SuppIds", 0, strSuppId, 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills an InvoiceFilter for the sales summary insert. Within each customer or supplier
        /// pair the later block wins. The customer account block runs second and clears PartyId, so
        /// the account beats the party. The supplier party block runs second and clears SuppId, so
        /// the party beats the account. Example: customer party 3 and account 9 gives PartyId 0 and
        /// CustId 9.
        /// </summary>
        public void Print_SalesSummary()
        {
            try
            {
                InvoiceFilter _Filter = new InvoiceFilter();
                // Clears staged rows before the filter is built, so the clear happens even if
                // filter building later throws.
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // CityFlag comes from the company INI file, section InvoiceAgencyList, key
                // CityFlag, with "S" when the key is absent.
                _Filter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                if ((alstCustParty.SelId != 0) && (alstCustParty.SelText != ""))
                {
                    _Filter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    _Filter.PartyName = alstCustParty.SelText.ToString();
                    _Filter.CustId = 0;
                }
                else
                {
                    _Filter.PartyId = 0;
                    _Filter.PartyName = "";

                }

                if ((alstCustomer.SelId != 0) && (alstCustomer.SelText != ""))
                {
                    _Filter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                    _Filter.CustName = alstCustomer.SelText.ToString();
                    _Filter.PartyId = 0;
                }
                else
                {
                    _Filter.CustId = 0;
                    _Filter.CustName = "";
                }
                if ((alstSupplier.SelId != 0) && (alstSupplier.SelText != ""))
                {
                    _Filter.SuppId = Convert.ToInt64(alstSupplier.SelId.ToString());
                    _Filter.SuppName = alstSupplier.SelText.ToString();
                    _Filter.SuppPartyId = 0;
                }
                else
                {
                    _Filter.SuppId = 0;
                    _Filter.SuppName = "";
                }
                if ((alstSupplierParty.SelId != 0) && (alstSupplierParty.SelText != ""))
                {
                    _Filter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    _Filter.SuppPartyName = alstSupplierParty.SelText.ToString();
                    _Filter.SuppId = 0;
                }
                else
                {
                    _Filter.SuppPartyId = 0;
                    _Filter.SuppPartyName = "";
                }

                // Without an agent, AgentIds is the string "0" and AgentName is empty.
                if ((alstAgent.SelId != 0) && (alstAgent.SelText != ""))
                {
                    _Filter.AgentIds = alstAgent.SelId.ToString();
                    _Filter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    _Filter.AgentIds = "0";
                    _Filter.AgentName = "";
                }
                
                DateTime _dtF = amPeriod.FromDate;
                DateTime _dtT = amPeriod.ToDate;

                _Filter.FromDate = _dtF;
                _Filter.ToDate = _dtT;

                // Both ends of the range are fixed constants here, unlike the parameter-based
                // methods, which derive the end from CurrentYear.
                if (chkshowLastyer.Checked)
                {
                    _Filter.FromDate = Convert.ToDateTime("2015-04-01");
                    _Filter.ToDate = Convert.ToDateTime("2017-03-31");
                }

                _Filter.Suffix = "SR";
                // With the All entry, BillType is left unassigned and keeps InvoiceFilter's
                // default.
                if (CmbPaidType.Text != "----All Bills----")
                {
                    _Filter.BillType = CmbPaidType.Text;
                }
                // City is passed unquoted in this method.
                _Filter.City = txtCity.Text.ToString();

                // "EntryDate" and "IS" are passed as given to the insert. A return of 0 stops
                // before the viewer.
                int iret = Program.ObjInvoiceDL.InsertInTo_RptInvoice_RptSalesSummary(_Filter, "EntryDate", "IS");

                if (iret == 0)
                {

                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                // The report file depends on the list text: only "Sales Summary PartyWise" picks
                // SalesPartySummary.rpt.
                if (this.cmbPrintList.Text == "Sales Summary PartyWise")
                {
                    oView.ReportName = "SalesPartySummary.rpt";
                }
                else
                {
                    oView.ReportName = "SalesSummary.rpt";
                }
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same filter assembly, precedence and date handling as Print_SalesSummary. Only the
        /// insert method differs, InsertInTo_RptInvoice_RptSalesSummary_New.
        /// </summary>
        public void Print_SalesSummaryNew()
        {
            try
            {
                InvoiceFilter _Filter = new InvoiceFilter();
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                _Filter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                if ((alstCustParty.SelId != 0) && (alstCustParty.SelText != ""))
                {
                    _Filter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    _Filter.PartyName = alstCustParty.SelText.ToString();
                    _Filter.CustId = 0;
                }
                else
                {
                    _Filter.PartyId = 0;
                    _Filter.PartyName = "";

                }

                if ((alstCustomer.SelId != 0) && (alstCustomer.SelText != ""))
                {
                    _Filter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                    _Filter.CustName = alstCustomer.SelText.ToString();
                    _Filter.PartyId = 0;
                }
                else
                {
                    _Filter.CustId = 0;
                    _Filter.CustName = "";
                }
                if ((alstSupplier.SelId != 0) && (alstSupplier.SelText != ""))
                {
                    _Filter.SuppId = Convert.ToInt64(alstSupplier.SelId.ToString());
                    _Filter.SuppName = alstSupplier.SelText.ToString();
                    _Filter.SuppPartyId = 0;
                }
                else
                {
                    _Filter.SuppId = 0;
                    _Filter.SuppName = "";
                }
                if ((alstSupplierParty.SelId != 0) && (alstSupplierParty.SelText != ""))
                {
                    _Filter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    _Filter.SuppPartyName = alstSupplierParty.SelText.ToString();
                    _Filter.SuppId = 0;
                }
                else
                {
                    _Filter.SuppPartyId = 0;
                    _Filter.SuppPartyName = "";
                }

                if (alstAgent.SelId != 0 && (alstAgent.SelText != ""))
                {
                    _Filter.AgentIds = alstAgent.SelId.ToString();
                    _Filter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    _Filter.AgentIds = "0";
                    _Filter.AgentName = "";
                }
                DateTime _dtF = amPeriod.FromDate;
                DateTime _dtT = amPeriod.ToDate;

                _Filter.FromDate = _dtF;
                _Filter.ToDate = _dtT;

                if (chkshowLastyer.Checked)
                {
                    _Filter.FromDate = Convert.ToDateTime("2015-04-01");
                    _Filter.ToDate = Convert.ToDateTime("2017-03-31");
                }

                _Filter.Suffix = "SR";
                if (CmbPaidType.Text != "----All Bills----")
                {
                    _Filter.BillType = CmbPaidType.Text;
                }
                _Filter.City = txtCity.Text.ToString();


                // City goes to this insert unquoted, while the other _New methods quote it first.
                int iret = Program.ObjInvoiceDL.InsertInTo_RptInvoice_RptSalesSummary_New(_Filter, "EntryDate", "IS");

                if (iret == 0)
                {

                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                if (this.cmbPrintList.Text == "Sales Summary PartyWise")
                {
                    oView.ReportName = "SalesPartySummary.rpt";
                }
                else
                {
                    oView.ReportName = "SalesSummary.rpt";
                }
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sends the SelId of all five grids to CustomerListSuppWise1.rpt as separate parameters,
        /// with no party expansion. City is sent unquoted.
        /// </summary>
        public void Print_CustomerListSuppWise()
        {
            try
            {
                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");

                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }
                string HeaderVisible = "Y";
                if (!(this.rbtnWithAdd.Checked))
                {
                    HeaderVisible = "N";
                }
                string str15 = "";
                str15 = "CustomerListSuppWise1.rpt";


                rptViewer oView = new rptViewer();
                List<AmisysItem> _PList = new List<AmisysItem>();
                oView.ReportName = str15;
                oView.ReportPath = Program.oGlobal.RptPath;
                // Any grid whose SelText is empty has its SelId reset to 0, so a grid with an id
                // but no text reports 0. These lines change the controls themselves, not local
                // copies, and the reset is still in place for later prints.
                if (this.alstSupplierParty.SelText == "")
                {
                    this.alstSupplierParty.SelId = 0;
                }
                if (this.alstCustParty.SelText == "")
                {
                    this.alstCustParty.SelId = 0;
                }
                if (this.alstCustomer.SelText == "")
                {
                    this.alstCustomer.SelId = 0;
                }
                if (this.alstSupplier.SelText == "")
                {
                    this.alstSupplier.SelId = 0;
                }
                if (this.alstAgent.SelText == "")
                {
                    this.alstAgent.SelId = 0;
                }
                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                _PList.Add(new AmisysItem("SpartyId", 0, this.alstSupplierParty.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("CPartyId", 0, this.alstCustParty.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("CustId", 0, this.alstCustomer.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("SuppId", 0, this.alstSupplier.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("City", 0, this.txtCity.Text.ToString(), 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Serves ten list entries. It starts with the detail outstanding report file and swaps it
        /// by exact text, then sends dates, header choice, raw grid ids, city, a year filter, the
        /// company name and an optional ORDER BY fragment. Its catch shows the message without
        /// writing the exception log.
        /// </summary>
        public void OutStandingPayment()
        {
            try
            {

                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");
                string strOrderBy = "";
                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }
                string HeaderVisible = "Y";
                if (!(this.rbtnWithAdd.Checked))
                {
                    HeaderVisible = "N";
                }
                string str15 = "";
                str15 = "OutStandingPayment1.rpt";
                if (this.cmbPrintList.Text == "OutStandingPayment")
                {
                    str15 = "OutStandingPaymentSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "PaidBillPayment")
                {
                    str15 = "PaidBillPayment1.rpt";
                }
                else if (this.cmbPrintList.Text == "Sales Aging - Supplier")
                {
                    str15 = "rptSalesAging_Supplier.rpt";
                }
                else if (this.cmbPrintList.Text == "Sales Aging - Customer")
                {
                    str15 = "rptSalesAging_Customer.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStandingPayment Summary - Customer")
                {
                    str15 = "OutStandingPayment1Summary_Customer.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStandingPayment Summary - Supplier")
                {
                    str15 = "OutStandingPayment1Summary_Supplier.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStandingPayment_WithRef - Detail")
                {
                    str15 = "OutStandingPayment1_withRef.rpt";
                }
                else if (this.cmbPrintList.Text == "Customer Analysis Reprot")
                {
                    str15 = "rptCustomerAnalysisReprot.rpt";
                    // strOrderBy is an SQL ORDER BY fragment sent as the "orderby" parameter, and
                    // it stays empty for the other eight reports. rdOrderbyAccount starts checked,
                    // so name order applies unless amount is selected.
                    if (this.rdOrderbyAccount.Checked)
                    {
                        strOrderBy = "  order by AM.AM_accName";
                    }
                    else
                    {
                        strOrderBy = "  order by IM.IM_billAmt";
                    }
                }
                else if (this.cmbPrintList.Text == "Supplier Analysis Report")
                {
                    str15 = "rptSupplierAnalysisReprot.rpt";
                    if (this.rdOrderbyAccount.Checked)
                    {
                        strOrderBy = "  order by AM.AM_accName";
                    }
                    else
                    {
                        strOrderBy = "  order by IM.IM_billAmt";
                    }
                }
                rptViewer oView = new rptViewer();
                List<AmisysItem> _PList = new List<AmisysItem>();
                oView.ReportName = str15;
                oView.ReportPath = Program.oGlobal.RptPath;
                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                if (this.alstSupplierParty.SelText == "")
                {
                    this.alstSupplierParty.SelId = 0;
                }
                if (this.alstCustParty.SelText == "")
                {
                    this.alstCustParty.SelId = 0;
                }
                if (this.alstCustomer.SelText == "")
                {
                    this.alstCustomer.SelId = 0;
                }
                if (this.alstSupplier.SelText == "")
                {
                    this.alstSupplier.SelId = 0;
                }
                if (this.alstAgent.SelText == "")
                {
                    this.alstAgent.SelId = 0;
                }

                // Three quoted, comma-separated year labels: the current Year1-Year2 pair and the
                // two before it. Example: Year1 Y and Year2 Y+1 give 'Y-Y+1','Y-1-Y','Y-2-Y-1',
                // with each value written out as a number.
                string YearFilter = "";
                YearFilter = "'" + Program.Year1 + "-" + Program.Year2 + "'";
                YearFilter = YearFilter + ",'" + (Program.Year1 - 1).ToString() + "-" + (Program.Year2 - 1).ToString() + "'";
                YearFilter = YearFilter + ",'" + (Program.Year1 - 2).ToString() + "-" + (Program.Year2 - 2).ToString() + "'";

                // These SelIds have already been through the reset above, so a grid with no text
                // sends 0.
                _PList.Add(new AmisysItem("SpartyId", 0, this.alstSupplierParty.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("CPartyId", 0, this.alstCustParty.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("CustId", 0, this.alstCustomer.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("SuppId", 0, this.alstSupplier.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("City", 0, this.txtCity.Text.ToString(), 0));
                _PList.Add(new AmisysItem("YearFilter", 0, YearFilter, 0));
                // The company name from Program.oGlobal.CmpName becomes the report footer.
                _PList.Add(new AmisysItem("Footer", 0, Program.oGlobal.CmpName, 0));
                _PList.Add(new AmisysItem("orderby", 0, strOrderBy, 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
            }
        }

        /// <summary>
        /// Staged-row version of the outstanding summary. For each side the account grid wins.
        /// Otherwise the party's accounts from ReadAccountDetailByPartyId are joined into a comma
        /// list, and an empty list falls back to the party id itself. The insert gets the two id
        /// strings, a header flag char, the amPeriod range and the agent SelId. A count of 0 shows
        /// "No OutStanding Found" and stops.
        /// </summary>
        public void OutStandingPaymentNew()
        {
            try
            {
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strAccoutcustIds = "";
                string strAccoutsuppIds = "";
                long _CustPartyId = 0;
                long _SuppPartyId = 0;

                List<Account> lstValue = new List<Account>();

                if ((this.alstCustomer.SelId > 0) && (this.alstCustomer.SelText != ""))
                {
                    strAccoutcustIds = this.alstCustomer.SelId.ToString();
                }
                else if ((this.alstCustParty.SelId > 0) && (this.alstCustParty.SelText != ""))
                {
                    _CustPartyId = this.alstCustParty.SelId;
                    lstValue = Program.ObjAccountDL.ReadAccountDetailByPartyId(_CustPartyId.ToString());
                    int iCouunt = 0;
                    for (int i = 0; i < lstValue.Count; i++)
                    {
                        // Example: accounts 5 and 7 build "5,7," and the trim below removes the
                        // trailing comma to give "5,7".
                        strAccoutcustIds = strAccoutcustIds + ((baseAccount)lstValue[i]).AccDetails.AccID__AD_AccId + ",";
                        iCouunt = iCouunt + 1;
                    }
                    if (iCouunt > 0)
                    {
                        strAccoutcustIds = strAccoutcustIds.Substring(0, strAccoutcustIds.Length - 1);
                    }
                    else
                    {
                        strAccoutcustIds = _CustPartyId.ToString();
                    }
                }

                if ((this.alstSupplier.SelId > 0) && (this.alstSupplier.SelText != ""))
                {
                    strAccoutsuppIds = this.alstSupplier.SelId.ToString(); ;
                }
                else if ((this.alstSupplierParty.SelId > 0) && (this.alstSupplierParty.SelText != ""))
                {
                    _SuppPartyId = this.alstSupplierParty.SelId;
                    // The list is cleared again, so supplier ids never include the customer
                    // accounts read above.
                    lstValue.Clear();
                    lstValue = Program.ObjAccountDL.ReadAccountDetailByPartyId(_SuppPartyId.ToString());
                    int iCount = 0;
                    for (int i = 0; i < lstValue.Count; i++)
                    {
                        strAccoutsuppIds = strAccoutsuppIds + ((baseAccount)lstValue[i]).AccDetails.AccID__AD_AccId + ",";
                        iCount = iCount + 1;
                    }
                    if (iCount > 0)
                    {
                        strAccoutsuppIds = strAccoutsuppIds.Substring(0, strAccoutsuppIds.Length - 1);
                    }
                    else
                    {
                        strAccoutsuppIds = _SuppPartyId.ToString();
                    }
                }

                // A char here, where the parameter-based methods use the strings "Y" and "N".
                char HeaderVisible = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    HeaderVisible = 'Y';
                }
                else
                {
                    HeaderVisible = 'N';
                }
                int i1 = Program.ObjInvoiceDL.Insert_OutStandingPayment_In_RptInvoiceNew(strAccoutcustIds, strAccoutsuppIds, HeaderVisible, this.amPeriod.FromDate, this.amPeriod.ToDate , this.alstAgent.SelId);
                if (i1 == 0)
                {
                    MessageBox.Show("No OutStanding Found ");
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "OutStandingPaymentSummary.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs for the six MonthWise entries. The account grid wins, a party is expanded with
        /// GetStrId_ByPartyWise, and an empty string means no filter. Four supplier- or
        /// customer-specific variants require that side to be chosen and set Flag. The insert's
        /// count gates the viewer, and the report file is chosen by the list text.
        /// </summary>
        public void Print_SummaryRegisterNew()
        {
            try
            {

                InvoiceFilter _Filter = new InvoiceFilter();
                // Staged rows are cleared before validation, so the warning returns below still
                // leave them cleared.
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                _Filter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                DateTime _dtF = amPeriod.FromDate;
                DateTime _dtT = amPeriod.ToDate;

                _Filter.FromDate = _dtF;
                _Filter.ToDate = _dtT;

                // With the checkbox on, both range ends are fixed constants, replacing the
                // amPeriod values assigned just above.
                if (chkshowLastyer.Checked)
                {
                    _Filter.FromDate = Convert.ToDateTime("2015-04-01");
                    _Filter.ToDate = Convert.ToDateTime("2017-03-31");
                }

                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    _Filter.CustIds = alstCustomer.SelId.ToString(); ;
                }
                else if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                {
                    _Filter.CustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                }
                else
                {
                    _Filter.CustIds = "";
                }

                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    _Filter.SuppIds = alstSupplier.SelId.ToString();
                }
                else if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                {
                    _Filter.SuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                }
                else
                {
                    _Filter.SuppIds = "";
                }
                _Filter.Flag = "";

                // Example: "MonthWise Summary Registor - Supplier" with no supplier account or
                // party shows the warning and prints nothing. With a selection, Flag becomes
                // "Supplier".
                if (this.cmbPrintList.Text == "MonthWise Summary Registor - Supplier")
                {
                    if (_Filter.SuppIds == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _Filter.Flag = "Supplier";
                }

                if (this.cmbPrintList.Text == "MonthWise Summary Registor - Customer")
                {
                    if (_Filter.CustIds == "")
                    {
                        MessageBox.Show("Please Select Customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _Filter.Flag = "Customer";
                }

                // The All Charges variants use the same checks and Flag values as the plain ones
                // and differ only in their report file.
                if (this.cmbPrintList.Text == "MonthWise Summary Registor All Charges - Customer")
                {
                    if (_Filter.CustIds == "")
                    {
                        MessageBox.Show("Please Select Customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _Filter.Flag = "Customer";
                }

                if (this.cmbPrintList.Text == "MonthWise Summary Registor All Charges - Supplier")
                {
                    if (_Filter.SuppIds == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _Filter.Flag = "Supplier";
                }
                 

                _Filter.Suffix = "SR";
                if (CmbPaidType.Text != "----All Bills----")
                {
                    _Filter.BillType = CmbPaidType.Text;
                }
                _Filter.City = txtCity.Text.ToString();

                // From here City is either a ready SQL literal or an empty string, as produced by
                // QuoteSqlText.
                _Filter.City = QuoteSqlText(_Filter.City);
                // Sent as the raw SelId, so no agent gives "0".
                _Filter.AgentIds = alstAgent.SelId.ToString();
                int iret = Program.ObjInvoiceDL.InsertInTo_RptInvoice_RptSummaryRegister_New(_Filter,"EntryDate","IS");

                if (iret == 0)
                {
                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();

                // The plain "MonthWise Summary Registor" entry and any other text reaching this
                // method get SummaryRegister.rpt.
                if (this.cmbPrintList.Text == "MonthWise Summary Registor - Supplier")
                {
                    oView.ReportName = "SummaryRegisterSuppWise.rpt";
                }
                else if (this.cmbPrintList.Text == "MonthWise Summary Registor - Customer")
                {
                    oView.ReportName = "SummaryRegisterCustWise.rpt";
                }
                else if (this.cmbPrintList.Text == "MonthWise Summary Registor All Charges")
                {
                    oView.ReportName = "SummaryRegisterDetail.rpt";
                }
                else if (this.cmbPrintList.Text == "MonthWise Summary Registor All Charges - Supplier")
                {
                    oView.ReportName = "SummaryRegisterSuppWiseDetail.rpt";
                }
                else if (this.cmbPrintList.Text == "MonthWise Summary Registor All Charges - Customer")
                {
                    oView.ReportName = "SummaryRegisterCustWiseDetail.rpt";
                }
                else
                {
                    oView.ReportName = "SummaryRegister.rpt";
                }
                
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        // An empty city stays empty: the reads filter on a city only when one is given.
        private static string QuoteSqlText(string value)
        {
            // Backslashes are doubled before quotes, so escapes added for quotes are not escaped
            // again. Example: O'Brien becomes 'O''Brien' and a\b becomes 'a\\b', each wrapped in
            // single quotes.
            return string.IsNullOrEmpty(value) ? "" : "'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Copies the party choice into the customer account grid. Until that grid is changed, both
        /// grids hold the same SelId and SelText, so methods that check alstCustomer first will use
        /// the party's id directly as an account id.
        /// </summary>
        private void alstCustParty_SelIndexChanged()
        {
            this.alstCustomer.SelId = this.alstCustParty.SelId;
            this.alstCustomer.SelText = this.alstCustParty.SelText;
        }

        /// <summary>
        /// Supplier counterpart: the supplier party choice is copied into alstSupplier.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            this.alstSupplier.SelId = this.alstSupplierParty.SelId;
            this.alstSupplier.SelText = this.alstSupplierParty.SelText;
        }

        /// <summary>
        /// Supplier-wise sales summary for the "Sales Summary SupplierWise" entry. The account grid
        /// wins over the party, and a party is expanded by GetStrId_ByPartyWise. Without any
        /// supplier it shows "Select Supplier First", focuses the supplier party grid and returns,
        /// after staged rows were already cleared. City is quoted, and the report file is
        /// SalesSuppPartySummary.rpt.
        /// </summary>
        public void Print_SalesSummaryNew_Supp()
        {
            try
            {
                InvoiceFilter _Filter = new InvoiceFilter();
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Both id strings start empty, so the Length check below works when nothing is
                // selected.
                _Filter.SuppIds = "";
                _Filter.CustIds = "";

                _Filter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    _Filter.SuppIds = alstSupplier.SelId.ToString();
                }
                else
                {
                    if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                    {
                        _Filter.SuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                    }
                }
                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    _Filter.CustIds = alstCustomer.SelId.ToString(); ;
                }
                else
                {
                    if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                    {
                        _Filter.CustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                    }
                }
                // Only a supplier is required; leaving the customer out means no customer filter.
                if (_Filter.SuppIds.Length == 0)
                {
                    MessageBox.Show("Select Supplier First");
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstAgent.SelId != 0 && (alstAgent.SelText != ""))
                {
                    _Filter.AgentIds = alstAgent.SelId.ToString();
                    _Filter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    _Filter.AgentIds = "0";
                    _Filter.AgentName = "";
                }
                DateTime _dtF = amPeriod.FromDate;
                DateTime _dtT = amPeriod.ToDate;

                _Filter.FromDate = _dtF;
                _Filter.ToDate = _dtT;

                // Both range ends become fixed constants when the checkbox is on.
                if (chkshowLastyer.Checked)
                {
                    _Filter.FromDate = Convert.ToDateTime("2015-04-01");
                    _Filter.ToDate = Convert.ToDateTime("2017-03-31");
                }

                _Filter.Suffix = "SR";
                if (CmbPaidType.Text != "----All Bills----")
                {
                    _Filter.BillType = CmbPaidType.Text;
                }
                _Filter.City = txtCity.Text.ToString();
                _Filter.City = QuoteSqlText(_Filter.City);

                
                int iret = Program.ObjInvoiceDL.InsertInTo_RptInvoice_RptSalesSuppSummary_New(_Filter, "EntryDate", "IS");

                if (iret == 0)
                {

                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                    oView.ReportName = "SalesSuppPartySummary.rpt";                
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Handles the "Isues and Remarks" entry. It mirrors Print_SalesSummaryNew_Supp but
        /// requires a customer, focusing alstCustParty when none is chosen. It calls the customer
        /// summary insert and opens SalesCustPartySummary.rpt.
        /// </summary>
        public void Print_SalesSummaryNew_Cust()
        {
            try
            {
                InvoiceFilter _Filter = new InvoiceFilter();
                int delrptinv = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                _Filter.SuppIds = "";
                _Filter.CustIds = "";

                _Filter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    _Filter.SuppIds = alstSupplier.SelId.ToString();
                }
                else
                {
                    if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                    {
                        _Filter.SuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                    }
                }
                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    _Filter.CustIds = alstCustomer.SelId.ToString(); ;
                }
                else
                {
                    if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                    {
                        _Filter.CustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                    }
                }
                // Only a customer is required here; the supplier may be left empty.
                if (_Filter.CustIds.Length == 0)
                {
                    MessageBox.Show("Select Customer First");
                    alstCustParty.Focus();
                    return;
                }
                if (alstAgent.SelId != 0 && (alstAgent.SelText != ""))
                {
                    _Filter.AgentIds = alstAgent.SelId.ToString();
                    _Filter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    _Filter.AgentIds = "0";
                    _Filter.AgentName = "";
                }
                DateTime _dtF = amPeriod.FromDate;
                DateTime _dtT = amPeriod.ToDate;

                _Filter.FromDate = _dtF;
                _Filter.ToDate = _dtT;

                if (chkshowLastyer.Checked)
                {
                    _Filter.FromDate = Convert.ToDateTime("2015-04-01");
                    _Filter.ToDate = Convert.ToDateTime("2017-03-31");
                }

                _Filter.Suffix = "SR";
                if (CmbPaidType.Text != "----All Bills----")
                {
                    _Filter.BillType = CmbPaidType.Text;
                }
                _Filter.City = txtCity.Text.ToString();
                _Filter.City = QuoteSqlText(_Filter.City);
                int iret = Program.ObjInvoiceDL.InsertInTo_RptInvoice_RptSalesCustSummary_New(_Filter, "EntryDate", "IS");

                if (iret == 0)
                {

                    MessageBox.Show("No Record Found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer oView = new rptViewerCustomer();
                oView.ReportName = "SalesCustPartySummary.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based supplier outstanding report. The account grid wins, a party is expanded
        /// with GetStrId_ByPartyWise, and "0" is sent when nothing is selected. The two only-amount
        /// entries get their own files, and "Supp-DueList" gets SupplierOutStandingList1.rpt. City
        /// is sent through QuoteSqlText.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                // These defaults are "0", where the InvoiceFilter methods use empty strings; the
                // receiving reports see "0" for no selection.
                string strCustIds = "0";
                string strSuppIds = "0";

                // Customer
                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    strCustIds = alstCustomer.SelId.ToString(); ;
                }
                else if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                {
                    strCustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                }

                // Supplier
                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    strSuppIds = alstSupplier.SelId.ToString();
                }
                else if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                {
                    strSuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                }

                string HeaderVisible = "Y";
                HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer oView = new rptViewer();
                if (this.cmbPrintList.Text == "Supplier OutStanding - Only Amount")
                {
                    oView.ReportName = "SupplierDueListNew_OnlyAmount1.rpt";
                }
                else if (this.cmbPrintList.Text == "Supplier OutStanding1 - Only Amount")
                {
                    oView.ReportName = "SupplierDueListNew_OnlyAmount3.rpt";
                }
                else
                {
                    oView.ReportName = "SupplierOutStandingList1.rpt";
                }
                string _FinYear = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";
                List<AmisysItem> _PList = new List<AmisysItem>();

                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");

                // Same checkbox rule as Incoming_Payment: a fixed start date and an end built from
                // Program.CurrentYear.
                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }

                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                _PList.Add(new AmisysItem("CustIds", 0, strCustIds, 0));
                _PList.Add(new AmisysItem("SuppIds", 0, strSuppIds, 0));
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("City", 0, QuoteSqlText(this.txtCity.Text), 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Shared by five entries: both "Summary Registor" variants, the supplier one included, the
        /// two customer only-amount reports and "Cust-dueList", which defaults to
        /// CustomerOutStandingList1.rpt. Id resolution, the checkbox rule and the parameters match
        /// Print_SuppDueList.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                string strCustIds = "0";
                string strSuppIds = "0";

                // Customer
                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    strCustIds = alstCustomer.SelId.ToString(); ;
                }
                else if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                {
                    strCustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                }

                // Supplier
                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    strSuppIds = alstSupplier.SelId.ToString();
                }
                else if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                {
                    strSuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                }

                string HeaderVisible = "Y";
                HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer oView = new rptViewer();
                // The supplier summary register shares this customer method, so its file is chosen
                // here by text before the customer cases.
                if (this.cmbPrintList.Text == "Summary Registor - Supplier")
                {
                    oView.ReportName = "SupplierSummaryRegistor.rpt";                    
                }
                else if (this.cmbPrintList.Text == "Summary Registor - Customer")
                {
                    oView.ReportName = "CustomerSummaryRegistor.rpt";                    
                }

                else if (this.cmbPrintList.Text == "Customer OutStanding - Only Amount")
                {
                    oView.ReportName = "CustomerDueListNew_OnlyAmount1.rpt";
                }
                else if (this.cmbPrintList.Text == "Customer OutStanding1 - Only Amount")
                {
                    oView.ReportName = "CustomerDueListNew_OnlyAmount3.rpt";
                }
                else
                {
                    oView.ReportName = "CustomerOutStandingList1.rpt";
                }
                string _FinYear = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";
                List<AmisysItem> _PList = new List<AmisysItem>();
                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");

                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }

                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                _PList.Add(new AmisysItem("CustIds", 0, strCustIds, 0));
                _PList.Add(new AmisysItem("SuppIds", 0, strSuppIds, 0));
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("City", 0, QuoteSqlText(this.txtCity.Text), 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Agent-wise outstanding list for "Agent-dueList". It resolves ids like Print_SuppDueList
        /// and sends them, with the raw agent SelId and the quoted city, to
        /// AgentWiseOutstandingList1.rpt. No row count is checked.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                string strCustIds = "0";
                string strSuppIds = "0";

                // Customer
                if ((alstCustomer.SelId > 0) && (alstCustomer.SelText != ""))
                {
                    strCustIds = alstCustomer.SelId.ToString(); ;
                }
                else if ((alstCustParty.SelId > 0) && (alstCustParty.SelText != ""))
                {
                    strCustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                }

                // Supplier
                if ((alstSupplier.SelId > 0) && (alstSupplier.SelText != ""))
                {
                    strSuppIds = alstSupplier.SelId.ToString();
                }
                else if ((alstSupplierParty.SelId > 0) && (alstSupplierParty.SelText != ""))
                {
                    strSuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                }

                string HeaderVisible = "Y";

                HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer oView = new rptViewer();


                oView.ReportName = "AgentWiseOutstandingList1.rpt";

                string strfrom = amPeriod.FromDate.ToString("yyyy-MM-dd");
                string strto = amPeriod.ToDate.ToString("yyyy-MM-dd");

                if (chkshowLastyer.Checked)
                {
                    strfrom = "2015-04-01";
                    strto = Program.CurrentYear.Substring(5).ToString() + "-03-31";
                }
                string _FinYear = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";
                List<AmisysItem> _PList = new List<AmisysItem>();
                _PList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _PList.Add(new AmisysItem("FromDate", 0, strfrom, 0));
                _PList.Add(new AmisysItem("ToDate", 0, strto, 0));
                _PList.Add(new AmisysItem("CustIds", 0, strCustIds, 0));
                _PList.Add(new AmisysItem("SuppIds", 0, strSuppIds, 0));
                _PList.Add(new AmisysItem("AgentId", 0, this.alstAgent.SelId.ToString(), 0));
                _PList.Add(new AmisysItem("City", 0, QuoteSqlText(this.txtCity.Text), 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selection ids and replaces Program.frmMISReprot with a new instance.
        /// That instance starts with FilterFlag "F", so opening the report form again repeats the
        /// full first-activation setup.
        /// </summary>
        private void frmagencyReportPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmMISReprot = new frmagencyReportPrint();
        }

        /// <summary>
        /// Hides both order radios first, then shows what the new entry needs. Nothing is shown
        /// while FilterFlag is "F", which covers the selection made during fillcomboprint. The bill
        /// status pair appears only for the two sales summary entries, and the order radios only
        /// for the two analysis reports.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {           
            rdOrderbyAccount.Visible = false;
            rdOrderbyAmount.Visible = false;
            if (FilterFlag=="T")
            {
                if (cmbPrintList.Text == "Sales Summary SupplierWise" || cmbPrintList.Text == "Isues and Remarks")
                {
                    CmbPaidType.Visible = true;
                    label16.Visible = true;
                }
                else
                {
                    CmbPaidType.Visible = false;
                    label16.Visible = false;
                }
                if (cmbPrintList.Text == "Customer Analysis Reprot" || cmbPrintList.Text == "Supplier Analysis Report")
                {
                    rdOrderbyAccount.Visible = true;
                    rdOrderbyAmount.Visible = true;
                }
            }
        }
        /// <summary>
        /// Checking the box switches the period back to month mode with the All month. Unchecking
        /// leaves the period as it is. The report methods apply the checkbox's own date range when
        /// they run.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";

                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
            }
        }

        /// <summary>
        /// Builds the invoice query with Set_Query_InvoicelistDetail and sends it to
        /// rptSalesSummaryAgency.rpt as StrQuery, together with the header, the dates,
        /// Program.CurrentYear and a financial-year label. That label uses the program-wide
        /// Program.FromDate and Program.ToDate, not amPeriod.
        /// </summary>
        public void MonthlySummary()
        {
            try
            {               
                string rptName = "";
                string _Header = "SUMMERY REGISTOR";
                string fin_year = Program.FromDate.ToShortDateString() + " - " + Program.ToDate.ToShortDateString();
                rptName = "rptSalesSummaryAgency.rpt";
                string strQuery = Set_Query_InvoicelistDetail();
                rptViewer oView = new rptViewer();
                oView.ReportName = rptName;
                oView.ReportPath = Program.oGlobal.RptPath;  
                List<AmisysItem> _PList = new List<AmisysItem>();
                _PList.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                // The FromDate and Todate parameters always come from amPeriod, while the date
                // range inside StrQuery follows the checkbox. When it is checked, the two can
                // differ.
                _PList.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                _PList.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                _PList.Add(new AmisysItem("StrQuery", 0, strQuery, 0));
                _PList.Add(new AmisysItem("Header", 0, _Header, 0));
                _PList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                _PList.Add(new AmisysItem("FinancialYear", 0, fin_year, 0));
                oView.ParameterList = _PList;
                oView.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the SQL text for MonthlySummary. For each side the account grid wins, a party is
        /// expanded with GetStrId_ByPartyWise, and an empty string adds no condition. The agent
        /// condition is added only for a SelId above 0. Values are concatenated into the text
        /// directly.
        /// </summary>
        public string Set_Query_InvoicelistDetail()
        {
            string strCustIds = "";
            string strSuppIds = "";

            if (alstSupplier.SelId > 0 && (alstSupplier.SelText != ""))
            {
                strSuppIds = alstSupplier.SelId.ToString();
            }
            else
            {
                if (alstSupplierParty.SelId > 0 && (alstSupplierParty.SelText != ""))
                {
                    strSuppIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstSupplierParty.SelId.ToString());
                }
            }
            if (alstCustomer.SelId > 0 && (alstCustomer.SelText != ""))
            {
                strCustIds = alstCustomer.SelId.ToString();
            }
            else
            {
                if (alstCustParty.SelId > 0 && (alstCustParty.SelText != ""))
                {
                    strCustIds = Program.ObjAccountDL.GetStrId_ByPartyWise(alstCustParty.SelId.ToString());
                }
            }
            string str11 = amPeriod.FromDate.ToString("yyyy-MM-dd");
            string str12 = amPeriod.ToDate.ToString("yyyy-MM-dd");

            // With the box checked, the range becomes a fixed start and an end built from
            // Program.CurrentYear, matching the parameter-based methods.
            if (chkshowLastyer.Checked)
            {
                str11 = "2015-04-01";
                str12 = str12 = Program.CurrentYear.Substring(5).ToString() + "-03-31";
            }
            string strSql = Environment.NewLine ?? "";
            // date_format(IM_Date,'%M') is MySQL's full month name, which gives the report a month
            // label for each invoice row.
            strSql = strSql + " select IM.IM_Id,IM.IM_BillAmt,IM_CustRefNo,date_format(IM_Date,'%M') Date , " + Environment.NewLine;
            strSql = strSql + " IM_Chrg1Amt,IM_Chrg2Amt,IM_Chrg3Amt,IM_Chrg4Amt,IM_Chrg5Amt,IM_Chrg6Amt,IM_Chrg7Amt,IM_Chrg8Amt,IM_Chrg9Amt" + Environment.NewLine;                
            strSql = strSql + " from invoice_master IM " + Environment.NewLine;
            // Invoices whose prefix is SR or AC are excluded from the summary.
            strSql = strSql + " where IM.IM_Prefix not in ('SR','AC')   " + Environment.NewLine;
            strSql = strSql + " and  date(IM_Date) BETWEEN ('" + str11 + "') and ('" + str12 + "') " + Environment.NewLine;

            // Example: customer account 12 with no supplier and no agent adds one line, "and
            // IM_CustId in (12)". A party expansion inserts the whole id string between the
            // parentheses.
            if (strCustIds != "")
            {
                strSql = strSql + " and IM_CustId  in  (" + strCustIds + ")" + Environment.NewLine;
            }
            if (strSuppIds != "")
            {
                strSql = strSql + " and IM_SuppId  in  (" + strSuppIds + ")" + Environment.NewLine;
            }
            if (alstAgent.SelId > 0)
            {
                strSql = strSql + " and IM_AgentId  in  (" + alstAgent.SelId + ")" + Environment.NewLine;
            }
            // Rows are ordered by invoice date, then by the customer reference number.
            strSql = strSql + " order by IM_Date,IM_CustRefNo " + Environment.NewLine;
            return strSql;
        }
    }
}
