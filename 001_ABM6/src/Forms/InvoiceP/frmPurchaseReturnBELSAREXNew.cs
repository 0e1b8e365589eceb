/*
 * Backs a Windows form for a purchase return: it loads a saved return's item lines into a grid,
 * lets the user edit them, and copies the header controls and grid rows back onto a Purchase
 * object before saving. Set_DataObject reads the controls, calls SetChargesAndTotal, rebuilds
 * ObjInvoice.InvoiceItemDetail from the grid rows marked "I" and then calls Set_TransactionData.
 * Fillgv writes saved lines into dataGridView1 below the hidden first row that AddColumns leaves,
 * so AddColumns has to run first, and then lists the supplier's pending bills in DataGridView2.
 * Set_DataObject and Fillgv rely on the same fixed column positions, and blnGridChanged is held
 * false while rows are written in bulk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Account;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_reference;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        #region Data Members
        #region Flags and Variables
        /// <summary>
        /// this will stores the details for writting log message.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// This contains the value of mode in which form is opened. i.e. "N" OR "E".
        /// </summary>
        public string Flag = "N";

        /// <summary>
        /// This contains the value of mode in which record is to be saved , If "New", record is added to Database. 
        /// If "Edit", record is updated in Database.
        /// </summary>

        public string SaveFlag = "New";

        /// <summary>
        ///  default false ,in order to calculate add only one time in Grid
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// In this string, Input data into the master class is stored to save log message.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Built up by Set_DataObject from each grid row it maps and written to the log after every
        /// row.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Copied as-is into ObjInvoice.ChallanId__IM_ChallanIds when the form is mapped.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int IntRow;
        public int SelectedChallanNo = 0;

        public long GvId;
        public long ItemId;

        public int GrpId, DesginId;
        #endregion

        #region Classes
        /// <summary>
        /// This contains the object of class baseAccount.
        /// </summary>
        baseAccount ObjAccount = new baseAccount();

        /// <summary>
        /// This contains the object of class Purchase.
        /// </summary>
        Purchase ObjInvoice = new Purchase();

        /// <summary>
        /// This contains the object of class PurchaseDL.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// This contains the object of class PChallanDL.
        /// </summary>
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Generic list class to Add Multiple reference Class
        /// </summary>

        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        #endregion

        string UnitType = "";
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        /// <summary>
        /// Item lines: row 0 is hidden, and saved lines start at row 1. Among its columns, 0 holds
        /// the serial, 1 the record id, 4 the item id, 5 the item name, 10 the "I" marker, 11 the
        /// first description, 12 the HSN id, 28 pieces, 29 metres, 31 rate type, 32 stock quantity,
        /// 33 invoice quantity, 34 rate and 35 the sub total.
        /// </summary>
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
        private ObbeNix.ObbeNix alstDesign;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtMeterQty;
        private Label label24;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private ComboBox cmbPCSMtrs;
        private TextBox txtpymtdays;
        private Label label18;
        private TextBox txtRecAmt;
        /// <summary>
        /// An empty SelText means no supplier is chosen; SelId is used as the customer and account
        /// id.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label26;
        private TextBox txtColour;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label28;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label29;
        private TextBox txtItemRemarks;
        /// <summary>
        /// Pending bills of the chosen supplier, filled by Fillgv; column 1 is the tick box and
        /// column 11 onward take amounts set against each bill.
        /// </summary>
        private DataGridView DataGridView2;
        private Label lblRcvd;
        #endregion

        public frmPurchaseReturnBELSAREXNew()
        {
            InitializeComponent();
        }
        #region Methods
        #region Mapping Methods
        /// <summary>
        /// This method will map the GUI data with Data class
        /// </summary>
        public void Set_DataObject()
        {
            // Any exception ends the mapping part-way: fields already set stay on ObjInvoice, the
            // error is shown and logged, and the method returns normally without telling the
            // caller.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account c = new global::ABM6_Account.Account();
                #region Master Data Mapping

                // With no supplier the method stops here, before anything but UserId and Year is
                // set, and MasterLogString is replaced by the warning text.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                // Appends to whatever MasterLogString already holds rather than starting it
                // afresh.
                MasterLogString += "Master Set_DataObject Start : ";

                // The suffix is always "PR" here, whatever txtSuffix shows.
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A blank or non-numeric invoice number throws here and sends the whole mapping to
                // the catch.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // EntryDate is set only for a new record; ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date; ;

                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // When the box is empty PymtDays is not assigned, so the field keeps whatever
                // value it already held.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }

                // The customer address is read from the account record each time rather than from
                // a control.
                c = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Any text other than exactly "Cash Purchase", including an empty box, maps to
                // "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // These five combos must each have a selected AmisysItem; with nothing selected
                // the cast of null gives a null reference and the whole mapping falls into the
                // catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();

                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                #endregion

                // Runs after the header is mapped and before the item lines are rebuilt, so it
                // works from the header values set above.
                SetChargesAndTotal();

                // Cleared is decided from the amounts left after SetChargesAndTotal: a bill of
                // 1000 with 400 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                //Begin Removing extra rows which remains in Transaction List
                int trncount = ObjInvoice.InvoiceItemDetail.Count;
                if (trncount > 0)
                {
                    // Removing from the last index down to 0 empties the list, so lines from an
                    // earlier call do not stay behind.
                    for (int i = trncount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                //End
                #region Transaction

                TransactionLogString = "frmPurchaseReturnBELSAREXNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, including hidden row 0; only rows carrying the "I"
                // marker in column 10 become transaction lines.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {

                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        PurchaseTransaction Obj = new PurchaseTransaction();
                     

                        // The serial is the 1-based position that Fillgv writes into column 0.
                        Obj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());

                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";

                        Obj.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";

                        Obj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";

                        Obj.ItemName = dataGridView1[5, j].Value.ToString();

                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";

                        // Desc1 comes from column 11; Fillgv writes the same description into both
                        // column 6 and column 11, and column 6 is only logged.
                        Obj.Desc1__IT_Desc1 = dataGridView1[11, j].Value.ToString();
                        Obj.HSNId__IT_HSNId = Convert.ToInt64(dataGridView1[12, j].Value);

                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";

                        Obj.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        Obj.Desc3__IT_Desc3 = dataGridView1[23, j].Value.ToString();
                        Obj.Desc4__IT_Desc4 = dataGridView1[24, j].Value.ToString();
                        // Remark1 repeats the fourth description instead of taking a separate
                        // column.
                        Obj.Remark1__IT_Remark1 = Obj.Desc4__IT_Desc4.ToString();

                        Obj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";

                        Obj.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());

                        // A missing or empty metres cell leaves Mtrs at the value a new
                        // PurchaseTransaction starts with.
                        if (dataGridView1[29, j].Value != null)
                        {
                            if (dataGridView1[29, j].Value.ToString() != "")
                                Obj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";


                        // The quantity saved is column 33, separate from the stock quantity in
                        // column 32.
                        Obj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";

                        Obj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";


                        Obj.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();

                        Obj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";


                        ObjInvoice.InvoiceItemDetail.Add(Obj);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString); 
                    }

                }

                // Called only after InvoiceItemDetail holds the lines rebuilt from the grid.
                Set_TransactionData();

                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the lines saved under record Id into dataGridView1, reruns the grid totals, and
        /// then, when a supplier is chosen, lists that supplier's pending bills for this return in
        /// DataGridView2 with amounts already set against them.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> itemDetails = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                itemDetails = ObjPurchaseDL.Read_TransactionNew(Id);

                // Held false while rows are written so code that checks the flag does not act on
                // each cell; it is set back to true only after InvoiceGridCalculate.
                blnGridChanged = false;

                for (int i = 0; i < itemDetails.Count; i++)
                {
                    // Rows go in at i + 1 because row 0 is the hidden row kept by AddColumns, so
                    // the first saved line becomes row 1 with serial 1.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every loaded line gets the document Id in column 1, and Set_DataObject reads
                    // it back as the line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = itemDetails[i].GroupNo;
                    dataGridView1[3, i + 1].Value = itemDetails[i].GrpName;
                    dataGridView1[4, i + 1].Value = itemDetails[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = itemDetails[i].ItemName.ToString();
                    // The "I" marker is what Set_DataObject checks before it turns a row into a
                    // transaction line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = itemDetails[i].Desc1__IT_Desc1;
                    dataGridView1[12, i + 1].Value = itemDetails[i].HSNId__IT_HSNId;
                    dataGridView1[6, i + 1].Value = itemDetails[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = itemDetails[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = itemDetails[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = itemDetails[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(itemDetails[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(itemDetails[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(itemDetails[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = itemDetails[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = itemDetails[i].InvQty__IT_InvQty.ToString();
                    // This second write to column 32 replaces the invoice quantity written just
                    // above, so the cell ends up holding the stock quantity.
                    dataGridView1[32, i + 1].Value = itemDetails[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = itemDetails[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = itemDetails[i].SubTotal__IT_SubTotal.ToString();

                    // txtP and txtTotal are overwritten on each pass, so after the loop they show
                    // the pieces and sub total of the grid's last row.
                    int Count = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
                }

                // Totals are worked out once for the whole grid after all rows are in, not row by
                // row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

                int cId = 0;
                cId = alstCustomer.SelId;
                // Without a chosen supplier (SelId of 0 or less) DataGridView2 is left untouched.
                if (cId > 0)
                {
                    List<referenceM> oList = new List<referenceM>();
                    referenceM referenceMapper = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // The type "P", the document Id and "PR" are passed so bills already set
                    // against this return come back with their detail lines.
                    oList = referenceMapper.Read_Pending_references_RCPTPYMT_Edit_July_18(cId, "P", Id, "", "PR");

                    int count = oList.Count;
                    Set_DataGridView();

                    // Cell [11, 1] takes the return total from txtTotal, or 0 when the box is
                    // empty; text that is not a number throws into the catch.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;


                    for (int i = 0; i < count; i++)
                    {
                        // Each bill goes in just above the current last row, so that row stays at
                        // the bottom while the bills build up in order above it.
                        int lastRow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(lastRow, 1);
                        DataGridView2[0, lastRow].Value = "P";
                        // Column 1 is given its own check box cell before being set to false, so
                        // the row can be ticked.
                        DataGridViewCheckBoxCell Ch1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[lastRow].Cells[1] = Ch1;
                        DataGridView2[1, lastRow].Value = false;
                        DataGridView2[2, lastRow].Value = oList[i].Id__R_Id;
                        DataGridView2[3, lastRow].Value = oList[i].Type__R_Type;
                        DataGridView2[4, lastRow].Value = oList[i].No__R_No;
                        DataGridView2[5, lastRow].Value = "";
                        DataGridView2[6, lastRow].Value = oList[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, lastRow].Value = "";
                        DataGridView2[8, lastRow].Value = oList[i].Amount__R_Amt;
                        DataGridView2[9, lastRow].Value = oList[i].TotalAmountRcvd;
                        DataGridView2[10, lastRow].Value = oList[i].AmountPending;
                        // Pink marks the rows that came from the pending-bills lookup.
                        DataGridView2.Rows[lastRow].DefaultCellStyle.BackColor = Color.Pink;

                        // A bill that has detail lines for this return is ticked and each detail
                        // line's amount goes back to the column its serial came from (serial 1 is
                        // column 11); bills without details stay unticked with nothing set against them.
                        for (int x = 0; x < oList[i].ItemDetail.Count; x++)
                        {
                            DataGridView2[10 + Convert.ToInt32(oList[i].ItemDetail[x].SrNo__R_SrNo), lastRow].Value = oList[i].ItemDetail[x].Amt__R_Amt;
                            DataGridView2[1, lastRow].Value = true;
                        }



                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress Validation
        /// <summary>
        /// This method validates the key pressed by user for textbox.
        /// Only integer value can be typed by user.
        /// </summary>
        /// <param name="t">Reference of the textbox</param>
        /// <param name="e">KeyPress event argument returned from key press event</param>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // Digits and backspace (0x08) always pass, and a decimal point passes only while the
            // box holds none: with "12" a '.' is accepted, and with "12.5" a second '.' is
            // rejected. Any other character is swallowed by setting Handled.
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0X08))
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
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0X08 && e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Methods
        #region PrintPreview
        /// <summary>
        /// Method to get preference of Print Preview from ini file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            // Reads PrintPreview from the "PurchaseInvoiceNew" section of the company INI file,
            // with "T" as the default when the key is absent.
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the box; any other stored value leaves it as it was.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboItemGrp

        /// <summary>
        /// Fills cmbGroup with a "--ALL--" entry of value 0 followed by every item group, and
        /// selects the group stored in Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> Group = new List<ItemGroup>();
                Group = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" takes index 0, which is why each group found in the loop sits at index
                // i + 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                // With no groups returned the list holds only "--ALL--" and nothing is selected,
                // not even the default.
                if (Group.Count > 0)
                {
                    for (int i = 0; i < Group.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Group[i].Name__IM_ItemName.ToString(), Group[i].Id__IM_ItemId));
                        // When ItemGroupP matches a group, that entry's text becomes the
                        // selection; a non-zero value that matches no group leaves the text
                        // unchanged.
                        if (Group[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = (cmbGroup.Items[i + 1]).ToString();

                        }
                    }
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = (cmbGroup.Items[0]).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #endregion

        #region Grid
        /// <summary>
        /// Resets dataGridView1 to the "PurchaseInvoiceNew" layout with no user-added rows, and
        /// hides its first row so Fillgv can insert saved lines after it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                // Both rows and columns are cleared, so any lines already entered are lost before
                // the layout is rebuilt.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the add-row off, Set_DataObject and the grid code see only real rows.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                // Rows[0] has to exist once SetGridViewInvoice returns; otherwise this line throws
                // and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #endregion

        #region Validation
        #endregion


        /// <summary>
        /// Asks the user with a Yes/No box whether a duplicate item may be entered; the answer is
        /// kept only in the local dr and no field is changed.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr;

                dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.No)
                {

                }

                else
                    return;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
