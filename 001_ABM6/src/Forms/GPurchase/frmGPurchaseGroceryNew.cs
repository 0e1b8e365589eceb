/*
 * This form builds a purchase invoice from header controls and a line-item grid, and loads saved
 * line items back into that grid. Set_DataObject requires a selected customer. It then copies the
 * header controls into the shared ObjInvoice, calls SetChargesAndTotal and SetAddLess, sets the
 * cleared flag, and rebuilds ObjInvoice.InvoiceItemDetail from every grid row whose column 10
 * holds "I". Fillgv reads stored transactions through ObjPurchaseDL and writes them into
 * dataGridView1 using the same column positions that Set_DataObject reads back, so the two methods
 * must agree on that layout. Both methods catch any exception, show the message and write it to
 * the exception log, so a failure part-way leaves ObjInvoice or the grid partly updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew : Form
    {

        /// <summary>
        /// Holds the text of the most recent caught error; each catch block builds it, shows it in
        /// a message box and writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Copied from Program.oGlobal.TcsPer once, when the form instance is constructed, so later
        /// changes to the global value are not seen by this instance.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        private bool blnDateWiseNumber = false;

        public int IntRow = 0;

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single purchase object this form fills; Set_DataObject overwrites its header fields
        /// and empties and refills its InvoiceItemDetail list on every call, so repeated saves do
        /// not pile up duplicate items.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();


        /// <summary>
        /// Built at field initialisation from Program.MyCmp2 and Program.oGlobal; Fillgv uses it to
        /// read stored transaction rows by invoice id.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();


        public string Flag = "N";
        public string EntryNumberFlag = "F";
        public string SFlag = "F";
        /// <summary>
        /// Only the value "New" matters to Set_DataObject: it makes that method stamp EntryDate
        /// with the current time; any other value keeps ObjInvoice's existing entry date.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Fillgv sets this to false before loading stored rows.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Passed unchanged into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        double Discount = 0;

        double ClosingBal = 0;
        double CreaditLimit = 0;
        public int GrpId = 0;
        public long GvId = 0;
        public int DesginId = 0;

        /// <summary>
        /// Set_DataObject appends to this on every call and never clears it, so the text written to
        /// the log on a second call also contains the first call's entries.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject, then extended and written to
        /// the log after each item, so each log write repeats all earlier markers; with three items
        /// the third write holds the start marker plus three end markers.
        /// </summary>
        public string TransactionLogString = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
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
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label25;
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
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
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
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkReverseCharge;
        private System.Windows.Forms.DateTimePicker dtpCustRefDate;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtRateNetAmt;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label lblCustomerTurnover;



        public frmGPurchaseGroceryNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns at once, with ObjInvoice untouched, when no customer is selected. Any parse
        /// failure (empty invoice number, unselected combo, empty required grid cell) jumps to the
        /// catch block, leaving the header partly set and the item list possibly cleared.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The check runs before any assignment, so an early return keeps every value
                // ObjInvoice already had.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // SelectedValue must be non-null and hold integer text. A combo with nothing
                // selected throws here, and the catch block then reports the error.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws FormatException on empty or non-numeric text, which ends the
                // method before the date, agent and item sections run.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // These log entries carry no labels. The unlabelled values follow in order:
                // invoice number, invoice text, challan number, LR number. The order number is
                // assigned but never logged.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Remarks3 stores whatever text cmbRegisterd shows, not its selected value.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The reverse-charge flag is stored as the strings "T" or "F", matching the style
                // of the Cleared flag set further down.
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Address and GST number are taken from the selected list item when one exists,
                // but the account read just below always overwrites both. The stored values
                // therefore come from the account detail looked up by SelId.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account objCAccount = new ABM6_Account.Account();
                // The lookup uses SelId converted to a 64-bit id; the returned account's
                // AccDetails must be non-null or the next line throws into the catch block.
                objCAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objCAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objCAccount.AccDetails.CGSTNo__AD_CGSTNo;

                // When editing, the entry date loaded with the record is kept, while the modified
                // date below is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
               
                ObjInvoice.ModifiedDate__IM_ModifiedDate =  System.DateTime.Now;
                // Taking the Date part drops the time of day. A
                // picker value of 14:35 on some day is stored as 00:00 on that day. The same
                // applies to the challan, LR, order and reference dates below.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The agent-like SelId is converted through its string form to a 32-bit integer; a
                // value outside int range throws OverflowException.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // When the box is empty, NoOFBale keeps its previous value. Convert.ToInt16 throws
                // OverflowException above 32767 and FormatException on non-numeric text.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the full picker value including time of day, while the stored LR
                // date is the date part only.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpCustRefDate.Value.Date;

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // An empty box leaves the previous commission percentage on ObjInvoice rather than
                // resetting it to zero; the payment-days box below behaves the same way.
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
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // The commission flag becomes 'R' only for the exact text "Rate"; every other
                // text, including empty, becomes 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
               
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // These two calls run after every header field is set and before RefAmt and
                // Cleared are derived. The lines below read GTaxable and BillAmt after these calls
                // have run.
                SetChargesAndTotal();
                SetAddLess();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The invoice counts as cleared when the received amount covers the bill. BillAmt
                // 1000 with 1000 received gives "T"; with 999.5 received it gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removing from the last index down to zero keeps every remaining index valid
                // while the list shrinks, leaving it empty before the grid is read.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;

                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmGPurchaseGroceryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row is visited, but only rows whose column 10 reads "I" become items. A
                // row whose column 10 is null throws on ToString and ends the whole loop in the
                // catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjInvoiceDetail = new ABM6_Invoice.Defination.PurchaseTransaction();

                        // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read without null checks,
                        // so every "I" row must have values there; the other columns are optional.
                        ObjInvoiceDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjInvoiceDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjInvoiceDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                       
                        ObjInvoiceDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        // Optional cells that are null or empty are skipped, leaving the new
                        // transaction's default value for that field rather than zero from the
                        // grid.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                        }
                       
                        ObjInvoiceDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        ObjInvoiceDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // Stock quantity follows the rate type. With 10 pieces and 25.5 metres,
                        // rate type "M" stores 25.5, and any other type stores 10. Column 32 is
                        // never read for this.
                        if (ObjInvoiceDetail.RateType__IT_RateType == "M")
                        {
                            ObjInvoiceDetail.StockQty__IT_StockQty = ObjInvoiceDetail.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvoiceDetail.StockQty__IT_StockQty = ObjInvoiceDetail.Pcs__IT_Pcs;
                        }
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.PTR__IT_PTR = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        ObjInvoiceDetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        // A positive IGST rate makes IGST the whole GST; otherwise CGST and SGST
                        // are added. For example, CGST 9 plus SGST 9 with IGST 0 gives 18, and the
                        // amounts add the same way. Column 52 is not read; the total is recomputed
                        // here.
                        if (ObjInvoiceDetail.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceDetail.GSTPer__IT_GSTPer = ObjInvoiceDetail.IGSTPer__IT_IGSTPer;
                            ObjInvoiceDetail.TotalGST__IT_TotalGST = ObjInvoiceDetail.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            ObjInvoiceDetail.GSTPer__IT_GSTPer = ObjInvoiceDetail.SGSTPer__IT_SGSTPer + ObjInvoiceDetail.CGSTPer__IT_CGSTPer;
                            ObjInvoiceDetail.TotalGST__IT_TotalGST = ObjInvoiceDetail.SGSTAmt__IT_SGSTAmt + ObjInvoiceDetail.CGSTAmt__IT_CGSTAmt;
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }


                        // Rows are added in grid order, so the item order follows the grid.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceDetail);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);


                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Loads the stored transactions of invoice Id into dataGridView1. Each transaction becomes
        /// a new row marked as an item, in the column layout Set_DataObject reads back.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> objInvoice = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The list created above is replaced by the reader's result; an empty result
                // inserts no rows.
                objInvoice = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < objInvoice.Count; i++)
                {
                    // Rows are inserted at index i + 1, so loaded rows start at index 1 and
                    // whatever sits at index 0 stays first. This needs the grid to already hold at
                    // least one row, otherwise the insert index is out of range and the catch
                    // block runs. Rows already below index i + 1 are pushed down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // The serial number is 1-based in load order. Column 1 receives the invoice Id
                    // passed in, the same on every row, and Set_DataObject reads it back as the
                    // transaction's Id.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objInvoice[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objInvoice[i].GrpName;
                    dataGridView1[4, i + 1].Value = objInvoice[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objInvoice[i].ItemName.ToString();

                    dataGridView1[6, i + 1].Value = objInvoice[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[8, i + 1].Value = objInvoice[i].UnitId__IT_UnitId.ToString();
                    // The "I" marker is what makes Set_DataObject treat this row as an item.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = objInvoice[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objInvoice[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objInvoice[i].Desc4__IT_Desc4;
                    // A null rate type throws here. Rows inserted before the failing one stay in
                    // the grid, and the remaining rows are not loaded.
                    dataGridView1[31, i + 1].Value = objInvoice[i].RateType__IT_RateType.ToString();

                    // These quantity cells hold doubles while most other cells hold strings.
                    // Set_DataObject converts every cell through ToString, so both forms parse
                    // back, using the current culture in both directions.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objInvoice[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objInvoice[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objInvoice[i].Mtrs__IT_Mtrs.ToString());

                    // Written for display only; Set_DataObject derives stock quantity from rate
                    // type and ignores this column.
                    dataGridView1[32, i + 1].Value = objInvoice[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[26, i + 1].Value = objInvoice[i].PTR__IT_PTR.ToString();

                    dataGridView1[34, i + 1].Value = objInvoice[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objInvoice[i].Total1__IT_Total1.ToString();
                    // Column 11 receives the HSN code text and column 12 the HSN id. Only column
                    // 12 is read back by Set_DataObject.
                    dataGridView1[11, i + 1].Value = objInvoice[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objInvoice[i].HSNId__IT_HSNId;
                    // Remark4 is converted with ToString without a null check. A null remark stops
                    // the load at this row, through the catch block.
                    dataGridView1[40, i + 1].Value = objInvoice[i].Remark4__IT_Remark4.ToString();

                    dataGridView1[41, i + 1].Value = objInvoice[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objInvoice[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = objInvoice[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objInvoice[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objInvoice[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objInvoice[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objInvoice[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objInvoice[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objInvoice[i].IGSTAmt__IT_IGSTAmt.ToString();
                    // Column 52 receives the stored total GST, but Set_DataObject recomputes that
                    // total from the CGST, SGST and IGST columns.
                    dataGridView1[52, i + 1].Value = objInvoice[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = objInvoice[i].SubTotal__IT_SubTotal.ToString();
                }
               
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
    }
}
