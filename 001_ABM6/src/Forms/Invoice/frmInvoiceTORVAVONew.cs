/*
 * Windows Forms invoice entry screen that moves data between its controls, an item grid and a
 * shared invoice object. Set_DataObject reads the header controls and every grid row marked "I"
 * into ObjInvoice, rebuilding the invoice's item list on each call. Fillgv and
 * Fill_DirectData_FromChallan go the other way: they insert item rows from a stored invoice or
 * from challans read through ObjChallanDL, then pass the grid to InvoiceGridCalculate.
 * Fill_DirectData_FromChallan reads its header by its Id argument but reads its item rows by
 * strChallanId, and Set_DataObject stores strChallanId in the invoice, so that field must be set
 * before either runs. Keys in the company INI file decide whether the design field is shown,
 * whether print preview starts checked and whether the customer picker is locked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;

using System.Reflection;
using System.Xml.Linq;

using System.Linq;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew : Form
    {

        public string Flag = "N";

        #region Variable & Object
        string LogMessage;

        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New". Any other value keeps the
        /// entry date already held in ObjInvoice and only refreshes ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;

        /// <summary>
        /// Fillgv sets this to false before it inserts rows and to true after the grid is
        /// recalculated. If an exception stops the fill, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        public long GvId;

        /// <summary>
        /// Challan ids used to read item rows in Fill_DirectData_FromChallan and copied unchanged
        /// into the invoice's ChallanIds field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";

       public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        public long ItemId;
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Set_DataObject appends comma-separated header values to this string and then writes it
        /// to the log. Nothing shown here clears it between calls.
        /// </summary>
        public string MasterLogString="";
        /// <summary>
        /// Set_DataObject resets this at the start of the grid pass. It then grows row by row and
        /// is logged after each "I" row, so every log entry repeats all earlier rows.
        /// </summary>
        public string TransactionLogString="";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being built or edited. It lives as long as the form, so fields that
        /// Set_DataObject skips (tax accounts, bale count) keep whatever value they held before.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Data layer built on the program-wide Program.MyCmp2 and Program.oGlobal objects. It
        /// supplies the challan header and item rows for direct invoicing.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        public int GrpId;
        public int DesginId;
        #endregion

        private IContainer components = null;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbWork;
        private GroupBox groupBox2;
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
        private Panel pnlFooter;
        private GroupBox gbMain;
        private Label label21;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label31;
        private Label label32;
        private Label label30;
        private TextBox txtStockQty;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label stock;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private Label label20;
        private TextBox txtOthersRefNo;
        private TextBox txtCustRefNo;
        private Label label15;
        private ComboBox cmbformreq;
        private Label label23;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private ComboBox cmbPCSMtrs;
        private Label label25;
        private ComboBox cmbratelist;
        private ObbeNix.ObbeNix alstHaste;
        private Label label26;
        private ComboBox cmbInvType;
        private ComboBox cmbTax1;
        private ComboBox cmbTax2;
        private ComboBox cmbSales;
        private ComboBox cmbtaxtype;

        public frmInvoiceTORVAVONew()
        {
            InitializeComponent();
        }

        #region Global Function
        /// <summary>
        /// Copies the header fields, tax settings and every "I" grid row into ObjInvoice. The
        /// customer list must have a selection. Otherwise the method warns and returns with
        /// ObjInvoice left unchanged. Any parse error is logged and passed on to the caller, so
        /// a partly filled object is not saved.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account mcustAcc = new ABM6_Account.Account();
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus(); return;
                }

                #region "Set Master Data in Object"

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A combo box with no selection gives a null SelectedValue, and calling ToString
                // on it throws. The catch block then logs the error and rethrows it. The same
                // sales account is assigned again further down.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, so the invoice is
                // never filled with a blank number.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" maps to "Cash". Any other text, an empty box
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

                // The customer account is read again here so that its printing address is copied
                // into the invoice and stays with it.
                mcustAcc = (ABM6_Account.Account)Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = mcustAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                //Do not change for EntryDate
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the date part drops the time of day, here and for the challan, LR and
                // order dates below.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";



                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // An empty box leaves the bale count as it was. Convert.ToInt16 throws for
                // non-numeric text or values above 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // The payment days box must hold a whole number. An empty box makes int.Parse
                // throw.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // Each tax account is set only when its combo shows text. Otherwise the account id
                // already held in ObjInvoice is kept.
                if ((cmbTax1.Text != null) && (cmbTax1.Text.ToString() != ""))
                {

                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(cmbTax1.SelectedValue.ToString());
                }

                if ((cmbTax2.Text != null) && (cmbTax2.Text.ToString() != ""))
                {

                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(cmbTax2.SelectedValue.ToString());
                }
                #endregion
                #region "Transaction Data"

                // NetAmt is set from ReceivedAmount before SetChargesAndTotal runs. The cleared
                // test below then uses the BillAmt value present after that call.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // The invoice counts as cleared only when the amount received covers the bill. For
                // example, a bill of 1000 with 600 received gives "F", and 1000 received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }



                // The item list is emptied from the last index down so that each removal leaves
                // the lower indices valid. Without this step, repeated saves would add the grid
                // rows again.
                int RowChk = ObjInvoice.InvoiceItemDetail.Count;
                if (RowChk > 0)
                {
                    for (int i = RowChk - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);




                // Grid column map: 0 serial, 1 id, 4 item id, 5 item name, 7 and 21 descriptions,
                // 26 cut, 28 pieces, 29 metres, 31 rate type, 33 quantity, 34 rate, 35 subtotal.
                // Column 10 marks the row kind, and only rows marked "I" become invoice lines.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row whose marker cell is null throws here. The exception is caught below,
                    // logged and rethrown.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTrans = new ABM6_Invoice.Defination.InvoiceTransaction();
                       
                        ObjInvTrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0,i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjInvTrans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvTrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvTrans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        ObjInvTrans.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvTrans.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();

                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != " ")
                            {
                                ObjInvTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[26, i].Value != null)
                        {
                            if (dataGridView1[26, i].Value.ToString() != " ")
                            {
                                ObjInvTrans.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != " ")
                            {
                                ObjInvTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != " ")
                            {
                                ObjInvTrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != " ")
                            {
                                ObjInvTrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                        }

                        // Stock is counted in metres for rate type "M" and in pieces for every
                        // other type. For example, 10 pieces and 45.5 metres give 45.5 under "M"
                        // and 10 otherwise.
                        if (ObjInvTrans.RateType__IT_RateType == "M")
                        {
                            ObjInvTrans.StockQty__IT_StockQty = ObjInvTrans.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvTrans.StockQty__IT_StockQty = ObjInvTrans.Pcs__IT_Pcs;
                        }

                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjInvTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvTrans);


                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors are written to the exception log and thrown on to btnSave_Click, which
                // shows them once and saves nothing.
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message.ToString() + " Source : "+ ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Inserts one grid row per stored invoice line at indices 1, 2, 3 and so on, so the grid
        /// must already hold at least one row and row 0 stays above the items. Each row gets the
        /// same Id in column 1 and the "I" marker that Set_DataObject looks for. Errors are shown
        /// and logged here, not thrown.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> mTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                mTrans = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < mTrans.Count; i++)
                {
                    // With three lines the rows go in at indices 1, 2 and 3. Any row already at
                    // index 1 or below it is pushed down past them.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = mTrans[i].GroupNo.ToString();
                    dataGridView1[3, i + 1].Value = mTrans[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = mTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = mTrans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = mTrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = mTrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = mTrans[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = mTrans[i].Desc4__IT_Desc4;

                    dataGridView1[31, i + 1].Value = mTrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(mTrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(mTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(mTrans[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(mTrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = mTrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = mTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = mTrans[i].SubTotal__IT_SubTotal.ToString();

                }
                // The grid is recalculated once after all rows are in place, while blnGridChanged
                // is still false.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : "+ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Lets through digits, backspace (char 8) and a decimal point while the box has none. With
        /// "12" typed, "." is accepted. With "12.5", a second "." is rejected. Minus signs and
        /// letters are always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {

            try
            {
                // The test looks at the whole current text and not at the selection. So a "."
                // stays blocked even when the selected text holding the existing point would be
                // replaced.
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

            catch (Exception e1)
            {
                LogMessage = "Err ~ " + (Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message.ToString() + " Source : "+e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The design label and box are shown only when DesignVisible reads exactly "T". A
                // missing key gives the default "", which hides them.
                string showDesign = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                if (showDesign == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }




                // The print preview default is "T", so a missing key leaves preview checked. Any
                // value other than exactly "T", a lowercase "t" included, unchecks it.
                string mstrPrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");

                if (mstrPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                 }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : "+ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the first challan returned for Id, joins numbers from every
        /// returned challan into the challan number and bale boxes, then adds one grid row per
        /// challan item read by strChallanId. If no challan comes back, indexing the empty list
        /// throws, and the error is shown and logged.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> myChallanL = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan myChallan = new ABM6_Challan.Defination.Challan();

                string strCustLocked = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // When custmoreFlag is "T", the customer picker is disabled, so the customer set
                // from the challan below cannot be changed on screen.
                if (strCustLocked == "T")
                {
                    alstcustomerNew.Enabled=false;
                }
                else
                {
                    alstcustomerNew.Enabled=true;
                }


                myChallanL = ObjChallanDL.Read_ChallanForInvoice(Id);
                myChallan = myChallanL[0];
                string Bno = "";
                string Cno = "";

                for (int l = 0; l < myChallanL.Count; l++)
                {
                    // Each challan's invoice number and bale number are collected with a trailing
                    // comma. The comma is trimmed off after the loop.
                    Bno = Bno + myChallanL[l].InvoiceNumber__IM_InvoiceNo + ",";
                    Cno = Cno + myChallanL[l].BaleNo__IM_BaleNo + ",";
                     
                }

                
                if (Bno.Length > 0)
                {
                    // Dropping the last character removes the trailing comma: "12,15," becomes
                    // "12,15". The length check keeps Substring from failing when no challans were
                    // joined.
                    Bno = Bno.Substring(0, Bno.Length - 1);
                }
                if (Cno.Length > 0)
                {
                    Cno = Cno.Substring(0, Cno.Length - 1);
                }

                txtChallanNo.Text = Bno.ToString();
                txtBaleNo.Text = Cno.ToString();
                alstcustomerNew.SelId=int.Parse(myChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText=myChallan.CustName.ToString();
                txtLrNo.Text = myChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = myChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = myChallan.NoOFBale__IM_NoOfBale.ToString();
                // The invoice date and the challan date both start from the first challan's date.
                dtpDate.Value = myChallan.Date__IM_Date;
                dtpChallanDate.Value = myChallan.Date__IM_Date;
                dtpLrDate.Value = myChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(myChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = myChallan.AgentName.ToString();
                txtTransport.Text = myChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = myChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = myChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = myChallan.Remarks2__IM_Remarks2;

                ABM6_Item.ItemGroup ObjItemG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> mTransL = new List<ABM6_Challan.ChallanTransaction>();
                mTransL = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int itmId;
                int grpid;
                for (int i = 0; i < mTransL.Count; i++)
                {
                    // Rows go in at index i + 1, as in Fillgv, so the grid needs a row at index 0.
                    // Column 1 holds the customer id here, where Fillgv stores the invoice id.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    itmId = Convert.ToInt32(mTransL[i].ItemId__IT_ItemId.ToString());
                    // One item read per row supplies the group number and group name that the
                    // challan transaction does not carry.
                    ObjItem = Program.ObjItemDL.ReadItem(itmId);

                    grpid = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = grpid;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = mTransL[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = mTransL[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = mTransL[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = mTransL[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = mTransL[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = mTransL[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = mTransL[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = mTransL[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = mTransL[i].Remark2__IT_Remark2.ToString();
                    // Column 33 is first set to the pieces value as a double and then overwritten
                    // with the same value as text further down. The text version is what remains.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(mTransL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(mTransL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(mTransL[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = mTransL[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = mTransL[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = mTransL[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = mTransL[i].SubTotal__IT_SubTotal.ToString();

                }

                 

          

                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // The pieces and subtotal shown below the grid are read from the last row after
                // recalculation. An empty grid makes the index -1 and throws.
                int gRows = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, gRows-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, gRows-1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : "+ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
