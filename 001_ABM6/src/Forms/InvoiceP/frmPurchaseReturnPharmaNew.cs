/*
 * Builds a purchase-return record in memory from this form's controls: header values from text
 * boxes, date pickers, combo boxes and lookup controls, item lines from dataGridView1, and payment
 * references from DataGridView2. Set_DataObject checks that a supplier is chosen, fills
 * ObjInvoice, calls SetChargesAndTotal, empties and refills ObjInvoice.InvoiceItemDetail, then
 * calls Set_TransactionData. Set_TransactionData empties and refills ObjreferenceMLst and calls
 * Set_reference_transactionData once per payment row to attach amount lines. The three methods
 * share ObjInvoice, ObjreferenceMLst, LogMessage and the two log strings. Each catches its own
 * exceptions, shows the text and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{ 
    public partial class frmPurchaseReturnPharmaNew : Form
    { 
        /// <summary>
        /// Error text built in each catch block, then shown in a message box and passed to
        /// WriteExceptionLog; it is overwritten by each new error.
        /// </summary>
        private string LogMessage; 
        public int IntRow = 0;
        public long GvId = 0L;
        public long ItemId = 0L;
        public int GrpId = 0;
        public int DesginId = 0;
        public string Flag = "N";
        /// <summary>
        /// Compared with "New" in Set_DataObject: only then is EntryDate stamped, while
        /// ModifiedDate is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        private GroupBox gbContainer;
        private Label label23;
        private ComboBox cmbSales;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Panel pnlButtons;
        /// <summary>
        /// Set_DataObject declares a local ABM6_Account.Account with the same name, which hides
        /// this field inside that method.
        /// </summary>
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtCity;
        private TextBox txtid;
        private TextBox txtTranRemarks;
        private Label label17;
        private GroupBox groupBox2;
        private TextBox txtItemRemarks;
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
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        /// <summary>
        /// Purchase record filled by Set_DataObject; header fields are overwritten on each call and
        /// InvoiceItemDetail is emptied and rebuilt from the grid.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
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
        private ComboBox cmbtaxtype;
        private Label label13;
        private Label label24;
        private ComboBox cmbInvType;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private TextBox txtP;
        private TextBox txtTotal;
        private Label label14;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label33;
        private Label label28;
        private Button btnaddnewBatch;
        private Label label32;
        private Label label27;
        private Label label31;
        private Label label25;
        private Label label30;
        private Label label29;
        private TextBox txtFreeQty;
        private ComboBox cmbbatch;
        private DateTimePicker dtpExpdate;
        private TextBox txtNetAt;
        private TextBox txtptr;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtpts;
        private TextBox txtQty;
        private TextBox txtmrp;
        private Label label15;
        private ObbeNix.ObbeNix alstItem;
        private TextBox txtPacking;
        private Label label22;
        private Button btnDeliveryAt;
        private Label label12;
        private Button btnAdd;
        private int SelectedItemId = 0;
        private ComboBox cmbGroup;
        private TextBox txtTotalRate1;
        private Label label36;
        private Label label37;
        private TextBox txtAddTaxper;
        private TextBox txtAddTaxAmt;
        private Label lblVatAmt;
        private Label lblVatPer;
        private TextBox txtVatPer;
        private TextBox txtVatAmt;
        private TextBox txtTotalRate2;
        private Label label26;
        /// <summary>
        /// Created when the form is constructed, using whatever Program.MyCmp2 and Program.oGlobal
        /// hold at that moment.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private Label label20;
        private TextBox TxtDiscPer;
        private TextBox txtDiscAmt;
        private Label label39;
        private Label label38;
        private TextBox txtTotalRate3;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtPurchaseNo;
        private Label label11;
        /// <summary>
        /// Payment references built by Set_TransactionData, one entry per DataGridView2 row flagged
        /// "P"; it is cleared at the start of each call.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Payment grid read by Set_TransactionData and Set_reference_transactionData: column 0 is
        /// the row flag, 1 to 4 identify the reference, 8, 9 and 19 decide the clear flag, and 11
        /// to 18 hold the amounts that become detail lines.
        /// </summary>
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private CheckBox chkPrintPreview;
        private Label label34;
        private TextBox txtstock;
        private CheckBox chkPrintView;
        /// <summary>
        /// Supplier lookup; an empty SelText stops Set_DataObject, and SelId becomes the customer
        /// id on the invoice and the account id on each payment reference.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so text from earlier calls
        /// stays at the front; only a missing supplier replaces it with the warning text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of item collection, then extended once per item row.
        /// </summary>
        public string TransactionLogString = "";
        public string PFlag = "F";
        private IContainer components  = null;

        /// <summary>
        /// InitializeComponent, in the designer part of this partial class, creates the controls
        /// that the methods below read.
        /// </summary>
        public frmPurchaseReturnPharmaNew()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// Copies the form into ObjInvoice and then builds the payment references. It returns
        /// early, leaving the other invoice fields unchanged, when no supplier is selected. Any
        /// exception stops the work where it happens and is reported through the catch block at the
        /// end.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                // User and year are set before the supplier check, so they are updated even when
                // the method returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Receives the supplier account read below; only its printing address is used.
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // With no supplier the method shows a warning, stores it in MasterLogString, moves
                // focus to the lookup and returns before the item and payment lists are touched.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                // Each combo's SelectedItem is cast to Weldano.AmisysItem and its Value parsed as
                // an int; with nothing selected the cast gives null, the property access throws,
                // and the catch below ends the method with ObjInvoice only partly updated.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseNo.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which also ends the
                // method through the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Reads the supplier account by its id so the printing address stored on the
                // account is copied onto the invoice.
                ObjAccount = (ABM6_Account.Account)Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The date pickers are stored with .Date, so the time of day is dropped; EntryDate
                // and ModifiedDate above keep the full current time.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The lookup's SelId is converted through its string form to an int for HasteId.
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
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                else
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                // Sales and tax account ids come from the combos' AmisysItem values, parsed like
                // the tax and invoice types above.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs after the header fields are set and before InvoiceItemDetail is emptied
                // below, so at this point the list still holds the items from the previous call.
                SetChargesAndTotal();

                // Items are removed from the last index down so each index stays valid; with 3
                // items, indexes 2, 1 and 0 are removed in turn.
                int i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j -= 1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                ABM6_Invoice.Defination.PurchaseTransaction ObjPurchaseTransaction;
                TransactionLogString = "frmPurchaseReturnPharmaNewNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // The bound is computed once from Rows.Count; every row must have a value in
                // column 10, because it is read without a null check.
                for (int J = 0, loopTo = dataGridView1.Rows.Count - 1; J <= loopTo; J++)
                {
                    // Only rows marked "I" in column 10 become invoice items; rows with any other
                    // marker are skipped.
                    if (dataGridView1[10, J].Value.ToString() == "I")
                    {
                        ObjPurchaseTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Column map: 0 serial number, 1 line id, 6 item id, 5 item name, 8
                        // Extra1, 9 manufacturing date; these columns are converted without null
                        // checks and must hold valid text.
                        ObjPurchaseTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, J].Value.ToString());
                        TransactionLogString += dataGridView1[0, J].Value.ToString() + " ,";
                        ObjPurchaseTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, J].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, J].Value.ToString() + " ,";
                        ObjPurchaseTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, J].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[7, J].Value.ToString() + " ,";
                        ObjPurchaseTransaction.ItemName = dataGridView1[5, J].Value.ToString();
                        ObjPurchaseTransaction.Extra1__IT_Extra1 = dataGridView1[8, J].Value.ToString();
                        ObjPurchaseTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[9, J].Value.ToString());
                        // This pattern repeats for the optional columns: a null or empty cell
                        // gives 0, but non-numeric text still throws and ends the method through
                        // the catch.
                        if (dataGridView1[11, J].Value != null && dataGridView1[11, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.MRP__IT_MRP = Convert.ToDouble(dataGridView1[11, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.MRP__IT_MRP = 0d;
                        }

                        if (dataGridView1[12, J].Value != null && dataGridView1[12, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[12, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.PTS__IT_PTS = 0d;
                        }

                        if (dataGridView1[13, J].Value != null && dataGridView1[13, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.PTR__IT_PTR = 0d;
                        }

                        // Pieces in column 14 has no null check, unlike free quantity in column 16
                        // below.
                        ObjPurchaseTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[14, J].Value.ToString());
                        if (dataGridView1[16, J].Value != null && dataGridView1[16, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[16, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.FreeQty__IT_FreeQty = 0d;
                        }

                        if (dataGridView1[17, J].Value != null && dataGridView1[17, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[17, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.Rate__IT_Rate = 0d;
                        }

                        // ToatalRare1 comes from column 22, read after rate (17) and before
                        // discount percent (18), so the property order does not follow the column
                        // order.
                        if (dataGridView1[22, J].Value != null && dataGridView1[22, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dataGridView1[22, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.ToatalRare1__IT_ToatalRare1 = 0d;
                        }

                        if (dataGridView1[18, J].Value != null && dataGridView1[18, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[18, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.DiscPer__IT_DisPer = 0d;
                        }

                        if (dataGridView1[21, J].Value != null && dataGridView1[21, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[21, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.DisAmt__IT_DisAmt = 0d;
                        }

                        // ToatalRare2 (column 23) and ToatalRare3 (column 28) are converted
                        // without null checks and must be filled.
                        ObjPurchaseTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dataGridView1[23, J].Value.ToString());
                        if (dataGridView1[26, J].Value != null && dataGridView1[26, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.VatPer__IT_VatPer = Convert.ToDouble(dataGridView1[26, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.VatPer__IT_VatPer = 0d;
                        }

                        if (dataGridView1[27, J].Value != null && dataGridView1[27, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dataGridView1[27, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.VatAmt__IT_VatAmt = 0d;
                        }

                        ObjPurchaseTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dataGridView1[28, J].Value.ToString());
                        if (dataGridView1[30, J].Value != null && dataGridView1[30, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dataGridView1[30, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.AddTaxPer__IT_AddTaxPer = 0d;
                        }

                        if (dataGridView1[32, J].Value != null && dataGridView1[32, J].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dataGridView1[32, J].Value.ToString());
                        }
                        else
                        {
                            ObjPurchaseTransaction.AddtaxAmt__IT_AddtaxAmt = 0d;
                        }

                        // Subtotal is column 40, invoice quantity column 38 and rate type column
                        // 31, all read without null checks.
                        ObjPurchaseTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, J].Value.ToString());
                        ObjPurchaseTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[38, J].Value.ToString());
                        ObjPurchaseTransaction.RateType__IT_RateType = dataGridView1[31, J].Value.ToString();
                        ObjPurchaseTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, J].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(ObjPurchaseTransaction);  
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log is written once per item row while TransactionLogString keeps
                        // growing, so the write for the third item repeats the text of the first
                        // two.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Reached only when the supplier check passes and no exception was thrown, so the
                // payment references are rebuilt only after a full item pass.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }
            catch (Exception ex)
            {
                // An exception anywhere above leaves ObjInvoice partly filled, and
                // Set_TransactionData is not called.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Only rows 3 to Count - 2 are read; with 10
        /// rows, i runs from 3 to 8, so the first three rows and the last row are never read.
        /// </summary>
        public void Set_TransactionData()
        {
            int GridRowscount = default;
            int i = default;
            try
            {
                // Cleared first, so references from an earlier call are dropped even if this call
                // stops early.
                ObjreferenceMLst.Clear();
                GridRowscount = DataGridView2.Rows.Count;
                for (i = 3; i <= GridRowscount - 2; i++)
                {
                    // Only rows marked "P" in column 0 become payment references; each one gets
                    // Type "PYMT" and sign 'D'.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceM.Type__R_Type = "PYMT";
                        // Reference id comes from column 2, reference type from column 3, record
                        // id from column 1 and invoice number from column 4.
                        ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                        ObjreferenceM.RecId__R_RecId = Convert.ToInt32(DataGridView2[1, i].Value.ToString());
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;
                        ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                        ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                        // Each reference uses the supplier selected in alstCustomer and the
                        // invoice date, so all rows share the same account and date.
                        ObjreferenceM.AccId__R_AccId = (long)alstCustomer.SelId;
                        // The amount comes from column 19 and is turned into words by
                        // CurrencyToWord with an empty second argument.
                        ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                        ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                        ObjreferenceM.Sign__R_Sign = 'D';
                        // PaidAmt starts as the column 19 amount. When both column 9 and column 19
                        // are non-empty it becomes their sum: 400 in column 9 plus 600 in column
                        // 19 gives 1000.
                        double PaidAmt = ObjreferenceM.Amount__R_Amt;
                        if (DataGridView2[9, i].Value != null)
                        {
                            if (DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null)
                                {
                                    if (DataGridView2[19, i].Value.ToString() != "")
                                    {
                                        PaidAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                    }
                                }
                            }
                        }

                        if (DataGridView2[8, i].Value != null)
                        {
                            if (DataGridView2[19, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == PaidAmt)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                        }
                        
                        // Passed by ref so the detail lines are added to this reference's
                        // ItemDetail before it is appended to ObjreferenceMLst.
                        Set_reference_transactionData(ref ObjreferenceM, i);
                        ObjreferenceMLst.Add(ObjreferenceM);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, and the references already added stay in
                // ObjreferenceMLst.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one detail line to ObjreferenceM for each amount in columns 11 to 18 (eight
        /// columns) of row i. Each line repeats the row's reference id, type and serial number and
        /// is posted to the cash account with sign "D". For example, 250 in column 12, "0" in
        /// column 15 and the rest empty gives a single line of 250.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null)
                    {
                        // The test compares text, so only an exact "0" or an empty cell is
                        // skipped; a value such as "0.00" still makes a line with amount 0.
                        if (DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjReference = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjReference.Type__R_Type = "PYMT";
                            ObjReference.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjReference.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjReference.SrNo__R_SrNo = Convert.ToInt32(DataGridView2[1, i].Value.ToString());
                            // The account is the global cash account for every line, parsed from
                            // its string form with int.Parse.
                            ObjReference.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            if (DataGridView2[j, i].Value != null)
                            {
                                ObjReference.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjReference.Amt__R_Amt = 0d;
                            }

                            ObjReference.Sign__R_Sign = "D";
                            // Lines are added in column order, 11 first.
                            ObjreferenceM.ItemDetail.Add(ObjReference);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is caught here, so columns not yet read are skipped but the caller
                // still appends ObjreferenceM with the lines added so far.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
