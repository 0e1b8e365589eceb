/*
 * Gathers an invoice from a Windows Forms screen into one reusable ObjInvoice object and writes a
 * running log of the values taken. Set_DataObject first requires a customer, then copies header
 * controls (numbers, dates, parties, transport, bales, agent, remarks) into ObjInvoice and appends
 * most of them to MasterLogString. It then calls SetChargesAndTotal and derives the reference
 * amount, cleared flag and sales-return flag from the invoice totals and a checkbox. Last, it
 * empties ObjInvoice.InvoiceItemDetail and rebuilds it from every grid row whose column 10 holds
 * "I", reading values by fixed column index. SaveFlag, strChallanId and the grid contents must
 * already be set when it runs, because it reads them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;
using ABM6_Account;
using System.Collections.Generic;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Challan.DataLayer;
using System.Web.Script.Serialization;
using System.Reflection;
using ABM6_Reports;
using System.Data.SqlClient;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENONew : System.Windows.Forms.Form
    {
        #region Variables
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Read by Set_DataObject: only the value "New" stamps EntryDate, so any other value keeps
        /// the entry date already held by ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        string LogMessage;
        bool blnGridChanged = false;

        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Field initializers run before the constructor body, so this data-layer object exists
        /// before InitializeComponent builds the controls.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2,Program.oGlobal);
        /// <summary>
        /// Copied once when the form is created; because double is a value type, later changes to
        /// Program.oGlobal.TcsPer do not reach this field.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        /// <summary>
        /// Passed unchanged into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject, so it must
        /// be filled before that call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Never reset by Set_DataObject, only appended to, so each call adds its values after
        /// those of earlier calls on the same form.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject and then extended row by row; each
        /// row's log write therefore repeats the text of all earlier rows.
        /// </summary>
        public string TransactionLogString = "";

        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        /// <summary>
        /// A single instance kept for the life of the form; Set_DataObject overwrites its fields in
        /// place instead of creating a new invoice, so values it does not assign keep their earlier
        /// contents.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public String stringKeyValue = "";
        private string PurchaseIds = "";
        private System.Windows.Forms.ComboBox cmbSales;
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
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private WeldanoItemListGrid alstItem;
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
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkSalesreturn;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtcomplex;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label lblCustomerTurnover;
        private System.Windows.Forms.Label label20;
        private ObbeNixGrid alstTransport;
        private System.Windows.Forms.Label label22;
        private ObbeNix.ObbeNix alstcust2;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods
        /// <summary>
        /// Builds the form's controls; the data fields above are already initialized by the time
        /// this runs.
        /// </summary>
        public frmGInvoiceBELVENONew()
        {
            InitializeComponent();
        }
        
               
        #endregion

        #region Set Data Objects

       
        /// <summary>
        /// Fills ObjInvoice from the screen and must run after the grid rows and SaveFlag are in
        /// place. It returns early, with ObjInvoice untouched, when no customer is chosen. Any
        /// exception is shown and logged without being rethrown, leaving ObjInvoice partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // GetCurrentMethod().Name yields "Set_DataObject", so start and end lines in the
                // log pair up by method name.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty selected text counts as no customer; the method stops here without
                // writing the End log line.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue.ToString() throws when a combo has no selection or a
                // non-numeric value, which sends control to the catch block.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;


                ObjInvoice.Customer2Id__IM_Cust2Id = alstcust2.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be a whole number; an empty box throws FormatException
                // and ends the method through the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; every other text, including an
                // empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Both values are stored as raw text with no numeric check.
                ObjInvoice.Weight__IM_Weight = txtweight.Text.ToString();
                ObjInvoice.Freight__IM_Freight = txtwidth.Text.ToString();
                // Guarded because the grid control may have text without a selected item; whatever
                // is set here is replaced just below.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjCust = new ABM6_Account.Account();
                // The customer's printing address and GST number are read from the account record
                // fetched by id, and those assignments come after the ones above, so the fetched
                // record decides the final values.
                ObjCust = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjCust.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjCust.AccDetails.CGSTNo__AD_CGSTNo;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // EntryDate is stamped only for a new invoice, while ModifiedDate is stamped on
                // every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // Bales are optional; a blank box leaves the previous count in ObjInvoice.
                // Convert.ToInt16 accepts only -32768 to 32767, and a larger number throws
                // OverflowException.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                // Only the date part is kept for the challan and LR dates, but the LR date is
                // logged with its time of day.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are parsed only when filled in; blank boxes
                // keep the values ObjInvoice already holds.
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
                // Net amount is taken from ReceivedAmount before SetChargesAndTotal runs, so it
                // reflects the received amount as it stands at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // RefAmt on the next line is read after this call, so it gets whatever taxable
                // total the call leaves in ObjInvoice.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Reset to 0 so that, when no grid row carries a discount, the invoice discount is
                // 0 rather than a value from an earlier call.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Strictly greater means an exact match counts as cleared: bill 1000 with 400
                // received gives "F", while bill 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The sales-return checkbox is stored as the text flag "T" or "F" in Note1.
                if (chkSalesreturn.Checked == false)
                {
                    ObjInvoice.Note1__IM_Note1 = "F";
                }
                else
                {

                    ObjInvoice.Note1__IM_Note1 = "T";
                }


                // Removing from the last index down empties the list without shifting the items
                // still to be removed, so the detail is rebuilt from the grid on each call and
                // repeated calls do not duplicate rows.
                int ItemRemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ItemRemCount > 0)
                {
                    for (int remcnt = ItemRemCount - 1; remcnt >= 0; remcnt--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[remcnt]);
                    }
                }

                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The loop runs over every row in the grid, but only rows flagged "I" in column 10
                // are turned into transactions.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    // Value.ToString() is called without a null check, so an empty cell in column
                    // 10 throws and ends the method through the catch block.
                    if (dataGridView1[10, intRow].Value.ToString() == "I")
                    {
                        InvoiceTransaction ObjTransaction = new InvoiceTransaction();
                        // Serial number, id, item id and name are read without null guards, so
                        // these columns must be filled in every "I" row.
                        ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, intRow].Value.ToString() + " ,";
                        ObjTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, intRow].Value.ToString() + " ,";
                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, intRow].Value.ToString() + " ,";
                        ObjTransaction.ItemName = dataGridView1[5, intRow].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, intRow].Value.ToString() + " ,";
                        // Optional text columns are copied only when the cell is non-null and
                        // non-empty; otherwise the new transaction keeps its default.
                        if ((dataGridView1[7, intRow].Value != null) && (dataGridView1[7, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Desc1__IT_Desc1 = dataGridView1[7, intRow].Value.ToString();
                        }
                        if ((dataGridView1[8, intRow].Value != null) && (dataGridView1[8, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Desc3__IT_Desc3 = dataGridView1[8, intRow].Value.ToString();
                        }
                        if ((dataGridView1[11, intRow].Value != null) && (dataGridView1[11, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Desc4__IT_Desc4 = dataGridView1[11, intRow].Value.ToString();
                        }


                        if ((dataGridView1[16, intRow].Value != null) && (dataGridView1[16, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, intRow].Value.ToString());
                        }
                        if ((dataGridView1[17, intRow].Value != null) && (dataGridView1[17, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, intRow].Value.ToString());
                        }
                        if ((dataGridView1[18, intRow].Value != null) && (dataGridView1[18, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, intRow].Value.ToString());
                        }
                        if ((dataGridView1[19, intRow].Value != null) && (dataGridView1[19, intRow].Value.ToString() != ""))
                        {
                            // Convert.ToDateTime parses the cell text using the current culture's
                            // date format.
                            ObjTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, intRow].Value.ToString());
                        }
                        if ((dataGridView1[13, intRow].Value != null) && (dataGridView1[13, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Extra3__IT_Extra3 = dataGridView1[13, intRow].Value.ToString();
                        }
                        if ((dataGridView1[14, intRow].Value != null) && (dataGridView1[14, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Extra4__IT_Extra4 = dataGridView1[14, intRow].Value.ToString();
                        }
                        // Columns 20, 21, 22, 25, 28, 31 through 35 are read without guards and
                        // parsed directly, so a blank cell in any of them throws.
                        ObjTransaction.Extra1__IT_Extra1 = dataGridView1[20, intRow].Value.ToString();
                        ObjTransaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, intRow].Value.ToString());
                        ObjTransaction.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, intRow].Value.ToString());

                        ObjTransaction.RefType__IT_RefType = dataGridView1[25, intRow].Value.ToString();
                        ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, intRow].Value.ToString() + " ,";
                        ObjTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, intRow].Value.ToString());

                        // Metres come from column 29 and are optional, unlike pieces and quantity,
                        // which are required.
                        if ((dataGridView1[29, intRow].Value != null) && (dataGridView1[29, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, intRow].Value.ToString());
                        }


                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, intRow].Value.ToString() + " ,";
                        ObjTransaction.RateType__IT_RateType = dataGridView1[31, intRow].Value.ToString();

                        ObjTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, intRow].Value.ToString());

                        if ((dataGridView1[37, intRow].Value != null) && (dataGridView1[37, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[37, intRow].Value.ToString());
                        }


                        if ((dataGridView1[40, intRow].Value != null) && (dataGridView1[40, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.Remark4__IT_Remark4 = dataGridView1[40, intRow].Value.ToString();
                        }


                        if ((dataGridView1[41, intRow].Value != null) && (dataGridView1[41, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, intRow].Value.ToString());
                        }
                        // Each row with a positive discount overwrites the invoice discount, so
                        // the last such row wins: rows with 5 and then 10 percent leave 10.
                        if (ObjTransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjTransaction.DiscPer__IT_DisPer;
                        }
                        if ((dataGridView1[42, intRow].Value != null) && (dataGridView1[42, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, intRow].Value.ToString());
                        }
                        if ((dataGridView1[45, intRow].Value != null) && (dataGridView1[45, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, intRow].Value.ToString());
                        }
                        if ((dataGridView1[46, intRow].Value != null) && (dataGridView1[46, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, intRow].Value.ToString());
                        }
                        if ((dataGridView1[47, intRow].Value != null) && (dataGridView1[47, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, intRow].Value.ToString());
                        }
                        if ((dataGridView1[48, intRow].Value != null) && (dataGridView1[48, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, intRow].Value.ToString());
                        }
                        if ((dataGridView1[49, intRow].Value != null) && (dataGridView1[49, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, intRow].Value.ToString());
                        }
                        if ((dataGridView1[50, intRow].Value != null) && (dataGridView1[50, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, intRow].Value.ToString());
                        }
                        if ((dataGridView1[51, intRow].Value != null) && (dataGridView1[51, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, intRow].Value.ToString());
                        }
                        if ((dataGridView1[52, intRow].Value != null) && (dataGridView1[52, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, intRow].Value.ToString());
                        }
                        // IGST takes precedence when positive; otherwise the rate is CGST plus
                        // SGST, so 2.5 and 2.5 give 5, and a row with no tax columns gives 0.
                        if (ObjTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.SGSTPer__IT_SGSTPer + ObjTransaction.CGSTPer__IT_CGSTPer;
                        }
                        if ((dataGridView1[55, intRow].Value != null) && (dataGridView1[55, intRow].Value.ToString() != ""))
                        {
                            ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, intRow].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, intRow].Value.ToString() + " ,";
                        // The transaction is added only after all of its columns parse; a failure
                        // part way through leaves the rows added so far in the list.
                        ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message carries the method name, the exception text and its source, and is
                // both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Set Data Objects
    }
}
