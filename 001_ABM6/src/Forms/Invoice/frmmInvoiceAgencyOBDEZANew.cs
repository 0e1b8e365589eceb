/*
 * Windows Forms screen that gathers an agency invoice's header fields and item grid into one
 * invoice object. On its first activation the screen resets itself, takes the next invoice number
 * from the invoice data layer, fills the unit, group and transport combos, and builds the grid
 * layout through AmiGridView. Set_DataObject then copies party, supplier, agent, dates, transport,
 * commission and bale values into ObjInvoice. It also reads customer and supplier printing
 * addresses, runs SetChargesAndTotal and rebuilds the item list from grid rows marked "I". Every
 * method after the constructor catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


using ABM6_Account;
using ABM6_Account.Defination;
using System.Reflection;

using IxveRix;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Quote;
using ABM6_Challan;
using Weldano;

using ABM6_Reference;

using LorraTor;


namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : Form
    {
        /// <summary>
        /// Holds the text of the last caught exception: the form name, the method name, the message
        /// and the source. The same text is shown in a message box and written to the exception
        /// log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// This one invoice object lives as long as the form, so repeated calls to Set_DataObject
        /// overwrite its fields. Any field left unassigned on a call, such as an empty commission
        /// percent, keeps the value from the previous call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        /// <summary>
        /// Log buffer that Set_DataObject builds field by field and writes to the program log. For
        /// each item row it is reset, so every row is logged on its own.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";

        /// <summary>
        /// Set_DataObject compares this with "New" and the first activation compares it with
        /// "View". A caller has to set it before the form is first activated for the "View" check
        /// to take effect.
        /// </summary>
        public string SaveFlag = "New"; 
        public string Flag = "N";
 
        bool blnGridChanged = false;
        bool blnActivatedOnce = false;

        public int ItemTranId = 0;
        public int Introw = 0;
        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();

        public long GvId = 0;
        public long ItemId = 0;
        public long GroupId = 0;
        public int Cid = 0;
        public int GrpId = 0;
        public long GvEditId = 0;

        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label lblrate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRemarks;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label32;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private System.Windows.Forms.TextBox txtIssues;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFold;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label34;

        public frmmInvoiceAgencyOBDEZANew()
        {
            InitializeComponent();
        }

        private void frmmInvoiceAgencyOBDEZANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                 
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
        /// Runs every time the form becomes active, but does its work only the first time. That
        /// first activation calls Clear(), fetches a fresh invoice number and rebuilds the grid and
        /// combos, so anything typed is kept when the form loses focus and comes back.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZANew_Activated(object sender, EventArgs e)
        {
            // The flag is set before the try block, so a failure during the first activation is
            // not retried when the form is activated again.
            if (blnActivatedOnce)
            {
                return;
            }
            blnActivatedOnce = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Clear();
                int sInvno = 0;
                // The number comes from the invoice data layer on the first activation. Set_DataObject
                // later reads it back with int.Parse, so this box must hold a plain integer.
                sInvno = Program.ObjInvoiceDL.GetInvNo(); 
                // The integer is turned into text here because Set_DataObject reads it back with
                // int.Parse.
                txtInvNo.Text = sInvno.ToString();
                this.CancelButton = btnCancel;

                Fill_ComboUnit();
                Fill_ComboItemGrp();
                AddColumns();
                Fill_ComboTransport();
                // Forces the transport combo to a fixed 21-pixel height after it has been filled.
                cmbTransport.Height = 21;

                // The station list is rebuilt with two fixed entries and defaults to the first
                // one, "Out Station". Set_DataObject stores whatever text is shown here in
                // Remarks2.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                cmbStation.Text = cmbStation.Items[0].ToString();

                // The commission basis list defaults to "Rate". Set_DataObject maps "Rate" to flag
                // 'R', and any other text, including "Qty", to 'Q'.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

 
 
                alstCustParty.Focus();
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                string fVal;
                // Reads the PrintPreview key from the InvoiceAgencyNew section of the company INI
                // file, with "T" as the default when the key is missing. Only the exact value "T"
                // ticks the box, so "t" or "True" leaves it clear.
                fVal=ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,"InvoiceAgencyNew","PrintPreview","T");
                if (fVal=="T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The total box and the txtP box are made editable and are shown in bold maroon
                // Calibri 10, with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
 
                // Opening the form with SaveFlag "View" only disables Save. The input fields
                // remain editable.
                if (this.SaveFlag == "View")
                {
                   
                    this.btnSave.Enabled = false;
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
        /// Rebuilds the item grid from the "InvoiceAgencyNew" layout in AmiGridView. Any existing
        /// rows and columns are discarded first, so calling this again gives an empty grid.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // This flag is held false while the rows and columns are cleared and rebuilt, and
                // is set true only after the new layout is in place.
                blnGridChanged = false;       
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the new-row placeholder turned off, rows appear only when code adds them.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("InvoiceAgencyNew", ref dataGridView1);  
                blnGridChanged = true;
                // This assumes the layout call has added at least one row; with no rows, Rows[0]
                // throws and the catch reports it. The hidden row still counts in Rows.Count, so
                // Set_DataObject's loop visits it as well.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the form's header fields into ObjInvoice, totals the charges, and rebuilds
        /// ObjInvoice's item list from the grid. If no customer party is chosen, a warning is shown
        /// and the method returns before any other field is set. Because every failure ends in the
        /// catch, the caller can be left with a partly filled ObjInvoice and no other signal.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account obj = new ABM6_Account.Account();
                // A customer party is the only selection checked here. Customer, supplier,
                // supplier party and agent are stored as whatever SelId each control holds.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                ObjInvoice.Suffix__IM_Suffix = txtprifix.Text.ToString();
              
                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";

                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";


                // int.Parse throws on an empty or non-numeric invoice number box. The catch then
                // stops the method, and every field after this one keeps its old value.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                if (SaveFlag == "New")
                {
                    // For a new invoice EntryDate gets the current date and time. ModifiedDate
                    // below is stamped with the current time on every call.
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the Date part drops the time of day without depending on the current
                // culture's day and month order.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                // This assignment runs for every SaveFlag, so the invoice always ends up with the
                // entry-date picker's date part as its entry date.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                // The payment days box must hold an integer. An empty box throws here, unlike the
                // bales count further down, which falls back to zero.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text; 
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                ObjInvoice.Note1__IM_Note1 = txtIssues.Text;

                // Only the exact text "Rate" gives 'R'. Anything else gives 'Q', including an
                // empty combo.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // The customer account is read here only to take its printing address. The same
                // variable is reused for the supplier account further down.
                obj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer1.SelId));

                // Both commission percentages are converted only when their boxes have text. An
                // empty box leaves the percentage already held on ObjInvoice unchanged.
                if (txtCommPer.Text.ToString() != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }

                if (txtAgentComPer.Text.ToString() != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
              
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                // ToString is called on the customer's printing address, but the supplier's
                // address below is assigned directly.
                ObjInvoice.CustomerAdd__IM_CustAdd = obj.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";

                obj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstSupplier1.SelId));

                ObjInvoice.SuppAdd__IM_SuppAdd = obj.AccDetails.PrintingAddress__AD_PrintingAddress;

                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2 + "" ;

                // An empty bales box is stored as 0. Any other text goes through int.Parse and
                // throws if it is not a whole number.
                if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                }
                
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                // Writes the collected header values to the log as a single entry, with a blank
                // line before and after it.
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                // The grand totals below are copied from values on ObjInvoice, so
                // SetChargesAndTotal has to run first. For example, Tax08, Tax09 and Tax10 amounts
                // of 90, 90 and 0 give a GST of 180.
                SetChargesAndTotal();

                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt04__IM_TotalAmt04;
                ObjInvoice.GCGST__IM_GCGST = ObjInvoice.Tax08Amt__IM_Tax08Amt;
                ObjInvoice.GSGST__IM_GSGST = ObjInvoice.Tax09Amt__IM_Tax09Amt;
                ObjInvoice.GIGST__IM_GIGST = ObjInvoice.Tax10Amt__IM_Tax10Amt;
                ObjInvoice.GST__IM_GST = ObjInvoice.Tax08Amt__IM_Tax08Amt + ObjInvoice.Tax09Amt__IM_Tax09Amt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                // The grand net amount is the bill amount as it stands after SetChargesAndTotal.
                ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.BillAmt__IM_BillAmt;

                // Empties the item list before the grid is read again, so calling the method twice
                // does not add the same lines twice. Going from the last index down to 0 keeps
                // each remaining index valid after every Remove.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {                        
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                string strss = "";
                
                // Only rows whose column 10 holds exactly "I" become invoice lines. A null in
                // column 10, or in any required column below, makes ToString throw and ends the
                // whole method in the catch.
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (dataGridView1.Rows[k].Cells[10].Value.ToString() == "I")
                    {
                        MasterString = "frmmInvoiceAgencyOBDEZANew ~ Set_DataObject ~";
                        ABM6_Invoice.Defination.InvoiceTransaction objTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Fixed column positions are read here: 0 serial, 1 line id, 3 group name,
                        // 4 item id and 5 item name. Further down come 28 pieces, 32 stock
                        // quantity, 33 invoiced quantity, 34 rate and 35 subtotal.
                        objTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, k].Value);
                        MasterString = MasterString + "IT_SrNo: " + objTran.SrNo__IT_SrNo + " , ";

                        objTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, k].Value.ToString());
                        MasterString = MasterString + "IT_Id: " + objTran.Id__IT_Id + " , ";

                        objTran.GrpName = dataGridView1[3, k].Value.ToString();
                        MasterString = MasterString + "GrpName: " + objTran.GrpName + " , ";

                        objTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, k].Value.ToString());
                        MasterString = MasterString + "IT_ItemId: " + objTran.ItemId__IT_ItemId + " , ";

                        objTran.ItemName = dataGridView1[5, k].Value.ToString();
                        MasterString = MasterString + "ItemName: " + objTran.ItemName + " , ";
                        
                        // Columns 16 to 19 (packing, cut, PTS and metres) are optional. A null or
                        // empty cell leaves that property of the new transaction at its default.
                        if (dataGridView1[16, k].Value != null && dataGridView1[16, k].Value.ToString() != "")
                        {
                            objTran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[16, k].Value.ToString());
                        }

                        if (dataGridView1[17, k].Value != null && dataGridView1[17, k].Value.ToString() != "")
                        {
                            objTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[17, k].Value.ToString());
                        }

                        if (dataGridView1[18, k].Value != null && dataGridView1[18, k].Value.ToString() != "")
                        {
                            objTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[18, k].Value.ToString());
                        }

                        if (dataGridView1[19, k].Value != null && dataGridView1[19, k].Value.ToString() != "")
                        {
                            objTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[19, k].Value.ToString());
                        }

                        objTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, k].Value.ToString());
                        MasterString = MasterString + "IT_Pcs: " + objTran.Pcs__IT_Pcs + " , ";

                        objTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, k].Value.ToString());
                        MasterString = MasterString + "IT_StockQty: " + objTran.StockQty__IT_StockQty + " , ";

                        objTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, k].Value.ToString());
                        MasterString = MasterString + "IT_InvQty: " + objTran.InvQty__IT_InvQty + " , ";

                        objTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, k].Value.ToString());
                        MasterString = MasterString + "IT_Rate: " + objTran.Rate__IT_Rate + " , ";

                        objTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, k].Value.ToString());
                        MasterString = MasterString + "IT_SubTotal: " + objTran.SubTotal__IT_SubTotal + " , ";


                        Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                        Program.oGlobal.objLog.WriteLog(MasterString);
                        Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                        // Lines are added in grid order, so each line's position in the list
                        // follows its grid row and not the serial number in column 0.
                        ObjInvoice.InvoiceItemDetail.Add(objTran);

                     }

                }

                // Packing charges are taken from column 28 of the last grid row, the same column
                // read as pieces above. The value is set only when that cell has text; otherwise
                // ObjInvoice keeps its earlier packing charges. With no rows at all the index is
                // -1 and the access throws.
                if (dataGridView1[28, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = double.Parse(dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString());
                }


                if (strss.Length > 0)
                {
                    strss = strss.Substring(0, strss.Length - 1);
                }
                
                // Note3 is always overwritten, even with an empty string.
                ObjInvoice.Note3__IM_Note3 = strss.ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
