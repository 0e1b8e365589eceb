/*
 * Windows Forms screen for entering and editing a purchase invoice. Set_DataObject copies the
 * header controls into the shared ObjInvoice, logs them, calls SetChargesAndTotal, sets the
 * cleared flag from the totals, and then rebuilds the invoice's item list from every grid row
 * whose column 10 holds "I". Fillgv does the reverse for a saved invoice, inserting its
 * transaction rows into the grid and marking each with "I" so a later save picks them up again.
 * KeyPressValidation filters typed characters so a text box holds only a plain decimal number, and
 * Fill_PrintPreview_CheckBox sets the print preview box from the company INI file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Account;
using System.Collections.Generic;
using System.Linq;
using ABM_6;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
        /// <summary>
        /// Of these three flags only SaveFlag is read in this file: the value "New" makes
        /// Set_DataObject stamp a fresh entry date.
        /// </summary>
        public string Flag = "N",SFlag = "F", SaveFlag = "New";
        private bool blnGridChanged = false;
        public double Discount = 0;
        /// <summary>
        /// Copied as is into the invoice's challan id field on each Set_DataObject call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        string LogMessage;
        public int SelectedChallanNo = 0, IntRow;
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        public string EditDirectFlag = "F";
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        ABM6_Challan.Defination.PChallan ObjOrder = new ABM6_Challan.Defination.PChallan();
        /// <summary>
        /// These data-layer objects are built by field initializers, which run before the
        /// constructor, so Program.MyCmp2 and Program.oGlobal must already be set when the form is
        /// created.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        public double ClosingBal = 0;
        public double CreaditLimit = 0; public long GvId;
        public long ItemId;
        public int GrpId, DesginId;
        /// <summary>
        /// Set_DataObject appends to this with += and never clears it, so each call adds another
        /// copy of the header values after the earlier ones.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        public string stringKeyValue = "";
        #region Form Designer Code
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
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
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private ObbeNix.ObbeNix alstHaste;
        private IContainer components = null;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtRate;
        private Label label16;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label20;
        private ComboBox cmbratelist;
        private Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private TextBox txtBox;
        private Label label12;
        private Label label14;
        private ComboBox cmbGodwon;
        private Label label15;
        private TextBox txtCategory;
        private TextBox txtRollNo;
        private Label label36;
        private TextBox txtMeterQty;
        private Label label22;
        private Label label25;
        private Label label26;
        private TextBox txtNetPer;
        private Label label30;
        private ComboBox cmbInvType;
        private Label label41;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private Label label21;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private Label label32;
        private Label label39;
        private TextBox txtTotal1;
        private TextBox txtNetAmt;
        private Label label33;
        private Label label24;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private TextBox txtGStateCode;
        private TextBox txtTotalGST;
        private CheckBox chkWithAddress;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Panel panel1;
        private TextBox txtPurchaseInvNo;
        private Label label38;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ComboBox cmbUnit;
        private Label label40;
        private CheckBox chkReverseCharge;

        public frmGPurchaseVALRALINNew()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Fills ObjInvoice from the controls and the grid, and must run before the invoice object
        /// is saved. Any exception stops the copy partway, is shown in a message box and written to
        /// the exception log, and the method then returns normally, so the caller gets no signal
        /// beyond that message.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Start and end markers name the form and the current method through reflection,
                // so each entry in the log can be traced to this form.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue throws if a combo has no selection. The catch block
                // then ends the method, and the invoice keeps whatever fields were already set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // When an account is selected, its address and GST number are copied here. They
                // are then replaced by the values read from the account record below, so the
                // record read decides what is stored.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjAccoun = new ABM6_Account.Account();
                // The new Account built on the line above is discarded, since the read result
                // takes its place.
                ObjAccoun = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccoun.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccoun.AccDetails.CGSTNo__AD_CGSTNo;

                // Only a new invoice gets an entry date. When an invoice is edited, the entry date
                // already on ObjInvoice is kept, while the modified date below is refreshed on
                // every call.
                if (SaveFlag == "New") { ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now; }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                // Taking the Date part keeps only the calendar day, so a pick of 14:30 is stored
                // as midnight.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                // Convert.ToInt32 throws an OverflowException if the selected id does not fit in
                // an int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId);
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // The reverse charge flag is stored as the single letters "T" or "F", not as a
                // boolean.
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // A blank bale count leaves NoOFBale unchanged. Convert.ToInt16 accepts only
                // values up to 32767, and a larger or non-numeric entry throws and ends the method
                // through the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = (long)Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                // Each optional numeric box is parsed only when it has text. A blank box keeps the
                // field's current value, while text that is not a number throws a FormatException.
                if ((txtAgentComPer.Text != null) && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if ((txtpymtdays.Text != null) && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }


                if ((txtNetPer.Text != null) && txtNetPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtNetPer.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // NetAmt takes ReceivedAmount here, before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();
                // RefAmt is read after SetChargesAndTotal, so it reflects the taxable total as
                // that call left it.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // The invoice is open ("F") only while the bill is larger than the amount
                // received. For example, a bill of 1000 with 600 received gives "F", while 1000
                // received, or more, gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The item list is emptied before the grid is read again, so repeated calls do not
                // pile up duplicate rows. Removing from the last index down keeps each remaining
                // index valid while the list shrinks.
                int intTranCount = ObjInvoice.InvoiceItemDetail.Count;
                if (intTranCount > 0)
                {
                    for (int i = intTranCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                ABM6_Invoice.Defination.PurchaseTransaction ObjITInvoice;
                TransactionLogString = "frmGInvoiceVALRALINNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Column 10 marks item rows with "I", and rows with any other marker are skipped.
                // Column 10 is read without a null check, so every row reached here needs a value
                // in that cell.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        ObjITInvoice = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // The serial number comes from column 0, which holds the row's position in
                        // the grid (Fillgv writes 1, 2, 3 there). The stored serial number that
                        // Fillgv keeps in column 24 is not used here.
                        ObjITInvoice.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        ObjITInvoice.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, j].Value.ToString());
                        ObjITInvoice.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        ObjITInvoice.ItemName = dataGridView1[5, j].Value.ToString();
                        if ((dataGridView1[6, j].Value != null) && dataGridView1[6, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Desc1__IT_Desc1 = dataGridView1[6, j].Value.ToString();
                        }
                        if ((dataGridView1[7, j].Value != null) && dataGridView1[7, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        }
                        if ((dataGridView1[8, j].Value != null) && dataGridView1[8, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Desc3__IT_Desc3 = dataGridView1[8, j].Value.ToString();
                        }
                        if ((dataGridView1[9, j].Value != null) && dataGridView1[9, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Desc4__IT_Desc4 = dataGridView1[9, j].Value.ToString();
                        }
                        if ((dataGridView1[11, j].Value != null) && dataGridView1[11, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Remark1__IT_Remark1 = dataGridView1[11, j].Value.ToString();
                        }
                        if ((dataGridView1[13, j].Value != null) && dataGridView1[13, j].Value.ToString() != "")
                        {
                            ObjITInvoice.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[13, j].Value.ToString());
                        }
                        if ((dataGridView1[29, j].Value != null) && dataGridView1[29, j].Value.ToString() != "")
                        {

                            // The single quantity in column 29 fills both metres and pieces. Stock
                            // and invoice quantity then copy the metres value, so a blank column
                            // 29 leaves all four at the new object's defaults.
                            ObjITInvoice.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                            ObjITInvoice.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        ObjITInvoice.InvQty__IT_InvQty = ObjITInvoice.Mtrs__IT_Mtrs;
                        ObjITInvoice.StockQty__IT_StockQty = ObjITInvoice.Mtrs__IT_Mtrs;
                        // The rate type is always "M", matching the "M" that Fillgv writes into
                        // column 31.
                        ObjITInvoice.RateType__IT_RateType = "M";
                        if ((dataGridView1[34, j].Value != null) && dataGridView1[34, j].Value.ToString().Trim() != "")
                        {
                            ObjITInvoice.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        }
                        // Unlike the cells around it, column 35 has no blank check, so a row must
                        // hold a numeric total there or the whole copy stops in the catch block.
                        ObjITInvoice.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, j].Value.ToString());

                        if ((dataGridView1[37, j].Value != null) && dataGridView1[37, j].Value.ToString() != "")
                        {
                            ObjITInvoice.HSNId__IT_HSNId = long.Parse(dataGridView1[37, j].Value.ToString());
                        }

                        if ((dataGridView1[40, j].Value != null) && dataGridView1[40, j].Value.ToString() != "")
                        {
                            ObjITInvoice.Remark4__IT_Remark4 = dataGridView1[40, j].Value.ToString();
                        }
                        if ((dataGridView1[41, j].Value != null) && dataGridView1[41, j].Value.ToString() != "")
                        {
                            ObjITInvoice.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, j].Value.ToString());
                        }
                        if ((dataGridView1[42, j].Value != null) && dataGridView1[42, j].Value.ToString() != "")
                        {
                            ObjITInvoice.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, j].Value.ToString());
                        }
                        if ((dataGridView1[45, j].Value != null) && dataGridView1[45, j].Value.ToString() != "")
                        {
                            ObjITInvoice.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, j].Value.ToString());
                        }
                        if ((dataGridView1[46, j].Value != null) && dataGridView1[46, j].Value.ToString() != "")
                        {
                            ObjITInvoice.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, j].Value.ToString());
                        }
                        if ((dataGridView1[47, j].Value != null) && dataGridView1[47, j].Value.ToString() != "")
                        {
                            ObjITInvoice.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, j].Value.ToString());
                        }
                        if ((dataGridView1[48, j].Value != null) && dataGridView1[48, j].Value.ToString() != "")
                        {
                            ObjITInvoice.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, j].Value.ToString());
                        }
                        if ((dataGridView1[49, j].Value != null) && dataGridView1[49, j].Value.ToString() != "")
                        {
                            ObjITInvoice.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, j].Value.ToString());
                        }
                        if ((dataGridView1[50, j].Value != null) && dataGridView1[50, j].Value.ToString() != "")
                        {
                            ObjITInvoice.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, j].Value.ToString());
                        }
                        if ((dataGridView1[51, j].Value != null) && dataGridView1[51, j].Value.ToString() != "")
                        {
                            ObjITInvoice.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, j].Value.ToString());
                        }
                        if ((dataGridView1[52, j].Value != null) && dataGridView1[52, j].Value.ToString() != "")
                        {
                            ObjITInvoice.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, j].Value.ToString());
                        }
                        // A positive IGST rate means IGST alone supplies the GST rate and amount,
                        // replacing whatever column 52 held. Otherwise CGST and SGST are added
                        // together. For example, rates of 2.5 and 2.5 give a GSTPer of 5, and
                        // amounts of 25 and 25 give a TotalGST of 50.
                        if (ObjITInvoice.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjITInvoice.GSTPer__IT_GSTPer = ObjITInvoice.IGSTPer__IT_IGSTPer;
                            ObjITInvoice.TotalGST__IT_TotalGST = ObjITInvoice.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            ObjITInvoice.GSTPer__IT_GSTPer = ObjITInvoice.SGSTPer__IT_SGSTPer + ObjITInvoice.CGSTPer__IT_CGSTPer;
                            ObjITInvoice.TotalGST__IT_TotalGST = ObjITInvoice.SGSTAmt__IT_SGSTAmt + ObjITInvoice.CGSTAmt__IT_CGSTAmt;
                        }
                        if ((dataGridView1[55, j].Value != null) && dataGridView1[55, j].Value.ToString() != "")
                        {
                            ObjITInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, j].Value.ToString());
                        }
                        ObjInvoice.InvoiceItemDetail.Add(ObjITInvoice);
                        // The same fixed start text is logged once per item row, so the log shows
                        // how many rows were copied but not their values.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the saved transaction rows for invoice Id and inserts one grid row for each,
        /// starting at row index 1. Insert at index i + 1 needs a row already at index 0, so the
        /// grid must hold at least one row before the call. Errors are shown and logged, and the
        /// rows inserted up to that point stay in the grid.
        /// </summary>
        public void Fillgv(long Id,ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstInvoiceItemDetail = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                lstInvoiceItemDetail = ObjPurchaseDL.Read_TransactionNew_VALRALIN(Id, 0);
                // The changed flag is cleared before filling, so rows loaded from storage do not
                // count as user edits.
                blnGridChanged = false;

                for (int i = 0; i < lstInvoiceItemDetail.Count; i++)
                {
                    dataGridView1.Rows.Insert((i + 1), 1);
                    // Column 0 gets the 1-based display position, while column 24 keeps the serial
                    // number read from storage.
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    dataGridView1[24, (i + 1)].Value = lstInvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[1, (i + 1)].Value = lstInvoiceItemDetail[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[2, (i + 1)].Value = lstInvoiceItemDetail[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, (i + 1)].Value = lstInvoiceItemDetail[i].ItemName1;
                    dataGridView1[4, (i + 1)].Value = lstInvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = lstInvoiceItemDetail[i].ItemName.ToString();
                    // Marking the row "I" makes Set_DataObject treat it as an item row on the next
                    // save.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[6, (i + 1)].Value = lstInvoiceItemDetail[i].Desc1__IT_Desc1;
                    dataGridView1[7, (i + 1)].Value = lstInvoiceItemDetail[i].Desc2__IT_Desc2;
                    dataGridView1[8, (i + 1)].Value = lstInvoiceItemDetail[i].Desc3__IT_Desc3;
                    dataGridView1[9, (i + 1)].Value = lstInvoiceItemDetail[i].Desc4__IT_Desc4;
                    dataGridView1[11, (i + 1)].Value = lstInvoiceItemDetail[i].Remark1__IT_Remark1;
                    dataGridView1[13, (i + 1)].Value = lstInvoiceItemDetail[i].UnitId__IT_UnitId;
                    dataGridView1[14, (i + 1)].Value = lstInvoiceItemDetail[i].Unit;
                    dataGridView1[31, (i + 1)].Value = "M";
                    // Quantity goes in as a double while the other numeric cells receive strings.
                    // Both forms pass through ToString and Convert in Set_DataObject.
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lstInvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, (i + 1)].Value = lstInvoiceItemDetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = lstInvoiceItemDetail[i].Total1__IT_Total1.ToString();

                    dataGridView1[37, (i + 1)].Value = lstInvoiceItemDetail[i].HSNId__IT_HSNId;
                    dataGridView1[36, (i + 1)].Value = lstInvoiceItemDetail[i].HSNCode;
                    dataGridView1[40, (i + 1)].Value = lstInvoiceItemDetail[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, (i + 1)].Value = lstInvoiceItemDetail[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, (i + 1)].Value = lstInvoiceItemDetail[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, (i + 1)].Value = lstInvoiceItemDetail[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, (i + 1)].Value = lstInvoiceItemDetail[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, (i + 1)].Value = lstInvoiceItemDetail[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, (i + 1)].Value = lstInvoiceItemDetail[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, (i + 1)].Value = lstInvoiceItemDetail[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, (i + 1)].Value = lstInvoiceItemDetail[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, (i + 1)].Value = lstInvoiceItemDetail[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, (i + 1)].Value = lstInvoiceItemDetail[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, (i + 1)].Value = lstInvoiceItemDetail[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets digits and backspace (character 8) through, and accepts a decimal point only while
        /// the box has none. For example, typing '.' into "12" is accepted, but typing it into
        /// "12.5" is refused. The check looks at the whole current text, so a dot is refused even
        /// when the selection being replaced contains the existing dot. Every other character,
        /// including control keys other than backspace, is marked handled and so never reaches the
        /// box.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else { e.Handled = false; }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the PrintPreview key from the company INI file, defaulting to "T" when the key is
        /// missing. Only the exact values "T" and "F" change the check box, and any other value
        /// leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintPreview", "T");
                string strDefaultDesignName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DesignVisible", "");

                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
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
    }
}
