/*
 * Copies an invoice between this form's controls and ObjInvoice in both directions. Set_DataObject
 * checks that a customer is chosen, writes the header fields and a running log string, sets the
 * cleared flag, rebuilds the item list from grid rows marked "I", and finally calls
 * Set_TransactionData. Fillgv does the reverse: it writes an invoice's item transactions into
 * dataGridView1 from row 1 down and marks each row "I", so a later Set_DataObject picks them up
 * from the same column positions. It then lists the customer's pending references in
 * DataGridView2. The two remaining helpers filter numeric keystrokes and apply print-preview and
 * design-field settings read from the company INI file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Weldano;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Item.DataLayer;
using ABM6_reference;
using ABM6_reference.DataLayer;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        #region "Controls"

        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label17;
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
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtStockQty;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label stock;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtOthersRefNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbformreq;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label lblHeader;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "Variable declaration"

        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

        /// <summary>
        /// Shared by Set_DataObject, which fills it, and its callees; its InvoiceItemDetail list is
        /// emptied and rebuilt on every Set_DataObject call.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        //declare object of order 

        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        //declare global variable
        private String LogMessage;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New"; with any other value
        /// ObjInvoice keeps whatever EntryDate it already holds.
        /// </summary>
        public string SaveFlag = "New";

        public string stringKeyValue = "";

        /// <summary>
        /// Set to false while Fillgv writes and recalculates rows, and back to true once the item
        /// rows are complete.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Copied as is into the invoice's challan-id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set_DataObject appends to this on each call and never clears it, so each log write
        /// carries the text from earlier calls as well.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        public int IntRow;
        public long GvId, ItemId;
        public int GrpId;
        public int DesginId;

        #endregion

        #region "Constructor"

        public frmSalesReturnBELSAREXNew()
        {
            InitializeComponent();
        }

        #endregion


        #region "Method"

        /// <summary>
        /// Fills ObjInvoice from the form, so it must run before anything that saves or prints
        /// ObjInvoice. Any exception (a non-numeric invoice number or payment days, a missing combo
        /// selection, a bad grid cell) is caught, shown and logged. The method then returns with
        /// ObjInvoice only partly updated and Set_TransactionData not called.
        /// </summary>
        public void Set_DataObject()
        {

            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account A = new ABM6_Account.Account();

                // An empty customer stops the method before any field of ObjInvoice is written.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Assumes cmbSales holds AmisysItem entries and has a selection; the cast or the
                // Value read fails otherwise, and the catch below handles it.
                AmisysItem si = (AmisysItem)cmbSales.SelectedItem;
                long SalesId = si.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesId.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash"; any other text, including an
                // empty box, maps to "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Reloads the customer account so the invoice takes the printing address stored
                // with it rather than anything typed on the form.
                A = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = A.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date part is taken, which drops the time of day; the same for the
                // challan date and LR date below.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // A blank bales box leaves NoOFBale at its previous value; Convert.ToInt16 accepts
                // only -32768 to 32767, and larger numbers throw into the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(alstAgent.SelId);
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // Tax type, invoice type and sales account all come from the Value of the selected
                // AmisysItem, so each of these combos needs a selection.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // The tax accounts are assigned only when their combo shows text; otherwise
                // ObjInvoice keeps its earlier Tax1/Tax2 account ids.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // Decided after SetChargesAndTotal, so it uses the bill amount that call leaves on
                // ObjInvoice; for example, bill 1000 with 600 received gives "F", and 1000 with
                // 1000 received gives "T".
                if ((ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount))
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Empties the item list from the last index down so each index stays valid as
                // items are removed; the loop below then refills it from the grid.
                int bb = ObjInvoice.InvoiceItemDetail.Count;
                if (bb > 0)
                {
                    for (int j = bb - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                ABM6_Invoice.Defination.InvoiceTransaction objT;
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows with "I" in column 10 become transactions; Fillgv writes that marker
                // on every row it loads, and rows without it are skipped.
                for (int sTr = 0; sTr < dataGridView1.Rows.Count; sTr++)
                {
                    if ((dataGridView1[10, sTr].Value.ToString() == "I"))
                    {
                        objT = new ABM6_Invoice.Defination.InvoiceTransaction();
                        objT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, sTr].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, sTr].Value.ToString() + " ,";
                        objT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, sTr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, sTr].Value.ToString() + " ,";
                        objT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, sTr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, sTr].Value.ToString() + " ,";
                        objT.ItemName = dataGridView1[5, sTr].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, sTr].Value.ToString() + " ,";
                        objT.Desc2__IT_Desc2 = dataGridView1[7, sTr].Value.ToString();
                        objT.Desc3__IT_Desc3 = dataGridView1[21, sTr].Value.ToString();

                        // A null cell or one holding a single space leaves the field unset on the
                        // new transaction; any other text must parse as a number or the whole call
                        // falls to the catch.
                        if ((dataGridView1[28, sTr].Value != null && dataGridView1[28, sTr].Value.ToString() != " "))
                        {
                            objT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, sTr].Value.ToString());
                        }
                        if ((dataGridView1[26, sTr].Value != null && dataGridView1[26, sTr].Value.ToString() != " "))
                        {
                            objT.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, sTr].Value.ToString());
                        }
                        if ((dataGridView1[29, sTr].Value != null && dataGridView1[29, sTr].Value.ToString() != " "))
                        {
                            objT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, sTr].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, sTr].Value.ToString() + " ,";
                        if ((dataGridView1[33, sTr].Value != null && dataGridView1[33, sTr].Value.ToString() != " "))
                        {
                            objT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, sTr].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, sTr].Value.ToString() + " ,";
                        objT.RateType__IT_RateType = dataGridView1[31, sTr].Value.ToString();
                        if ((dataGridView1[34, sTr].Value != null && dataGridView1[34, sTr].Value.ToString() != " "))
                        {
                            objT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, sTr].Value.ToString());
                        }
                        // Rate type "M" counts stock in metres, any other type in pieces; for a
                        // row of 10 pieces and 120 metres, "M" gives stock 120 and anything else
                        // gives 10.
                        if (objT.RateType__IT_RateType == "M")
                        {
                            objT.StockQty__IT_StockQty = objT.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objT.StockQty__IT_StockQty = objT.Pcs__IT_Pcs;
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, sTr].Value.ToString() + " ,";
                        objT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, sTr].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, sTr].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objT);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString keeps growing across rows, so each write repeats
                        // the earlier rows' details before the current one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Runs only after the item list has been fully rebuilt.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Appends one grid row per transaction in objI and puts Id into column 1 of each, which
        /// Set_DataObject later reads back as the transaction id. Rows go in at P + 1, so row 0
        /// stays above them and the grid must already hold at least one row, or Insert rejects the
        /// index. Two transactions land in rows 1 and 2, numbered 1 and 2 in column 0. The column
        /// positions written here are the ones Set_DataObject reads.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            try
            {
                ABM6_Item.ItemGroup Ig = new ABM6_Item.ItemGroup();
                ABM6_Item.Item i = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> Transaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                Transaction = objI.InvoiceItemDetail;

                blnGridChanged = false;

                for (int P = 0; P < Transaction.Count; P++)
                {
                    dataGridView1.Rows.Insert(P + 1, 1);
                    dataGridView1[0, P + 1].Value = (P + 1);
                    int Itemid = Convert.ToInt32(Transaction[P].ItemId__IT_ItemId.ToString());
                    // Each row reads its item to get the group number and group name shown in
                    // columns 2 and 3.
                    i = Program.ObjItemDL.ReadItem(Itemid);
                    int ItemGrpid = Convert.ToInt32(i.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, P + 1].Value = Id;
                    dataGridView1[2, P + 1].Value = ItemGrpid;
                    dataGridView1[3, P + 1].Value = i.GroupName;
                    dataGridView1[4, P + 1].Value = Transaction[P].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, P + 1].Value = Transaction[P].ItemName.ToString();
                    dataGridView1[10, P + 1].Value = "I";

                    dataGridView1[6, P + 1].Value = Transaction[P].Desc1__IT_Desc1;
                    dataGridView1[7, P + 1].Value = Transaction[P].Desc2__IT_Desc2;
                    dataGridView1[21, P + 1].Value = Transaction[P].Desc3__IT_Desc3;
                    dataGridView1[23, P + 1].Value = Transaction[P].Desc4__IT_Desc4;
                    // RateType feeds Set_DataObject's choice between metres and pieces for stock
                    // quantity.
                    dataGridView1[31, P + 1].Value = Transaction[P].RateType__IT_RateType.ToString();
                    dataGridView1[33, P + 1].Value = Convert.ToDouble(Transaction[P].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, P + 1].Value = Convert.ToDouble(Transaction[P].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, P + 1].Value = Convert.ToDouble(Transaction[P].Cut__IT_Cut.ToString());
                    dataGridView1[29, P + 1].Value = Convert.ToDouble(Transaction[P].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, P + 1].Value = Transaction[P].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, P + 1].Value = Transaction[P].Rate__IT_Rate.ToString();
                    dataGridView1[35, P + 1].Value = Transaction[P].SubTotal__IT_SubTotal.ToString();

                }

                // Runs once after all rows are written, so the grid is recalculated over the
                // complete item set.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

                int custid1 = 0; 

                // A customer id of 0 or less skips the reference list entirely, leaving
                // DataGridView2 untouched.
                custid1 = Convert.ToInt32(alstCustomer.SelId);
                if (custid1 > 0)

                {
                    List<referenceM> objref = new List<referenceM>();
                    referenceM refe = new referenceM(Program.MyCmp2, Program.oGlobal);
                    objref = refe.Read_Pending_references_RCPTPYMT_Edit_July_18((long)custid1, "I", Id, "", "SR");

                    int j1 = objref.Count;
                    // Set_DataGridView runs before any reference rows are added; row 1 column 11
                    // then gets the invoice total, or 0 when the total box is empty, and a
                    // non-numeric total throws into the catch.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0) this.DataGridView2[11, 1].Value = double.Parse(txtTotal.Text); else this.DataGridView2[11, 1].Value = 0;
                    for (int j = 0; j < j1; j++)
                    {
                        // Each reference goes in just above the current last row, so that row
                        // stays at the bottom; with 3 rows (0 to 2), w is 2 and the old last row
                        // moves to index 3.
                        int w = this.DataGridView2.Rows.Count - 1;

                        this.DataGridView2.Rows.Insert(w, 1);
                        this.DataGridView2[0, w].Value = "I";
                        // Column 1 is replaced with a fresh checkbox cell, starting unchecked, for
                        // every inserted row.
                        DataGridViewCheckBoxCell chk11 = new DataGridViewCheckBoxCell();
                        this.DataGridView2.Rows[w].Cells[1] = chk11;
                        this.DataGridView2[1, w].Value = false;
                        this.DataGridView2[2, w].Value = objref[j].Id__R_Id;
                        this.DataGridView2[3, w].Value = objref[j].Type__R_Type;
                        this.DataGridView2[4, w].Value = objref[j].No__R_No;
                        this.DataGridView2[5, w].Value = "";
                        this.DataGridView2[6, w].Value = objref[j].Date__R_Date.ToShortDateString();
                        this.DataGridView2[7, w].Value = "";
                        this.DataGridView2[8, w].Value = objref[j].Amount__R_Amt;
                        this.DataGridView2[9, w].Value = objref[j].TotalAmountRcvd;
                        this.DataGridView2[10, w].Value = objref[j].AmountPending;
                        this.DataGridView2.Rows[w].DefaultCellStyle.BackColor = Color.Pink;
                        // A reference with item details is checked and shows an amount in column
                        // 11; with several details the last one's amount wins (500 then 300 leaves
                        // 300), and with none the row stays unchecked with no amount.
                        for (int m = 0; m < objref[j].ItemDetail.Count; m++)
                        {
                            this.DataGridView2[11, w].Value = objref[j].ItemDetail[m].Amt__R_Amt;
                            this.DataGridView2[1, w].Value = true;
                        }


                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Meant to be called from a KeyPress handler; Handled = true drops the keystroke. Digits
        /// (codes 48 to 57) and backspace (8) always pass, and the decimal point (46) passes only
        /// while the box has no point yet. So "12" accepts '.', while "12.5" rejects a second '.'.
        /// The TextBox is passed by ref but is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both settings come from the "SalesInvoiceNew" section of the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string printpreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // The default is empty, so the design label and box are shown only when the key is
                // exactly "T".
                string designVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (designVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // A missing PrintPreview key defaults to "T" and checks the box; any value other
                // than "T" or "F" leaves the checkbox as it was.
                if (printpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printpreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

    }
}
