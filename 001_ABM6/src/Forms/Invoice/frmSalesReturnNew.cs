/*
 * Drives a sales return entry form: it loads a saved return into the item grid and the
 * pending-reference grid, and turns the header controls and both grids back into objects for
 * saving. Set_DataObject fills the shared ObjInvoice from the header, calls SetChargesAndTotal,
 * rebuilds the item lines from dataGridView1, and then calls Set_TransactionData.
 * Set_TransactionData rebuilds ObjreferenceMLst from DataGridView2 and calls
 * Set_reference_transactionData once for each row it keeps. Fillgv works in the other direction,
 * writing invoice lines and pending references into the two grids. Each method catches its own
 * exceptions, shows the message and logs it, so the caller carries on after a failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using System.Linq;
#region Report Libraries
using ABM6_Reports;

using ClassLibrary1;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNew : Form
    {
        #region "Decleration"

        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New"; any other value keeps the
        /// entry date ObjInvoice already holds.
        /// </summary>
        public string SaveFlag = "New";
        string LogMessage;
        /// <summary>
        /// Fillgv holds this false while it writes rows and recalculates the grid, and sets it back
        /// to true once the grid is complete.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends the header values to this string instead of resetting it, so each
        /// call adds to whatever text it already holds.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item pass and appends one block per item
        /// row.
        /// </summary>
        public string TransactionLogString = "";
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        public string Originaldup;
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Set_DataObject declares a local of the same name and a different type, so this field is
        /// not the account it reads there.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being built for saving; Set_DataObject empties and refills its item list on
        /// each call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public bool CustIndexChange = true;
        /// <summary>
        /// Pending-reference settlements taken from DataGridView2; Set_TransactionData empties and
        /// rebuilds this on each call.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();

        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtCity;
        private GroupBox gbWork;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label lblDesign;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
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
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label22;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtDesign;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label25;
        private TextBox txtCut;
        private Label label24;
        private ComboBox cmbCashCredit;
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtLotNo;
        private Label label31;

        #endregion

        #region Form Event

        /// <summary>
        /// Builds the form's controls; the grids and lists stay empty until Fillgv or other code
        /// fills them.
        /// </summary>
        public frmSalesReturnNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On Form Load
        /// </summary>
        private void frmSalesReturnNew_Load(object sender, EventArgs e)
        {
            // Applies the theme and the current user's rights when the form opens; a failure is
            // shown and logged, and the form still opens.
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name found by reflection, and the
                // exception's message and source; it is shown, then logged, and not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        #endregion

        #region Customer List

        /// <summary>
        /// Sets up the customer popup before it opens: a position offset from gbWork's location,
        /// the company object, and the customer group number as text.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 145;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110 ;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region "Set_TransactionData"
        /// <summary>
        /// Set Transaction data to reference table object
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first so that running this again, for example on a second save, does not
                // leave duplicate references.
                ObjreferenceMLst.Clear();
                // Rows below index 3 and the final row are never read; Fillgv inserts each
                // reference row just above the final row. With 6 rows, only indexes 3 and 4 are
                // visited.
                int row = DataGridView2.Rows.Count;
                for (int i = 3; i < row - 1; i++)
                {
                    // Only rows whose first column is "I", the marker Fillgv writes on each
                    // pending-reference row, count as references.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        // Column 11 holds the amount settled against this reference; null or empty
                        // counts as 0. A row whose amount is zero or less is skipped and gets no
                        // reference object.
                        Double Amt = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (Amt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            // Column 2 holds the reference id and column 3 its type, exactly as
                            // Fillgv copied them from the pending list.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The record number counts from 1 at the first data row: row index 3
                            // gives 1 and index 4 gives 2.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            // Formatting to dd/MM/yyyy and parsing back drops the time of day;
                            // DateTime.Parse uses the current culture, so this relies on a culture
                            // that reads the day first.
                            ObjreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            // TotalAmt is the amount already received (column 9) plus this
                            // return's amount (column 11); if either cell is blank, it stays 0.
                            Double TotalAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    TotalAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The reference is marked cleared ("T") when its full amount in column
                            // 8 equals TotalAmt. Example: amount 1000, received 600, this 400
                            // gives 1000, so "T"; this 300 gives 900, so "F". The comparison is an
                            // exact equality on doubles.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == TotalAmt)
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
                            // The per-column detail lines are attached before the reference is
                            // added to the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }


                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region "Set_reference_transactionData"
        /// <summary>
        /// Set Transaction data to reference table item detail object
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // A cell is skipped when it is null, empty, or exactly the text "0"; other
                    // zero forms such as "0.00" still produce a line with amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {

                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Every detail line is posted against the global cash account, whichever
                        // customer is selected.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region "Data to Set"

        public void Set_DataObject()
        {
            try
            {
                // The log gets a start entry here and an end entry once the reference data is set.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Set Master Part To The Base Invoice

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // This local hides the ObjAccount field for the rest of the method, and the
                // customer read further down replaces its value.
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // A sales account must be selected; the cast and Value read fail if nothing is
                // selected or the item is not a AmisysItem.
                AmisysItem SaleAccItem = (AmisysItem)cmbSales.SelectedItem;
                long SaleAccId = SaleAccItem.Value;
                // The long id is narrowed through its text with Convert.ToInt32, which throws
                // OverflowException for an id outside the int range.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SaleAccId.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text; the catch below then stops the
                // method, leaving ObjInvoice with only the fields set so far.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives Cash; any other text, including empty, is
                // saved as Credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again so that its current printing address is
                // stored on the invoice.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only a new entry gets an entry date here; the modified date below is overwritten
                // on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The selected id goes through its text into an int, so SelId has to format as a
                // whole number in int range.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = DateTime.Parse(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.OtherRef__IM_OtherRef = txtLotNo.Text.ToString();

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // The whole accumulated master string is written as one log entry.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                //Set Charges To The Base Invoice
                SetChargesAndTotal();

                //Set Transaction Part To The Base Invoice 

                int count = ObjInvoice.InvoiceItemDetail.Count;
                // Lines are removed from the last index down so that earlier indexes stay valid: a
                // count of 3 removes indexes 2, 1 and 0, leaving the list empty before it is
                // rebuilt.
                if (count != 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmSalesReturnNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row is visited, but only rows marked "I" in column 10 become lines; a row
                // whose column 10 is null throws here, and the catch ends the method.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjBaseInvoiceItemDetail = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // The column layout matches the one Fillgv writes, so a loaded invoice
                        // maps back to the same fields: 0 serial, 1 id, 2 group, 4 item id, 5
                        // name, and the numeric values in 26, 28 and 31 to 35.
                        ObjBaseInvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjBaseInvoiceItemDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        // the item's group, which the stock save reads to leave out the GST charges group's lines
                        long grpNo;
                        // A blank or non-numeric group cell leaves GroupNo at its default instead
                        // of throwing.
                        if (long.TryParse(Convert.ToString(dataGridView1[2, i].Value), out grpNo)) ObjBaseInvoiceItemDetail.GroupNo = grpNo;
                        ObjBaseInvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjBaseInvoiceItemDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Only the first description may be blank or null; the other description
                        // cells and the numeric cells below call ToString or Convert directly, so
                        // each needs a value.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjBaseInvoiceItemDetail.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        }

                        ObjBaseInvoiceItemDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        // Descriptions three and four come from columns 21 and 23, the same
                        // columns Fillgv fills from Desc3 and Desc4.
                        ObjBaseInvoiceItemDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjBaseInvoiceItemDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        ObjBaseInvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        ObjBaseInvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjBaseInvoiceItemDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjBaseInvoiceItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjBaseInvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjBaseInvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjBaseInvoiceItemDetail);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The string keeps growing across rows, so each log entry repeats the rows
                        // logged before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }
                // The reference objects are built only after the item lines, and they read
                // DataGridView2 as Fillgv or the user left it.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Fill Grid Methods"

        /// <summary>
        /// Fills the gv.
        /// </summary>
        /// <param name="Id">The id.</param>
        /// <param name="objI">The object i.</param>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                ABM6_Item.ItemGroup objg = new ABM6_Item.ItemGroup();
                ABM6_Item.Item obji = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> obji1 = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The grid is filled straight from the invoice's own item list.
                obji1 = objI.InvoiceItemDetail;
                // The flag stays false until every row is written and InvoiceGridCalculate has
                // run.
                blnGridChanged = false;
                for (int rCnt = 0; rCnt < obji1.Count; rCnt++)
                {
                    // Each line goes in at rCnt + 1, so row 0 stays above the items; three lines
                    // fill rows 1 to 3 with serials 1 to 3. Insert needs the grid to already hold
                    // at least rCnt + 1 rows.
                    dataGridView1.Rows.Insert(rCnt + 1, 1);
                    dataGridView1[0, rCnt + 1].Value = rCnt + 1;
                    int Itemid = Convert.ToInt32(obji1[rCnt].ItemId__IT_ItemId.ToString());
                    // The item is read for every line to get its current group number and group
                    // name, which the invoice line does not carry.
                    obji = Program.ObjItemDL.ReadItem(Convert.ToInt64(Itemid));
                    int gNo = Convert.ToInt32(obji.GroupNo__IM_GrpNo.ToString());
                    // Column 1 holds the invoice id passed in, the same for every line.
                    dataGridView1[1, rCnt + 1].Value = Id;
                    dataGridView1[2, rCnt + 1].Value = gNo;
                    dataGridView1[3, rCnt + 1].Value = obji.GroupName;
                    dataGridView1[4, rCnt + 1].Value = obji1[rCnt].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, rCnt + 1].Value = obji1[rCnt].ItemName.ToString();
                    // "I" in column 10 is the marker Set_DataObject uses to pick item rows back
                    // out of the grid.
                    dataGridView1[10, rCnt + 1].Value = "I";

                    dataGridView1[6, rCnt + 1].Value = obji1[rCnt].Desc1__IT_Desc1;
                    dataGridView1[7, rCnt + 1].Value = obji1[rCnt].Desc2__IT_Desc2;
                    dataGridView1[21, rCnt + 1].Value = obji1[rCnt].Desc3__IT_Desc3;
                    dataGridView1[23, rCnt + 1].Value = obji1[rCnt].Desc4__IT_Desc4;
                    dataGridView1[31, rCnt + 1].Value = obji1[rCnt].RateType__IT_RateType.ToString();
                    dataGridView1[33, rCnt + 1].Value = Convert.ToDouble(obji1[rCnt].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, rCnt + 1].Value = Convert.ToDouble(obji1[rCnt].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, rCnt + 1].Value = Convert.ToDouble(obji1[rCnt].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[26, rCnt + 1].Value = Convert.ToDouble(obji1[rCnt].Cut__IT_Cut.ToString());
                    // Stock quantity goes in column 32 as text, and metres in column 29 as a
                    // number.
                    dataGridView1[32, rCnt + 1].Value = obji1[rCnt].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, rCnt + 1].Value = obji1[rCnt].Rate__IT_Rate.ToString();
                    dataGridView1[35, rCnt + 1].Value = obji1[rCnt].SubTotal__IT_SubTotal.ToString();
                    
                }

                // The grid totals are recalculated once, after all lines are written, and not per
                // row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                // References are loaded only when a customer is selected; with SelId of 0 or less,
                // DataGridView2 is left as it was.
                int CustId = alstCustomer.SelId;

                if (CustId > 0)
                {
                    List<ABM6_reference.referenceM> ObjrefernceLST = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads this customer's pending references for the return with this id,
                    // including amounts already settled against it, so an edit shows its earlier
                    // allocations.
                    ObjrefernceLST = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "I", Id, "", "SR");


                    int Count = ObjrefernceLST.Count;

                    // DataGridView2 is reset before the pending rows go in; row 1, column 11 then
                    // holds the return total from txtTotal, or 0 when txtTotal is empty.
                    Set_DataGridView();
                    // double.Parse throws on non-numeric text in txtTotal, and the catch ends the
                    // load there.
                    if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else DataGridView2[11, 1].Value = 0;
                    for (int i1 = 0; i1 < Count; i1++)
                    {
                        // Each reference is inserted just above the current last row, so the
                        // references keep their list order and the final row stays last. With 4
                        // rows, the first goes to index 3.
                        int Index = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(Index, 1);
                        DataGridView2[0, Index].Value = "I";


                        // Column 1 becomes a checkbox cell, unticked until an existing allocation
                        // is found below.
                        DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[Index].Cells[1] = checkBoxCell as DataGridViewCell;
                        DataGridView2[1, Index].Value = false;
                        DataGridView2[2, Index].Value = ObjrefernceLST[i1].Id__R_Id;
                        DataGridView2[3, Index].Value = ObjrefernceLST[i1].Type__R_Type;
                        DataGridView2[4, Index].Value = ObjrefernceLST[i1].No__R_No;
                        DataGridView2[5, Index].Value = "";
                        DataGridView2[6, Index].Value = ObjrefernceLST[i1].Date__R_Date.ToShortDateString();
                        DataGridView2[7, Index].Value = "";
                        // Columns 8, 9 and 10 get the reference's full amount, the amount already
                        // received and the amount still pending; Set_TransactionData later reads
                        // columns 8 and 9 to decide whether it is cleared.
                        DataGridView2[8, Index].Value = ObjrefernceLST[i1].Amount__R_Amt;
                        DataGridView2[9, Index].Value = ObjrefernceLST[i1].TotalAmountRcvd;
                        DataGridView2[10, Index].Value = ObjrefernceLST[i1].AmountPending;
                        DataGridView2.Rows[Index].DefaultCellStyle.BackColor = Color.Pink;

                        // A reference with saved detail lines is ticked, and column 11 gets the
                        // amount of its last detail line. A reference without them stays unticked
                        // with column 11 empty, so Set_TransactionData skips it.
                        for (int cc = 0; cc < ObjrefernceLST[i1].ItemDetail.Count; cc++)
                        {
                            DataGridView2[11, Index].Value = ObjrefernceLST[i1].ItemDetail[cc].Amt__R_Amt;
                            DataGridView2[1, Index].Value = true;
                        }
                    }


                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region "KeyPressValidation"
        /// <summary>
        /// KeyPress Validation for integer value only
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // Accepts digits (48 to 57) and backspace (8) at any time, and the dot (46) only while
            // the text has no dot yet. Example: with "12" a dot is accepted, giving "12."; with
            // "12.5" a second dot is rejected. Pasted text does not go through this check.
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region "Fill PrintPreview CheckBox"
        /// <summary>
        /// Fill PrintPreview checkbox
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The preview setting defaults to "T", so without an entry the checkbox starts
                // ticked; the design setting is read from the sales invoice section and defaults
                // to empty, which hides the design fields.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                string Design = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (Design == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // A value other than "T" or "F" leaves the checkbox in its designer state.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true ;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked =false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
