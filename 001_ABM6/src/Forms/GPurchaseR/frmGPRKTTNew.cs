/*
 * Moves purchase data between the form's controls and a purchase object. Set_DataObject copies the
 * header fields, and every grid row marked "I" in column 10, into the shared ObjInvoice, and fills
 * its totals, reference amount and cleared flag along the way. Fillgv does the reverse for item
 * rows: it reads the saved transactions of one purchase through ObjPurchaseDL and inserts them
 * into dataGridView1 as "I" rows. Both methods rely on the same fixed grid column indexes, so a
 * column moved in one must be moved in the other. Each method catches its own exceptions, shows
 * the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Account;
using System.Reflection;
using ABM6_Reports;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ABM_6.Forms.GPurchaseR
{// namespace start
    public partial class frmGPRKTTNew : Form
    {
        #region Controls

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtwidth;
        private System.Windows.Forms.TextBox txtweight;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtcomplex;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkReverseCharge;
        private System.ComponentModel.IContainer components = null;

        #endregion Controls

        #region Our class variables

        /// <summary>
        /// Data layer whose Read_TransactionNew call gives Fillgv the saved transaction rows of a
        /// purchase.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL
            (Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new
            ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Set_DataObject only compares SaveFlag, against "New", to decide whether the entry date
        /// is stamped; Flag and SFlag are not read by these two methods.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        public string SaveFlag = "New";
        /// <summary>
        /// The purchase object filled by Set_DataObject; it lives as long as the form, so values
        /// that a call does not overwrite (bale count, commission, payment days, descriptions) keep
        /// whatever they held before.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new Purchase();
        string LogMessage;
        List<PurchaseTransaction> lstPendingInvoiceTran = new List<PurchaseTransaction>();
        List<PurchaseTransaction> TemplstPendingInvoiceTran = new List<PurchaseTransaction>();

        /// <summary>
        /// Row position, grid-changed state and the ids below are held at form level; of these,
        /// Set_DataObject only uses strChallanId, which it copies into the purchase object's
        /// challan ids.
        /// </summary>
        public int IntRow;
        /// <summary>
        /// Fillgv sets this to false before it inserts the loaded rows.
        /// </summary>
        private bool blnGridChanged = false;
        public string strChallanId = "";
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// Set_DataObject appends header values to MasterLogString and writes it to the log; the
        /// method never clears it, so one write can also carry text from earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject assigns a fresh start text to TransactionLogString before its row loop,
        /// then appends each row's values and writes the growing string after every row.
        /// </summary>
        public string TransactionLogString = "";

        public string stringKeyValue = "";
        string PurchaseIds = "";

        #endregion Our class variables



        public frmGPRKTTNew()
        {
            // Creates the designer controls; every method below reads those controls, so it must
            // run before either is called.
            InitializeComponent();
        } // Form Initialzation  End

        //------------- Cusotmize Subroutine--------------

        #region Cusotmize Subroutine

        #region SetMaster

        #region MyRegion

        public void Set_DataObject()
        {// public method start
            // Any exception after this point jumps to the catch below, so a failed call can leave
            // ObjInvoice partly filled with the fields set before the failing line.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // An empty customer text ends the method before any field of ObjInvoice is
                // changed; focus goes back to the customer list so the user can pick one.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The three combo values are parsed as integers; a combo with no selection has a
                // null SelectedValue, so the ToString call throws and control goes to the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold a whole number, for example "125"; an empty or
                // non-numeric entry throws a FormatException here, after the customer and prefix
                // fields are already set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash"; any other text, an empty one
                // included, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Weight__IM_Weight = txtweight.Text.ToString();
                ObjInvoice.Freight__IM_Freight = txtwidth.Text.ToString();
                // Address and GST number come from the selected list item when one exists, but the
                // account record read just below replaces both, so the stored account details are
                // the values that remain.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account c = new ABM6_Account.Account();
                // Reads the full account of the chosen customer by id, widened to a 64-bit number
                // for the lookup.
                c = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = c.AccDetails.CGSTNo__AD_CGSTNo;

                // Only a new record gets an entry date, so an edit keeps its first entry date
                // while the modified date is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part keeps only the calendar date and drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The Haste id goes through its string form and Convert.ToInt32, so a value
                // outside the Int32 range throws here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves the object's earlier value in place and adds nothing
                // to the log; a non-numeric or out-of-Int16 entry such as "40000" throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are set only when their boxes hold text, so
                // blank boxes keep the previous values in ObjInvoice.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtcomplex.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // Reverse charge is stored as the one-letter string "T" or "F", not as a boolean.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // This call comes before the next two steps because they read GTaxable and
                // BillAmt, which they take as the call leaves them.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // A bill larger than the amount received marks the purchase open. For example,
                // BillAmt 1000 and ReceivedAmount 600 give "F", while 1000 and 1000 give "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Empties the item list from the end back to the start before rebuilding it, so
                // repeated calls don't add the grid rows twice.
                int netcount = ObjInvoice.InvoiceItemDetail.Count;
                if (netcount > 0)
                {
                    for (int l = netcount - 1; l >= 0; l--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[l]);
                    }
                }
                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows with "I" in column 10 become transactions. A null in column 10, or in
                // any column read without a guard, throws a NullReferenceException and aborts the
                // whole method.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Columns 0 (serial), 1 (id), 4 (item id) and 5 (item name) are read
                        // without a null check, so every "I" row must have them filled.
                        ABM6_Invoice.Defination.PurchaseTransaction ObjInvoiceTran = new PurchaseTransaction();
                        ObjInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Optional columns are checked for null and empty text first; when one is
                        // blank, the matching property keeps the default of the new transaction
                        // object.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        { ObjInvoiceTran.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString(); }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        { ObjInvoiceTran.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString(); }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        { ObjInvoiceTran.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString(); }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        { ObjInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString()); }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        { ObjInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString()); }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        { ObjInvoiceTran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString()); }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        { ObjInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString()); }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        { ObjInvoiceTran.Extra3__IT_Extra3 = dataGridView1[13, i].Value.ToString(); }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        { ObjInvoiceTran.Extra4__IT_Extra4 = dataGridView1[14, i].Value.ToString(); }
                        // Columns 20, 21, 22, 25, 28, 32, 33, 34, 31 and 35 are required: they are
                        // converted directly, so an empty or non-numeric cell throws. For example,
                        // Rate "12.5" in column 34 parses to 12.5, while "" throws a
                        // FormatException.
                        ObjInvoiceTran.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        ObjInvoiceTran.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                        ObjInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());
                        ObjInvoiceTran.RefType__IT_RefType = dataGridView1[25, i].Value.ToString();
                        ObjInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        { ObjInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString()); }
                        // The log label says MTR, but the value logged is column 33, which is the
                        // column stored as InvQty.
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        { ObjInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[37, i].Value.ToString()); }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        { ObjInvoiceTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString(); }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        { ObjInvoiceTran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString()); }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        { ObjInvoiceTran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString()); }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        { ObjInvoiceTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString()); }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        { ObjInvoiceTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString()); }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        { ObjInvoiceTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString()); }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        { ObjInvoiceTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString()); }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        { ObjInvoiceTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString()); }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        { ObjInvoiceTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString()); }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        { ObjInvoiceTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString()); }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        { ObjInvoiceTran.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString()); }
                        // One overall GST percent is chosen. Any IGST above zero is used as it is,
                        // for example 18; otherwise CGST and SGST are added, so 9 and 9 give 18.
                        if (ObjInvoiceTran.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceTran.GSTPer__IT_GSTPer = ObjInvoiceTran.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvoiceTran.GSTPer__IT_GSTPer =
                            ObjInvoiceTran.SGSTPer__IT_SGSTPer + ObjInvoiceTran.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        { ObjInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString()); }
                        // The row is added to the rebuilt list, and the log is written after each
                        // row, so the second write repeats the first row's text followed by the
                        // second's.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // The end marker is logged only when no exception occurred.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source; it is shown to the user and written to the exception log, and the caller
                // is not told that the call failed.
                LogMessage = "Err ~ "
                        + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        #endregion SetMaster

        #region 1-Filling


        /// <summary>
        /// Loads the transactions saved under Id and inserts one "I" row per transaction, starting
        /// at grid index 1 with serial numbers from 1 upward; each row gets Id in column 1, and the
        /// objI argument is not read.
        /// </summary>
        public void Fillgv(long Id, Purchase objI)
        {// Method start
            try
            {
                List<PurchaseTransaction> objL = new List<PurchaseTransaction>();
                // The list comes from the data layer; its entries' strings (ItemName, Extra3,
                // RateType, Remark4) are converted with ToString, so a null among them throws and
                // stops the fill part way through.
                objL = ObjPurchaseDL.Read_TransactionNew(Id);

                // Cleared before the rows are inserted, so the grid starts out marked as unchanged
                // after loading.
                blnGridChanged = false;

                for (int i = 0; i < objL.Count; i++)
                {
                    // Inserting at i + 1 needs the grid to hold at least i + 1 rows already; with
                    // one starting row, the first transaction goes to index 1 and the second to
                    // index 2. An empty grid throws on the first insert.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objL[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objL[i].GrpName;
                    dataGridView1[4, i + 1].Value = objL[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objL[i].ItemName.ToString();
                    // The "I" marker in column 10 is what Set_DataObject filters on, so every
                    // loaded row is written back on the next save.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = objL[i].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = objL[i].Desc3__IT_Desc3;
                    // Meters are placed in both column 9 and column 29, and pieces in both 12 and
                    // 28; Set_DataObject reads back only columns 28 and 29.
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(objL[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = objL[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(objL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[13, i + 1].Value = objL[i].Extra3__IT_Extra3.ToString();
                    // Extra4 is the only string here guarded against null or empty; when absent,
                    // column 14 is left unset and Set_DataObject skips it.
                    if (objL[i].Extra4__IT_Extra4 != null && objL[i].Extra4__IT_Extra4.ToString() != "")
                    {
                        dataGridView1[14, i + 1].Value = objL[i].Extra4__IT_Extra4.ToString();
                    }
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(objL[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(objL[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(objL[i].Packing__IT_Packing.ToString());
                    // The manufacturing date goes through its short date text and back, which
                    // drops the time of day and keeps only the date.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(objL[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = objL[i].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = objL[i].Flag__IT_Flag;
                    dataGridView1[22, i + 1].Value = objL[i].RefId__IT_refId;
                    dataGridView1[25, i + 1].Value = objL[i].RefType__IT_RefType;
                    // Quantities are converted through their text form to double, so the cell
                    // holds a number; the rate, total and tax columns below are stored as strings,
                    // and Set_DataObject parses them back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objL[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objL[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = objL[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = objL[i].InvQty__IT_InvQty.ToString();
                    // Column 32 is written twice; the StockQty value stays, and Set_DataObject
                    // reads it back as StockQty.
                    dataGridView1[32, i + 1].Value = objL[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objL[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objL[i].Total1__IT_Total1.ToString();
                    dataGridView1[36, i + 1].Value = objL[i].HSNCode;
                    dataGridView1[37, i + 1].Value = objL[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = objL[i].Remark4__IT_Remark4.ToString();

                    // Columns 41 to 55 hold the discount, taxable amount, GST split and subtotal,
                    // the same indexes Set_DataObject reads when it saves.
                    dataGridView1[41, i + 1].Value = objL[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objL[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = objL[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objL[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objL[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objL[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objL[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objL[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objL[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objL[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = objL[i].SubTotal__IT_SubTotal.ToString();

                }
                // The total box shows column 55 of the last grid row. For example, with one
                // starting row and three loaded transactions, K is 4 and row index 3 is read,
                // which is the third transaction's SubTotal.
                int K = dataGridView1.Rows.Count;
                txtTotal.Text = dataGridView1[55, K - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Any failure while loading is shown and logged here, and rows inserted before the
                // failure stay in the grid.
                LogMessage = "Err ~ "
                         + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch End
        } // Method End

        #endregion


        #endregion Cusotmize Subroutine
    }
}// namespace Bracket
