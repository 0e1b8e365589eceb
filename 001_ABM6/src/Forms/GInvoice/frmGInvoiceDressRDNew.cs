/*
 * Fills the shared ObjInvoice field from the form's controls and grid so the invoice can be saved.
 * The header fields come first, from combo boxes, text boxes, date pickers and the customer,
 * transport, haste and agent lookups, and the customer's address, GST number and distance are then
 * read back by id through Program.ObjAccountDL. Next it calls SetChargesAndTotal and derives
 * RefAmt, Cleared and the header discount from the totals left on the object. Last, it empties
 * InvoiceItemDetail and rebuilds it from the grid rows whose column 10 holds "I". Callers set the
 * public SaveFlag and strChallanId beforehand, and any exception is shown in a message box and
 * logged rather than rethrown.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using System.Collections.Generic;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        #region Object and Variables Decalration
        /// <summary>
        /// Holds the error text built in the catch block of Set_DataObject, which is then shown and
        /// written to the exception log.
        /// </summary>
        string LogMessage;
        public string Flag = "N";
        public int IntRow;
        private string BlockCustomerMaster = "";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this equals "New"; ModifiedDate is stamped on
        /// every call whatever the value.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        /// <summary>
        /// Copied as it stands into the invoice's ChallanIds by Set_DataObject, so a caller must
        /// set it before that call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Read once from Program.oGlobal when the form is constructed, so later changes to the
        /// global value do not reach this form.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        public int SelectedChallanNo = 0;
        public long GvId;
        public int GrpId, DesginId;
        public string EditDirectFlag = "F";
        private double Discount = 0, ClosingBal = 0, CreaditLimit = 0, RdRate = 0;
        /// <summary>
        /// Set_DataObject appends the header values here and never clears it, so the text grows
        /// with each call and each write to the log repeats what earlier calls added.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject, then added to and written to the
        /// log once per item row.
        /// </summary>
        public string TransactionLogString = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills. It is reused across calls, so a
        /// property the method skips keeps whatever value it already held.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        #endregion


        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtEwayBillNo;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label43;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtRDAmount;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtStockQty;
        private System.Windows.Forms.TextBox txtRD;
        private System.Windows.Forms.TextBox txtRate1;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.DataGridView dataGridView1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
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
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCustomerTurnover;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Button btnOutstanding;
        private System.Windows.Forms.CheckBox chkIsIGST;
        #endregion


        #region Constructor
        public frmGInvoiceDressRDNew()
        {
            // Creates the designer controls. It must run before any control field is read, because
            // each of those fields is null until then.
            InitializeComponent();
        }
        #endregion


        #region Method To Set Object For Save
        public void Set_DataObject()
        {
            try
            {
                // Writes a start marker made of the form name and the running method's name, taken
                // from reflection.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Master Entry

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse needs a selected value. With no selection, SelectedValue is null and
                // ToString throws, and the catch block reports the error.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The selected rate list item must be a AmisysItem. A null or different item
                // makes this line throw.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;
                // Customer id from the lookup grid, which the account read below also uses.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be plain integer text. For example "125" gives 125,
                // while an empty box or "12A" throws FormatException and the method stops in the
                // catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // box, stores "Credit".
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
                // Sets the address and GST number from the selected lookup item when there is one.
                // The account read that follows sets both again, so its values are the ones kept.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ACD = new ABM6_Account.Account();
                // Reads the full account by the customer's id, widened to long. The read-back
                // details supply the printing address, GST number and distance stored below.
                ACD = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId)); //Read Account Deatil  
                ObjInvoice.CustomerAdd__IM_CustAdd = ACD.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ACD.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance = ACD.AccDetails.Distance__AD_Distance;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // EntryDate is set only for a new invoice. When the form is editing, the value
                // already on the object is left in place, and ModifiedDate below is refreshed
                // every time.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking only the date part drops the time part. For example,
                // 14:35 on the picked day becomes midnight of that day. This does not depend on
                // the current culture's date order.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The lookup id is turned into text and parsed back into an int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty bales box leaves NoOfBale unchanged. Convert.ToInt16 accepts up to
                // 32767, so "40000" throws OverflowException and text that is not a number throws
                // FormatException.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                // Same date-only value as the invoice date, so the challan date is also
                // stored at midnight.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the picker's full value, including the time, while the stored LR
                // date above keeps only the date.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                // Payment days are parsed only when the box has text. Non-integer text such as
                // "30.5" throws FormatException.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();

                // Uses ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs after every header field is set and before the item list below is emptied
                // and rebuilt. The values read on the next lines come from whatever this call
                // leaves on the invoice.
                SetChargesAndTotal();

                // RefAmt copies GTaxable after the charges call. DiscPer is reset to zero here so
                // that the item loop can raise it from the rows.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Uses a strict comparison, so an invoice paid in full counts as cleared. For
                // example, BillAmt 1000 with ReceivedAmount 400 stores "F", while 1000 received
                // stores "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item collection so that rows from an earlier call on the reused
                // object are not saved twice. Removing from the last index down keeps the index of
                // every item not yet removed unchanged.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // Starts a new transaction log text for this call, unlike MasterLogString, which
                // keeps growing.
                TransactionLogString = "frmGInvoiceDressRDNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Walks every grid row. Column 10 must hold a value in each row, because ToString
                // on a null Value throws. Only rows whose value is exactly "I" become invoice
                // items, and the rest are skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // A fresh transaction for each row, so any optional cell left blank keeps
                        // the default this object was created with.
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Columns 0, 1, 4 and 5 are read without a null check, so each of them
                        // must be filled. The serial number and item id must be integer text and
                        // the row id must fit a long.
                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        // Every row saved by this form gets the rate flag "MRP", whatever its rate
                        // type in column 31.
                        ObjInvoiceTransaction.RateFlag = "MRP";

                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();

                        // The challan id is optional. A null or empty cell leaves it at the new
                        // transaction's default.
                        if ((dataGridView1[6, i].Value != null) && (dataGridView1[6, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }

                        // Columns 7, 21 and 23 are read without a null check, so a row with any of
                        // them null throws and ends the save in the catch block.
                        ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        // Pieces, metres, MRP and PTR are each parsed only when their cell has
                        // text, using the current culture's number format.
                        if ((dataGridView1[28, i].Value != null) && (dataGridView1[28, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if ((dataGridView1[30, i].Value != null) && (dataGridView1[30, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if ((dataGridView1[33, i].Value != null) && (dataGridView1[33, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        if ((dataGridView1[32, i].Value != null) && (dataGridView1[32, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Remark3__IT_Remark3 = dataGridView1[32, i].Value.ToString();
                        }

                        // The rate type in column 31 must be filled, because it has no null check.
                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    

                        if ((dataGridView1[34, i].Value != null) && (dataGridView1[34, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Column 35 has no guard, so it must hold numeric text. An empty string
                        // throws FormatException.
                        ObjInvoiceTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if ((dataGridView1[12, i].Value != null) && (dataGridView1[12, i].Value.ToString() != ""))
                        {
                            // The HSN id is parsed as a long when present, and a blank cell leaves
                            // the default.
                            ObjInvoiceTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if ((dataGridView1[40, i].Value != null) && (dataGridView1[40, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if ((dataGridView1[41, i].Value != null) && (dataGridView1[41, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                       

                        // The header discount takes the rate of the last item row with a discount
                        // above zero. For example, rows with 5, 0 and 10 leave DiscPer at 10, and
                        // rows that are all zero keep the 0 set before the loop.
                        if (ObjInvoiceTransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjInvoiceTransaction.DiscPer__IT_DisPer;
                        }
                        if ((dataGridView1[42, i].Value != null) && (dataGridView1[42, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if ((dataGridView1[45, i].Value != null) && (dataGridView1[45, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if ((dataGridView1[46, i].Value != null) && (dataGridView1[46, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if ((dataGridView1[47, i].Value != null) && (dataGridView1[47, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if ((dataGridView1[48, i].Value != null) && (dataGridView1[48, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if ((dataGridView1[49, i].Value != null) && (dataGridView1[49, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if ((dataGridView1[50, i].Value != null) && (dataGridView1[50, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if ((dataGridView1[51, i].Value != null) && (dataGridView1[51, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if ((dataGridView1[52, i].Value != null) && (dataGridView1[52, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A positive IGST rate is used as the total rate on its own. Otherwise the
                        // total is CGST plus SGST, so 2.5 and 2.5 give 5, and a row with all three
                        // at zero gets 0.
                        if (ObjInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.SGSTPer__IT_SGSTPer + ObjInvoiceTransaction.CGSTPer__IT_CGSTPer;
                        }
                        if ((dataGridView1[55, i].Value != null) && (dataGridView1[55, i].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // Each item copies the header's export IGST checkbox, so all rows of one
                        // invoice share that setting.
                        ObjInvoiceTransaction.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                        // The log text is added to on every item row and written each time, so
                        // each entry repeats the rows before it.
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // The end marker is written only when no exception occurred. A failure jumps to
                // the catch block and skips it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure is caught here: the message and source are shown in a message box
                // and written to the exception log, and nothing is rethrown. Fields set before the
                // failure stay on ObjInvoice, so a caller cannot tell from this method alone
                // whether the object is complete.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
