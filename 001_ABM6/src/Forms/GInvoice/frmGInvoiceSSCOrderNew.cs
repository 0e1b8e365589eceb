/*
 * Builds a sales invoice from this form's header controls and item grid, and refills that grid
 * from an invoice's stored lines. Set_DataObject first requires a chosen customer. It then copies
 * the header fields into the shared ObjInvoice field and runs SetChargesAndTotal. Next it sets the
 * cleared flag and rebuilds the invoice's line list from grid rows marked "I". Fillgv reads the
 * stored lines for an invoice id and writes them into the same column positions that
 * Set_DataObject reads back, so the two must agree on column numbers. Both show failures in a
 * message box and write them to the exception log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ObbeNix;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        #region "Variables"

        /// <summary>
        /// Holds the formatted error text built in a catch block, which is then shown to the user
        /// and written to the exception log.
        /// </summary>
        private string LogMessage;

        public string Flag = "N";
        public int IntRow;
        /// <summary>
        /// Data-layer object built once with the form from the program-wide company and global
        /// settings.
        /// </summary>
        private ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        public long EditId = 0;
        /// <summary>
        /// Compared with "New" in Set_DataObject: only then is the invoice's entry date stamped,
        /// while the modified date is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        /// <summary>
        /// Copied into the invoice header and into every line built by Set_DataObject, so all lines
        /// share one order id whatever order id a grid row carries.
        /// </summary>
        public long SelectedOrderId = 0;
        public string DirectFlag = "F";
        private double Discount = 0;
        public int GrpId;
        public int DesginId;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Passed as-is into the invoice's challan ids field; Set_DataObject does not parse or
        /// check it.
        /// </summary>
        public string strChallanId = "";
        public int SelectedChallanNo = 0;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string EntryNumberFlag = "F";
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object lives as long as the form and is refilled on each Set_DataObject
        /// call. Header values that are set only under a condition (agent commission, payment days,
        /// entry date) keep their earlier values when the condition fails.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        public long EditOrderId = 0;
        private ABM_6.Forms.Order.frmPendingDressOrderList frm = new ABM_6.Forms.Order.frmPendingDressOrderList();
        /// <summary>
        /// Set_DataObject appends to this string and never resets it, so repeated calls keep adding
        /// header values to the same text before it is logged.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reassigned, not appended, at the start of the line rebuild, so it holds only the latest
        /// start marker.
        /// </summary>
        public string TransactionLogString = "";
        private IContainer components = null;
        #endregion

        #region "Controls"

        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label20;
        private ComboBox cmbratelist;
        private Label label26;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNixGrid alstHaste;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNixGrid alstAgent;
        private TextBox txtDeliveryBy;
        private Label label17;
        private CheckBox ChkWithAddress;
        private Button btnOrder;
        private TextBox txtCity;
        private ComboBox cmbInvType;
        private Label label41;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private Label label21;
        private Label label39;
        private TextBox txtTotal1;
        private TextBox txtTotalGST;
        private TextBox txtNetAmt;
        private Label label33;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label32;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private ObbeNixHSN alstHSNCode;
        private Label label38;
        private TextBox txtGStateCode;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Label label44;
        private TextBox txtTranRemarks;
        private Label label47;
        private ComboBox cmbUnit;
        private Label label48;
        private Label label50;
        private TextBox txtEwayBillNo;
        private TextBox txtCustRefNo;
        private Label label18;
        private DateTimePicker dtpCustPOdateT;
        private Label label14;
        private TextBox txtCustPONoT;
        private Label label19;
        private TextBox txtPartNo;
        private Label label31;
        private DateTimePicker dateTimePicker1;
        private Label label40;
        private TextBox txtDeliveryschedule;
        private Label label49;
        private TextBox txtpartyname;
        private Label label42;
        #endregion
        public frmGInvoiceSSCOrderNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice from the form. The order matters: the header is set, then charges and
        /// totals are computed, then the cleared flag is set from those totals, and finally the
        /// line list is emptied and rebuilt from the grid. Any parse failure, such as a blank
        /// invoice number, jumps to the catch and leaves ObjInvoice partly updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // With no customer text the method returns before touching ObjInvoice, so the
                // caller gets the previous contents unchanged.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

            ObjInvoice.UserId__IM_UserId = Program.UserId;
            ObjInvoice.Year__IM_Year = Program.CurrentYear;
            // The tax type, invoice type and sales account combos must have a selection; a null
            // SelectedValue throws and ends in the catch below.
            ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
            ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
            ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
            // The rate list combo's selected item is cast to an AmisysItem, and its Value becomes
            // the rate list id.
            ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;
            ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
            MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
            MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
            ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
            ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
            // int.Parse needs a plain integer here. Empty or non-numeric text throws, and the
            // error is reported by the catch.
            ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
            MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
            ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
            MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
            // The order id comes from SelectedOrderId, not from the order number text box stored
            // just below.
            ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
            ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
            MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
            ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
            ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
            MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
            ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
            // The sales combo is assumed to be bound to a data table, so its selected item is a
            // DataRowView whose row holds the account columns.
            DataRowView drv = (DataRowView)cmbSales.SelectedItem;
            DataRow row = drv.Row;
            // Defaults to "T". The AD_CtPerson5 column of the sales account row replaces the
            // default only when that cell has text.
            ObjInvoice.AddInStock__IM_AddInStock = "T";
            if ((row["AD_CtPerson5"].ToString() != null) && (row["AD_CtPerson5"].ToString() != ""))
            {
                ObjInvoice.AddInStock__IM_AddInStock = row["AD_CtPerson5"].ToString();
            }
            // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
            // one, gives "Credit".
            if (cmbCashCredit.Text == "Cash Sale")
            {
                ObjInvoice.CashCredit__IM_CashCredit = "Cash";
            }
            else
            {
                ObjInvoice.CashCredit__IM_CashCredit = "Credit";
            }
            ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

            // Address and GST number taken from the picker's item are replaced straight after by
            // the values from the account lookup below. The lookup's values are the ones that
            // remain.
            if (alstcustomerNew.SelectedItem != null)
            {
                ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
            }
            #region "To Get Customer Add and CST No"
            // The account record is read again by the selected customer id, and its printing
            // address and GST number are written to the invoice.
            ABM6_Account.Account account = new ABM6_Account.Account();
            account = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
            ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
            ObjInvoice.GSTNo__IM_GSTNo = account.AccDetails.CGSTNo__AD_CGSTNo;
            #endregion
            // Entry date is stamped only for a new invoice, so an edit keeps the entry date
            // already in ObjInvoice.
            if (SaveFlag == "New")
            {
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
            }
            ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            // Only the date part of the picker value is kept.
            // For example, 14:35 on a given day becomes midnight of that day. The challan, LR and
            // order dates below are stripped the same way.
            ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
            // The stored date is appended with its midnight time component, because it was
            // stripped just above.
            MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
            // The haste picker's id goes through its string form into an int; a value outside int
            // range throws.
            ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
            MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
            ObjInvoice.HasteName = alstHaste.SelText.ToString();
            MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
            ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
            ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
            MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
            ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
            // The log gets the full LR picker value with its time, while the invoice keeps only
            // the date part.
            MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
            ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
            ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
            MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
            // Agent commission is parsed only when the box has text. A blank box leaves whatever
            // value ObjInvoice already held.
            if ((txtAgentComPer.Text != null) && (txtAgentComPer.Text.ToString() != ""))
            {
                ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
            }
            ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();

            // Payment days follow the same rule: blank text keeps the earlier value, and
            // non-numeric text throws into the catch.
            if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
            {
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
            }
            ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
            MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
            ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
            MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
            ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
            MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
            ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text.ToString();
            ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();
            // Net amount is set to the received amount here, before SetChargesAndTotal runs below.
            ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

            // The header summary is logged before totals are computed, so the logged values come
            // from the controls only.
            Program.oGlobal.objLog.WriteLog(MasterLogString);
            SetChargesAndTotal();
            // Reference amount is copied from the taxable total in place after SetChargesAndTotal,
            // so this line must stay after that call.
            ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
            // The invoice-level discount percent is cleared here. The line loop below raises it
            // again from any line that carries a discount.
            ObjInvoice.DiscPer__IM_DiscPer = 0;
            // An invoice is cleared only when the received amount covers the bill. For example,
            // bill 1000 and received 400 gives "F", while bill 1000 and received 1000 gives "T".
            if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
            {
                ObjInvoice.Cleared__IM_Cleared = "F";
            }
            else
            {
                ObjInvoice.Cleared__IM_Cleared = "T";
            }
            // The line list is emptied before the rebuild, so calling Set_DataObject again does
            // not duplicate lines.
            int cnt = ObjInvoice.InvoiceItemDetail.Count;
            if (cnt > 0)
            {
                // Items are removed from the last index down to zero, so each removal leaves the
                // lower indices valid.
                for (int i = cnt - 1; i >= 0; i--)
                {
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                }
            }
            TransactionLogString = "frmGInvoiceSSCOrderNew ~ Set_DataObject Set Transaction Data   Start. ";
            Program.oGlobal.objLog.WriteLog(TransactionLogString);
            // Each grid row is checked in order. The running index feeds the cell lookups by
            // column number, which must match the layout Fillgv writes.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                // Only rows with "I" in column 10 become invoice lines. A null cell here throws,
                // which stops the rebuild through the catch.
                if (dataGridView1[10, i].Value.ToString() == "I")

                {
                    InvoiceTransaction trans = new InvoiceTransaction();
                    // Pcs in column 28 is read first only to decide whether the row is kept.
                    if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                    {
                        trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    }
                    // Rows whose Pcs is zero or negative are skipped. For example, Pcs "0" adds no
                    // line, while Pcs "3" adds one.
                    if(trans.Pcs__IT_Pcs > 0)
                    { 
                    // Serial number, id and item id are parsed without a blank check. These
                    // columns must hold numbers for every kept row, or the catch ends the rebuild.
                    trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    trans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    trans.ItemName = (dataGridView1[5, i].Value.ToString());
                    // Description columns 16, 19 and 23 are read without a null check, unlike the
                    // optional columns around them.
                    trans.Desc2__IT_Desc2 = dataGridView1[16, i].Value.ToString();
                    if ((dataGridView1[17, i].Value != null) && (dataGridView1[17, i].Value.ToString() != ""))
                    {
                        trans.CustRefNo__IT_CustRefNo = dataGridView1[17, i].Value.ToString();
                    }
                    if ((dataGridView1[18, i].Value != null) && (dataGridView1[18, i].Value.ToString() != ""))
                    {
                        trans.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dataGridView1[18, i].Value.ToString());
                    }

                    trans.Desc3__IT_Desc3 = dataGridView1[19, i].Value.ToString();
                    trans.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                    if ((dataGridView1[22, i].Value != null) && (dataGridView1[22, i].Value.ToString() != ""))
                    {
                        trans.ExpDate__IT_ExpDate = Convert.ToDateTime(dataGridView1[22, i].Value.ToString());
                    }
                    // The line gets the form's SelectedOrderId, not the per-row order id that
                    // Fillgv puts in column 20.
                    trans.OrderId__IT_OrderId = SelectedOrderId;
                    // Pcs is read again with the same rule, so the kept line carries the same
                    // value that passed the filter.
                    if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                    {
                        trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    }
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        trans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }
                    if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                    {
                        trans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    }
                    // Rate type in column 31 and line total in column 35 have no blank check; a
                    // missing value throws.
                    trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                    {
                        trans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    }
                    trans.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                    // HSN id is taken from column 12; column 11, which holds the HSN code text, is
                    // not read back.
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        trans.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                    }
                    if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                    {
                        trans.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                    }

                    if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                    {
                        trans.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                    }
                    // When several lines carry a discount, the invoice discount percent ends as
                    // the last such line's value. For example, lines at 5 and then 10 leave 10.
                    if (trans.DiscPer__IT_DisPer > 0)
                    {
                        ObjInvoice.DiscPer__IM_DiscPer = trans.DiscPer__IT_DisPer;
                    }
                    if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                    {
                        trans.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                    }

                    // Taxable amount and the CGST, SGST and IGST fields are copied only when their
                    // cells have text, so blank cells leave a new line's defaults.
                    if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                    {
                        trans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                    }
                    if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                    {
                        trans.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                    }
                    if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                    {
                        trans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                    }
                    if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                    {
                        trans.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                    }
                    if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                    {
                        trans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                    }

                    if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                    {
                        trans.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                    }
                    if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                    {
                        trans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                    }
                    if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                    {
                        trans.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                    }

                    // The line's GST percent is the IGST rate when it is above zero, and otherwise
                    // CGST plus SGST. For example, 9 plus 9 gives 18, and IGST 18 with zero split
                    // rates also gives 18.
                    if (trans.IGSTPer__IT_IGSTPer > 0)
                    {
                        trans.GSTPer__IT_GSTPer = trans.IGSTPer__IT_IGSTPer;
                    }
                    else
                    {
                        trans.GSTPer__IT_GSTPer = trans.SGSTPer__IT_SGSTPer + trans.CGSTPer__IT_CGSTPer;
                    }


                    // Subtotal comes from column 55, the last column read for a line.
                    if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                    {
                        trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                    }
                    // Lines are added in grid order, so their order follows the rows rather than
                    // their serial numbers.
                    ObjInvoice.InvoiceItemDetail.Add(trans);
                }
                }
            }
            // Written only when the whole rebuild succeeds; a failure logs through the catch
            // instead.
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }

                catch (Exception Ex)
            {
                // The error text includes the form name, this method's name, the exception message
                // and its source.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the stored lines for invoice Id and writes each into the grid at the same column
        /// numbers that Set_DataObject reads. This lets a loaded invoice be saved back unchanged.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                // The columns are set up before any rows go in, because the cell writes below
                // address columns by number up to 55.
                AddColumns();
                List<InvoiceTransaction> mT = new List<InvoiceTransaction>();
                // The second argument is passed as zero; the data layer's result list decides how
                // many rows are inserted.
                mT = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // The grid-changed flag is cleared before the rows are written.
                blnGridChanged = false;
                for (int i = 0; i < mT.Count; i++)
                {
                    // Each line is inserted at index i + 1, so row 0 is left for something else.
                    // Inserting at index 1 needs the grid to already hold at least one row when
                    // the loop starts.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // The serial number restarts at 1 for the loaded lines, so the first line gets
                    // 1 in row 1.
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the invoice Id for every row, and Set_DataObject later reads
                    // that column back into each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = mT[i].GroupNo;
                    dataGridView1[3, i + 1].Value = mT[i].GrpName;
                    dataGridView1[4, i + 1].Value = mT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = mT[i].ItemName.ToString();
                  
                    // Marks the row as an item line so that Set_DataObject includes it.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = mT[i].Desc2__IT_Desc2;
                    dataGridView1[17, i + 1].Value = mT[i].CustRefNo__IT_CustRefNo;
                    dataGridView1[18, i + 1].Value = mT[i].CustRefDate__IT_CustRefDate;
                    dataGridView1[19, i + 1].Value = mT[i].Desc3__IT_Desc3;
                    dataGridView1[22, i + 1].Value = mT[i].ExpDate__IT_ExpDate;
                    dataGridView1[23, i + 1].Value = mT[i].Desc4__IT_Desc4;                    
                    // The stored order id goes in column 20, which Set_DataObject does not read.
                    dataGridView1[20, i + 1].Value = mT[i].OrderId__IT_OrderId;
                    dataGridView1[31, i + 1].Value = mT[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(mT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(mT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(mT[i].Mtrs__IT_Mtrs.ToString());
                    // Stock quantity in column 32 is shown only; the save path does not copy it
                    // back.
                    dataGridView1[32, i + 1].Value = mT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = mT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = mT[i].Total1__IT_Total1.ToString();
                    // Column 11 shows the HSN code text, and column 12 keeps the HSN id that is
                    // saved.
                    dataGridView1[11, i + 1].Value = mT[i].HSNCode;
                    dataGridView1[12, i + 1].Value = mT[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = mT[i].Remark4__IT_Remark4.ToString();
                   
                    dataGridView1[41, i + 1].Value = mT[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = mT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = mT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = mT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = mT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = mT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = mT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = mT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = mT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = mT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = mT[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception Ex)
            {
                // Failures are shown and logged. Rows already inserted stay in the grid.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
