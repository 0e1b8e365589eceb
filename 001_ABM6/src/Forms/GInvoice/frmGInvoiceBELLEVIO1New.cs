/*
 * Copies the entries of a sales invoice form into an ABM6_Invoice.Defination.Invoice and fills the
 * form's item grid from saved invoice lines. Set_DataObject writes the header controls onto the
 * form-level ObjInvoice and runs SetChargesAndTotal. It then empties InvoiceItemDetail and
 * rebuilds it from every grid row that has "I" in column 10. Fillgv goes the other way: it inserts
 * one grid row per line that Read_TransactionNew_BELLEVIO returns, marks each with "I" and uses
 * the column numbers Set_DataObject reads. Errors are caught, shown in a message box and logged;
 * Set_DataObject reports them by returning false and Fillgv by setting blnGridChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        public string[] itemType;
        public string Flag = "N";
        private string LogMessage;
        public string SFlag = "F";
        /// <summary>
        /// Only the value "New" is tested here: it makes Set_DataObject stamp EntryDate. Any other
        /// value keeps the EntryDate already held by ObjInvoice and refreshes only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv clears this before it loads and sets it to true in its catch, so after Fillgv it
        /// is true only when an exception stopped the load.
        /// </summary>
        private bool blnGridChanged = false;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Set_DataObject copies this unchanged into ChallanId__IM_ChallanIds; it is empty unless
        /// set from outside.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject appends header values to this string and writes it to the log. It does
        /// not clear it, so each call adds to the text from earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item loop and extends it once per saved
        /// row. The whole string is logged after each row, so every log entry repeats the text
        /// before it.
        /// </summary>
        public string TransactionLogString = "";
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// A single Invoice instance is kept for the life of the form, and Set_DataObject writes
        /// into it in place. A field that a call skips, such as AgentCommPer when its box is blank,
        /// keeps the value it already had.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;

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
        private TextBox txtTotal;
        private TextBox txtP;
        private GroupBox groupBox1;
        private Label label25;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private ComboBox cmbratelist;
        private Label label26;
        private Label label27;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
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
        private TextBox txtStrInvNo;

        /// <summary>
        /// Grid columns the cell checks name, at the places of the "SalesGInvoiceNew" layout where
        /// SetAddItemNew writes them (3 bar code, 6 cut sr no, 10 the "I" edit mark). The layout
        /// has no Hindi name column: the item name column stands for it.
        /// </summary>
        enum CellIndex
        {
            colSrNo = 0,
            colBarCode = 3,
            colItemName = 5,
            colCutSrtNo = 6,
            colEditMode = 10,
            colHSNCode = 11,
            colHindiName = 5,
            /// <summary>
            /// Set_DataObject and Fillgv address the grid by the same numbers as bare literals: 28
            /// pcs, 29 mtrs or cut, 34 rate, 35 amount. Moving a column means changing this enum
            /// and every literal that uses that index in both methods.
            /// </summary>
            colPcs = 28,
            colMtrs = 29,
            colRate = 34,
            colAmount = 35
        }

        public frmGInvoiceBELLEVIO1New()
        {
            // This builds the controls and grid columns. It must run before either method below
            // touches a control.
            InitializeComponent();
        }

        #region Set_DataObject
        /// <summary>
        /// Returns true when all header fields and all marked grid rows have been copied onto
        /// ObjInvoice. It returns false after any exception, and in that case the failing row is
        /// painted red and focused. The steps run in this order: header fields and log, then
        /// SetChargesAndTotal and the cleared flag, then the rebuilt item list. A caller should not
        /// save ObjInvoice when this returns false.
        /// </summary>
        public bool Set_DataObject()
        {
            // These are declared outside the try so the catch can find the row (i) and column
            // (columnindex) being read when a conversion failed.
            int i = 0;
            int columnindex = 0;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue needs each of these three combos to hold a selection
                // whose value is numeric text. An empty selection throws here, before any grid
                // column has been read.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                // This line assumes the rate list items are Weldano.AmisysItem; any other item
                // type throws on the cast.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                // SelId and SelText identify the chosen customer for both the invoice and the log
                // line.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // txtInvNo must hold an integer; blank or non-numeric text throws into the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                // Commission basis: the exact text "Rate" gives 'R', and any other text, blank
                // included, gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // Only the exact text "Cash Sale" is stored as "Cash". Every other choice, blank
                // included, is stored as "Credit".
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

                // When the list has a selected item, its printing address and GST number are taken
                // first.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account objaccount = new ABM6_Account.Account();
                // The account is read again by SelId. Its address and GST number then replace the
                // values set just above, so the two fields end up as Readaccount_detail returns
                // them.
                objaccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objaccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objaccount.AccDetails.CGSTNo__AD_CGSTNo;


                // A new invoice gets EntryDate and ModifiedDate from the same moment. An edited
                // one keeps the EntryDate it was loaded with, and only ModifiedDate moves forward.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking only the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Blank commission and payment-day boxes are skipped rather than parsed, which
                // leaves the values ObjInvoice already holds. Non-blank text that is not a number
                // throws into the catch.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #region Charges
                // SetChargesAndTotal runs after all header fields are set. RefAmt is copied from
                // GTaxable after that call, so it picks up whatever GTaxable holds once the call
                // returns.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount is reset to 0 so the item loop below can raise it from the
                // rows.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // Example: BillAmt 1000 with ReceivedAmount 600 gives "F" (not cleared).
                // ReceivedAmount 1000 or more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                #endregion
                #region Transaction Object

                // The list is emptied from the last index down, so each Remove leaves the lower
                // indices unchanged. Lines from an earlier call therefore do not survive; the list
                // is rebuilt from the grid each time.
                int Rows = ObjInvoice.InvoiceItemDetail.Count;
                if (Rows > 0)
                {
                    for (int j = Rows - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                TransactionLogString = "frmGInvoiceBELLEVIO1New ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows marked "I" in column 10 are added.
                // Fillgv writes that mark on each row it loads.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Column 10 must have a value in every row, because a null Value throws at
                    // this ToString.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objitem = new InvoiceTransaction();
                        // columnindex is updated before each read, so a failed conversion can be
                        // traced to its cell in the catch.
                        columnindex = 0;
                        // Serial number (0), id (1) and item id (4) have no empty check. Each
                        // marked row must hold numeric text in all three.
                        objitem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        columnindex = 1;
                        objitem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objitem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                        columnindex = 3;
                        // These text columns fall back to "" when the cell is null, empty or only
                        // blanks, so the item never gets a null description, remark or colour.
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString().Trim() != "")
                        {
                            objitem.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Desc1__IT_Desc1 = "";
                        }

                        // Numeric columns such as MRP are converted only when the cell is not
                        // empty. An empty cell leaves that property at the value a new
                        // InvoiceTransaction starts with.
                        columnindex = 9;
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            objitem.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }

                        columnindex = 7;
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            objitem.Remark2__IT_Remark2 = dataGridView1[7, i].Value.ToString().Trim();
                        }
                        else
                        {
                            objitem.Remark2__IT_Remark2 = "";
                        }

                        columnindex = 8;
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            objitem.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Desc2__IT_Desc2 = "";
                        }

                        columnindex = 24;
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString().Trim() != "")
                        {
                            objitem.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Remark3__IT_Remark3 = "";
                        }

                        columnindex = 23;
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString().Trim() != "")
                        {
                            objitem.Color__IT_Color = dataGridView1[23, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Color__IT_Color = "";
                        }

                        // Column 12 holds the HSN id that is saved. The HSN code shown in column
                        // 11 is not read here.
                        columnindex = 12;
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objitem.HSNId__IT_HSNId = Int64.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        columnindex = 13;
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            objitem.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString().Trim());
                        }

                        columnindex = 28;
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objitem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        columnindex = 29;
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objitem.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        columnindex = 33;
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objitem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        // Rate type (31) and line total (35) have no empty check, so every marked
                        // row must carry both. A null rate type or a non-numeric total ends in the
                        // catch.
                        columnindex = 31;
                        objitem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        columnindex = 34;
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objitem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        columnindex = 35;
                        objitem.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        columnindex = 40;
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objitem.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        columnindex = 41;
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objitem.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // The header discount takes the percent of the last row that has one above
                        // 0. Example: rows with 5, 0 and 10 leave DiscPer__IM_DiscPer at 10; if no
                        // row has a discount, it stays 0.
                        if (objitem.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = objitem.DiscPer__IT_DisPer;
                        }

                        columnindex = 42;
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objitem.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        columnindex = 45;
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objitem.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        columnindex = 46;
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objitem.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        columnindex = 47;
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objitem.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        columnindex = 48;
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objitem.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        columnindex = 49;
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objitem.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        columnindex = 50;
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objitem.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        columnindex = 51;
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objitem.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        columnindex = 52;
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objitem.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // A row with IGST uses it as its GST rate; otherwise CGST and SGST are
                        // added. Example: CGST 9 and SGST 9 give 18; IGST 18 with the others 0
                        // also gives 18.
                        if (objitem.IGSTPer__IT_IGSTPer > 0)
                        {
                            objitem.GSTPer__IT_GSTPer = objitem.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objitem.GSTPer__IT_GSTPer = objitem.SGSTPer__IT_SGSTPer + objitem.CGSTPer__IT_CGSTPer;
                        }

                        columnindex = 53;
                        if (dataGridView1[53, i].Value != null && dataGridView1[53, i].Value.ToString() != "")
                        {
                            objitem.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i].Value.ToString());
                        }

                        columnindex = 54;
                        if (dataGridView1[54, i].Value != null && dataGridView1[54, i].Value.ToString() != "")
                        {
                            objitem.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i].Value.ToString());
                        }

                        columnindex = 55;
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objitem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // The item is added only after all of its columns have been read. A row
                        // that throws partway is never added, though earlier rows stay in the
                        // list.
                        ObjInvoice.InvoiceItemDetail.Add(objitem);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Reaching this point means every marked row converted without error.
                return true;
            }
            catch (Exception ex)
            {
                // The message is shown and logged together with the last columnindex, which names
                // the column being read when the error occurred.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage + " ColumnIndex :" + columnindex.ToString());
                // A visible column gets the focus on the failing cell. DataGridView does not
                // accept a hidden cell as CurrentCell, so for a hidden column the item name cell
                // (column 5) of the same row is focused instead.
                if (dataGridView1.Columns[columnindex].Visible == true)
                {
                    dataGridView1.Rows[i].Cells[columnindex].Style.ForeColor = Color.Black;
                    dataGridView1.CurrentCell = dataGridView1[columnindex, i];
                }
                else
                    dataGridView1.CurrentCell = dataGridView1[5, i];
                // The whole row is painted red so the user can see which row stopped the copy.
                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;

                return false;
            }
        }
        #endregion

        #region Fill grid
        /// <summary>
        /// Loads the saved lines of invoice Id into the grid for editing. Each row gets the Id
        /// argument in column 1, "I" in column 10 and the line values in the columns Set_DataObject
        /// reads, so a later Set_DataObject turns them back into items.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {

                List<InvoiceTransaction> objInvoice = new List<InvoiceTransaction>();
                objInvoice = Program.ObjInvoiceDL.Read_TransactionNew_BELLEVIO(Id, 0);

                // The flag is cleared before loading, so true afterwards can only come from the
                // catch below.
                blnGridChanged = false;
                for (int i = 0; i < objInvoice.Count; i++)
                {
                    // One row is inserted per saved line, so the rows follow the order returned by
                    // Read_TransactionNew_BELLEVIO.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every row gets the invoice Id rather than a per-line id, and Set_DataObject
                    // reads it back into Id__IT_Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objInvoice[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objInvoice[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = objInvoice[i].ItemId__IT_ItemId.ToString();
                    // ItemName is converted with ToString, so a returned line with a null name
                    // throws here and stops the load in the catch.
                    dataGridView1[5, i + 1].Value = objInvoice[i].ItemName.ToString();
                    // The "I" mark is what makes Set_DataObject include this row when the invoice
                    // is saved.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = objInvoice[i].Remark2__IT_Remark2;
                    dataGridView1[9, i + 1].Value = objInvoice[i].MRP__IT_MRP;
                    dataGridView1[8, i + 1].Value = objInvoice[i].Desc2__IT_Desc2;
                    dataGridView1[13, i + 1].Value = objInvoice[i].PTR__IT_PTR;
                    // Column 11 shows the HSN code and column 12 keeps the HSN id, which
                    // Set_DataObject saves.
                    dataGridView1[11, i + 1].Value = objInvoice[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objInvoice[i].HSNId__IT_HSNId;
                    dataGridView1[23, i + 1].Value = objInvoice[i].Color__IT_Color;
                    dataGridView1[24, i + 1].Value = objInvoice[i].Remark3__IT_Remark3;
                    dataGridView1[31, i + 1].Value = objInvoice[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objInvoice[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objInvoice[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objInvoice[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objInvoice[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objInvoice[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objInvoice[i].Total1__IT_Total1.ToString();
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
                    dataGridView1[52, i + 1].Value = objInvoice[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[53, i + 1].Value = objInvoice[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = objInvoice[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = objInvoice[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // Rows inserted before the failure stay in the grid. blnGridChanged is set to true
                // so the form can tell that the load did not finish.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }
        #endregion
    }
}
