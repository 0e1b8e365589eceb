/*
 * Builds a purchase order with GST from a header of supplier, numbering, dates, notes and payment
 * fields plus item lines in dataGridView1, and copies it into the order object ObjInvoice for
 * saving. Fillgv loads saved lines from the data layer into the grid, and Set_DataObject later
 * reads the same column positions back, so the two methods share one column layout. Set_DataObject
 * also looks up the selected supplier's account for its GST number and address, and calls
 * SetChargesAndTotal and SetAddLess for the totals. KeyPressValidation filters typed characters to
 * a decimal number. The load and list handlers set the theme, focus and placement of the supplier
 * picker.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ObbeNix;
using ExpandableGridView;
using ABM6_Challan.Defination;

#endregion

namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {

        #region Global Declarations

        /// <summary>
        /// Holds the most recent error text built by a catch block, which is both shown to the user
        /// and written to the exception log.
        /// </summary>
        private string LogMessage;
        private bool blnDateWiseNumber = false;
        private baseAccount ObjAccount = new baseAccount();
        public string Flag = "N";
        public string EntryNumberFlag = "F";
        public string SFlag = "F";
        /// <summary>
        /// When Set_DataObject sees "New", it stamps EntryDate with the current time. With any
        /// other value the EntryDate already in ObjInvoice is kept, and only ModifiedDate is
        /// updated.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;
        /// <summary>
        /// Fillgv sets this to false before it loads the saved lines into the grid.
        /// </summary>
        bool blnGridChanged = false;
        public long GvId;
        public int GrpId;
        public int DesginId;
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends header values to this string and writes it to the log, but never
        /// resets it, so it keeps growing over repeated calls on the same form instance.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this when the line loop starts. Each line it adds appends one end
        /// marker and writes the whole string again. With three lines the log gets three entries,
        /// holding one, two and three markers.
        /// </summary>
        public string TransactionLogString = "";


        /// <summary>
        /// The order being assembled. Set_DataObject overwrites its header fields and empties and
        /// rebuilds its InvoiceItemDetail list on every call.
        /// </summary>
        IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
        /// <summary>
        /// Created from Program.MyCmp2 and Program.oGlobal as they stand when the form is
        /// constructed. Fillgv reads the saved order lines through it.
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Column positions used by both Fillgv and Set_DataObject: 0 serial, 1 order id, 4 item
        /// id, 5 item name, 8 unit id, 10 row marker ("I" marks an order line), 11 HSN code, 12 HSN
        /// id, 28 pieces, 29 metres, 31 rate type, 33 invoice quantity, 34 rate, 35 total, 41–42
        /// discount, 45 taxable amount, 46–51 CGST, SGST and IGST percent and amount, 55 subtotal.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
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
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Supplier picker. An empty SelText means nothing is chosen. SelId becomes the order's
        /// customer id and is also the key for the account lookup.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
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
        private System.Windows.Forms.ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkReverseCharge;
        private System.Windows.Forms.TextBox txtAttn;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtNote1;
        private System.Windows.Forms.TextBox txtpartyname;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtDeliveryschedule;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtNote2;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtPartNo;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.DateTimePicker dtpcustrefdate;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPaymentTerms;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpAODate;
        private System.Windows.Forms.TextBox txtAONo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.DateTimePicker dtpCustPOdateT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCustPONoT;
        private System.Windows.Forms.Label label19;

        #endregion

        /// <summary>
        /// The field initialisers, including the data-layer object, run before InitializeComponent
        /// creates the designer controls.
        /// </summary>
        public frmPurchaseOrderGSTNew()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Copies the header fields and the grid lines into ObjInvoice for saving. It returns
        /// early, leaving ObjInvoice unchanged, when no supplier is selected. Any failure is
        /// shown and logged below and then rethrown, so btnSave_Click saves nothing.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // The matching "End" entry is written only when every step succeeds, so a log with
                // Start and no End marks an early return or a failure.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // This placeholder instance is replaced by the result of ReadAccountNew further
                // down.
                ABM6_Account.Account OACCS = new ABM6_Account.Account();
                // This early return comes before any assignment to ObjInvoice and before the End
                // log entry.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number. The catch block then shows
                // the error and rethrows it.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // The registration choice from the combo box is stored in Remarks3.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.Note1__IM_Note1 = txtNote1.Text.ToString();
                ObjInvoice.Note2__IM_Note2 = txtNote2.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = txtAttn.Text.ToString();

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Reverse charge is stored as the single letter "T" or "F".
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                // The supplier account is read by the selected id. Its GST number and printing
                // address are copied onto the order, so a later change to the account does not
                // change orders saved before it.
                OACCS = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.GSTNo__IM_GSTNo = OACCS.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.CustomerAdd__IM_CustAdd = OACCS.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Only the calendar day is kept and the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // ChallanDate is not assigned in this method, so the log records whatever value
                // ObjInvoice already holds.
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";


                // Like the order date, these dates keep only the calendar day.
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpcustrefdate.Value.Date;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                ObjInvoice.AODate__IM_AODate = dtpAODate.Value.Date;
                ObjInvoice.AONo__IM_AONo = txtAONo.Text.ToString();


                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Payment days are parsed only when the box has text. If it is blank, PymtDays
                // keeps its previous value. Non-numeric text throws and goes to the catch block.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                { ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString()); }
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPaymentTerms.Text.ToString();
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";


                // NetAmt is taken from ReceivedAmount before the totals are computed below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                SetAddLess();
                // RefAmt is copied from GTaxable after SetChargesAndTotal and SetAddLess run, so
                // it holds whatever those calls leave in GTaxable.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // An order counts as cleared when the received amount reaches the bill amount. For
                // a bill of 1000, receiving 400 gives "F", while receiving 1000 or more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The list is emptied before the lines are rebuilt, so calling this method again
                // does not duplicate lines. Removal runs from the last index down; with three
                // lines it removes indexes 2, 1 and 0, and the indexes still to be visited never
                // shift.
                int n = ObjInvoice.InvoiceItemDetail.Count;
                if (n > 0)
                {
                    for (int i = n - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                OrderTransaction Invoice;
                TransactionLogString = "frmPurchaseOrderGSTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only grid rows whose column 10 holds "I" become order lines; other rows are
                    // skipped. If that cell is null, ToString throws, and the catch below shows the
                    // error and rethrows it, so nothing is saved.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Invoice = new OrderTransaction();
                        // Columns 0, 1, 4, 5, 16, 19, 23, 31 and 35 are converted without a null
                        // or empty check, so a blank cell there throws. Guarded columns that are
                        // blank keep the default value of a new OrderTransaction.
                        Invoice.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        Invoice.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        Invoice.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        Invoice.ItemName = dataGridView1[5, i].Value.ToString();
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        { Invoice.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, i].Value.ToString()); }

                        Invoice.Desc2__IT_Desc2 = dataGridView1[16, i].Value.ToString();
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        { Invoice.CustRefNo__IT_CustRefNo = dataGridView1[17, i].Value.ToString(); }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        { Invoice.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dataGridView1[18, i].Value.ToString()); }
                        Invoice.Desc3__IT_Desc3 = dataGridView1[19, i].Value.ToString();

                        Invoice.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        { Invoice.ExpDate__IT_ExpDate = Convert.ToDateTime(dataGridView1[22, i].Value.ToString()); }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        { Invoice.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString()); }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        { Invoice.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString()); }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        { Invoice.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString()); }
                        // The stock quantity follows the rate type. With 10 pieces and 25.5
                        // metres, type "M" gives 25.5, and any other type gives 10.
                        Invoice.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (Invoice.RateType__IT_RateType == "M")
                        {
                            Invoice.StockQty__IT_StockQty = Invoice.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            Invoice.StockQty__IT_StockQty = Invoice.Pcs__IT_Pcs;
                        }

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        { Invoice.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString()); }
                        Invoice.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        { Invoice.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString()); }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        { Invoice.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString(); }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        { Invoice.DisPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString()); }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        { Invoice.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString()); }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        { Invoice.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString()); }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        { Invoice.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString()); }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        { Invoice.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString()); }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        { Invoice.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString()); }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        { Invoice.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString()); }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        { Invoice.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString()); }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        { Invoice.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString()); }
                        // A nonzero IGST percent means IGST alone is used. Otherwise CGST and SGST
                        // are added: 9% plus 9% gives 18%, and amounts of 90 plus 90 give 180.
                        // Column 52 of the grid is not read; the total GST is always computed
                        // here.
                        if (Invoice.IGSTPer__IT_IGSTPer > 0)
                        {
                            Invoice.GSTPer__IT_GSTPer = Invoice.IGSTPer__IT_IGSTPer;
                            Invoice.TotalGST__IT_TotalGST = Invoice.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            Invoice.GSTPer__IT_GSTPer = Invoice.SGSTPer__IT_SGSTPer + Invoice.CGSTPer__IT_CGSTPer;
                            Invoice.TotalGST__IT_TotalGST = Invoice.SGSTAmt__IT_SGSTAmt + Invoice.CGSTAmt__IT_CGSTAmt;
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        { Invoice.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString()); }

                        ObjInvoice.InvoiceItemDetail.Add(Invoice);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // Each handler builds the same message from the form name, method name, error text
                // and source, shows it, and writes it to the exception log; the error is rethrown
                // so the save does not go on with a half-filled order.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Loads the saved lines of order Id into the grid. Each line is inserted at index i + 1,
        /// so row 0 stays where it is and line k lands on row k with serial number k. For two
        /// lines, rows 1 and 2 get serials 1 and 2. Every loaded row is marked "I" in column 10,
        /// which makes Set_DataObject save it again. The catch block does not rethrow, so rows
        /// inserted before a failure stay in the grid.
        /// </summary>
        public void Fillgv(long Id, IxveRix.Defination.Order objI)
        {
            try
            {
                List<OrderTransaction> ObjT = new List<OrderTransaction>();
                // The empty list created just above is replaced by the list that the data layer
                // returns.
                ObjT = ObjOrderDL.Read_PurchaseOrderTransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < ObjT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every loaded row gets the order id in column 1, and Set_DataObject copies it
                    // back into each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[3, i + 1].Value = ObjT[i].GrpName;
                    dataGridView1[4, i + 1].Value = ObjT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjT[i].ItemName.ToString();
                    dataGridView1[8, i + 1].Value = ObjT[i].UnitId__IT_UnitId.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[16, i + 1].Value = ObjT[i].Desc2__IT_Desc2;
                    dataGridView1[17, i + 1].Value = ObjT[i].CustRefNo__IT_CustRefNo;
                    dataGridView1[18, i + 1].Value = ObjT[i].CustRefDate__IT_CustRefDate;
                    dataGridView1[19, i + 1].Value = ObjT[i].Desc3__IT_Desc3;
                    dataGridView1[22, i + 1].Value = ObjT[i].ExpDate__IT_ExpDate;
                    dataGridView1[23, i + 1].Value = ObjT[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = ObjT[i].RateType__IT_RateType.ToString();
                    // Quantity, pieces and metres are stored in the cells as doubles, while most
                    // other values are stored as strings. Set_DataObject reads both kinds through
                    // ToString and then converts them.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjT[i].Mtrs__IT_Mtrs.ToString());
                    // Column 32 receives the stored stock quantity, but Set_DataObject works it
                    // out again from columns 28 and 29 using the rate type.
                    dataGridView1[32, i + 1].Value = ObjT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ObjT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjT[i].Total1__IT_Total1.ToString();
                    // Column 11 holds the HSN code for display. Column 12 holds the HSN id that
                    // Set_DataObject parses back.
                    dataGridView1[11, i + 1].Value = ObjT[i].HSNCode;
                    dataGridView1[12, i + 1].Value = ObjT[i].HSNId__IT_HSNId;

                    dataGridView1[40, i + 1].Value = ObjT[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = ObjT[i].DisPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = ObjT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = ObjT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = ObjT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = ObjT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = ObjT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = ObjT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = ObjT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = ObjT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = ObjT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = ObjT[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits and backspace (character 8). A decimal point is accepted only while
        /// the box's current text has none. For "12", typing "." is accepted; for "12.5", a second
        /// "." and any letter are rejected. Setting Handled to true stops the character from
        /// reaching the box.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The check uses the whole current text, so a "." is refused even when the
                // existing point sits inside selected text that would be replaced.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Events

        private void frmPurchaseOrderGSTNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before focus moves, so the supplier picker is the first
                // control ready for input.
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the supplier list before it is shown.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The list is placed at a fixed offset from the gbWork group box, 125 to the right
                // and 90 down, so it appears next to the picker.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                // GrpNo is set to the supplier group from Program.oGlobal, which restricts the
                // list to that group even though the prompt in Set_DataObject says "customer".
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
