/*
 * A Windows Forms purchase-entry screen whose shown logic copies what the user entered into one
 * shared Purchase object, ObjInvoice, and writes progress to the program log. Set_DataObject stops
 * early unless a customer is chosen. It then fills the header fields from the combo boxes, text
 * boxes, pickers and lookup grids, and runs SetChargesAndTotal and SetAddLess. Next it sets the
 * reference amount and the cleared flag, and rebuilds the item list from the grid rows whose
 * column 10 holds "I". MasterLogString and TransactionLogString collect the text written to the
 * log along the way, and any exception ends the method in its single catch block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Challan;
using System.Reflection;
using ABM6_Invoice;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        #region Variable

        /// <summary>
        /// Read once from the program's global settings when the form object is created, so a later
        /// change to the global value does not reach an open form.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        string LogMessage, TDSRoundOffFlag = "";

        bool blnDateWiseNumber = false;
        public string Flag = "N";
        public string EntryNumberFlag = "F";
        public string SFlag = "F";
        public string SaveFlag = "New";
        bool blnGridChanged = false;


        public string strChallanId = "";

        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        public string EditDirectFlag = "F";
        public int IntRow;

        public long GvId;

        public int GrpId;

        public int DesginId;

        double Discount = 0, ClosingBal = 0, CreaditLimit = 0;

        /// <summary>
        /// Set_DataObject only appends to this and never clears it, so a second call on the same
        /// form adds its text after the first call's text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset to a fixed start text before the grid rows are read, then extended once per
        /// included row.
        /// </summary>
        public string TransactionLogString = "";

        #endregion

        #region Object Creation

        /// <summary>
        /// These field initializers run before the constructor body, so every data object exists
        /// before InitializeComponent. The two data-layer objects are built from Program.MyCmp2 and
        /// Program.oGlobal, so those must be set before the form is constructed.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The one Purchase object that Set_DataObject fills. The same instance is reused on every
        /// call, so values from an earlier call stay wherever a later call skips an assignment.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion

        #region Controls

        /// <summary>
        /// Fields without initializers stay null until InitializeComponent assigns them, so no
        /// method may touch a control before the constructor has run.
        /// </summary>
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
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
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
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblCustomerTurnover;
        private System.Windows.Forms.ComboBox cmbTDS;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cmbGoDown;
        private System.Windows.Forms.Label lblGodown;
        private System.Windows.Forms.Label lblmtrs;

        #endregion

        /// <summary>
        /// Only builds the controls. The data objects already exist from the field initializers,
        /// and no invoice data is loaded here.
        /// </summary>
        public frmGPurchaseDressTMTNew()
        {
            InitializeComponent();
        }

        #region Set_DataObject

        /// <summary>
        /// Has no return value. Success leaves a filled ObjInvoice, while an early return or a
        /// caught exception leaves it unchanged or partly filled, and the caller gets no signal
        /// from the result either way.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // The method name comes from reflection at run time, so the log line stays right
                // if the method is renamed.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty selection shows a warning and returns before any assignment, so
                // ObjInvoice keeps whatever it held before this call.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // SelectedValue.ToString() throws if no value is selected, and int.Parse throws on
                // non-numeric text. In both cases control jumps to the catch block, and only the
                // assignments above stay on ObjInvoice.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                // The customer id and name carry labels in the log, while most later values are
                // appended bare, with only a trailing comma to separate them.
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                
                ObjInvoice.Suffix__IM_Suffix =  txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, for example an empty
                // box, and that ends the method in the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // The Registered combo's display text is stored in the third remarks field, not a
                // selected value.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The reverse-charge checkbox becomes the string "T" or "F" rather than a boolean.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty combo, stores "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The challan id string is copied as it stands, so an empty string is stored when
                // no challan was linked to this form.
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // These two values are overwritten at once by the account read below, so the
                // address and GST number always end up from Readaccount_detail and never from the
                // grid's selected item.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account baseAcc = new ABM6_Account.Account();
                // The customer id is looked up again through the data layer, so the stored address
                // and GST number follow the account record and not the cached lookup row.
                baseAcc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = baseAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = baseAcc.AccDetails.CGSTNo__AD_CGSTNo;

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id is sent through a string before conversion to Int32, so a value
                // outside the Int32 range throws an OverflowException.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";


                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // An empty bale count leaves NoOfBale as it was. Convert.ToInt16 accepts only
                // -32768 to 32767, so text such as 40000 throws and ends the method.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }

                // Each date stored here drops its time part, but some log lines use the full
                // value: the LR date is logged with its time while the stored LR date has none.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
               
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                
               

                ObjInvoice.CustRefDate__IM_CustRefDate = dtpCustRefDate.Value.Date;


                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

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
                // The end marker is appended before Remarks2 is set, so the transport remarks at
                // the next line never appear in the master log.
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,"; 
ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // This runs only when the TDS combo has items, and then the selected item must be
                // a Weldano.AmisysItem. The same Value is written to both TDSAccId and OrderId.
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                    ObjInvoice.OrderId__IM_OrderId =   ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                }
                // Only the exact text "Rate" gives 'R'. Every other text, including an empty
                // combo, gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                ObjInvoice.Category__IM_Category = cmbCategory.Text.ToString();
                // NetAmt is taken from ReceivedAmount as it stands on ObjInvoice at this point,
                // before the two calls below run.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Both calls run after all header fields are set and before RefAmt and the cleared
                // flag are computed, so those two steps see ObjInvoice as the calls leave it.
                SetChargesAndTotal();
                SetAddLess();

                // RefAmt copies GTaxable as it stands after SetChargesAndTotal and SetAddLess have
                // run.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // The invoice is marked uncleared only when the bill exceeds the amount received.
                // For example, a bill of 1000 with 400 received gives "F", while 1000 with 1000
                // received gives "T", as does an overpayment.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The item list is emptied from the last index down to 0, so each index is still
                // in range as the list shrinks. This stops a repeated call from adding the grid
                // rows on top of the old ones.
                int Cnt1 = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt1 > 0)
                {
                    for (int j = Cnt1 - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }

                }
                TransactionLogString = "frmGPurchaseDressTMTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Grid cells are read by fixed column index, for example 0 for the serial number,
                // 4 for the item id, 34 for the rate and 45 for the taxable amount. Reordering or
                // inserting grid columns shifts every mapping below.
                for (int i = 0; i < dataGridView1.Rows.Count - 0; i++)
                {
                    // Only rows whose column 10 holds exactly "I" become invoice lines, and all
                    // other rows are skipped. A null cell here throws, which ends the loop and the
                    // method in the catch block.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // A new transaction object is made per row, so a skipped optional cell
                        // keeps the value a new PurchaseTransaction starts with, not the value
                        // from the previous row.
                        ABM6_Invoice.Defination.PurchaseTransaction InvTran = new ABM6_Invoice.Defination.PurchaseTransaction();
                        InvTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        // Columns 0, 1, 4 and 5 are read without a null check, so an empty cell in
                        // any of them throws.
                        InvTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        InvTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        InvTran.ItemName = dataGridView1[5, i].Value.ToString();

                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            InvTran.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }



                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            InvTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                        }

                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            InvTran.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        // Columns 21 and 23 are also read without a null check, so a null cell
                        // there ends the method.
                        InvTran.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        InvTran.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            InvTran.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            InvTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            InvTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            InvTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        // Column 31 decides the stock quantity below and must not be null.
                        InvTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        // Rate types "M" and "K" both store metres as the stock quantity, and any
                        // other type stores pieces. For example, a row with type "M", 12 pcs and
                        // 480 mtrs gives 480, while type "P" gives 12.
                        if (InvTran.RateType__IT_RateType == "M")
                        {
                            InvTran.StockQty__IT_StockQty  = InvTran.Mtrs__IT_Mtrs ;
                        }
                        else if (InvTran.RateType__IT_RateType == "K")
                        {
                            InvTran.StockQty__IT_StockQty  = InvTran.Mtrs__IT_Mtrs ;
                        }
                        else
                        {
                            InvTran.StockQty__IT_StockQty  = InvTran.Pcs__IT_Pcs ;
                        }
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            InvTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        InvTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());


                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            InvTran.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            InvTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            InvTran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            InvTran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            InvTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            InvTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            InvTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            InvTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            InvTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            InvTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            InvTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        // A positive IGST rate is used alone. Otherwise CGST and SGST are added,
                        // so 2.5% plus 2.5% on a taxable 1000 gives a GST rate of 5 and a total
                        // GST of 25 + 25 = 50. A zero IGST with zero CGST and SGST gives 0 for
                        // both.
                        if (InvTran.IGSTPer__IT_IGSTPer > 0)
                        {
                            InvTran.GSTPer__IT_GSTPer = InvTran.IGSTPer__IT_IGSTPer;
                            InvTran.TotalGST__IT_TotalGST = InvTran.IGSTAmt__IT_IGSTAmt ;
                        }
                        else
                        {
                            InvTran.GSTPer__IT_GSTPer = InvTran.SGSTPer__IT_SGSTPer + InvTran.CGSTPer__IT_CGSTPer;
                            InvTran.TotalGST__IT_TotalGST = InvTran.SGSTAmt__IT_SGSTAmt + InvTran.CGSTAmt__IT_CGSTAmt;
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            InvTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // The row is added only after all of its cells parse, so a failing row
                        // never reaches the list, though earlier rows already added stay.
                        ObjInvoice.InvoiceItemDetail.Add(InvTran);
                        // The marker is appended to the running string and the whole string is
                        // written every row, so the third row's log line also holds the text of
                        // the first two.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }

                // This end line is written only when no exception happened above.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // The message combines the form name, the method name, the exception text and its
                // source. It is shown to the user and written to the exception log, and the
                // exception is not rethrown, so the caller carries on normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 


    }


}
