/*
 * Copies the invoice screen's header controls and item grid into ObjInvoice, recalculating the
 * grid's GST figures first and writing log lines as it goes. Set_DataObject fills the header
 * fields from the customer, numbering, date, tax and sales controls, reloads the customer's
 * address and GST number from the account store, and calls SetChargesAndTotal. It then rebuilds
 * InvoiceItemDetail from each grid row whose column 10 holds "I". ObjInvoice, MasterLogString and
 * TransactionLogString live on the form between calls: the item list is emptied on every call, but
 * the two log strings keep growing. Any exception is shown and logged with the column being read,
 * that row is painted red, and the method returns false instead of true.
 */
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : System.Windows.Forms.Form
    {
        public string[] itemType;

        public string[] ReportNameInvoice;
      
        /// <summary>
        /// Holds the error text built in the catch block of Set_DataObject, which is both shown to
        /// the user and written to the exception log.
        /// </summary>
        string LogMessage;

        #region IntRow
        public int IntRow;
        #endregion

        #region GvId
        public long GvId;
        #endregion

        #region GrpId
        public int GrpId;
        #endregion

        #region DesginId
        public int DesginId;
        #endregion

        #region Controls
        /// <summary>
        /// Designer-created controls. Set_DataObject reads values from several of them, including
        /// the combo boxes, lookup grids, text boxes, date pickers and dataGridView1.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        /// <summary>
        /// Its SelectedItem is cast to AmisysItem in Set_DataObject, so every item placed in this
        /// combo box must be of that type or the cast throws.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox ChkWithAddress;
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
        private System.Windows.Forms.Label BarCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtGodown;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtIPacking;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtRateNetAmt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// Only the exact text "Cash Sale" marks an invoice as cash; any other text, including an
        /// empty one, is saved as credit.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCashCredit;
        /// <summary>
        /// Set_DataObject reads SelId, SelText and SelectedItem from this lookup to fill the
        /// customer fields and the master log line.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbSales;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtOffer;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtCessAmt;
        private System.Windows.Forms.TextBox txtCessPer;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtStock;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtCarton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCartoonQty;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkCarton;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblCustomerTurnover;
        private System.Windows.Forms.TextBox txtfreeqty;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnHistory;
        private System.Windows.Forms.ComboBox cmbMRP;
        /// <summary>
        /// Set_DataObject casts SelId to long and SelText to string for the transport fields, so
        /// the lookup must return values those casts accept.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtCessType;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label38;

        /// <summary>
        /// Container for designer components, created by InitializeComponent when needed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Builds the controls. The field initializers below run before this body, so TcsPer and
        /// the three data objects already exist when InitializeComponent is called.
        /// </summary>
        public frmGInvoiceBELLEVIONew()
        {
            InitializeComponent();
        }
        #region enums

        #region FormFlag
        public string Flag = "N";
        #endregion

        #endregion

        #region StockBlockFlag
        public string SFlag = "F";
        #endregion

        #region SaveFlag
        /// <summary>
        /// Set_DataObject compares this with "New". Only then does it stamp EntryDate; every other
        /// value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        #endregion

        /// <summary>
        /// Set to false while the grid is recalculated in Set_DataObject and back to true
        /// afterwards, so any code that reads it during InvoiceGridCalculate_GST sees false. If the
        /// recalculation throws, the flag stays false.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Read once from Program.oGlobal when the form is created; later changes to the global
        /// rate do not reach this form.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;

        #region ChallanId
        /// <summary>
        /// Copied unchanged into ObjInvoice's ChallanIds field. The empty default means no challan
        /// is attached.
        /// </summary>
        public string strChallanId = "";

        #endregion

        public string DirectFlag = "F";
        /// <summary>
        /// Copied into the invoice's OrderId field on every Set_DataObject call. Zero is what a new
        /// form starts with.
        /// </summary>
        public long OrderId = 0;
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One invoice object is reused for every Set_DataObject call on this form. Header fields
        /// that the method only sets under a condition, such as PymtDays or EntryDate, therefore
        /// keep their values from the previous call.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        # region Set_DataObject

        /// <summary>
        /// Both log strings are appended to and never reset inside Set_DataObject, so each call
        /// adds to the text left by earlier calls.
        /// </summary>
        public String MasterLogString="";
        public String TransactionLogString="";

        /// <summary>
        /// Returns true once the header fields and every "I" row are on ObjInvoice, or false after
        /// showing the error and highlighting the grid. Callers should check the result before
        /// saving, because on false ObjInvoice may be only partly filled.
        /// </summary>
        public bool Set_DataObject()
        {
            // Declared outside the try so the catch block can use the row (i) and the column
            // (ColIndex) that were being read when the failure happened. Both are still 0 if the
            // failure comes before the grid loop.
            int i = 0;
            int ColIndex = 0;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                blnGridChanged = false;
                // The GST columns are recalculated before any cell is read, so the taxable, CGST,
                // SGST, IGST, cess and subtotal values copied below come from this recalculation
                // and not from stale cell contents.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                
              
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // int.Parse on SelectedValue throws if the combo box has no selection or a
                // non-numeric value. The catch then reports ColIndex 0.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                // The customer id comes from the lookup's current selection. The same SelId is
                // read again below to load the full account.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                  
                       
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The running invoice number must be whole digits. An empty or non-numeric
                // txtInvNo makes int.Parse throw and aborts the whole copy.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.TransportId__IM_TransportId = (long)alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = (string)alstTransport.SelText;

                // The combo box text decides the mode: "Cash Sale" gives "Cash", anything else
                // gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Remarks3__IM_Remarks3 = this.cmbRegisterd.Text.ToString();


                // Fills the address and GST number from the lookup's cached account details when
                // an item is selected.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                // The account read from Program.ObjAccountDL is assigned after the block above, so
                // its printing address and CGST number are the values that stay on the invoice.
                ABM6_Account.Account mAccount = new ABM6_Account.Account();
                mAccount = Program.ObjAccountDL.Readaccount_detail(System.Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = mAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = mAccount.AccDetails.CGSTNo__AD_CGSTNo;

                // A new invoice gets its entry time stamped once. The modified time below is
                // refreshed on every call, new or not.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Only the date part is kept, so the time of day is dropped. The order and
                // challan dates below follow the same rule.
                ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = this.dtpOrderDate.Value.Date;
                ObjInvoice.OrderId__IM_OrderId = OrderId;


                ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                // An empty payment-days box leaves PymtDays as it already was on ObjInvoice.
                // Non-numeric text makes Convert.ToInt32 throw.
                if (this.txtpymtdays.Text != null && this.txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(this.txtpymtdays.Text.ToString());
                }
                ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                MasterLogString = MasterLogString + this.txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = this.cmbRegisterd.Text.ToString();
                
                // Copies whatever ReceivedAmount holds at this point, before SetChargesAndTotal
                // runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                // Writes the accumulated master log text, including entries left by earlier calls.
                Program.oGlobal.objLog.WriteLog(MasterLogString);


                // Runs after all header fields are set and before the grid rows are rebuilt.
                // RefAmt below is copied from the GTaxable value that ObjInvoice holds after this
                // call.
                SetChargesAndTotal();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Reset to zero here; the grid loop below overwrites it with the discount of any
                // row above zero. For example, rows with 5 and 10 percent leave 10, because the
                // last such row wins.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                    // A bill larger than the amount received is marked not cleared. For example, a
                    // bill of 1000 with 600 received gives "F"; with 1000 or more received it
                    // gives "T". An equal amount counts as cleared.
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        ObjInvoice.Cleared__IM_Cleared = "T";
                    }

                // Empties the item list from the last index down to zero, so repeated calls
                // replace the rows instead of adding them again.
                int No = ObjInvoice.InvoiceItemDetail.Count;
                if (No > 0)
                {
                    for (int j = No - 1; j >= 0; j += -1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }


                #region DataGridView
                TransactionLogString = "frmGInvoiceBELLEVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                // Every grid row is visited, but only rows whose column 10 reads "I" become
                // invoice transactions; other rows are skipped. A null in column 10 throws on
                // ToString.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // ColIndex is set before each cell is read so that, if the conversion
                        // throws, the catch block can point the user at that exact cell.
                        ColIndex = 0;
                        // Columns 0, 1 and 4 (serial number, id, item id) are converted without a
                        // null or empty check. A blank value there throws and stops the save.
                        ObjTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        ColIndex = 1;
                        ObjTransaction.Id__IT_Id = System.Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        ColIndex = 4;
                        ObjTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        ColIndex = 3;
                        // Text columns fall back to an empty string when the cell is null or only
                        // whitespace, so the transaction never carries null descriptions, remarks
                        // or colour.
                        if ((this.dataGridView1[3, i].Value != null) && (this.dataGridView1[3, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.Desc1__IT_Desc1 = this.dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            ObjTransaction.Desc1__IT_Desc1 = "";
                        }

                        ColIndex = 9;
                        // MRP is set only when column 9 has text; otherwise the transaction keeps
                        // its initial MRP.
                        if ((this.dataGridView1[9, i].Value != null) && (this.dataGridView1[9, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.MRP__IT_MRP = System.Convert.ToDouble(this.dataGridView1[9, i].Value.ToString());
                        }
                        ColIndex = 7;
                        if ((this.dataGridView1[7, i].Value != null) && (this.dataGridView1[7, i].Value.ToString().Trim() != ""))
                        {
                            // Column 7 is trimmed before storing, unlike columns 3 and 8, which
                            // are stored with their spaces.
                            ObjTransaction.Remark2__IT_Remark2 = this.dataGridView1[7, i].Value.ToString().Trim();
                        }
                        else
                        {
                            ObjTransaction.Remark2__IT_Remark2 = "";
                        }
                        ColIndex = 8;
                        if ((this.dataGridView1[8, i].Value != null) && (this.dataGridView1[8, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.Desc2__IT_Desc2 = this.dataGridView1[8, i].Value.ToString();
                        }
                        else
                        {
                            ObjTransaction.Desc2__IT_Desc2 = "";
                        }

                        ColIndex = 24;
                        if ((this.dataGridView1[24, i].Value != null) && (this.dataGridView1[24, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.Remark3__IT_Remark3 = this.dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            ObjTransaction.Remark3__IT_Remark3 = "";
                        }
                        ColIndex = 23;
                        if ((this.dataGridView1[23, i].Value != null) && (this.dataGridView1[23, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.Color__IT_Color = this.dataGridView1[23, i].Value.ToString();
                        }
                        else
                        {
                            ObjTransaction.Color__IT_Color = "";
                        }

                        ColIndex = 12;
                        // The HSN check does not trim, so a cell holding only spaces reaches
                        // long.Parse and throws.
                        if ((this.dataGridView1[12, i].Value != null) && (this.dataGridView1[12, i].Value.ToString() != ""))
                        {
                            ObjTransaction.HSNId__IT_HSNId = long.Parse(this.dataGridView1[12, i].Value.ToString());
                        }
                        ColIndex = 17;
                        if ((this.dataGridView1[17, i].Value != null) && (this.dataGridView1[17, i].Value.ToString().Trim() != ""))
                        {
                            ObjTransaction.CessCalculateOn__IT_CessCalculateOn = (string)this.dataGridView1[17, i].Value.ToString();
                        }
                        else
                        {
                            ObjTransaction.CessCalculateOn__IT_CessCalculateOn = "";
                        }

                        ColIndex = 13;
                        if ((this.dataGridView1[13, i].Value != null))
                        {
                            if ((this.dataGridView1[13, i].Value.ToString().Trim() != ""))
                            {
                                ObjTransaction.PTR__IT_PTR = System.Convert.ToDouble(this.dataGridView1[13, i].Value.ToString().Trim());
                            }
                        }
                        ColIndex = 14;
                        if ((this.dataGridView1[14, i].Value != null))
                        {
                            if ((this.dataGridView1[14, i].Value.ToString().Trim() != ""))
                            {
                                ObjTransaction.Packing__IT_Packing = System.Convert.ToDouble(this.dataGridView1[14, i].Value.ToString().Trim());
                            }
                        }
                        // A zero packing, whether parsed from column 14 or never set because the
                        // cell was blank, is stored as 1.
                        if (ObjTransaction.Packing__IT_Packing==0)
                        {
                            ObjTransaction.Packing__IT_Packing = 1; 
                        }
                        ColIndex = 15;
                        if ((this.dataGridView1[15, i].Value != null))
                        {
                            if ((this.dataGridView1[15, i].Value.ToString().Trim() != ""))
                            {
                                ObjTransaction.PTS__IT_PTS = System.Convert.ToDouble(this.dataGridView1[15, i].Value.ToString().Trim());
                            }
                        }
                        ColIndex = 16;
                        if ((this.dataGridView1[16, i].Value != null))
                        {
                            if ((this.dataGridView1[16, i].Value.ToString().Trim() != ""))
                            {
                                ObjTransaction.Extra4__IT_Extra4 = this.dataGridView1[16, i].Value.ToString();
                            }
                        }
                        ColIndex = 28;
                        if ((this.dataGridView1[28, i].Value != null))
                        {
                            if ((this.dataGridView1[28, i].Value.ToString() != ""))
                            {
                                ObjTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                            }
                        }
                        ColIndex = 29;
                        if ((this.dataGridView1[29, i].Value != null))
                        {
                            if ((this.dataGridView1[29, i].Value.ToString() != ""))
                            {
                                ObjTransaction.Cut__IT_Cut = System.Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                            }
                        }

                        ColIndex = 33;
                        if ((this.dataGridView1[33, i].Value != null))
                        {
                            if ((this.dataGridView1[33, i].Value.ToString() != ""))
                            {
                                ObjTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(this.dataGridView1[33, i].Value.ToString());
                            }
                        }
                        ColIndex = 32;
                        if ((this.dataGridView1[32, i].Value != null))
                        {
                            if ((this.dataGridView1[32, i].Value.ToString() != ""))
                            {
                                ObjTransaction.FreeQty__IT_FreeQty = System.Convert.ToDouble(this.dataGridView1[32, i].Value.ToString());
                            }
                        }

                        // The stock quantity is the free quantity plus pieces. For example, 10
                        // pieces with 2 free gives 12. InvQty from column 33 is not part of this
                        // sum.
                        ObjTransaction.StockQty__IT_StockQty = ObjTransaction.FreeQty__IT_FreeQty + ObjTransaction.Pcs__IT_Pcs;

                        ColIndex = 31;
                        // Rate type in column 31 is read without a null check, so an empty cell
                        // here throws NullReferenceException with ColIndex 31.
                        ObjTransaction.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();
                        ColIndex = 34;
                        if ((this.dataGridView1[34, i].Value != null))
                        {
                            if ((this.dataGridView1[34, i].Value.ToString() != ""))
                            {
                                ObjTransaction.Rate__IT_Rate = double.Parse(this.dataGridView1[34, i].Value.ToString());
                            }
                        }
                        ColIndex = 35;
                        // Column 35 (Total1) must hold a number; it has no null or empty guard.
                        ObjTransaction.Total1__IT_Total1 = System.Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());
                        ColIndex = 40;
                        if ((this.dataGridView1[40, i].Value != null))
                        {
                            if ((this.dataGridView1[40, i].Value.ToString() != ""))
                            {
                                ObjTransaction.Remark4__IT_Remark4 = this.dataGridView1[40, i].Value.ToString();
                            }
                        }
                        ColIndex = 41;
                        if ((this.dataGridView1[41, i].Value != null))
                        {
                            if ((this.dataGridView1[41, i].Value.ToString() != ""))
                            {
                                ObjTransaction.DiscPer__IT_DisPer = System.Convert.ToDouble(this.dataGridView1[41, i].Value.ToString());
                            }
                        }

                        // Lifts a row's discount percent to the invoice header. Only positive
                        // values overwrite the zero set before the loop.
                        if (ObjTransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjTransaction.DiscPer__IT_DisPer;
                        }

                        ColIndex = 42;
                        if ((this.dataGridView1[42, i].Value != null))
                        {
                            if ((this.dataGridView1[42, i].Value.ToString() != ""))
                            {
                                ObjTransaction.DisAmt__IT_DisAmt = System.Convert.ToDouble(this.dataGridView1[42, i].Value.ToString());
                            }
                        }

                        ColIndex = 45;
                        if ((this.dataGridView1[45, i].Value != null))
                        {
                            if ((this.dataGridView1[45, i].Value.ToString() != ""))
                            {
                                ObjTransaction.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(this.dataGridView1[45, i].Value.ToString());
                            }
                        }
                        ColIndex = 46;
                        if ((this.dataGridView1[46, i].Value != null))
                        {
                            if ((this.dataGridView1[46, i].Value.ToString() != ""))
                            {
                                ObjTransaction.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(this.dataGridView1[46, i].Value.ToString());
                            }
                        }
                        ColIndex = 47;
                        if ((this.dataGridView1[47, i].Value != null))
                        {
                            if ((this.dataGridView1[47, i].Value.ToString() != ""))
                            {
                                ObjTransaction.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(this.dataGridView1[47, i].Value.ToString());
                            }
                        }
                        ColIndex = 48;
                        if ((this.dataGridView1[48, i].Value != null))
                        {
                            if ((this.dataGridView1[48, i].Value.ToString() != ""))
                            {
                                ObjTransaction.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(this.dataGridView1[48, i].Value.ToString());
                            }
                        }
                        ColIndex = 49;
                        if ((this.dataGridView1[49, i].Value != null))
                        {
                            if ((this.dataGridView1[49, i].Value.ToString() != ""))
                            {
                                ObjTransaction.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(this.dataGridView1[49, i].Value.ToString());
                            }
                        }
                        ColIndex = 50;
                        if ((this.dataGridView1[50, i].Value != null))
                        {
                            if ((this.dataGridView1[50, i].Value.ToString() != ""))
                            {
                                ObjTransaction.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(this.dataGridView1[50, i].Value.ToString());
                            }
                        }
                        ColIndex = 51;
                        if ((this.dataGridView1[51, i].Value != null))
                        {
                            if ((this.dataGridView1[51, i].Value.ToString() != ""))
                            {
                                ObjTransaction.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(this.dataGridView1[51, i].Value.ToString());
                            }
                        }
                        ColIndex = 52;
                        if ((this.dataGridView1[52, i].Value != null))
                        {
                            if ((this.dataGridView1[52, i].Value.ToString() != ""))
                            {
                                ObjTransaction.TotalGST__IT_TotalGST = System.Convert.ToDouble(this.dataGridView1[52, i].Value.ToString());
                            }
                        }

                        // An IGST row uses its IGST rate as the GST rate; otherwise CGST and SGST
                        // are added. For example, 9 + 9 gives 18, while IGST 18 with CGST and SGST
                        // at 0 also gives 18.
                        if (ObjTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.SGSTPer__IT_SGSTPer + ObjTransaction.CGSTPer__IT_CGSTPer;
                        }
                        ColIndex = 53;
                        if ((this.dataGridView1[53, i].Value != null))
                        {
                            if ((this.dataGridView1[53, i].Value.ToString() != ""))
                            {
                                ObjTransaction.CessPer__IT_CessPer = System.Convert.ToDouble(this.dataGridView1[53, i].Value.ToString());
                            }
                        }
                        ColIndex = 54;
                        if ((this.dataGridView1[54, i].Value != null))
                        {
                            if ((this.dataGridView1[54, i].Value.ToString() != ""))
                            {
                                ObjTransaction.CessAmt__IT_CessAmt = System.Convert.ToDouble(this.dataGridView1[54, i].Value.ToString());
                            }
                        }
                        ColIndex = 55;
                        if ((this.dataGridView1[55, i].Value != null))
                        {
                            if ((this.dataGridView1[55, i].Value.ToString() != ""))
                            {
                                ObjTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(this.dataGridView1[55, i].Value.ToString());
                            }
                        }
                        
                                // Each "I" row adds one transaction in grid order, so the item
                                // list order matches the visible row order.
                                ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);

                                // The transaction log text grows by one phrase per row, and the
                                // whole string is written each time, so later log entries repeat
                                // the earlier phrases.
                                TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }


                #endregion

                // Reached only when every "I" row was copied without an exception.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                return true;
            }
            catch (System.Exception ex)
            {
                // The message carries the exception text and source. The column index is added
                // only to the logged copy, not to the message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage + " ColumnIndex :" + ColIndex.ToString());
                    
                // A visible failing column is focused directly. A hidden one cannot be made
                // current, so column 5 of the same row is focused instead.
                if (this.dataGridView1.Columns[ColIndex].Visible)
                {
                    // The failing cell's text is set to black so it stays readable on the red row
                    // background set below.
                    this.dataGridView1.Rows[i].Cells[ColIndex].Style.ForeColor = Color.Black;
                    this.dataGridView1.CurrentCell = dataGridView1[ColIndex, i];
                }
                else
                {
                    this.dataGridView1.CurrentCell = dataGridView1[5, i];
                }
                // Paints the whole failing row red so the user can find it. Nothing in this method
                // clears the colour on a later successful call.
                this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;

                // False tells the caller that ObjInvoice may be only partly filled and should not
                // be saved.
                return false;
            }
        }
        #endregion
    }
}
