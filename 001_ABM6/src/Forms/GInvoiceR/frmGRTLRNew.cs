/*
 * Fills an invoice object and a list of reference records from this form's header controls and its
 * two grids, so they are ready to be saved. Set_DataObject copies the header fields into
 * ObjInvoice and calls SetChargesAndTotal. It then rebuilds the invoice item list from the rows of
 * dataGridView1 marked "I" in column 10. Last, it calls Set_TransactionData, which rebuilds
 * ObjreferenceMLst from DataGridView2 and gets each record's detail lines from
 * Set_reference_transactionData. The two inner methods log and rethrow any error, and
 * Set_DataObject turns every error into a message box, a highlighted grid cell and a false result.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {

        #region New Decelation
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Emptied and rebuilt by Set_TransactionData on every call. It holds one referenceM for
        /// each row of DataGridView2 marked "I" with a positive amount in column 11.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private DateTimePicker dtpDate;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label5;
        private Label label4;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private CheckBox chkPrintPreview;
        private GroupBox groupBox1;
        private Label label25;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private ComboBox cmbratelist;
        private Label label26;
        private CheckBox ChkWithAddress;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label BarCode;
        private TextBox txtBarCode;
        private Label label44;
        private TextBox txtSrNo;
        private Label label41;
        private TextBox txtGodown;
        private TextBox txtMrp;
        private Label label14;
        private TextBox txtIPacking;
        private Label label36;
        private TextBox txtRateNetAmt;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label47;
        private TextBox txtRate;
        private Label label40;
        private Label label24;
        private ComboBox cmbCashCredit;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label38;
        private Label label21;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private TextBox txtGStateCode;
        private Label label2;
        private Label label3;
        private ComboBox cmbComm;
        private TextBox txtpymtdays;
        private Label label43;
        private Label label13;
        private Label label23;
        private TextBox txtAgentComPer;
        private TextBox txtDeliveryAt;
        private Label label8;
        private Label label10;
        private TextBox txtDisplayName;
        private Label label6;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private Label label9;
        private Label label11;
        private Label label17;
        private Label label18;
        private Label label19;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstAgent;
        private TextBox txtOffer;
        private Label label42;
        private Panel panel1;
        private TextBox txtColor;
        private Label label7;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Label label28;
        private Label label20;
        private TextBox txtCessAmt;
        private TextBox txtCessPer;
        private Label label29;
        private TextBox txtStock;
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtP;
        private TextBox txtTotal;
        #endregion

        #region Class declaration
        /// <summary>
        /// These are declaring Class Objects
        /// </summary>
        baseAccount ObjAccount = new baseAccount();

        /// <summary>
        /// The invoice being built lives as long as the form. Each call to Set_DataObject
        /// overwrites its header fields and empties its item list instead of creating a new object.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion

        #region Global variables


        /// <summary>
        /// set Whether it is Saved,Updated or Deleted
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// set Whether it will be New entry or Update
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// sets messge of Class Log 
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// set index to the currently selected row in DataGrid
        /// </summary>
        public int IntRow;
        /// <summary>
        /// set whether grid is changed or not
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// set the id of Account in a grid view
        /// </summary>
        public long GvId;
        /// <summary>
        /// sets id of group for particular user
        /// </summary>
        public int GrpId;
        /// <summary>
        /// sets the id of designation of user provide access authentication to user
        /// </summary>
        public int DesginId;

        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds field. It is empty by default.
        /// </summary>
        public string strChallanId = "";
        /// <summary>
        /// To Decide whether quote to invoice is directly, in invoice not. 
        /// </summary>
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        ///<summary>
        ///To Decide whether Invoice is Editing Directly or not
        ///</summary>
        public string EditDirectFlag = "F";

        /// <summary>
        /// Set_DataObject appends header values here, separated by " ,", and writes the whole
        /// string to the log once, after the last header field. It is not cleared in that method,
        /// so a second call adds to the earlier text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset when the item loop starts. Each included grid row appends an end marker, and the
        /// whole accumulated string is written to the log again.
        /// </summary>
        public string TransactionLogString = "";

        #endregion

        #region Constructor      
        public frmGRTLRNew()
        {
            InitializeComponent();
        }

        #endregion

        #region SetObjectData
        /// <summary>
        /// Returns true once the header, the item rows and the reference records have all been
        /// filled. Returns false after any exception, including one rethrown from
        /// Set_TransactionData. By that point the catch has already shown the message, logged it
        /// and marked the grid.
        /// </summary>
        public bool Set_DataObject()
        {
            // i is the row of dataGridView1 being read and k is its column. Both are declared
            // outside the try block so the catch can still point the user at that cell.
            int i = 0, k = 0;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // int.Parse runs on the selected value's text. A combo with nothing selected, or a
                // non-numeric value, throws here and lands in the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list combo holds AmisysItem objects, and their Value is taken directly.
                // Any other item type makes the cast throw.
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                // The customer id comes from the grid picker's current selection. The account
                // lookup below uses the same id.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                // The suffix is fixed as "SR" rather than taken from a text box. The reference
                // records built in Set_TransactionData use the same "SR" type and flag.
                ObjInvoice.Suffix__IM_Suffix = "SR";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be an integer string. Empty or non-numeric text makes
                // int.Parse throw.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                // Only the exact text "Rate" gives 'R'. Any other text, including an empty combo,
                // gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // Only the exact text "Cash Sale" gives "Cash". Every other value, empty included,
                // is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // Address and GST number are first taken from the selected customer item when one
                // exists.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                // The account is then read again by customer id. The next two assignments
                // overwrite the values set just above, so the stored address and GST number come
                // from this read.
                ObjAcc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo =ObjAcc.AccDetails.CGSTNo__AD_CGSTNo;

                // The entry date is stamped only for a new invoice, so an update keeps the entry
                // date already on ObjInvoice. The modified date is stamped on every call.
                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
              
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day. The same applies
                // to the challan, LR and reference dates.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id goes through its string form into Int32. An id that does not fit in
                // Int32 throws and is caught below.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the LR picker value with its time of day, while the stored LR
                // date keeps only the date.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Commission and payment days are set to 0 when their text box is empty.
                // Non-numeric text throws into the catch below, which then reports column 0.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The invoice discount starts at 0. The item loop below replaces it with a row's
                // discount percentage whenever that is positive.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // NetAmt is taken from ReceivedAmount before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs before the item list below is emptied and rebuilt.
                // RefAmt and the Cleared flag are read from ObjInvoice only after it returns.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                
                // Cleared is "F" while the bill amount exceeds the received amount, and "T"
                // otherwise. With BillAmt 1000 and ReceivedAmount 400 it is "F". With both at 1000
                // it is "T".
                if (ObjInvoice.BillAmt__IM_BillAmt> ObjInvoice.ReceivedAmount)
                ObjInvoice.Cleared__IM_Cleared = "F";
                else
                ObjInvoice.Cleared__IM_Cleared = "T";
                
                // The item list is emptied from the last index down, so each removal leaves the
                // lower indices valid. Without this step, a second call would add every row again
                // on top of the old items.
                int Counter = ObjInvoice.InvoiceItemDetail.Count;
                if (Counter > 0)
                {
                    for (int j = Counter - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                TransactionLogString = "frmGRTLRNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows with "I" in column 10 become invoice
                // items. A null in column 10 throws.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction ObjInvoiceItemDetail = new InvoiceTransaction();

                        k = 0;
                        // Serial number, id and item id in columns 0, 1 and 4 are required. Each
                        // must parse as a number, or the conversion throws.
                        ObjInvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        k = 1;
                        ObjInvoiceItemDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjInvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        k = 3;


                        // A description made only of spaces counts as empty. A non-empty one is
                        // stored untrimmed, whereas column 7 below is trimmed before it is stored.
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            ObjInvoiceItemDetail.Desc1__IT_Desc1 = "";
                        }
                        k = 9;
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            // MRP is read only when column 9 holds text. Otherwise the new item
                            // keeps the value it was created with, as do the other optional
                            // numeric columns below.
                            ObjInvoiceItemDetail.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }
                        k = 7;
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.Remark2__IT_Remark2 = dataGridView1[7, i].Value.ToString().Trim();
                        }
                        else
                        {
                            ObjInvoiceItemDetail.Remark2__IT_Remark2 = "";

                        }
                        k = 8;
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();
                        }
                        else
                        {
                            ObjInvoiceItemDetail.Desc2__IT_Desc2 = "";
                        }
                        k = 24;
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            ObjInvoiceItemDetail.Remark3__IT_Remark3 = "";

                        }
                       
                        k = 23;
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.Color__IT_Color = dataGridView1[23, i].Value.ToString();
                        }
                        else
                        {
                            ObjInvoiceItemDetail.Color__IT_Color = "";
                        }
                        k = 12;
                        // An empty HSN cell leaves HSNId unset. A non-numeric one throws and is
                        // reported as column 12.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        k = 13;
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            ObjInvoiceItemDetail.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString().Trim());
                        }
                        k = 28;
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        k = 29;
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        k = 33; 
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        k = 31;
                        // The rate type in column 31 and the total in column 35 have no null
                        // check, so those cells must always hold a value.
                        ObjInvoiceItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        k = 34;
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        k = 35;
                        ObjInvoiceItemDetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        k = 40;
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.Remark4__IT_Remark4 =dataGridView1[40, i].Value.ToString();
                        }
                       
                        k = 41;
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                       
                        // The invoice-level discount follows the last included row with a positive
                        // discount. Rows with 5, 0 and 10 leave it at 10.
                        if (ObjInvoiceItemDetail.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjInvoiceItemDetail.DiscPer__IT_DisPer;
                        }
                        k = 42;
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        k = 45;
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                     
                        k = 46;
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        
                        k = 47;
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                       
                        k = 48;
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        
                        k = 49;
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        
                        k = 50;
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                       
                        k = 51;
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                       
                        k = 52;
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A positive IGST rate becomes the item's GST rate. Otherwise CGST and
                        // SGST are added, so 9 plus 9 gives 18.
                        if (ObjInvoiceItemDetail.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceItemDetail.GSTPer__IT_GSTPer = ObjInvoiceItemDetail.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvoiceItemDetail.GSTPer__IT_GSTPer = ObjInvoiceItemDetail.SGSTPer__IT_SGSTPer + ObjInvoiceItemDetail.CGSTPer__IT_CGSTPer;          
                        }
                        k = 53;

                        if (dataGridView1[53, i].Value != null && dataGridView1[53, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i].Value.ToString());
                        }
                        k = 54;
                        if (dataGridView1[54, i].Value != null && dataGridView1[54, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i].Value.ToString());
                        }
                        k = 55;
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        

                        // Items are added one at a time. An exception on any row stops the loop
                        // and leaves the list with only the rows added before it.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItemDetail);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Reference records are rebuilt only after every item row has been read. An
                // exception from here reaches the catch with i equal to the row count, so no item
                // row is highlighted.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The exception log adds the column index k, which the message box does not show.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage + " ColumnIndex :" + k.ToString());
                // Inside the item loop, i is the failing row. Before the loop, i is still 0, so a
                // header error marks the first row. After the loop, or with an empty grid, the
                // test fails and nothing is marked.
                if (i < dataGridView1.Rows.Count)
                {
                    // A visible column gets the focus at the failing cell. For a hidden column the
                    // focus goes to column 5 of the same row instead, because DataGridView refuses
                    // an invisible cell as the current cell.
                    if (dataGridView1.Columns[k].Visible == true)
                    {
                        dataGridView1.Rows[i].Cells[k].Style.ForeColor = Color.Black;
                        dataGridView1.CurrentCell = dataGridView1[k, i];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[5, i];
                    }
                    // The whole row is painted red to show where reading stopped.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                }
                // The exception is not rethrown, so false is the only sign of failure a caller
                // receives.
                return false;
            }
        }
        /// <summary>
        /// This rebuilds ObjreferenceMLst from DataGridView2. Rows 0 to 2 and the last row are
        /// never read. With 10 rows, rows 3 to 8 are used. Errors are logged here and then
        /// rethrown, so Set_DataObject shows them and returns false.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first so that repeated calls do not stack records from earlier attempts.
                ObjreferenceMLst.Clear();
                int DGRows = DataGridView2.Rows.Count;
                for (int i = 3; i < DGRows - 1; i++)
                {
                    ///For Sales Only Increse the balance
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        // Column 11 holds the amount that decides whether a row yields a record.
                        // An empty cell leaves it at 0, and the row is skipped.
                        double refBalAmt = 0;

                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            refBalAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // Only a positive amount produces a record. Zero and negative amounts are
                        // skipped.
                        if (refBalAmt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts from the first row read, so row 3 becomes 1 and row 4
                            // becomes 2. Rows skipped above leave gaps in the numbering.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;

                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // The record's number is this form's invoice number text. The row's
                            // own invoice number from column 4 goes to InvoiceNo.
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = (long)alstcustomerNew.SelId;

                            // Column 11 already passed the same check above, so the amount set
                            // here equals refBalAmt.
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            // The amount in words is built from the amount just set.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            double RefAMount = 0;

                            // RefAMount is column 9 plus column 11 when both hold text. Otherwise
                            // it stays 0.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    RefAMount = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }

                            // The record is marked cleared when column 8 equals that sum exactly.
                            // With 1000 in column 8, 600 in column 9 and 400 in column 11, Clear
                            // is "T"; 300 in column 11 instead gives "F". A null in column 8 also
                            // gives "F".
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == RefAMount)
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

                            // Detail lines are attached to the record before it joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Adds one detail line to the given record for each of columns 11 to 18 of row i that
        /// holds a value. Column 11 is the positive amount that made the row qualify in
        /// Set_TransactionData, so the line numbered 1 is always present. Errors are logged and
        /// rethrown, and they reach Set_DataObject through Set_TransactionData.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {

                for (int j = 11; j <= 18; j++)
                {

                    // Cells that are null, empty or exactly "0" are skipped. Text such as "0.00"
                    // passes and yields a line with amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // SrNo is the column number minus 10, so column 11 gives 1 and column 18
                        // gives 8.
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Every detail line is posted to the global cash account, whose value must
                        // parse as an int.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";

                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign = "D";

                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        #endregion

    }
}
