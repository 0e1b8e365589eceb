/*
 * Copies a purchase invoice's header fields and item rows from the form into one shared Purchase
 * object, fills the item grid from stored transaction rows, and sets up the supporting combo box,
 * check box and key filter. AddColumns builds the grid and hides its first row. Fillgv inserts
 * stored items below that row and marks each with "I" in column 10. Set_DataObject reads back only
 * the "I" rows into ObjInvoice.InvoiceItemDetail, using the same fixed column positions, after
 * copying the header fields and calling SetChargesAndTotal. Each method catches any exception,
 * shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Challan;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Voucher.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewZALMEVEL : Form
    {
        #region Global Declaration

        /// <summary>
        /// Holds the error text built in a catch block. Each method's catch fills it, shows it in a
        /// message box and passes it to the exception log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only when this is exactly "New". With any other value,
        /// the entry date already on ObjInvoice is kept, while ModifiedDate is refreshed on every
        /// successful pass.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow = 0;
        /// <summary>
        /// AddColumns and Fillgv set this to false while they rebuild or fill the grid, and back to
        /// true once done. It reads false only during those bulk updates, or if one of them throws
        /// before the reset.
        /// </summary>
        bool blnGridChanged = false;
        public long GvId;
        public long ItemId = 0;
        public int GrpId = 0;
        public int DesginId = 0;

        /// <summary>
        /// Set_DataObject appends header values here and never resets it on the success path, so
        /// the text grows with every call. The missing-supplier path overwrites it with the warning
        /// instead.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each item pass in Set_DataObject, then appended to once per item
        /// row.
        /// </summary>
        public string TransactionLogString = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single Purchase object the form fills. It lives across calls, so any field that
        /// Set_DataObject skips keeps its earlier value; PymtDays, for example, is skipped when its
        /// box is empty.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Built from Program.MyCmp2 and Program.oGlobal when the form is constructed. Fillgv reads
        /// the stored item rows through it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Copied unchanged into ObjInvoice.ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        //------------------

        private string UnitType = "";

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Controls

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private ObbeNix.ObbeNix alstDesign;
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
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;

        #endregion

        #region Constructor

        public frmPurchaseNewZALMEVEL()
        {
            // The control fields above have no initializers and stay null until the
            // designer-generated InitializeComponent assigns them. It must run before any other
            // method here touches a control.
            InitializeComponent();
        }

        #endregion

        #region Common Function

        /// <summary>
        /// This Function is Used to Store Values From Controls To InvoiceObject.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account Obj = new ABM6_Account.Account();

                //--------------------Pass Invoice Header Detail------------------------------------------------------------------------

                if (alstCustomer.SelText == "")
                {
                    // A supplier must be chosen. Without one, the method returns before any header
                    // or item field is written, so ObjInvoice keeps whatever the previous call
                    // left in it.
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }
                else
                {
                    // From here each header value is copied from its control. The same value is
                    // appended to MasterLogString, so the log records what was placed on the
                    // object.
                    MasterLogString += "Master Set_DataObject Start : ";
                    ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                    ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId ;
                    MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                    MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                    ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                    // int.Parse throws a FormatException on an empty or non-numeric invoice
                    // number. The catch below reports it, and every field after this point keeps
                    // its old value.
                    ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                    MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                    MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";


                    // EntryDate is set only for a new invoice, so an existing record's creation
                    // time is not overwritten on edit.
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    }
                    ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                    // Taking the date part drops the time of day, so only the calendar date is
                    // stored, whatever the current culture.
                    ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                    ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                    ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                    MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                    ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                    MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                    ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;//challan id(s) against selected row
                    // The challan and LR dates are also cut to their date part before being
                    // stored.
                    ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                    ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                    MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                    // An empty payment-days box skips the assignment, so PymtDays keeps its
                    // previous value on the shared object. A non-numeric entry throws and goes to
                    // the catch.
                    if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                    {
                        ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                    }

                    // The supplier's printing address is read from its account record by the
                    // selected id, so the invoice carries the address as it stands at save time.
                    Obj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                    ObjInvoice.CustomerAdd__IM_CustAdd = Obj.AccDetails.PrintingAddress__AD_PrintingAddress;
                    MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                    // Only the exact text "Cash Purchase" gives "Cash". Any other text, including
                    // an empty box, gives "Credit".
                    if (cmbCashCredit.Text == "Cash Purchase")
                    {
                        ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    }
                    else
                    {
                        ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    }

                    // Each of these five combos must have a selected AmisysItem whose Value parses
                    // as an int. With nothing selected, the cast yields null and reading Value
                    // throws. Control then lands in the catch, with the earlier header fields
                    // already set.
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
                   
                    // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs
                    // below.
                    ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                    ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                    Program.oGlobal.objLog.WriteLog(MasterLogString);

                    // SetChargesAndTotal is called before the Cleared test, so the comparison uses
                    // whatever BillAmt that call leaves on the object.
                    SetChargesAndTotal();
                    // Example: with a bill of 1000 and 600 received, Cleared is "F". With 1000
                    // received, or more, it is "T".
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                     {
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                     {
                        ObjInvoice.Cleared__IM_Cleared = "T";
                    }

                    //-------------Pass Invoice ItemDetail-------------------------------------------------------------------------

                    int count = ObjInvoice.InvoiceItemDetail.Count;

                    // The old item lines are removed from the last index down. For a count of 3,
                    // indexes 2, 1 and 0 are removed in turn, and no removal shifts an index that
                    // is still to be visited.
                    if (count > 0)
                    {
                        for (int i = count - 1; i >= 0; i--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                    TransactionLogString = "frmPurchaseNewZALMEVEL ~ Set_DataObject Set Transaction Data   Start. ";                   
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    ABM6_Invoice.Defination.PurchaseTransaction TransactionDef;
                    // Every row is visited, including the hidden first row. Only rows whose column
                    // 10 holds "I" become item lines. Each row's column 10 must hold a non-null
                    // value, since ToString is called on it.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            TransactionDef = new ABM6_Invoice.Defination.PurchaseTransaction();
                            // The column positions read here match those Fillgv writes: 0 serial,
                            // 1 id, 4 item id, 5 item name, 6/7/23 descriptions, 26 cut, 28 pcs,
                            // 29 metres, 31 rate type, 32 stock qty, 33 invoice qty, 34 rate, 35
                            // subtotal.
                            TransactionDef.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                            
                            TransactionDef.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                            TransactionDef.ItemId__IT_ItemId= Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                            TransactionDef.ItemName = dataGridView1[5, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                            TransactionDef.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                            TransactionDef.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                            TransactionDef.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();

                            TransactionDef.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());

                            TransactionDef.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                            // Column 32 is where Fillgv leaves the stored StockQty, so a loaded
                            // row round-trips its stock quantity.
                            TransactionDef.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                            // Metres are optional. An empty or null cell leaves Mtrs unset on the
                            // new transaction, while every other numeric cell must parse or the
                            // whole pass goes to the catch.
                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                TransactionDef.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }
                            TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                            TransactionDef.InvQty__IT_InvQty =  Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                            TransactionDef.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                            TransactionDef.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            // The subtotal is taken as the grid shows it; this method does not
                            // recompute it from quantity and rate.
                            TransactionDef.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                            ObjInvoice.InvoiceItemDetail.Add(TransactionDef);
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            // The log is written once per row. TransactionLogString is not cleared
                            // between rows, so each write repeats the text of all earlier rows.
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }
                   Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

                }
            }
            catch (Exception ex)
            {
                // The message carries the form name, this method's name, the exception text and
                // its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// This Function is Used to Fill the Columns To the DataGridView, Accordind to Data Fetches From Database.
        /// </summary>
        /// <param name="Id"></param>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstTransaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // Stored item lines for the given invoice id come from the purchase data layer.
                lstTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                // Held false while rows are being inserted; reset to true after the grid
                // calculation below.
                blnGridChanged = false;

                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // Rows go in at i+1 so the hidden first row stays at index 0. Example: three
                    // stored lines land at rows 1, 2 and 3, with serials 1, 2 and 3.
                    dataGridView1.Rows.Insert(i+1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the invoice id passed in, on every row. Set_DataObject reads
                    // it back into each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    // The "I" marker is what Set_DataObject tests to pick up item rows.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = lstTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[26, i + 1].Value = lstTransaction[i].Cut__IT_Cut;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());
                    
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = lstTransaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = lstTransaction[i].InvQty__IT_InvQty.ToString();
                    // This second write to column 32 replaces the invoice quantity written just
                    // above, so the column ends up holding the stored StockQty as text.
                    dataGridView1[32, i + 1].Value = lstTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();

                    int Index = dataGridView1.Rows.Count;
                    // After each insert, the pcs and subtotal of the bottom grid row are copied to
                    // these boxes, so they end up showing the bottom row's values. With no stored
                    // lines, both boxes are left untouched.
                    txtP.Text = dataGridView1[28, Index - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Index - 1].Value.ToString();

                }

                // The grid calculation runs once, after all rows are in place, rather than once
                // per inserted row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// This is Common KeyPress Validator Function. Used For Allow Only Amount Based Value's. 
        /// </summary>
        /// <param name="t"></param>
        /// <param name="e"></param>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // A dot is accepted only while the text has none. Once one is present, only digits
                // and backspace (char 8) pass. Example: with "12.5" in the box, typing '.' or '-'
                // is rejected, and '7' is accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    // Before any dot is typed, digits, backspace and a single '.' are let through.
                    // Setting Handled to true drops the key.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function is Used to Fill CheckBox According to Configuration File.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the PurchaseInvoiceNew section of the company
                // INI file, passing "T" as the fallback argument.
                string LM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // "T" ticks the box and "F" clears it. Any other value leaves the box as it was.
                if (LM == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (LM == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function is Used to Fill ItemGroup ComboBox.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                cmbGroup.Items.Clear();

                List<ABM6_Item.ItemGroup> lstItemGroup = new List<ABM6_Item.ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" sits at index 0 with id 0, so each group loaded below lands one index
                // past its list position.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGroup.Count > 0)
                {
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));
                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            // Example: with a default group of 7 and groups with ids 3 and 7, the
                            // match is at i = 1, which is combo index 2.
                            cmbGroup.Text = cmbGroup.Items[i+1].ToString();
                        }
                    }
                    // A default of 0 selects "--ALL--". A nonzero default with no matching group
                    // leaves the combo text unchanged. An empty group list skips both cases.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            } 
            catch (Exception ex)
            {
                
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function is Used to Add Columns To the "DataGridView".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows are cleared before columns, so the grid is empty when its layout is
                // rebuilt.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows off, the grid shows no blank new-row line. Rows.Count
                // therefore counts only real rows, which Set_DataObject's loop and Fillgv's
                // bottom-row lookup rely on.
                dataGridView1.AllowUserToAddRows = false;

                    // The column layout comes from the "PurchaseInvoiceNew" setting. It must place
                    // columns at every position from 0 to 35 that Fillgv and Set_DataObject index,
                    // or those methods throw.
                    AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // The first row is hidden so that stored items, inserted from index 1, appear
                // directly below it. If the layout call leaves the grid with no rows, this index
                // throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This is Used to Take Confirmation from User To Allow Same Item-Entry i.e. Duplicate Item-Entry.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                 // Blocks until the user answers Yes or No.
                 DialogResult Dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dr == DialogResult.No)
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
        
    }
}
