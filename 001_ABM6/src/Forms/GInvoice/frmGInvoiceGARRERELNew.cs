/*
 * Turns a garment sales invoice form into an ABM6 Invoice object that is ready to be saved.
 * Set_DataObject copies the header controls into ObjInvoice, writing a running text of key values
 * to the program log. It then calls SetChargesAndTotal and derives the reference amount and the
 * cleared flag. Last, it rebuilds the item list from each grid row marked "I". Program.oGlobal,
 * Program.MyCmp2, Program.UserId and Program.CurrentYear must be set before the form is built or
 * filled, because the fields and the method read them. Any exception is caught: the method shows
 * it, logs it and returns false, and ObjInvoice may then be only partly filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Challan;
using ABM6_Item;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        /// <summary>
        /// Designer controls follow. Set_DataObject reads their Text, SelectedValue, Checked and
        /// Value directly, so renaming or retyping one of them changes how the invoice is filled.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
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
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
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
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Customer picker: SelId becomes the invoice customer id and the key passed to
        /// Readaccount_detail, SelText is only logged, and SelectedItem supplies address and GST
        /// number when it is not null.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;

        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Agent picker: SelId is stored as the invoice agent id; the haste picker below supplies
        /// both an id, through Convert.ToInt32, and a display name.
        /// </summary>
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Label label17;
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
        private System.Windows.Forms.Label label38;
        private ComboBox cmbUnit;
        private ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private TextBox txtGStateCode;
        private Label label44;
        private TextBox txtTranRemarks;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkIsIGST;
        /// <summary>
        /// Transport picker: only SelId is stored, while the transport name comes from
        /// txtTransport, so the two can disagree if the text box is edited by hand.
        /// </summary>
        private ObbeNixGrid alstTransport;
        private Label label47;
        private TextBox txtDistance;
        private Label label48;
        private TextBox txtvehicleNo;
        private Label label50;
        private TextBox txtEwayBillNo;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtStrInvNo;
        private TextBox txtBarCode;
        private Label label51;
        private Label label53;
        private ComboBox cmbGoDown;
        private Label label21;
        /// <summary>
        /// Holds the last error text that the catch block builds, shows and writes to the exception
        /// log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject checks only for "New": in that mode the entry date is stamped with the
        /// current time, and any other value keeps the existing entry date while still refreshing
        /// the modified date.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        /// <summary>
        /// Challan id text copied as is into ChallanId__IM_ChallanIds, so its format is whatever
        /// the caller put here.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        public int IntRow;
        public long GvId;
        /// <summary>
        /// Read once from Program.oGlobal when the form object is created, so a later change to the
        /// global rate does not reach an open form.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        private double Discount = 0;
        private double ClosingBal = 0;
        private double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends customer, number, date, bale and agent values to this text with "
        /// ," separators and writes it to the log once, before totals are computed.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item transfer and extended after each row, so each log write
        /// repeats the markers of all earlier rows.
        /// </summary>
        public string TransactionLogString = "";
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Shared objects are created as field initializers, so they exist before the constructor
        /// body runs; ObjInvoice is the object Set_DataObject fills and keeps refilling on each
        /// call.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private System.Data.DataTable dtcustomer = new System.Data.DataTable();
        /// <summary>
        /// The challan data layer takes Program.MyCmp2 and Program.oGlobal at construction, so both
        /// must be set before this form is instantiated.
        /// </summary>
        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        private ComboBox cmbItemCategory;
        private Label label41;
        private ComboBox cmbCategory;
        private Label label43;
        private ComboBox cmbinvoicetype;
        private TextBox txtProformaNo;
        private Label label92;
        private ComboBox cmbCustType;
        private Label label49;
        private TextBox txtSalesType;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer controls through InitializeComponent; no data is loaded here.
        /// </summary>
        public frmGInvoiceGARRERELNew()
        {
            InitializeComponent();
        }
        private ComboBox cmbtcs;
        private Button btnUnlock;
        private Label lblCustomerTurnover;
        private Label label24;

        /// <summary>
        /// Fills ObjInvoice from the form and returns true, or false after showing and logging any
        /// exception. Header values are set first, then SetChargesAndTotal runs, then the item list
        /// is cleared and rebuilt from the grid. Because the list is emptied each time, calling it
        /// twice does not duplicate items. Most header conversions, such as int.Parse and
        /// Convert.ToInt16, throw on empty or non-numeric text; these are caught, and the method
        /// returns false.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                // The method name comes from reflection, so the start and end log lines stay
                // correct if the method is renamed.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Entry date is stamped only for new invoices, so an edited invoice keeps the
                // entry date it was loaded with, while the modified date below is refreshed on
                // every call.
                if (SaveFlag == "New")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).UserId__IM_UserId = Program.UserId;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Year__IM_Year =Program.CurrentYear;

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The item category combo is optional; without a selection, SubSalesManId keeps
                // whatever value ObjInvoice already held.
                if (cmbItemCategory.SelectedValue != null)
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).SubSalesManId__IM_SubSalesManId = int.Parse(cmbItemCategory.SelectedValue.ToString());
                }


                ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportId__IM_TransportId = alstTransport.SelId;
                
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerId__IM_CustId = alstcustomerNew.SelId;
                // Customer id and name start the master log text for this save.
                MasterLogString = MasterLogString +  "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Prefix__IM_Prefix = txtPrefix.Text;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // An empty proforma box leaves PerformaNo unchanged instead of parsing, so
                // clearing the box does not reset a number loaded earlier.
                if (txtProformaNo.Text.ToString() != null && txtProformaNo.Text.ToString() != "")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).PerformaNo__IM_PerformaNo = int.Parse(txtProformaNo.Text);
                }
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceType__IM_InvoiceType = cmbinvoicetype.Text.ToString();
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRNo__IM_LRNo = txtLrNo.Text;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Category__IM_Category = cmbCategory.Text.ToString();

                // Only the exact text "Cash Sale" maps to "Cash"; any other text, including an
                // empty combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit = "Credit";
                }
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds = strChallanId;
                // Address and GST number are first taken from the selected list item when one
                // exists.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;

                }

                // The account is read again from the data layer by customer id, and its printing
                // address and CGST number replace the values set above, so the stored values come
                // from this read.
                ABM6_Account.Account obj1 = new ABM6_Account.Account();
                obj1 = Program.ObjAccountDL.Readaccount_detail(System.Convert.ToInt64(alstcustomerNew.SelId));

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerAdd__IM_CustAdd = obj1.AccDetails.PrintingAddress__AD_PrintingAddress;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).GSTNo__IM_GSTNo = obj1.AccDetails.CGSTNo__AD_CGSTNo;
                MasterLogString = MasterLogString + ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerAdd__IM_CustAdd + " ,";

                // Entry date is stamped again for new invoices at this point, and the modified
                // date is refreshed, so both end up near the time the address is read.
                if (SaveFlag == "New")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date.ToString() + " ,";

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteId__IM_HasteId = System.Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteId__IM_HasteId + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteName + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // Number of bales is parsed only when the box is not empty; Convert.ToInt16 throws
                // for text such as "abc" or for values above 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).NoOFBale__IM_NoOfBale = System.Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                 ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                 MasterLogString = MasterLogString + ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate.ToString() + " ,";

                 ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRDate__IM_LRDate = dtpLrDate.Value.Date;
                 MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                 ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                 ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentId__IM_AgentId = alstAgent.SelId;
                 MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Agent commission, payment days and distance are parsed only when their text is
                // not empty; when skipped, the property keeps the value it already had.
                if (txtAgentComPer.Text.ToString() != null && txtAgentComPer.Text.ToString() != "")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if (txtpymtdays.Text.ToString() != null && txtpymtdays.Text.ToString() != "")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Note1__IM_Note1 = txtSalesType.Text;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1 = txtRemarks.Text; 
                // The " Set_MasterObject   End." marker closes the master log text before the
                // remaining header fields are set.
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks2__IM_Remarks2 = txtTranRemarks.Text.ToString();
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).Note3__IM_Note3 = cmbCustType.Text.ToString();
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransMode__IM_TransMode = "Road";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).vehicleType__IM_vehicleType = "Regular";
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).vehicleNo__IM_vehicleNo = txtvehicleNo.Text.ToString();
                if (txtDistance.Text.ToString() != "")
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).Distance__IM_Distance = System.Convert.ToInt32(txtDistance.Text.ToString());
                }


                ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportId__IM_TransportId = alstTransport.SelId;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName__IM_Transport = txtTransport.Text.ToString();


                ((ABM6_Invoice.BaseInvoice)ObjInvoice).NetAmt__IM_NetAmt = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();

                // The master log is written before charges are computed, so it holds no totals.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Charges and totals must be set before the next lines, because RefAmt reads
                // GTaxable and the cleared flag reads BillAmt as they stand after this call
                // returns.
                SetChargesAndTotal();

                ((ABM6_Invoice.BaseInvoice)ObjInvoice).RefAmt__IM_RefAmt = ((ABM6_Invoice.BaseInvoice)ObjInvoice).GTaxable__IM_GTaxable;
                ((ABM6_Invoice.BaseInvoice)ObjInvoice).DiscPer__IM_DiscPer = 0;
                // The invoice is marked cleared "T" only when the received amount covers the bill:
                // a bill of 1000 with 400 received gives "F", and 1000 received gives "T".
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt > ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount)
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).Cleared__IM_Cleared = "F";
                }
                else
                {
                    ((ABM6_Invoice.BaseInvoice)ObjInvoice).Cleared__IM_Cleared = "T";
                }


                // The item list is emptied before it is rebuilt, so rows deleted from the grid do
                // not stay on the invoice.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    // Removing from the last index down keeps each remaining index valid; removing
                    // upward would shift items and skip every second one.
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmGInvoiceGARRERELNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // The grid is read by fixed column index, so inserting or reordering grid columns
                // changes which values land in each property.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" are turned into invoice items; any other
                    // value skips the row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objInvoiceTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Serial number, line id, item id and item name, in columns 0, 1, 4 and 5,
                        // are converted without an empty check, so each transferred row must hold
                        // values there.
                        objInvoiceTran.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objInvoiceTran.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objInvoiceTran.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                        // An empty challan id cell leaves ChallanId at its default, which suits an
                        // item added directly rather than from a challan.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            objInvoiceTran.ChallanId__IT_ChallanId = System.Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        // Columns 7, 21 and 23 feed Desc2, Desc3 and Desc4 and have no null check,
                        // so an empty cell there throws.
                        objInvoiceTran.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objInvoiceTran.Desc3__IT_Desc3 = dataGridView1[21,i].Value.ToString();
                        objInvoiceTran.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        // Godown is checked only for null, so an empty string is stored as an
                        // empty godown name.
                        if (dataGridView1[24, i].Value != null )
                        {
                            objInvoiceTran.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }
                        // Pieces, metres, invoice quantity and rate are optional cells: an empty
                        // cell leaves the default zero instead of failing the save.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objInvoiceTran.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        // Rate type in column 31 and the total in column 35 are required, and the
                        // total must parse as a double.
                        objInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objInvoiceTran.Total1__IT_Total1 = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        // The HSN id is parsed as a long only when column 12 is not empty.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objInvoiceTran.DiscPer__IT_DisPer = System.Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // Each row with a positive discount overwrites the header discount
                        // percentage, so the header ends with the discount of the last such row,
                        // or zero if no row has one.
                        if(objInvoiceTran.DiscPer__IT_DisPer > 0)
                        {
                            ((ABM6_Invoice.BaseInvoice)ObjInvoice).DiscPer__IM_DiscPer = objInvoiceTran.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objInvoiceTran.DisAmt__IT_DisAmt = System.Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        // Taxable amount and each GST percentage and amount are copied from the
                        // grid as they are; no tax is recomputed here.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objInvoiceTran.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objInvoiceTran.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objInvoiceTran.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objInvoiceTran.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objInvoiceTran.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objInvoiceTran.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objInvoiceTran.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objInvoiceTran.TotalGST__IT_TotalGST = System.Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // The combined GST rate is the IGST rate when it is above zero, else CGST
                        // plus SGST: IGST 12 gives 12, and CGST 6 with SGST 6 also gives 12.
                        if (objInvoiceTran.IGSTPer__IT_IGSTPer > 0)
                        {
                            objInvoiceTran.GSTPer__IT_GSTPer = objInvoiceTran.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objInvoiceTran.GSTPer__IT_GSTPer = objInvoiceTran.SGSTPer__IT_SGSTPer + objInvoiceTran.CGSTPer__IT_CGSTPer;
                        }
                        // Subtotal is taken from column 55 when that cell is filled.
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objInvoiceTran.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // Every item gets the header export IGST checkbox, so items cannot differ
                        // from the invoice on this flag.
                        objInvoiceTran.IsExportIGST__IT_IsExportIGST =chkIsIGST.Checked;


                        // The row is added only after all its fields are set, so a conversion
                        // error leaves the row out and ends the loop through the catch block.
                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // The end log line is written only when every row has been transferred without an
                // exception.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return true;
            }
            catch (Exception E)
            {
                // The message joins the form name, method name, exception message and source; it
                // is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // False tells the caller not to save, since ObjInvoice may hold header values from
                // this call with an incomplete or empty item list.
                return false;
            }
        }

    }
}
