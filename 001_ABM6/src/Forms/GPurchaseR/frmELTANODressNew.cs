/*
 * Builds a purchase invoice object and a list of reference entries from this form's controls and
 * two grids, ready for saving. Set_DataObject checks that a customer is chosen, copies the header
 * fields into ObjInvoice and appends most of them to a log string. It then calls
 * SetChargesAndTotal and SetAddLess, derives the reference amount and cleared flag, and rebuilds
 * the item list from dataGridView1 rows marked "I". Last, it calls Set_TransactionData, which
 * rebuilds ObjreferenceMLst from DataGridView2 rows marked "P" and sets RefId, and only then
 * copies RefId into the invoice. All three data methods catch every exception, show it and log it,
 * so a failure part way leaves the objects partly filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.Defination;
using ABM6_reference;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {

        /// <summary>
        /// Purchase data-layer object, built once per form from the program-wide company and global
        /// settings objects.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        #region Declaration Part

        private string LogMessage;
        private double Discount = 0;
        private double ClosingBal = 0;
        private double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject only appends to this string and never clears it, so each call adds its
        /// values after any earlier text, and the whole string is written to the log.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item loop, then appends to it once per
        /// item row. The full string is logged after each row, so every log entry repeats the text
        /// of the rows before it.
        /// </summary>
        public string TransactionLogString = "";
        public int IntRow;
        public long GvId;        
        public int GrpId;
        public int DesginId;


        baseAccount ObjAccount = new baseAccount();


        // To Send to the Business Logic Layer for Insertion and Updation of Purchase

        Purchase ObjInvoice = new Purchase();

        /// <summary>
        /// Holds the reference id of the last DataGridView2 row that Set_TransactionData accepted.
        /// Set_DataObject copies it into the invoice after that call. It keeps its previous value,
        /// starting at 0, when no row qualifies.
        /// </summary>
        long RefId = 0;

        // To Invoke the methods of ReferenceM Business Logic

        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        /// <summary>
        /// Not read by any method shown here.
        /// </summary>
        private bool blnDateWiseNumber = false;
     
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps the entry date only while this holds "New", so an edited invoice
        /// keeps its original entry date and only its modified date changes.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        public bool CustIndexChange = true;
        /// <summary>
        /// Copied unchanged into the invoice's challan id list field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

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
        /// Item grid that Set_DataObject reads by fixed column index: 0 sr no, 1 id, 2 group, 4
        /// item id, 5 name, 10 row kind, 28 pcs, 29 mtrs, 31 rate type, 33 qty, 34 rate, 35 total,
        /// 45 taxable amount, 46–52 CGST/SGST/IGST percent and amount with total GST, 55 subtotal.
        /// Reordering these columns changes what gets saved.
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
        private System.Windows.Forms.Label label23;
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
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Reference grid that Set_TransactionData reads by column index: 0 row kind, 2 ref id, 3
        /// ref type, 4 invoice no, 8 and 9 the amounts compared for clearing, 11–18 line amounts,
        /// 19 the entry amount.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.ComboBox cmbTDS;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cmbStock;
        private System.Windows.Forms.Label label27;

        #endregion

        #region Constructor Code

        public frmELTANODressNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Set Data Object Code

        /// <summary>
        /// Call before saving. When the customer list has no text, it shows a warning, focuses the
        /// list and returns with ObjInvoice untouched. Because it returns void and swallows
        /// exceptions, the caller cannot tell a skipped or failed fill from a completed one.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // To Set the Fresh Data Into the Database Column of the Purchase

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Each of these three combo boxes needs a selected value whose text parses as an
                // int. Otherwise the parse throws, the catch block reports it, and every later
                // field stays as it was.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + (alstcustomerNew.SelId).ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + (alstcustomerNew.SelText).ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold an integer. Empty text throws here and stops
                // the fill.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The reverse-charge flag is stored as the text "T" or "F" rather than a bool.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }

                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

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
                // empty box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";

                else
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Takes the address and GST number from the list's selected account when there is
                // one. The lookup just below runs in every case and overwrites both.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                // Reads the account fresh from the data layer by the selected id, so the saved
                // address and GST number come from this read rather than from the list item.
                ObjAcc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAcc.AccDetails.CGSTNo__AD_CGSTNo;

                // For example, a new entry saved at 10:30 gets entry and modified times of 10:30.
                // Reopening and saving at 11:00 with SaveFlag set to something else changes only
                // the modified time.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id is taken through its string form and Convert.ToInt32, so it must
                // fit in an int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());

                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();

                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // The bale count is set only when the box has text. An empty box leaves whatever
                // value ObjInvoice already held, and Convert.ToInt16 limits the count to the short
                // range.
                if (txtNoOfBales.Text.ToString() != "")
                {

                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());

                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;


                // The log records the LR date with its time of day, while the stored value keeps
                // only the date.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + (alstAgent.SelId).ToString() + " ,";


                // Commission percent and payment days are optional. Blank boxes leave the earlier
                // values on ObjInvoice, and non-numeric text throws and ends the fill.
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

                // The TDS account is read only when the combo has items, and the selected item
                // must be an AmisysItem for the cast to work. The same value is written into the
                // order id field.
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                    ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                }

                // Only the exact text "Rate" gives 'R'. Every other selection, including empty
                // text, gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }

                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // This assignment runs before SetChargesAndTotal and SetAddLess, so it takes
                // whatever ReceivedAmount holds at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();
                SetAddLess();

                // Computed after the two calls above, so it uses the GTaxable and Charges05Amt
                // values they leave. For example, 10000 taxable less 250 in the fifth charge gives
                // a reference amount of 9750.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Charges05Amt__IM_Charges05Amt;

                // The invoice is open ("F") only while the bill amount is greater than the
                // received amount. With a bill of 5000, receiving 3000 gives "F", and receiving
                // 5000 or more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }

                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list from the last index down to 0, so removals never shift an
                // index still to be visited. Calling Set_DataObject again then rebuilds the items
                // instead of adding duplicates.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmELTANODressNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                PurchaseTransaction ObjInvoiceTransaction;

                // Only rows whose column 10 reads "I" become invoice items. Other rows are
                // skipped, and their amounts do not reach ObjInvoice through this loop.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ObjInvoiceTransaction = new PurchaseTransaction();

                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        // the item's group, which the stock save reads to leave out the GST charges group's lines
                        long grpNo;
                        // TryParse leaves GroupNo at its default when the group cell is empty or
                        // not a number, instead of throwing.
                        if (long.TryParse(Convert.ToString(dataGridView1[2, i].Value), out grpNo)) ObjInvoiceTransaction.GroupNo = grpNo;
                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        // Optional cells are copied only when they are non-null and non-empty.
                        // Otherwise the new transaction keeps its default for that field.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.StockFlag__IT_StockFlag = dataGridView1[8, i].Value.ToString();
                        }
                        ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // Rate type "M" puts the metres into the stock quantity. Any other type
                        // puts the pieces into the invoice quantity. Column 33, when filled, then
                        // overrides the invoice quantity: with type "P", 10 pcs and "12.5" in
                        // column 33, InvQty ends at 12.5.
                        if (ObjInvoiceTransaction.RateType__IT_RateType == "M")
                        {
                            ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvoiceTransaction.InvQty__IT_InvQty = ObjInvoiceTransaction.Pcs__IT_Pcs;
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjInvoiceTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());


                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A positive IGST percent is used as the overall GST percent. Otherwise
                        // CGST plus SGST is used, so 2.5 + 2.5 gives 5, and an IGST-only row at 5
                        // also gives 5.
                        if (ObjInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.SGSTPer__IT_SGSTPer + ObjInvoiceTransaction.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // Each item row logs the running transaction string after it is added.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Must run before the next line, because Set_TransactionData is what sets RefId
                // from the reference grid. Swapping the two lines would save the RefId left by the
                // previous fill.
                Set_TransactionData();
                ObjInvoice.RefId__IM_RefId = RefId;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source. It is shown and logged, and the exception is not rethrown, so the caller
                // continues as if the fill had finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set Transaction Data in Receipt

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2, one referenceM per accepted row, each
        /// filled with line entries by Set_reference_transactionData. It also sets the form's
        /// RefId, which Set_DataObject reads right after calling it.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {

                // Clears the list first so each call reflects only the current grid contents.
                ObjreferenceMLst.Clear();

                // Starts at row index 3 and stops before the last row, so the first three rows and
                // the final row are never read. With 10 rows, indexes 3 through 8 are visited.
                for (int i = 3; i < (DataGridView2.Rows.Count - 1); i++)
                {
                    // A row is used only when column 0 reads "P" and its column 11 amount is
                    // greater than zero. Blank or zero amounts skip the row.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double amt = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        if (amt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "JR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());


                            // Overwritten for every accepted row, so after the loop RefId holds
                            // the last accepted row's reference id.
                            RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Record ids count from 1 at the first readable row: row index 3 gives
                            // 1, and index 5 gives 3. Skipped rows leave gaps.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // No carries this form's invoice number, while InvoiceNo takes the
                            // number shown in column 4 of the grid row.
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();

                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;

                            // The entry amount comes from column 19, while the row filter above
                            // looks at column 11. The same column 19 value is also turned into
                            // words.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "JR";

                            // BalAmt is the sum of columns 9 and 19 when both are filled, and 0
                            // otherwise. The entry is cleared ("T") only when column 8 equals that
                            // sum exactly: 1000 in column 8 with 600 and 400 gives "T", and with
                            // 600 and 300 it gives "F".
                            double BalAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    BalAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }

                            }
                            // A null in column 8 or column 19 marks the entry as not cleared
                            // without comparing.
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == BalAmt)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Passes the same row index, so the line entries come from columns
                            // 11–18 of this row before the header is added to the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Set Refrence Transaction Method

        /// <summary>
        /// Adds one referenceT to the header's ItemDetail for each filled column from 11 through 18
        /// of row i, so a row gives at most eight lines. Every line uses the global cash account,
        /// type and flag "JR", and sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {

                for (int j = 11; j <= 18; j++)
                {
                    // Null, empty and the exact text "0" are skipped. A value such as "0.00" still
                    // passes this test and produces a line with amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT objRT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        objRT.Type__R_Type = "JR";
                        objRT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        objRT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                        // The serial number is the column offset, 1 through 8. With only columns
                        // 11 and 14 filled, the lines get serial numbers 1 and 4, and the gaps are
                        // kept.
                        objRT.SrNo__R_SrNo = j - 10;
                        // The global cash account is converted through its string form with
                        // int.Parse, so it must be an integer that fits in an int.
                        objRT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        objRT.Flag__R_Flag = "JR";

                        if (DataGridView2[j, i].Value != null) { objRT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString()); }
                        else { objRT.Amt__R_Amt = 0; }
                        objRT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(objRT);
                    }
                }

            }
            catch (Exception ex)
            {
                // Same report-and-continue handling as the other methods. Lines added before a
                // failure stay on the header, which the caller still adds to the list.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
