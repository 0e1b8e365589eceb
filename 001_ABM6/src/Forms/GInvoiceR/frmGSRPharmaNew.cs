/*
 * Turns the entries on a sales invoice form into an invoice object and a list of reference records
 * that can then be stored. Set_DataObject checks that a customer is chosen and copies header
 * fields from the controls and the customer's account detail into the shared ObjInvoice. It then
 * calls SetChargesAndTotal and rebuilds ObjInvoice.InvoiceItemDetail from the item rows of
 * dataGridView1. Last, it calls Set_TransactionData, which refills ObjreferenceMLst from
 * DataGridView2 with one referenceM per eligible row, and each referenceM gets its referenceT
 * lines from Set_reference_transactionData. On any exception, each method shows the message and
 * writes it to the exception log instead of rethrowing, so a caller only sees objects that are
 * partly filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_reference;
using ABM6_Account;
using Weldano;
using ABM6_Complaint;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {

        #region User Define
        /// <summary>
        /// Holds the text of the last error built in a catch block; it is shown in a message box
        /// and then written to the exception log.
        /// </summary>
        string LogMessage = "";
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this with "New" to decide whether the invoice gets a fresh entry
        /// date; any other value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// To handle the data Grid View 2 Grid cell value change event on value change it is set to true
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied as is into the invoice's challan id field; an empty string passes through
        /// unchanged.
        /// </summary>
        public string strChallanId = "";
        public String DirectFlag = "F";
        public String EditDirectFlag = "F";
        public int SelectedChallanNo = 0;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        double Discount = 0.00;
        /// <summary>
        /// Filled only by Set_TransactionData, which clears it first, so it always reflects the
        /// latest pass over DataGridView2 and never keeps earlier entries.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        /// <summary>
        /// To access Account class and its Methods
        /// </summary>
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// To access Into Class and its Methods
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built when the form is created, before InitializeComponent runs, from the same
        /// Program.MyCmp2 and Program.oGlobal that the reference records use.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        int DatagridTextBox = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Public and never reset here, so each Set_DataObject call appends to the text left by
        /// earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject and grown once per item row.
        /// </summary>
        public string TransactionLogString = "";
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Item grid that Set_DataObject reads by column index; rows whose column 10 holds "I"
        /// become invoice transactions.
        /// </summary>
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
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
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
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnaddnewBatch;
        private System.Windows.Forms.ComboBox cmbbatch;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtstock;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.DateTimePicker dtpExpdate;
        private System.Windows.Forms.TextBox txtptr;
        private System.Windows.Forms.TextBox txtpts;
        private System.Windows.Forms.TextBox txtmrp;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtPacking;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFreeQty;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        /// <summary>
        /// Grid that Set_TransactionData reads by column index to build reference records; column 0
        /// marks eligible rows and columns 11 to 18 hold amounts.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        #endregion

        #region User Function
        /// <summary>
        /// Field initializers, including the ChallanDL and the shared invoice object, run before
        /// InitializeComponent builds the controls.
        /// </summary>
        public frmGSRPharmaNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// set to the Invoice Defination and reference Defination
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                //to check the customer is Selected Or Not
                if (alstcustomerNew.SelText == "") { MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstcustomerNew.Focus(); return; }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue needs every one of these combo boxes to have a
                // selection; a missing or non-numeric value throws and ends in the catch below,
                // leaving the later fields unset.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list combo must hold Weldano.AmisysItem entries; its Value is stored
                // directly rather than parsed from text.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                this.MasterLogString = this.MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                this.MasterLogString = this.MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The numeric invoice number must parse as int; any other text, an empty box
                // included, stops the method in the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                this.MasterLogString = this.MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                this.MasterLogString = this.MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                this.MasterLogString = this.MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                baseAccount BaseAccObj = new ABM6_Account.Account();
                BaseAccObj = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                // The account detail read freshly from Program.ObjAccountDL replaces the address
                // and GST number taken from the selected grid item just above, so the stored
                // values come from this read.
                ObjInvoice.CustomerAdd__IM_CustAdd = BaseAccObj.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = BaseAccObj.AccDetails.CGSTNo__AD_CGSTNo;
                
                if (SaveFlag == "New")
                {
                    // Only new invoices get an entry date here; the modified date below is stamped
                    // on every call.
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking only the date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                this.MasterLogString = this.MasterLogString + ObjInvoice.Date__IM_Date + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
          
                // SelId goes through its string form and must fit in an Int32.
                ObjInvoice.HasteId__IM_HasteId =  Convert.ToInt32( alstHaste.SelId.ToString());
                this.MasterLogString = this.MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                this.MasterLogString = this.MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text; Convert.ToInt16 accepts -32768
                // to 32767, so a larger number throws and ends in the catch.
                if(txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    this.MasterLogString = this.MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
               ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                this.MasterLogString = this.MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                this.MasterLogString = this.MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
              
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                this.MasterLogString = this.MasterLogString + alstAgent.SelId.ToString() + " ,";
                // A blank commission box leaves the commission percent at whatever ObjInvoice
                // already held, because the same object is reused.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                // Payment days follow the same rule: a blank box keeps the earlier value, and
                // non-numeric text throws into the catch.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                this.MasterLogString = this.MasterLogString + txtRemarks.Text.ToString() + " " + "Set_MasterObject" + " " + " End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                
                // The net amount is set here before SetChargesAndTotal runs, so that call can
                // still change it.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;           
                
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);

                // Totals are worked out before RefAmt and Cleared are read, so those two lines
                // take whatever values this call leaves.
                SetChargesAndTotal();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Reset so the item loop below can set the invoice discount percent afresh from
                // the rows; with no discounted row it stays 0.00.
                ObjInvoice.DiscPer__IM_DiscPer = 0.00;

                // A bill of 1000 against a received amount of 600 gives "F"; a received amount of
                // 1000 or 1200 gives "T", because only a bill larger than the amount received
                // counts as not cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list before it is rebuilt from the grid, so calling
                // Set_DataObject twice does not add the same items twice.
                int a = ObjInvoice.InvoiceItemDetail.Count;

                if (a > 0)
                {
                    // Removing from the last index down keeps every remaining index valid while
                    // the list shrinks.
                    for (int i = a - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                
                this.TransactionLogString = "frmGSRPharmaNew ~ Set_DataObject" + " " + "Set Transaction Data" + " " + " Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                // Columns 0, 1, 4, 5, 10, 16, 31 and 35 are read with no null check, so those
                // cells must hold values in every row; the other columns are skipped when null or
                // empty and leave their properties at default.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 is exactly "I" become invoice transactions; all
                    // other rows are passed over.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objInvoiceTransaction = new InvoiceTransaction();
                                               
                            objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                            objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            objInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                            if(dataGridView1[6,i].Value != null && dataGridView1[6,i].Value.ToString() !="")
                            {
                                objInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            }
                            objInvoiceTransaction.Extra1__IT_Extra1 = dataGridView1[16, i].Value.ToString();
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[17, i].Value.ToString());
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                            }

                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            // Both quantities count the free pieces, so 10 pieces plus 2 free
                            // gives 12 for invoice and stock quantity alike.
                            objInvoiceTransaction.InvQty__IT_InvQty = objInvoiceTransaction.Pcs__IT_Pcs + objInvoiceTransaction.FreeQty__IT_FreeQty;
                            objInvoiceTransaction.StockQty__IT_StockQty = objInvoiceTransaction.Pcs__IT_Pcs + objInvoiceTransaction.FreeQty__IT_FreeQty;
                            objInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                            // The line total in column 35 is converted with no empty check, so an
                            // empty cell throws into the catch.
                            objInvoiceTransaction.Total1__IT_Total1 =Convert.ToDouble( dataGridView1[35, i].Value.ToString());
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                            }
                           
                          
                            if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                            }
                            if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                            }
                            // The invoice-level discount percent takes the last row with a
                            // positive discount; rows with 5, 0 and 3 leave it at 3.
                            if (objInvoiceTransaction.DiscPer__IT_DisPer > 0.00)
                            {
                                ObjInvoice.DiscPer__IM_DiscPer = objInvoiceTransaction.DiscPer__IT_DisPer;
                            }
                            if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                            }
                            if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                            }
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                            }
                            if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                            }
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                            }
                            if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                            }
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                            }
                            if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                            }
                            if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                            }
                           
                            // A positive IGST percent is used alone; otherwise CGST and SGST are
                            // added, so 9 plus 9 gives 18, and a row with all three at zero gives
                            // 0.
                            if (objInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                            {
                                objInvoiceTransaction.GSTPer__IT_GSTPer = objInvoiceTransaction.IGSTPer__IT_IGSTPer;
                            }
                            else
                            {
                                objInvoiceTransaction.GSTPer__IT_GSTPer = objInvoiceTransaction.SGSTPer__IT_SGSTPer + objInvoiceTransaction.CGSTPer__IT_CGSTPer;
                            }
                            if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                            }                          
                            // Each row is added as it is built, so if a later row throws, the rows
                            // before it stay in InvoiceItemDetail.
                            ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                            // The same string is appended to and written out whole on every row,
                            // so the log receives the growing text once per item row.
                            this.TransactionLogString = this.TransactionLogString + " " + "Set To the ObjInvoie.ItemDetail.Add" + " " + "Transaction" + " " + " End. ";
                            Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                }
                
               
                
                // Runs only after the item rows are in place; it uses txtInvoiceNo, dtpDate and
                // the selected customer, not ObjInvoice.
                Set_TransactionData();
                               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }

            catch (Exception e1)
            {
                // The method name comes from reflection, so the message names this method even
                // when the failure came from a call inside it.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " " + " : " + "  " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2, making one referenceM for each row marked
        /// "I" whose column 11 amount is above zero.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Clearing first means rows that are no longer eligible drop out of the list on
                // every pass.
                ObjreferenceMLst.Clear();

                int a = DataGridView2.Rows.Count;

                // Rows 0 to 2 and the last row are never read; with 10 rows the loop covers rows 3
                // to 8, which is six rows.
                for (int i = 3; i < a - 1; i++)
                {
                    // Column 0 is read with no null check, so every row in range must hold a value
                    // there.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double amt = 0;
                        if(DataGridView2[11,i].Value != null && DataGridView2[11,i].Value.ToString() != "")
                        {
                            amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // An empty or zero amount in column 11 skips the row, so only positive
                        // amounts become reference records.
                        if (amt > 0)
                        {
                            referenceM objreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT objreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            objreferenceM.Type__R_Type = "SR";

                            // RefId and RefType come from columns 2 and 3, and the same values are
                            // copied onto each referenceT line for this row.
                            objreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            objreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            objreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Numbers the record from the grid row, so row 3 gets 1, row 4 gets 2,
                            // and so on; rows skipped above leave gaps.
                            objreferenceM.RecId__R_RecId = i - 2;
                            objreferenceM.UserId__R_UserId = Program.UserId;

                            objreferenceM.Year__R_Year = Program.CurrentYear;
                            objreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();

                            // Each record carries the current invoice number, the invoice date and
                            // the selected customer rather than values from the grid row.
                            objreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            objreferenceM.Date__R_Date = dtpDate.Value.Date;
                            objreferenceM.AccId__R_AccId = (long)alstcustomerNew.SelId;
                            if(DataGridView2[11,i].Value != null && DataGridView2[11,i].Value.ToString() != "")
                            { 
                            objreferenceM.Amount__R_Amt = Convert.ToDouble( DataGridView2[11, i].Value.ToString());
                            }
                            objreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objreferenceM.Amount__R_Amt, "");
                            // The master sign is the char 'D', while each referenceT line below
                            // uses the string "D".
                            objreferenceM.Sign__R_Sign = 'D';
                            objreferenceM.Flag__R_Flag = "SR";
                            // Stays 0 unless both column 9 and column 11 hold values, and in that
                            // case it is their sum.
                            double amt1 = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    amt1 = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The bill is marked cleared only when column 8 exactly equals column
                            // 9 plus column 11. For example, 1000 against 600 + 400 gives T, while
                            // 1000 against 600 + 399.99 gives F. The comparison is on doubles
                            // rounded to two decimals.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(amt1, 2))
                                {
                                    objreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    objreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                objreferenceM.Clear__R_Clear = "F";
                            }
                            // The record is passed by ref so that a failure in the helper can null
                            // this variable and stop it from being added.
                            Set_reference_transactionData(ref objreferenceM, i);
                            if (objreferenceM != null)
                            {
                                ObjreferenceMLst.Add(objreferenceM);
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " " + " : " + "  " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds one referenceT line to ObjreferenceM for each of columns 11 to 18 of row i that
        /// holds a value other than "0"; it sets ObjreferenceM to null if anything throws.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // Columns 11 to 18 inclusive give eight possible lines per row.
                for (int no = 11; no <= 18; no++)
                {
                    // Only the exact text "0" is skipped, so a cell holding "0.00" still makes a
                    // line with a zero amount.
                    if (DataGridView2[no, i].Value != null && DataGridView2[no, i].Value.ToString() != "0" && DataGridView2[no, i].Value.ToString() != "0" && DataGridView2[no, i].Value.ToString() != "")
                    {
                        referenceT objreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        objreferenceT.Type__R_Type = "SR";
                        objreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        objreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // The line number follows the column, so column 11 gives 1 and column 18
                        // gives 8; with values only in columns 11 and 14 the lines are numbered 1
                        // and 4.
                        objreferenceT.SrNo__R_SrNo = no - 10;
                        // The account id is parsed from the string form of Program.oGlobal.cashAcc
                        // and must fit in an int.
                        objreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());//Cash In hand
                        objreferenceT.Flag__R_Flag = "SR";
                        if (DataGridView2[no, i].Value != null)
                        {
                            objreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[no, i].Value.ToString());
                        }
                        else
                        {
                            objreferenceT.Amt__R_Amt = 0.00;
                        }
                        objreferenceT.Sign__R_Sign = "D";
                        // Lines are added one by one, so a failure partway leaves some lines on
                        // the record; the catch then drops the whole record by nulling it.
                        ObjreferenceM.ItemDetail.Add(objreferenceT);
                    }
                }
            }
            catch (Exception e1)
            {
                // Through the ref parameter this nulls the caller's variable, so
                // Set_TransactionData skips the record rather than storing it with only some of
                // its lines.
                ObjreferenceM = null;
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " " + " : " + "  " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
