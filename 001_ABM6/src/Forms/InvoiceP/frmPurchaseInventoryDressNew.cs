/*
 * Builds and loads a purchase invoice on a Windows form. Header controls and grid rows are copied
 * into a single purchase invoice object for saving, and stored item lines are read back into the
 * grid for editing. AddColumns prepares the grid and hides its row 0. Fillgv then inserts stored
 * lines from row 1 and marks each with "I" in column 10, and Set_DataObject rebuilds the invoice's
 * item list from the rows carrying that mark. The invoice object and the log strings are fields
 * kept across calls, so the item list is emptied before each rebuild while header values are
 * overwritten in place. Each method except the constructor catches its own exceptions, shows the
 * message and writes it to the exception log instead of passing it up.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Utilites;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryDressNew : Form
    {
        /// <summary>
        /// Data layer for purchase invoices, built once from the program-wide company and global
        /// settings; Fillgv uses it to read the stored item lines of an invoice.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The one invoice object this form fills. It lives as long as the form, so Set_DataObject
        /// empties its item list before each rebuild but overwrites header values in place, and any
        /// header value that a call skips keeps what an earlier call left.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        #region Variable
        public string Flag = "N";
        /// <summary>
        /// Read in Set_DataObject: the entry date is stamped with the current time only while this
        /// equals "New", so on an edit the invoice object keeps whatever entry date it already
        /// holds.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while AddColumns and Fillgv write to the grid and back to true when they
        /// finish; if an exception stops them midway, their catch blocks leave it false.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends to this and only resets it when no supplier is chosen, so text
        /// from earlier calls stays at its front.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        private string LogMessage;
        /// <summary>
        /// Copied unchanged into the invoice's challan id field each time Set_DataObject runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int OldItemId = 0;
        public string OldItemName = "";
        public string OldCategory = "";

        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        private string UnitType = "";
        public int SelectedChallanNo = 0;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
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
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        /// <summary>
        /// Supplier picker: Set_DataObject uses its SelText to check that a choice was made and its
        /// SelId as the customer id and as the account to read the address from.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtRollNo;
        private Label label36;
        private Label label26;
        private TextBox txtwidth;
        private TextBox txtweight;
        private TextBox txtTotal;
        private TextBox txtTotalPcs;
        private Label label29;
        private TextBox txtCategory;
        private Label label28;
        private TextBox txtGrosswt;
        private TextBox txtnetwt;
        private Label label31;
        private Label label30;
        private Label label33;
        private Label label32;
        private TextBox txtshade1;
        private DateTimePicker dtpPackDate;
        private Label label34;
        private TextBox txtshade;
        private TextBox TxtTraWidth;
        private TextBox txtOZ;
        private Label label37;
        private Label label35;
        private TextBox txtP;
        #endregion

        #region constructor
        /// <summary>
        /// Field initialisers run before this body, so the data layer and invoice objects already
        /// exist when InitializeComponent creates the controls.
        /// </summary>
        public frmPurchaseInventoryDressNew()
        {
            InitializeComponent();
        }
        #endregion

        #region Save/Open
        /// <summary>
        /// Copies the form into ObjInvoice in three stages: header values from the controls, then
        /// an emptied item list, then one purchase transaction for each grid row marked "I" in
        /// column 10. It returns nothing and stops early when no supplier is chosen, so a caller
        /// cannot tell from the call alone whether the object was filled. Parse and cast failures
        /// go to the catch block and stop the copy at the step where they occur.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region Master
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account AccObj = new ABM6_Account.Account();
                // The check runs before any header field other than user and year is set;
                // returning here replaces MasterLogString with the warning text and moves focus
                // back to the supplier list.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text such as "12A"; the catch block
                // shows the error and the remaining steps are skipped.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                // The modified date is stamped on every call, whether the invoice is new or being
                // edited.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // The date part of the picker value is taken, so the stored invoice date keeps
                // only the day and drops the time of day. The challan and LR dates below are
                // handled the same way.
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
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                // Payment days are set only when text was entered; with an empty box the invoice
                // keeps the value from an earlier call or its default.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The supplier account is read again by id to take its printing address, so the
                // stored address comes from the account record, not from anything typed on the
                // form.
                AccObj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = AccObj.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives Cash; any other text, including an
                // empty combo, gives Credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected combo entry is cast to its item type and its value parsed as the
                // account id; with nothing selected the cast yields null, the member access throws
                // and the catch block takes over.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // Net amount is copied from the received amount as it stands at this point, before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.Weight__IM_Weight = txtweight.Text;
                ObjInvoice.Freight__IM_Freight = txtwidth.Text;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The clearing test below runs after this call, so it compares whatever bill and
                // received amounts the invoice object holds once the call returns.
                SetChargesAndTotal();

                // An unpaid balance marks the invoice as not cleared: a bill of 1000 with 400
                // received gives "F", while 1000 or more received against 1000 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                #endregion

                #region   Clear ItemDeTail Collection

                // Removing from the last index down keeps the indexes of the entries still to be
                // removed valid; with 3 entries the loop removes index 2, then 1, then 0. Emptying
                // the list first stops a repeated call from adding the same grid rows twice.
                int c = ObjInvoice.InvoiceItemDetail.Count;

                if (c > 0)
                {
                    for (int i = c - 1; i >= 0; --i)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                #endregion

                #region  Transaction
                TransactionLogString = "frmPurchaseInventoryDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Rows.Count includes the hidden row 0 that AddColumns leaves, so every row's
                // column 10 is read; only rows holding "I", which Fillgv writes, become
                // transactions.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction trans = new PurchaseTransaction();

                        // Serial number, row id, item id and item name are read without null
                        // checks; an empty cell in any of them throws, and the items added for
                        // earlier rows stay in the list.
                        trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[24, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[24, i].Value.ToString() + " ,";
                        trans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        trans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Optional columns are copied only when they hold text; otherwise the new
                        // transaction keeps its default for that field.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            trans.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            trans.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            trans.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            trans.Cleard = dataGridView1[15, i].Value.ToString();
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            trans.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            trans.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            trans.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            // The date is parsed from the cell's text using the current culture.
                            trans.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            trans.Extra3__IT_Extra3 = dataGridView1[13, i].Value.ToString();
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            trans.Extra4__IT_Extra4 = dataGridView1[14, i].Value.ToString();
                        }
                        trans.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " PCS : " + Convert.ToString(dataGridView1[28, i].Value) + " ,";


                        // Stock quantity, rate, rate type and subtotal are read without a guard,
                        // so each marked row must carry them; Fillgv writes all four into columns
                        // 32, 34, 31 and 35.
                        trans.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());


                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            trans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + Convert.ToString(dataGridView1[33, i].Value) + " ,";

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            trans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + Convert.ToString(dataGridView1[33, i].Value) + " ,";
                        trans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        // The log is written once per item, and TransactionLogString keeps
                        // growing, so each write repeats the text of every earlier item too.
                        ObjInvoice.InvoiceItemDetail.Add(trans);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }


                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is shown and logged but not rethrown, so the caller carries on with an
                // invoice object filled only up to the failing step.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Loads the stored item lines of invoice Id into the grid below its hidden row 0, then
        /// lets the shared grid helper recalculate. AddColumns must run first, since rows are
        /// inserted at index i + 1 and row 0 has to exist. Each line costs two more reads, one for
        /// the item and one for its group, to show the group number and name.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                int ItemIds;
                int ItemNo;
                ItemGroup ItemGrpObj = new ItemGroup();
                ABM6_Item.Item ItemObj = new ABM6_Item.Item();
                List<PurchaseTransaction> mylist = new List<PurchaseTransaction>();

                // The call takes the invoice id, a zero and a fixed mode string; the order of the
                // returned list sets the order of rows on screen.
                mylist = ObjPurchaseDL.ReadPurchaseItem_ForGalletix(Id, 0, "Galletix");

                blnGridChanged = false;

                for (int i = 0; i < mylist.Count; i++)
                {
                    // List entry i goes to grid row i + 1 and gets i + 1 as its display number in
                    // column 0; with two lines they land in rows 1 and 2, numbered 1 and 2.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[24, i + 1].Value = mylist[i].SrNo__IT_SrNo.ToString();

                    ItemIds = Convert.ToInt32(mylist[i].ItemId__IT_ItemId.ToString());

                    ItemObj = Program.ObjItemDL.ReadItem(ItemIds);

                    // The group number comes from the item record, not from the purchase line, so
                    // it follows the item's current group.
                    ItemNo = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());

                    ItemGrpObj = Program.ObjItemDL.ReadGrpItem(ItemNo);

                    // Column 1 receives the invoice id passed in, and Set_DataObject later reads
                    // it back as each transaction's id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ItemNo;
                    dataGridView1[3, i + 1].Value = ItemGrpObj.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = mylist[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = mylist[i].ItemName.ToString();
                    // This "I" marker is what Set_DataObject filters on when it rebuilds the item
                    // list.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = mylist[i].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = mylist[i].Desc3__IT_Desc3;
                    // Meters and pieces are written here to columns 9 and 12 and again further
                    // down to columns 29 and 28, which are the ones Set_DataObject reads.
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(mylist[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = mylist[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(mylist[i].Pcs__IT_Pcs.ToString());

                    if (mylist[i].Extra3__IT_Extra3 != null && mylist[i].Extra3__IT_Extra3.ToString() != "")
                    {
                        dataGridView1[13, i + 1].Value = mylist[i].Extra3__IT_Extra3.ToString();
                    }
                    if (mylist[i].Extra4__IT_Extra4 != null && mylist[i].Extra4__IT_Extra4.ToString() != "")
                    {
                        dataGridView1[14, i + 1].Value = mylist[i].Extra4__IT_Extra4.ToString();
                    }
                    dataGridView1[15, i + 1].Value = mylist[i].Cleard.ToString();
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(mylist[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(mylist[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(mylist[i].Packing__IT_Packing.ToString());
                    // Turning the date into short text and parsing it back drops the time of day;
                    // both steps use the current culture.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(mylist[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = mylist[i].Extra1__IT_Extra1;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(mylist[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(mylist[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[29, i + 1].Value = Convert.ToDouble(mylist[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = mylist[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = mylist[i].InvQty__IT_InvQty.ToString();
                    // Column 32 ends up holding the stock quantity, the value Set_DataObject reads
                    // back as StockQty.
                    dataGridView1[32, i + 1].Value = mylist[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = mylist[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = mylist[i].SubTotal__IT_SubTotal.ToString();
                    // Because AddColumns turns off the new-row line, the last grid row is the one
                    // just inserted; after the loop the text boxes show the pieces and subtotal of
                    // the final loaded line, so with three lines they come from row 3.
                    int rowIndex = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, rowIndex - 1].Value.ToString();
                }

                // Recalculation runs once, after all rows are in place and while blnGridChanged is
                // still false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region KeyPressValidation
        /// <summary>
        /// Filters a key press for a numeric text box: digits and backspace always pass, and a
        /// decimal point passes only while the text holds none. With "12" typed, '.' is accepted;
        /// with "12.5", a second '.' is rejected. The test looks at the whole text, so a selected
        /// dot that typing would replace still blocks a new one, and pasted text is never seen here
        /// because only key presses arrive.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    // Codes 48 to 57 are the digits '0' to '9' and 8 is backspace; 46, let through
                    // in the branch below, is '.'.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_PrintPreview_CheckBox
        /// <summary>
        /// Reads the print preview setting for purchase invoices from the company INI file, with
        /// "T" as the default when the key is missing. Only "T" and "F" change the checkbox; any
        /// other value leaves it as the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string d = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (d == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (d == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fill_comboSales
        /// <summary>
        /// Fills the account combo with the account whose id equals the configured purchase
        /// account, searched among accounts of the configured purchase group, and shows the first
        /// entry. The ids are compared as strings. If the group has accounts but none matches,
        /// Items[0] throws and the catch block reports it; an empty group leaves the combo empty.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                string newItemGroupP = "0";
                newItemGroupP = Program.oGlobal.GrpPurchase.ToString();
                List<ABM6_Account.Account> mylist = new List<ABM6_Account.Account>();
                // The group number is passed as text, and the three empty strings leave the other
                // filters blank.
                mylist = Program.ObjAccountDL.ReadAllAccountByGroupNo(newItemGroupP, "", "", "");
                if (mylist.Count > 0)
                {
                    for (int i = 0; i < mylist.Count; i++)
                    {
                        if (mylist[i].Id__AM_AccId.ToString() == Program.oGlobal.PurchaseAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(mylist[i].Name__AM_AccName.ToString(), mylist[i].Id__AM_AccId, mylist[i].AccDetails.ContactPerson1__AD_CtPerson1));
                        }
                    }
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboItemGrp
        public void Fill_ComboItemGrp()
        {
            try
            {

                cmbGroup.Items.Clear();

                List<ItemGroup> itemGroups = new List<ItemGroup>();

                itemGroups = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // The "--ALL--" entry with id 0 sits at index 0, so group i of the list lands at
                // index i + 1; that offset is why the match below reads Items[i + 1]. If the
                // configured group is the third one returned, the combo shows Items[3].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (itemGroups.Count > 0)
                {
                    for (int i = 0; i < itemGroups.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(itemGroups[i].Name__IM_ItemName.ToString(), itemGroups[i].Id__IM_ItemId));
                        if (itemGroups[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();

                        }
                    }
                    // A configured group id of 0 selects "--ALL--"; this check runs only when at
                    // least one group was returned.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid from nothing: rows and columns are cleared, the shared grid helper
        /// applies the layout named "PurchaseInvoiceNew", and row 0 is hidden. Fillgv inserts its
        /// rows below that hidden row, so this has to run before it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Without the new-row line, Rows.Count counts only real rows, which Fillgv's
                // last-row lookup and Set_DataObject's loop both depend on.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                // Row 0 must exist once the layout is applied, or this line throws into the catch
                // block.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  Duplicate_ItemEntry
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result;
                // Any answer other than No is taken as yes to allowing duplicate items.
                result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                //  if result value is Yes 
                if (result != DialogResult.No)
                {
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

    }
}
