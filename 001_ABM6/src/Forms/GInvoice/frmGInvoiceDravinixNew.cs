/*
 * Builds an invoice object from this form's fields and its item grid, loads saved invoice items
 * back into that grid, filters numeric key presses, and sets the print-preview checkbox from the
 * company INI file. Set_DataObject copies the header controls into ObjInvoice, runs
 * SetChargesAndTotal, and then rebuilds ObjInvoice.InvoiceItemDetail from every grid row whose
 * column 10 holds "I". Fillgv writes those same "I" rows from stored transactions, using the
 * column numbers that Set_DataObject reads back, so the two methods must change together. Each
 * method catches its own exceptions, shows the message, writes it to the exception log and does
 * not pass it on.
 */
#region Function
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
#endregion


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : System.Windows.Forms.Form
    {
        #region Global Declarations

        /// <summary>
        /// Holds the last error text built in a catch block, so that it can be shown in a message
        /// box and also written to the exception log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";

        public Int32 IntRow;
        public string SFlag = "F";
        /// <summary>
        /// When this is "New", Set_DataObject stamps ObjInvoice with the current time as its entry
        /// date. Any other value keeps the entry date the object already has, and only the modified
        /// date changes.
        /// </summary>
        public string SaveFlag = "New";
        public long GvId;
        public Int32 GrpId;
        public Int32 DesginId;
        /// <summary>
        /// Fillgv sets this to false before it loads stored rows into the grid.
        /// </summary>
        private Boolean blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this text as it stands into the invoice's ChallanIds field.
        /// </summary>
        public string strChallanId="";
        public string DirectFlag="F" ;
        public Int32 SelectedChallanNo = 0;

        public string EditDirectFlag = "F";
        double Discount = 0.0;
        /// <summary>
        /// Set_DataObject appends to this string without clearing it first. A second call on the
        /// same form therefore logs the first call's values again, followed by the new ones.
        /// </summary>
        public string MasterLogString ="";
        /// <summary>
        /// Set_DataObject resets this string once before its item loop. Each item then appends a
        /// fixed phrase, and the whole string is logged again, so the third item's log line holds
        /// the phrase three times.
        /// </summary>
        public string TransactionLogString ="";
        double ClosingBal = 0.0;
        double CreaditLimit=0.0;

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
       
        /// <summary>
        /// The one invoice object that Set_DataObject fills. It is reused between calls, so a field
        /// the method skips (for example an empty payment-days box) keeps whatever an earlier call
        /// or caller put there.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Complaint.DataLayer.ComplaintDL ObjCompDL = new ABM6_Complaint.DataLayer.ComplaintDL(Program.MyCmp2, Program.oGlobal);
       
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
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
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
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
        private System.Windows.Forms.ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbServiceType;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtProSerialNo;
        private System.Windows.Forms.TextBox txtModelDesc;
        private System.Windows.Forms.Label label47;
        private ObbeNix.WeldanoItemListGrid alstModelNo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtCustAddress;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cmbPaymentType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox GrpBank;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.DateTimePicker dtpChqDate;
        private System.Windows.Forms.TextBox txtchqNo;
        private System.Windows.Forms.Label lblCardType;
        private System.Windows.Forms.ComboBox cmbCardType;
        private System.Windows.Forms.CheckBox chkESZ;

        #endregion

        #region Constructors

        public frmGInvoiceDravinixNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Copies the form into ObjInvoice and its item list. It needs a selected customer;
        /// otherwise it shows a message, leaves ObjInvoice untouched and returns. A combo with no
        /// selected value, or an invoice number that is not a whole number, makes a parse throw.
        /// The catch block then shows and logs the error, and ObjInvoice is left partly filled. The
        /// method returns nothing, so a caller learns of either outcome only through the message
        /// box.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This check comes before any assignment. Returning here leaves the invoice
                // exactly as it was before the call.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // SelectedValue.ToString() throws when a combo has nothing selected. Int32.Parse
                // throws when the value is not a whole number. Either exception goes to the catch
                // block at the end of the method.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws a FormatException here. The fields
                // set above keep their new values.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId= alstModelNo.SelId;
                ObjInvoice.Note1__IM_Note1 = txtModelDesc.Text.ToString();
                ObjInvoice.Note2__IM_Note2 = txtProSerialNo.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = cmbServiceType.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.StrInvNo__IM_StrInvNo = txtInvoiceNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The checkbox is stored as the one-letter flag "T" or "F", not as a boolean.
                if (chkESZ.Checked)
                {
                    ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag = "T";
                }
                else
                {
                    ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag = "F";
                }
                 ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date part is kept, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty box leaves the bale count unchanged and also adds nothing to the log
                // string. Convert.ToInt16 only accepts -32768 to 32767, so a count such as 40000
                // throws an OverflowException and ends in the catch block.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                // The challan date likewise keeps only its date part.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId =alstAgent.SelId;
                // An empty commission box skips the assignment, so the invoice keeps its previous
                // commission percentage rather than getting zero.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer =Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                // As with commission, an empty days box keeps the earlier value. Text that is not
                // a whole number throws.
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString()!=""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }

                // The payment type text is always stored. Only "Cheque" and "Credit/Debit" store
                // more details; any other type leaves those fields unchanged.
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks =cmbPaymentType.Text.ToString();
                if (cmbPaymentType.Text == "Cheque")
                {
                    // For a cheque, the cheque number, cheque date, branch and drawn-on text go
                    // into the LR-number, LR-date, delivery-paid-flag and delivery-at fields of
                    // the invoice.
                    ObjInvoice.LRNo__IM_LRNo = txtchqNo.Text.ToString();
                    ObjInvoice.LRDate__IM_LRDate = dtpChqDate.Value;
                    ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = txtBranch.Text.ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDrawnOn.Text.ToString();
                }
                else if (cmbPaymentType.Text == "Credit/Debit")
                {
                    // For a card payment, the card type text goes into the Paid field.
                    ObjInvoice.Paid__IM_Paid = cmbCardType.Text.ToString();
                }
                

               ObjInvoice.TransportName__IM_Transport =txtTransport.Text.ToString();
               ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
               ObjInvoice.Remarks2__IM_Remarks2 =txtTranRemarks.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                // The net amount is taken from ObjInvoice.ReceivedAmount, which this method never
                // sets. It therefore carries whatever value the object already holds.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The two lines after this call read totals from ObjInvoice. They have to stay
                // after it, so that they see whatever SetChargesAndTotal leaves on the object.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The discount percentage is reset to zero here. The item loop below then sets it
                // to each item's positive discount in turn, so the last such item wins. Items at
                // 5, 0 and 10 percent leave 10.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Only a bill larger than the received amount stays uncleared. A bill of 1000 with
                // 400 received gives "F"; with 1000 or more received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                Int32 i;
                Int32 j;

                // The item list is emptied by removing from the last index down to 0. Removing
                // from the end keeps every remaining index valid, so each pass removes exactly one
                // existing item until the list is empty.
                i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (j = i - 1; j >= 0; j += -1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);

                    }
                }

                TransactionLogString = "frmGInvoiceDravinixNew" + " ~ " + "Set_DataObject Set Transaction Data " + "  Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                ABM6_Invoice.Defination.InvoiceTransaction objTrans;

                // Only rows marked "I" in column 10 become transactions. A row whose column 10 is
                // null throws at ToString() and sends the method to the catch block. Items added
                // before that row stay in the list.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // A new object is made for each row. A blank optional cell therefore
                        // leaves that field at the value a new InvoiceTransaction starts with, not
                        // at the previous row's value.
                        objTrans = new  ABM6_Invoice.Defination.InvoiceTransaction();

                        // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read without a null or
                        // empty check. An empty cell in any of them throws and ends the loop
                        // through the catch block.
                        objTrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objTrans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objTrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objTrans.ItemName = dataGridView1[5, i].Value.ToString();
                        // A blank challan cell is allowed and leaves the item's challan id unset.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            objTrans.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        objTrans.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objTrans.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        objTrans.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        // Pieces, metres, invoice quantity, rate, HSN id, discount and the GST
                        // columns below are each read only when the cell holds text. This lets
                        // rows with blank amounts still be saved.
                        if (dataGridView1[28, i].Value!=null && dataGridView1[28, i].Value.ToString()!="")
                        {
                            objTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objTrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        objTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objTrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objTrans.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objTrans.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objTrans.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objTrans.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // Only a positive item discount is copied to the invoice header, so a
                        // zero-discount item never clears a discount set by an earlier item.
                        if (objTrans.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = objTrans.DiscPer__IT_DisPer;

                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objTrans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objTrans.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objTrans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objTrans.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objTrans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objTrans.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objTrans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objTrans.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // When IGST applies it is the whole GST rate; otherwise the rate is the
                        // sum of the state and central parts. CGST 9 with SGST 9 gives 18, and
                        // IGST 18 alone also gives 18.
                        if (objTrans.IGSTPer__IT_IGSTPer > 0)
                        {
                            objTrans.GSTPer__IT_GSTPer = objTrans.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objTrans.GSTPer__IT_GSTPer = objTrans.SGSTPer__IT_SGSTPer + objTrans.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // Every item gets the same export-IGST flag as the invoice header.
                        objTrans.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;

                        ObjInvoice.InvoiceItemDetail.Add(objTrans);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction " + "  End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // The error is shown and logged but not rethrown. The caller continues, and
                // ObjInvoice may hold only the fields set before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the stored transactions for invoice Id and inserts one grid row per transaction,
        /// below the existing first row. Row i+1 gets serial number i+1, so two transactions fill
        /// rows 1 and 2 numbered 1 and 2. The objI argument is not read.
        /// </summary>
        public void Fillgv(Int64 Id,ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                lstTrans = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // The flag is cleared before rows are inserted.
                blnGridChanged = false;
                for (int i = 0; i < lstTrans.Count; i++)
                {

                    // Inserting at index i+1 needs at least i+1 rows already in the grid. The grid
                    // must therefore start with at least one row, which this loop leaves at index
                    // 0; with exactly one row, each insert appends.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 gets the invoice id passed in. Set_DataObject later reads this
                    // column into each item's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstTrans[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstTrans[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTrans[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstTrans[i].ChallanId__IT_ChallanId.ToString();
                    // Marking the row "I" is what makes Set_DataObject turn it back into an
                    // invoice item.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstTrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstTrans[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstTrans[i].Desc4__IT_Desc4;
                    
                    // Column 31 gets the rate type text, which Set_DataObject reads back without a
                    // blank check.
                    dataGridView1[31, i + 1].Value = lstTrans[i].RateType__IT_RateType.ToString();
                    // Quantity, pieces and metres are stored as doubles, while most other columns
                    // get strings. Set_DataObject reads every cell through ToString() and converts
                    // it again, so either form works.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTrans[i].Mtrs__IT_Mtrs.ToString());
                    // Columns 2, 3, 11 and 32 (group number, group name, HSN code text and stock
                    // quantity) are written for display. Set_DataObject does not read them back.
                    dataGridView1[32, i + 1].Value = lstTrans[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = lstTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTrans[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = lstTrans[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstTrans[i].HSNId__IT_HSNId;
                    // Remark4 is converted with ToString(), so a null remark on a stored
                    // transaction throws. The catch block then stops loading, and the rows already
                    // inserted stay in the grid.
                    dataGridView1[40, i + 1].Value = lstTrans[i].Remark4__IT_Remark4.ToString();

                    // The discount and GST values go into the same column numbers (41–55) that
                    // Set_DataObject reads, so the two lists of column numbers must match.
                    dataGridView1[41, i + 1].Value = lstTrans[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstTrans[i].DisAmt__IT_DisAmt.ToString();
                   
                    dataGridView1[45, i + 1].Value = lstTrans[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstTrans[i].CGSTPer__IT_CGSTPer.ToString();

                    dataGridView1[47, i + 1].Value = lstTrans[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstTrans[i].SGSTPer__IT_SGSTPer.ToString();

                    dataGridView1[49, i + 1].Value = lstTrans[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstTrans[i].IGSTPer__IT_IGSTPer.ToString();
                    
                    dataGridView1[51, i + 1].Value = lstTrans[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstTrans[i].TotalGST__IT_TotalGST.ToString();
                    
                    dataGridView1[55, i + 1].Value = lstTrans[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides whether a typed key reaches the text box by setting e.Handled. Digits 0–9 (codes
        /// 48–57) and backspace (8) always pass. A period (46) passes only while the current text
        /// has no period yet, so at most one decimal point can be typed. For example, with "12.5"
        /// in the box a second "." is blocked, while with "12" it is allowed. Any other character
        /// is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the text already in the box, before the new key is applied.
                if (t.Text.Contains('.'))
                {

                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {

                        // Setting Handled to true stops the character from being added to the box.
                        e.Handled = true;
                    }
                    else
                    {

                        e.Handled = false;
                    }
                }
                else
                {

                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {

                        e.Handled = true;
                    }
                    else
                    {

                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the PrintPreview key in the SalesInvoiceNew section of the company INI file,
        /// defaulting to "T" when the key is absent, and ticks or clears the print-preview checkbox
        /// to match.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string iStr = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the checkbox. Any other value in the file leaves it as
                // it was.
                if (iStr == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (iStr == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion    
    }
}
