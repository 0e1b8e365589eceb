/*
 * Fills an invoice object from a WinForms entry screen and loads saved invoice lines back into its
 * grid. Set_DataObject copies the header controls into ObjInvoice, builds MasterLogString for the
 * log, calls SetChargesAndTotal and sets the cleared flag from the bill and received amounts. It
 * then rebuilds the item list from grid rows marked "I" in column 10. Fillgv works the other way:
 * it reads an invoice's transactions, writes them into grid rows below the first row, marks each
 * one "I" and recalculates the grid, so the rows it loads are the ones Set_DataObject collects.
 * KeyPressValidation limits a text box to a decimal number, and Fill_PrintPreview_CheckBox sets
 * print and design-field options from the company INI file; every method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;
using ObbeNix;
using System.Net.Mail;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        /// <summary>
        /// When SaveFlag is "New", Set_DataObject stamps EntryDate. With any other value, EntryDate
        /// keeps whatever ObjInvoice already holds.
        /// </summary>
        public string Flag = "N", SFlag = "F", SaveFlag = "New";
        /// <summary>
        /// Kept false while Fillgv inserts and recalculates rows, and set true once the grid is
        /// complete. If Fillgv throws partway, the flag stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to the grid calculation at the end of Fillgv.
        /// </summary>
        public string EditDirectFlag = "F";
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        private string LogMessage;
        /// <summary>
        /// Set_DataObject only appends to this string and never clears it, so each call adds to the
        /// text left by earlier calls on the same form.
        /// </summary>
        public String MasterLogString = "";
        /// <summary>
        /// Reset at the start of item collection in Set_DataObject, then grown by each collected
        /// row.
        /// </summary>
        public string TransactionLogString = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The one invoice object this form fills. It lives across calls, so any field that
        /// Set_DataObject sets only under a condition keeps its earlier value when the condition
        /// skips it.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built during field initialization, before InitializeComponent runs, from Program.MyCmp2
        /// and Program.oGlobal, so both must be ready when the form is created.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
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
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRemarks2;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtCut;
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
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cmbComm;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Button btnGrtdiscount;
        private System.Windows.Forms.TextBox txtQtyDisc;
        private System.Windows.Forms.CheckBox chkqtyDisc;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkWithOutrate;
        private System.Windows.Forms.TextBox txtClosingBal;

        public frmInvoiceEVRARANew()
        {
            // Creates the controls that every method below reads, so none of them can run before
            // this.
            InitializeComponent();
        }          


        /// <summary>
        /// Copies the form into ObjInvoice in a fixed order: header fields, then
        /// SetChargesAndTotal, then the cleared flag, then the item lines. It returns no value both
        /// after the missing-customer check and after a caught exception. In the exception case,
        /// ObjInvoice is filled only up to the step that failed.
        /// </summary>
        public void Set_DataObject()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjCustomer = new ABM6_Account.Account();

                // An empty customer text stops the method before any field of ObjInvoice is
                // touched.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // With no sales account selected, SelectedItem is null and reading Value throws,
                // which ends in the catch block.
                AmisysItem ai = (AmisysItem)cmbSales.SelectedItem;
                long lngAccId = ai.Value;
                // The long id is turned into a string and then into Int32. A value above
                // Int32.MaxValue throws an OverflowException here.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(lngAccId.ToString());
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() +" ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() +" ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends the
                // method in the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() +" ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() +" ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() +" ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() +" ,";
                // Taking the Date part drops the time of day, so only the calendar date is
                // stored. The other date fields below take their Date part too.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                // Only the exact text "Rate" gives 'R'. Every other text, including empty, gives
                // 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                // Only the exact text "Cash Sale" gives "Cash". Any other selection or typed text
                // gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                else
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The customer account is read from the data layer so that the invoice stores that
                // account's printing address.
                ObjCustomer =  Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // EntryDate is set only for a new invoice, so an edited invoice keeps its first
                // entry time, while ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date + " ,";
                // The haste id is turned into a string and then into Int32, so a non-numeric or
                // out-of-range id throws into the catch block.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() +" ,";
                // Left unset when the box is empty, so ObjInvoice keeps whatever bale count it
                // already held.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() +" ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() +" ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() +" ,";

                // Agent commission is assigned only when the text is non-empty. Otherwise the
                // earlier value on ObjInvoice remains.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                // The payment-days text is trimmed before the empty test, so a box holding only
                // spaces is skipped rather than parsed.
                if (txtpymtdays.Text.Trim() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + (txtTransport.Text.ToString()) +" ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + (txtDeliveryAt.Text.ToString()) +" ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + (txtRemarks.Text.ToString()) + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs after all header fields are set and before the cleared test. That test
                // reads BillAmt and ReceivedAmount as they are after this call.
                SetChargesAndTotal();

                // A bill of 1000 with 600 received gives "F". With 1000 or more received it gives
                // "T", because equality counts as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";

                }

                // Items are removed from the last index down so the lower indices stay valid. With
                // three items, indices 2, 1 and 0 are removed in turn, leaving an empty list to
                // refill from the grid.
                int count2 = ObjInvoice.InvoiceItemDetail.Count;

                if (count2 > 0)
                {
                    for (int j = count2 - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                TransactionLogString = "frmInvoiceEVRARANew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Each grid row is checked, and only rows marked "I" in column 10, as Fillgv marks
                // loaded lines, become invoice lines. If a row's column 10 cell is null, ToString
                // throws and the catch block leaves the item list partly rebuilt.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction Transaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Column 0 holds the serial number, 1 the id, 4 the item id and 5 the item
                        // name, and columns 7, 21 and 23 hold the second to fourth descriptions.
                        // These cells are read without a null check.
                        Transaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() +" ,";
                        Transaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() +" ,";
                        Transaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() +" ,";
                        Transaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() +" ,";
                        Transaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        Transaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        Transaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        // Pcs, Cut, quantity and rate are set only when the cell is not null and
                        // not a single space. Otherwise the new transaction keeps its default
                        // value for that field.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            Transaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            Transaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() +" ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            Transaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() +" ,";
                        // Column 31 holds the rate type, the same column Fillgv writes it to.
                        Transaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            Transaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() +" ,";
                        // The column 35 subtotal is converted with no guard, so a blank or
                        // non-numeric cell throws into the catch block.
                        Transaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() +" ,";
                        ObjInvoice.InvoiceItemDetail.Add(Transaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log is written once per row, and TransactionLogString keeps growing,
                        // so each write repeats the text of every earlier row.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                
               Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               
            }
            catch (Exception ex)
            {
                // The error is shown and logged but not rethrown, so the caller carries on with
                // ObjInvoice in whatever state it had reached.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Loads the transactions for invoice Id into the grid and recalculates it. Rows are
        /// inserted from index 1, so the grid must already hold at least one row; on an empty grid
        /// the first Insert throws and the catch block reports it.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {

                List<ABM6_Invoice.Defination.InvoiceTransaction> lstTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                lstTran = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (Int32 i = 0; i < lstTran.Count; i++)
                {
                    // With three transactions, rows are inserted at indices 1, 2 and 3 and
                    // numbered 1 to 3 in column 0, with the existing row 0 kept above them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every row gets the invoice Id passed in, and Set_DataObject later reads this
                    // column back as each line's Id.
                    dataGridView1[1, i + 1].Value = (Id);
                    dataGridView1[2, i + 1].Value = (lstTran[i].GroupNo);
                    dataGridView1[3, i + 1].Value = (lstTran[i].GrpName);
                    dataGridView1[4, i + 1].Value = (lstTran[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = (lstTran[i].ItemName.ToString());
                    // The "I" marker is what makes Set_DataObject collect this row.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = (lstTran[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (lstTran[i].Desc2__IT_Desc2);
                    dataGridView1[21, i + 1].Value = (lstTran[i].Desc3__IT_Desc3);
                    dataGridView1[23, i + 1].Value = (lstTran[i].Desc4__IT_Desc4);
                    dataGridView1[31, i + 1].Value = (lstTran[i].RateType__IT_RateType.ToString());
                    // Quantity, pieces and cut are stored as doubles, while stock quantity, rate
                    // and subtotal are stored as strings. Set_DataObject reads all of them through
                    // ToString, so both forms convert back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = (lstTran[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[34, i + 1].Value = (lstTran[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (lstTran[i].SubTotal__IT_SubTotal.ToString());
                }

                // The grid is recalculated once, after all rows are in, with EditDirectFlag passed
                // along. blnGridChanged becomes true only if this call succeeds.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
           
        }

        /// <summary>
        /// Keeps a text box to digits, backspace and at most one decimal point by setting Handled
        /// to true for every other key. The box itself is only read, never changed.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {

            try
            {

                // Once the text holds a point, another '.' is refused. For "12.5", typing '.' is
                // rejected while '7' and backspace pass.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    // Before any point is present, '.' is allowed along with digits and backspace
                    // (character code 8). Letters, minus signs and spaces are refused.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
          
        }
        /// <summary>
        /// Reads four settings from the SalesInvoiceNew section of the company INI file and applies
        /// them to the form's controls.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // WithRate, WithAddress and PrintPreview default to "T" when the key is missing.
                // DesignVisible defaults to empty, which hides the design fields.
                string strWithRate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "WithRate", "T");
                string strWithAdd = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "WithAddress", "T");
                string strPrePrevci = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string strDetails = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only "T" shows the design label and box. Any other value, including the empty
                // default, hides them.
                if (strDetails == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // Each check box changes only on exactly "T" or "F". Any other value leaves the
                // box in its current state.
                if (strPrePrevci == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrePrevci == "F")
                {
                    chkPrintPreview.Checked = false;
                }

                if (strWithAdd == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strWithAdd == "F")
                {
                    ChkWithAddress.Checked = false;
                }

                // The WithRate setting drives chkWithOutrate, checking it on "T" and clearing it
                // on "F".
                if (strWithRate == "T")
                {
                    chkWithOutrate.Checked = true;
                }
                else if (strWithRate == "F")
                {
                    chkWithOutrate.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

    }
}
