/*
 * Fills a purchase invoice object from a WinForms entry screen so it can be saved. Set_DataObject
 * runs in three steps. First it copies the header controls (supplier, invoice number, dates,
 * agent, haste, terms) into ObjInvoice. Then it calls SetChargesAndTotal and derives the reference
 * amount and the cleared flag from the totals. Finally it rebuilds the item list from the grid
 * rows marked "I". ObjInvoice is one long-lived instance on the form, and the two log strings are
 * shared fields that the method appends to as it goes.
 */
namespace ABM_6.Forms.GPurchase
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ObbeNix;
    using Weldano;

    public partial class frmGPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Account helper created with the form; Set_DataObject reads account details through
        /// Program.ObjAccountDL rather than through this field.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single purchase invoice that Set_DataObject fills. It lives as long as the form, so
        /// each call overwrites the fields it assigns. A field skipped in a call, such as agent
        /// commission when its box is empty, keeps whatever an earlier call or load put there.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Built from Program.MyCmp2 and Program.oGlobal when the form is constructed, before
        /// InitializeComponent runs in the constructor body.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        /// <summary>
        /// Holds the text of the most recent error built in Set_DataObject's catch block; the same
        /// text is shown to the user and written to the exception log.
        /// </summary>
        string LogMessage;

        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Copied from the global setting when the form is created; as a double it is a value copy,
        /// so a later change to Program.oGlobal.TcsPer is not seen by an open form.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;

        public int IntRow;
        public long GvId;
        /// <summary>
        /// Of these public flags, Set_DataObject reads only SaveFlag, which decides whether the
        /// entry date is stamped.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// "New" makes Set_DataObject set EntryDate to the current time. Any other value leaves
        /// EntryDate as it already is on ObjInvoice, so an edited invoice keeps its first entry
        /// time while ModifiedDate is refreshed on every call.
        /// </summary>
        public string SaveFlag = "New";
        public int GrpId;
        public int DesginId;

        bool blnGridChanged = false;

        /// <summary>
        /// Stored unchanged into ObjInvoice's challan id field by Set_DataObject; empty unless a
        /// caller sets it.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        /// <summary>
        /// Appended to with += in Set_DataObject and never cleared there, so a second call on the
        /// same form logs the earlier call's text again ahead of the new values.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item step of Set_DataObject, then grown by one marker per item
        /// row and written to the log after each row.
        /// </summary>
        public string TransactionLogString = "";

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Item grid read by fixed column index in Set_DataObject: column 10 marks the row kind, 0
        /// is the serial number, 1 the line id, 4 the item id, 34 the rate, 35 Total1, 45 the
        /// taxable amount, 46 to 51 the CGST, SGST and IGST percent and amount pairs, and 55 the
        /// subtotal. Inserting or reordering designer columns shifts every one of these mappings.
        /// </summary>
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
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtRcvdAmt;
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
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtSrNo;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtGodown;
        private System.Windows.Forms.TextBox txtMrp;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtIPacking;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtRateNetAmt;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        /// <summary>
        /// Supplier picker. Set_DataObject treats an empty SelText as no selection, uses SelId as
        /// the account id for the detail lookup, and reads SelectedItem.AccDetails when an item is
        /// selected.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbSales;
        private ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Haste picker. SelId is converted to Int32 through its string form, and SelText is stored
        /// as the haste name.
        /// </summary>
        private ObbeNixGrid alstHaste;
        /// <summary>
        /// Agent picker. Its SelId is stored as the invoice's agent id and logged.
        /// </summary>
        private ObbeNixGrid alstAgent;
        private System.Windows.Forms.TextBox txtOffer;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtGRate;
        private System.Windows.Forms.TextBox txtWRate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdTotal;
        private System.Windows.Forms.RadioButton rdGSTRate;
        private System.Windows.Forms.RadioButton rdRate;
        private System.Windows.Forms.RadioButton rdNetAmt;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtBarCode1;
        private System.Windows.Forms.Label label52;
        /// <summary>
        /// Its displayed text, not a selected value, is saved into the invoice's Remarks3 field.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtGstRate;
        /// <summary>
        /// Checked is saved as "T" and unchecked as "F" in the invoice's reverse charge field.
        /// </summary>
        private System.Windows.Forms.CheckBox chkReverseCharge;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtCessAmt;
        private System.Windows.Forms.TextBox txtCessPer;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label lblCustomerTurnover;
        private System.Windows.Forms.TextBox txtCartoon;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtCessType;

        /// <summary>
        /// The field initializers above, including the PurchaseDL construction and the TcsPer copy,
        /// run before this body. The control fields stay null until InitializeComponent creates
        /// them.
        /// </summary>
        public frmGPurchaseBELLEVIONew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the screen into ObjInvoice in three steps: header fields, then
        /// SetChargesAndTotal, then item rows. A missing supplier returns early with a warning,
        /// before ObjInvoice is changed. A parse or null failure anywhere jumps to the catch block,
        /// which reports and logs the error, and leaves ObjInvoice holding whatever had been
        /// assigned up to that point. The method returns nothing in either case.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // The entry marker names the form and, through reflection, the current method, so
                // the log reads "<form> ~ Set_DataObject() ~ Start.".
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                #region Master
                // This check comes before any assignment, so cancelling here leaves ObjInvoice
                // exactly as it was before the call.
                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // SelectedValue.ToString() throws when no tax type is selected, and Int32.Parse
                // throws on non-numeric values; both end in the catch block.
                ObjInvoice.TaxTypeId__IM_TaxTypeId =Int32.Parse(cmbtaxtype.SelectedValue.ToString()); 
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                // The rate list combo holds Weldano.AmisysItem entries. A null selection fails on
                // .Value, and an item of another type fails the cast.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse needs a plain integer; an empty or non-numeric invoice number throws
                // FormatException and stops the method in the catch block.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                // The purchase invoice number box is saved as the customer reference number.
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                // Only the exact text "Rate" gives 'R'. Anything else, including empty text, falls
                // to 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag ='R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                // Only the exact text "Cash Purchase" marks the invoice as Cash; every other
                // choice, including empty text, is saved as Credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Address and GST number from the picker's selected item; the account lookup just
                // below assigns both fields again.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account ObjAccoun = new ABM6_Account.Account();

                // Looks up the account by the picker's SelId, converted to long. The address and
                // GST number stored on the invoice come from this lookup, whatever the selected
                // item supplied.
                ObjAccoun = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccoun.AccDetails.PrintingAddress__AD_PrintingAddress;

                ObjInvoice.GSTNo__IM_GSTNo = ObjAccoun.AccDetails.CGSTNo__AD_CGSTNo;

                // The "New" check keeps the original entry time when an existing invoice is being
                // saved again, while ModifiedDate below is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                // SelId goes through ToString and Convert.ToInt32, so any numeric id within Int32
                // range is accepted.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                // This keeps only the date, as for the bill date.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                // Same rule as commission: an empty box keeps the previous payment days, and a
                // non-integer entry throws into the catch block.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                // Copies ReceivedAmount as it stands now, before SetChargesAndTotal runs. A change
                // that call makes to ReceivedAmount is not carried into NetAmt here.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                // The whole header trail goes out as one log entry after all header fields are set
                // and before totals are computed.
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion

                // The totals step sits between the header and the derived fields below, which read
                // GTaxable, BillAmt and ReceivedAmount only after this call. Moving those lines
                // above it would read the invoice's earlier values.
                SetChargesAndTotal();

                // The reference amount is the taxable total read after SetChargesAndTotal.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // Strictly greater means not cleared. For example, a bill of 1000 with 400
                // received gives "F", and 1000 received against 1000 gives "T", because equal
                // counts as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                #region Transaction
                // Empties the item list before rebuilding it from the grid, so calling the method
                // again does not add duplicate lines. Walking the index down from Count-1 keeps
                // each index valid while items are removed.
                int IntItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (IntItemCount > 0)
                {
                    for (int L = IntItemCount - 1; L >= 0; L--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[L]);
                }
                // Restarts the item log trail for this call, unlike MasterLogString, which keeps
                // growing.
                TransactionLogString = "frmGPurchaseBELLEVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                int i = 0;
                // Every grid row is visited, but only rows whose column 10 reads "I" become items.
                // A null in column 10 throws at ToString and ends in the catch block.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Rows are rebuilt in grid order, so the saved line order follows the screen.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // A new transaction for each row, so any column skipped below keeps
                        // whatever a fresh PurchaseTransaction starts with rather than a value
                        // from the previous row.
                        ABM6_Invoice.Defination.PurchaseTransaction objitem = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Serial number, line id and item id have no empty check. An empty or null
                        // cell throws, and the item list then keeps only the rows added before the
                        // failing one, since it was cleared first.
                        objitem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objitem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objitem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        // Optional text columns such as this one, 7, 8, 23 and 24 are stored as
                        // empty strings when the cell is null or blank, so the saved fields are
                        // never null.
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString().Trim() != "")
                        {
                            objitem.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Desc1__IT_Desc1 = "";
                        }
                        // Column 16, like the rate type in column 31 and Total1 in column 35, is
                        // read without a null check; a null cell ends the method in the catch
                        // block.
                        objitem.Desc4__IT_Desc4 = dataGridView1[16, i].Value.ToString();
                        // Numeric columns are parsed only when present. A blank cell leaves the
                        // property at its starting value instead of forcing zero.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            objitem.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            objitem.Remark2__IT_Remark2 = dataGridView1[7, i].Value.ToString().Trim();
                        }
                        else
                        {
                            objitem.Remark2__IT_Remark2 = "";
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            objitem.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Desc2__IT_Desc2 = "";
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString().Trim() != "")
                        {
                            objitem.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Remark3__IT_Remark3 = "";
                        }
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString().Trim() != "")
                        {
                            objitem.Color__IT_Color = dataGridView1[23, i].Value.ToString();
                        }
                        else
                        {
                            objitem.Color__IT_Color = "";
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objitem.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            objitem.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString().Trim());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            objitem.PTS__IT_PTS = Convert.ToDouble(dataGridView1[14, i].Value.ToString().Trim());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            objitem.CessCalculateOn__IT_CessCalculateOn = dataGridView1[15, i].Value.ToString().Trim();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objitem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objitem.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objitem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        objitem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objitem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objitem.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objitem.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objitem.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objitem.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objitem.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objitem.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objitem.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objitem.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objitem.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objitem.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objitem.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // IGST takes precedence over the split taxes. For example, IGST 18 gives a
                        // GST rate of 18, while IGST 0 with CGST 9 and SGST 9 gives 9 + 9 = 18.
                        if (objitem.IGSTPer__IT_IGSTPer > 0)
                        {
                            objitem.GSTPer__IT_GSTPer = objitem.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objitem.GSTPer__IT_GSTPer = objitem.SGSTPer__IT_SGSTPer + objitem.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[53, i].Value != null && dataGridView1[53, i].Value.ToString() != "")
                        {
                            objitem.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i].Value.ToString());
                        }
                        if (dataGridView1[54, i].Value != null && dataGridView1[54, i].Value.ToString() != "")
                        {
                            objitem.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i].Value.ToString());
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objitem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // Items are appended only after every column is read, so a row that fails
                        // partway through is never added.
                        ObjInvoice.InvoiceItemDetail.Add(objitem);

                        // TransactionLogString is not reset inside the loop, so each write repeats
                        // the markers of all earlier item rows in this call.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion
                // The closing marker is written only when every step above succeeded; an early
                // return or an exception skips it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the exception log entry
                // is written only after the message is closed.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
