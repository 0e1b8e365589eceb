/*
 * Drives a sales-return entry form that records one return against a customer and supplier pair
 * and spreads its amount over that pair's pending invoices. Choosing parties in the lookups fills
 * in agent, transport, cities and commission, and rebuilds the allocation grid from pending
 * references. The amount typed in txtRate flows through txtTotal into the grid's on-account rows.
 * Ticking invoice rows allocates against that amount, and the grid helper keeps the allocated
 * total in txtRecAmt. On save, Set_DataObject builds ObjInvoice with one item line and
 * Set_TransactionData turns each allocated row into a reference record; both are saved together,
 * while blnGridChanged decides whether grid writes recalculate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using ClassLibrary1;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew1 : Form
    {
        #region variable decleration

        /// <summary>
        /// MasterString collects a readable trace of the header and item values for the log.
        /// Set_DataObject restarts it on each build.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";
        /// <summary>
        /// Each catch block builds LogMessage from the form name, method name, exception message
        /// and source. The message is shown and written to the exception log. Exceptions are not
        /// rethrown.
        /// </summary>
        string LogMessage;
        public int ItemTranId;
        public int Introw;
        /// <summary>
        /// ItemId is reused to hold the current invoice's IM_Id. btnSave_Click sets it from
        /// ObjInvoice before the duplicate check, so an edited record is not counted as its own
        /// duplicate. For a new record it is 0.
        /// </summary>
        public long GvId; public long ItemId; public long GroupId;
        public int Cid;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;
        /// <summary>
        /// CustCity and SuppCity keep the city of the last main customer and main supplier read
        /// from the account master. The selection handlers copy them back into txtCity and txtfrom
        /// even when the new selection has no id, so the previous city stays.
        /// </summary>
        string CustCity = "";
        string SuppCity = "";
        /// <summary>
        /// ObjInvoice is the header object that gets saved. Set_DataObject replaces it only when
        /// SaveFlag is "New". Fill_ControlsWithData replaces it with the record read for editing,
        /// so that record's IM_Id reaches the update.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// SaveFlag picks the save path: "New" inserts and "Edit" updates by IM_Id. "View" disables
        /// Save on activation. Any other value passes the checks and builds the data, but reaches
        /// neither save branch.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// While blnGridChanged is false, cell writes do not trigger recalculation in
        /// DataGridView2_CellValueChanged. This lets code reset many cells and recalculate once
        /// afterwards. Set_DataGridView turns it on.
        /// </summary>
        bool blnGridChanged = false;
        public bool CustIndexChange = true;
        /// <summary>
        /// Set_DataObject declares its own local InvoiceTransaction with this name, so this field
        /// is not the item line that gets added to the invoice.
        /// </summary>
        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
        /// <summary>
        /// This list holds the allocation records passed to the save. Set_TransactionData clears
        /// and rebuilds it from the grid on every save attempt. Fillgv and
        /// alstSupplier1_SelIndexChanged use local lists with the same name and leave it untouched.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        #endregion
        #region Constructor

        public frmSalesRetunAgencyNew1()
        {
            InitializeComponent();
        }
        #endregion
        #region frmSalesRetunAgencyNew1_Load

        /// <summary>
        /// Load only themes the form and applies the user's rights. Field defaults, the next number
        /// and the list contents are set in the Activated handler instead.
        /// </summary>
        private void frmSalesRetunAgencyNew1_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and end markers go to the form log. On failure the message is shown and
                // logged and the handler simply ends; every handler in the form follows this
                // pattern.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region frmZSales_Activated

        /// <summary>
        /// Runs on every activation, not only the first. So each return to this window clears all
        /// entries, fetches the next "SR" number and refills the transport and station lists. In
        /// View mode Save is disabled before the clear.
        /// </summary>
        private void frmSalesRetunAgencyNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                // Clear must run before the number is written. It empties txtInvNo, and writing
                // the next number afterwards fires txtInvNo_TextChanged, which rebuilds
                // txtInvoiceNo with the "SR" suffix.
                Clear();
                int t = 0;
                t = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = t.ToString();
                CancelButton = btnCancel;
                Fill_ComboTransport();
                // Keeps the simple-style transport combo at one line. cmbTransport_TextChanged
                // enlarges it to 100 while it holds text.
                cmbTransport.Height = 21;
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                // Setting the text of this drop-down list selects "Out Station". That fires
                // cmbStation_SelectedIndexChanged, which enables the transport and L.R. controls.
                // btnSave_Click requires transport and L.R. No. only for this value.
                cmbStation.Text = cmbStation.Items[0].ToString();
                alstCustParty.Focus();
                // txtTotal is disabled in the designer. Enabling it here makes the total editable,
                // and each edit is pushed into the grid's on-account rows through
                // txtTotal_TextChanged.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                string s = "";
                // The PrintPreview key in the InvoiceAgencyNew section of the company INI sets the
                // initial preview state. A missing key defaults to "T"; any value other than
                // exactly "T" leaves preview off.
                s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                if (s == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                txtprifix.Text = "SR";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Set_TransactionData

        /// <summary>
        /// Rebuilds ObjreferenceMLst from the grid, with one reference master per invoice row whose
        /// column 11 allocation is above zero. Rows 0 to 2 are the hidden and on-account rows and
        /// the last row is the total, so only indexes 3 to Rows-2 are read. Columns follow the
        /// party handlers' fill: 2 reference id, 3 type, 4 number, 8 bill amount, 9 received, 11
        /// this allocation.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int Rows = DataGridView2.Rows.Count;
                for (int i = 3; i < Rows - 1; i++)
                {

                    // Only rows tagged "I" in column 0 are invoice rows; the fixed rows carry 0
                    // there. Column 0 is read without a null check, so every row in this range
                    // must carry a tag.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double Recval = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "") { Recval = System.Convert.ToDouble(DataGridView2[11, i].Value.ToString()); }
                        // Rows with an empty, zero or negative allocation are skipped, so unticked
                        // invoices create no reference records.
                        if (Recval > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers allocations by grid position, so the first invoice row
                            // (index 3) gets 1. Skipped rows leave gaps: if only rows 3 and 5 are
                            // allocated, they get 1 and 3.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // The reference date is the invoice date, not the entry date. Its time
                            // of day is dropped by the dd/MM/yyyy round trip.
                            ObjreferenceM.Date__R_Date = System.DateTime.Parse(dtpInvoiceDate.Value.ToString("dd/MM/yyyy"));
                            // AccId is the customer sub-account and Acc2Id the supplier
                            // sub-account. These are the same pair whose pending references filled
                            // the grid.
                            ObjreferenceM.AccId__R_AccId = alstCustomer1.SelId;
                            ObjreferenceM.Acc2Id__R_Acc2Id = alstSupplier1.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            { ObjreferenceM.Amount__R_Amt = System.Convert.ToDouble(DataGridView2[11, i].Value.ToString()); }
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double Amt = 0;
                            // Amt is what the invoice will have received after this allocation:
                            // column 9 plus column 11. It stays 0 when column 9 is empty.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "") { if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "") { Amt = System.Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + System.Convert.ToDouble(DataGridView2[11, i].Value.ToString()); } }
                            // The reference is marked cleared ("T") only when the bill amount in
                            // column 8 equals that sum exactly. Example: bill 1000, received 600
                            // and allocation 400 give 1000, so "T". An allocation of 300 gives
                            // 900, so "F". The comparison is exact double equality.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null) { if (System.Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == Amt) { ObjreferenceM.Clear__R_Clear = "T"; } else { ObjreferenceM.Clear__R_Clear = "F"; } }
                            else ObjreferenceM.Clear__R_Clear = "F";
                            // The master is passed by ref so Set_reference_transactionData can
                            // append its detail lines before it joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }

                }



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Set_reference_transactionData

        /// <summary>
        /// Appends detail lines to a reference master for row i. It adds one referenceT for each
        /// amount column 11 to 18 that is non-empty and not the text "0", numbered 1 to 8 as column
        /// minus 10. Each line posts to the global cash account with sign "D". Column 11 is the
        /// allocation itself, so every allocated row gets at least serial 1. A cell holding "0.00"
        /// passes the text check and still produces a line.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            {
                try
                {
                    for (int cl = 11; cl <= 18; cl++)
                    {
                        if (DataGridView2[cl, i].Value != null && DataGridView2[cl, i].Value.ToString() != "0" && DataGridView2[cl, i].Value.ToString() != "0" && DataGridView2[cl, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "SR";
                            ObjreferenceT.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceT.SrNo__R_SrNo = cl - 10;
                            ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferenceT.Flag__R_Flag = "SR";
                            if (DataGridView2[cl, i].Value != null) { ObjreferenceT.Amt__R_Amt = System.Convert.ToDouble(DataGridView2[cl, i].Value.ToString()); }
                            else { ObjreferenceT.Amt__R_Amt = 0; }
                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        }

        #endregion
        #region Set_DataObject

        /// <summary>
        /// Copies the controls into ObjInvoice, builds its single item line, then rebuilds the
        /// allocation list. btnSave_Click calls it after the field checks and before the amount
        /// checks, which read values set here. For "New" a fresh Invoice is created so nothing from
        /// an earlier save carries over; for "Edit" the loaded object keeps its id. A parse failure
        /// jumps to the catch and leaves the object partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (this.SaveFlag == "New")
                {
                    ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                // MasterString restarts here and keeps growing through the item fields below. So
                // the second log write repeats the header values along with the item values.
                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString += "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";

                ObjInvoice.Suffix__IM_Suffix = txtprifix.Text.ToString();
                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString += "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                // The prefix is fixed at "SR", while the editable txtprifix text is stored as the
                // suffix. Fill_ControlsWithData assigns prefix then suffix to txtprifix, so the
                // suffix is what the box ends with.
                ObjInvoice.Prefix__IM_Prefix = "SR";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString += "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString += "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";

                // txtInvNo accepts only digits and at most 5 characters, so the parse fits an int.
                // An empty box throws and ends in the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString += "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString += "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";
                if (this.SaveFlag == "New")
                {

                    // For new records the entry date starts as the current time. It is replaced a
                    // few lines below by the entry-date picker value.
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                // Formatting to dd/MM/yyyy and parsing back keeps only the date part.
                // DateTime.Parse reads the text with the current culture, so day-first parsing
                // depends on that culture.
                ObjInvoice.Date__IM_Date = System.DateTime.Parse(dtpInvoiceDate.Value.ToString("dd/MM/yyyy"));
                MasterString += "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString += "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Parse(dtpEntryDate.Value.ToString("dd/MM/yyyy"));
                MasterString += "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString += "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = System.DateTime.Parse(dtpOrderDate.Value.ToString("dd/MM/yyyy"));
                MasterString += "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString += "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                ObjInvoice.ChallanDate__IM_ChallanDate = System.DateTime.Parse(dtpEntryDate.Value.ToString("dd/MM/yyyy"));
                MasterString += "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString += "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = System.DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterString += "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString += "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString += "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";
                ObjInvoice.BaleNo__IM_BaleNo = txtBale.Text;
                MasterString += "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(txtRate.Text.ToString());
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = ObjInvoice.BillAmt__IM_BillAmt;

                // The quantity text is stored in the freight field and also used as the item's
                // piece count below. Fill_ControlsWithData restores txtQty from the freight field.
                ObjInvoice.Freight__IM_Freight = txtQty.Text.ToString();
                // Commission is set only when entered. Otherwise ObjInvoice keeps its existing
                // value: the loaded one when editing, the new object's default for a new record.
                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = System.Convert.ToDouble(txtCommPer.Text.ToString());
                }
                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                // The station choice, "Out Station" or "Local", is stored in the second remarks
                // field and put back into cmbStation on edit.
                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();

                // An empty bale count saves as 0, and non-numeric text throws. txtNoOfBales is
                // hidden, so it holds whatever the last load or clear left there.
                if (txtNoOfBales.Text == "")
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                else
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                MasterString += "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                // Removes existing item lines from the end of the list, so an edited invoice is
                // saved with exactly the one line built below.
                int ItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ItemCount > 0)
                {
                    for (int i = ItemCount - 1; i >= 0; i += -1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                ObjInvTran.SrNo__IT_SrNo = 1;
                MasterString += "IT_SrNo: " + ObjInvTran.SrNo__IT_SrNo + " , ";

                ObjInvTran.Id__IT_Id = 0;
                MasterString += "IT_Id: " + ObjInvTran.Id__IT_Id + " , ";
                // The item comes from the global default purchase item. When that converts to 0,
                // the fixed item id below is used instead.
                ObjInvTran.ItemId__IT_ItemId = System.Convert.ToInt32(Program.oGlobal.DefaultPurchaseItem);
                if (ObjInvTran.ItemId__IT_ItemId == 0)
                {
                    ObjInvTran.ItemId__IT_ItemId = 20100001;
                }
                MasterString += "IT_ItemId: " + ObjInvTran.ItemId__IT_ItemId + " , ";

                // With an empty quantity the piece count is not set here. The stock and invoice
                // quantities then copy whatever the new object holds.
                if (txtQty.Text != "")
                    ObjInvTran.Pcs__IT_Pcs = double.Parse(txtQty.Text.ToString());
                ObjInvTran.StockQty__IT_StockQty = ObjInvTran.Pcs__IT_Pcs;
                MasterString += "IT_StockQty: " + ObjInvTran.StockQty__IT_StockQty + " , ";

                ObjInvTran.InvQty__IT_InvQty = ObjInvTran.Pcs__IT_Pcs;
                MasterString += "IT_InvQty: " + ObjInvTran.InvQty__IT_InvQty + " , ";

                ObjInvTran.SubTotal__IT_SubTotal = double.Parse(txtRate.Text.ToString());
                MasterString += "IT_SubTotal: " + ObjInvTran.SubTotal__IT_SubTotal + " , ";

                // The unit rate is the total divided by the pieces. Example: txtRate 1000 and
                // txtQty 4 give a rate of 250. Zero or negative pieces give a rate of 0 instead of
                // dividing.
                if (ObjInvTran.Pcs__IT_Pcs > 0)
                    ObjInvTran.Rate__IT_Rate = ObjInvTran.SubTotal__IT_SubTotal / ObjInvTran.Pcs__IT_Pcs;
                else
                    ObjInvTran.Rate__IT_Rate = 0;

                ObjInvTran.Desc4__IT_Desc4 = txtBale.Text.ToString();
                MasterString += "IT_Rate: " + ObjInvTran.Rate__IT_Rate + " , ";



                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                // The item line is added before Set_TransactionData rebuilds the allocation list,
                // so both parts are ready when btnSave_Click sends them together.
                ObjInvoice.InvoiceItemDetail.Add(ObjInvTran);
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Show form Events

        //New
        private void alstCustomer_ShowList()
        {
            // Prepares the main-customer lookup before it opens. It places the list relative to
            // gbWork and sizes it. It filters to main parties (flag "Y", parent id 0) in the
            // customer group.
            try
            {
                alstCustParty.X_Axis = this.gbWork.Location.X + 150;
                alstCustParty.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;

                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sub-customer lookup. Flag "S" with MainPartyId set to the chosen main customer limits
        /// the list to accounts under it. With no main customer chosen, that id is 0.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = this.gbWork.Location.X + 150;
                alstCustomer1.Y_Axis = this.gbWork.Location.Y + 120;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                alstCustomer1.MainPartyId = alstCustParty.SelId;

                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //New
        private void alstSupplier_ShowList()
        {
            // Main-supplier lookup, the supplier-group counterpart of alstCustomer_ShowList. It is
            // wired to alstSupplierParty.
            try
            {
                alstSupplierParty.X_Axis = this.gbWork.Location.X + 150;
                alstSupplierParty.Y_Axis = this.gbWork.Location.Y + 145;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sub-supplier lookup, filtered to accounts under the selected main supplier in the same
        /// way as alstCustomer1_ShowList.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = this.gbWork.Location.X + 150;
                alstSupplier1.Y_Axis = this.gbWork.Location.Y + 170;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the hidden transport lookup from keyword group 12 each time it opens, pairing each
        /// keyword value with its id. Its position is fixed on the form, not relative to gbWork.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItms = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    myItms.Add(new Weldano.AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].Id__Z_Id));
                }
                alstTrasport.Items = myItms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads agent accounts from the agent group each time the list opens, so agents added
        /// elsewhere appear without reopening the form.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 150;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 80;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Click Events

        /// <summary>
        /// Closes the form. The Activated handler makes this the CancelButton, so Esc closes the
        /// form too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear

        /// <summary>
        /// Resets the form for a new entry. The generic control clearer runs first; then grid rows
        /// and lookups are cleared and text boxes reset one by one. Emptying txtInvNo and resetting
        /// txtprifix to "SR" each fire the number rebuild, so txtInvoiceNo shows number 0 until a
        /// real number is written. Callers write the next number right after this.
        /// </summary>
        public void Clear()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // Only rows are removed here; the columns stay until Set_DataGridView rebuilds
                // them.
                DataGridView2.Rows.Clear();
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                txtprifix.Text = "SR";

                txtTransport.Text = "";
                txtfrom.Text = "";
                txtDeliveryAt.Text = "";
                txtCommPer.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtInvNo_TextChanged

        /// <summary>
        /// Rebuilds the displayed invoice number whenever the entry number or the prefix box
        /// changes. The data layer formats the number, and the prefix text is appended after " - ".
        /// Example: number 12 with "SR" shows the formatted 12 followed by " - SR". An empty box
        /// formats 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int d = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    d = System.Convert.ToInt32(txtInvNo.Text);
                }
                string Inv = Program.ObjInvoiceDL.GetInvoiceNumber(d);
                if (txtprifix.Text != "")
                {
                    Inv = Inv + " - " + txtprifix.Text;

                }
                txtInvoiceNo.Text = Inv;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation

        /// <summary>
        /// Accepts only digits, backspace (character 8) and one decimal point; once the text
        /// contains '.', another is rejected. Example: with "12.5" in the box, '.' is blocked and
        /// '0' is accepted. The test looks at the whole text, so a point inside a selection about
        /// to be replaced still counts.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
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
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnSave_Click

        /// <summary>
        /// Validates and saves the return, then resets the form for the next entry. Checks stop at
        /// the first failure with focus on the offending control. They cover licence dates, lookups
        /// and agent, the invoice reference, a duplicate entry number, and transport for
        /// out-station returns. Only then does Set_DataObject build the data, which the allocation
        /// and zero-amount checks read.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                long id = 0;
                string LicenceError = "";
                // Each of the four dates must pass the licence date check, which returns its
                // message through LicenceError. The variable is reset before each call so an
                // earlier message is not shown again.
                if (!LorraTor.MyString.Validate_Date_License(this.dtpEntryDate.Value, ref LicenceError))
                {
                    MessageBox.Show(LicenceError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                LicenceError = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpInvoiceDate.Value, ref LicenceError))
                {
                    MessageBox.Show(LicenceError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }
                LicenceError = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpOrderDate.Value, ref LicenceError))
                {
                    MessageBox.Show(LicenceError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                LicenceError = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref LicenceError))
                {
                    MessageBox.Show(LicenceError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> InvoiceMLst = new List<ABM6_Invoice.Defination.Invoice>();

                if (alstCustParty.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstCustomer1.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Customer1", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Supplier", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstSupplier1.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Supplier1", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Agent", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }

                // txtCustRefNo is the box labelled "Invoice No:", and it is mandatory.
                if (txtCustRefNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Invoice No.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }
                long CustId = 0, SuppId = 0;
                CustId = alstCustomer1.SelId;
                SuppId = alstSupplier1.SelId;

                string InvNo = txtCustRefNo.Text.ToString();
                // ItemId holds the current IM_Id, so the duplicate check ignores this record when
                // editing. For a new invoice it is 0.
                ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int InvN = int.Parse(txtInvNo.Text.ToString());
                // A duplicate is the same prefix text and entry number on another record. The save
                // then stops with focus on the prefix box.
                bool Dup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (Dup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;

                }
                // Transport and L.R. No. are required only for "Out Station". For "Local",
                // cmbStation_SelectedIndexChanged disables and empties those boxes.
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Transport", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                    if (txtLrNo.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter L.R. No.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }




                // After the data is built, the save is refused unless at least one invoice row
                // carries an allocation and txtRecAmt is at least the return total. Example: total
                // 1000 with 800 allocated is refused; 1000 allocated passes. Both boxes are
                // converted without an empty check, so an empty txtRecAmt ends in the catch.
                Set_DataObject();

                //Validation
                if (ObjreferenceMLst.Count < 1 || System.Convert.ToDouble(txtRecAmt.Text.ToString()) < System.Convert.ToDouble(txtTotal.Text.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show("You Can not saved This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // The bill amount comes from txtRate, so a zero or negative amount is rejected
                // even when allocations exist.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("Can Not Save Zero Amount Bill");
                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A return of 9 from the data layer means the bill number already exists. Any
                    // other positive value is the saved id, and 0 or less means not saved.
                    id = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    if (id == 9)
                    {
                        string Msg2 = "Bill No " + InvN.ToString() + "   Already Exists " + System.Environment.NewLine;
                        Msg2 = Msg2 + " Do you want to incerement bill no from " + InvN.ToString() + " to " + (InvN + 1).ToString() + " ???";


                        switch (MessageBox.Show(Msg2, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus(); return;

                            case DialogResult.Yes:
                                // Accepting retries with the next entry number: txtInvNo is set
                                // and this handler is called again. That repeats every check and
                                // rebuilds the data, and each further clash asks again. Example:
                                // 15 clashes and Yes moves to 16.
                                txtInvNo.Text = (InvN + 1).ToString();
                                btnSave_Click(sender,  e); return;
                        }
                    }
                    if (id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Updates are matched by IM_Id, which Fill_ControlsWithData loaded into
                    // ObjInvoice.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    if (id == 9)
                    {
                        string Msg = "Bill No " + InvN.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus(); return;
                    }
                    if (id > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful update closes the form, but the reset and print prompt
                        // below still run within this call.
                        this.Close();
                    }
                    else if (id == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                // Every save attempt that gets here, including one reported as not saved, turns
                // recalculation off, clears the form and loads the next "SR" number.
                blnGridChanged = false;
                Clear();
                int iv = 0;
                iv = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = iv.ToString();
                string Ch = "T";
                // The print prompt appears unless PrintFlag in the INI section is "F", which is
                // also the default when the key is missing. The flag's value is passed on to the
                // print routine.
                Ch = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");
                if (Ch != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // id is the value the save returned, so the invoice printed is the one
                            // just saved or updated.
                            Direct_Print_AfterSave(id, Ch);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                alstCustParty.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Direct_Print_AfterSave

        /// <summary>
        /// Stages report data and then prints or previews it. The report table is cleared, rows for
        /// invoice Id are copied in, and "InvoiceD.Rpt" is run with the machine id as first
        /// parameter. With preview unchecked it goes straight to the printer; otherwise a viewer
        /// window opens. The report reads what these calls staged, so the delete and insert must
        /// finish before the report runs.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int s = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char PerF = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, PerF);

                string ReportName = "";
                ReportName = "InvoiceD.Rpt";
                rptViewerCustomer ObjrptViewerCustomer = new rptViewerCustomer();
                ObjrptViewerCustomer.ReportName = ReportName.ToString();
                ObjrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ObjrptViewerCustomer.ParameterFieldCount = 3;

                // Only the first of the ten parameter slots is filled, although the viewer is told
                // to expect three parameters.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    ObjrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjrptViewerCustomer.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Validate_Entry

        /// <summary>
        /// Repeats the duplicate-number check from btnSave_Click. It returns false, with a warning,
        /// when the prefix and entry number already belong to another record, and also when any
        /// step throws. ItemId must already hold the current record's id.
        /// </summary>
        bool Validate_Entry()
        {
            try
            {
                long CustId = 0, SuppId = 0;
                CustId = alstCustomer1.SelId;
                SuppId = alstSupplier1.SelId;
                string InvNo = txtCustRefNo.Text.ToString();
                bool valid = true;

                bool Dup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (Dup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    valid = false;
                }

                return valid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        #region Fillgv

        /// <summary>
        /// Builds the allocation grid for existing return Id. It reads the pending references of
        /// the selected sub-customer and sub-supplier together with this return's allocations, then
        /// resets the grid. One pink invoice row per reference goes above the total row. Rows that
        /// already carry an allocation are ticked and show it in column 11. Set_DataGridView turns
        /// recalculation on, so each amount written here triggers it.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                // This local list hides the field of the same name, so loading leaves the save
                // list alone. Set_TransactionData rebuilds that list from the grid at save time.
                List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();

                ObjreferenceMLst = Program.ObjInvoiceDL.Read_Pending_references_EditAgencyPYMTSVT(alstSupplier1.SelId.ToString(), alstCustomer1.SelId.ToString(), "I", Id, 0);
                int ObjreferenceMLstCount = ObjreferenceMLst.Count;

                Set_DataGridView();

                // Row 1, "Total On A/c.", gets the return total before invoice rows are added. An
                // empty txtTotal gives 0.
                if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                else DataGridView2[11, 1].Value = 0;
                for (int i = 0; i < ObjreferenceMLstCount; i++)
                {
                    // Inserting at Rows.Count - 1 puts each row just above the total row, which
                    // stays last. Example: with the four fixed rows the count is 4, so the first
                    // invoice goes to index 3 and the total moves to 4.
                    int j = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(j, 1);
                    DataGridView2[0, j].Value = "I";
                    // Each invoice row gets a check-box cell in column 1 so
                    // DataGridView2_CellClick can toggle it.
                    DataGridViewCheckBoxCell cel = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[j].Cells[1] = cel;
                    DataGridView2[1, j].Value = false;
                    DataGridView2[2, j].Value = ObjreferenceMLst[i].Id__R_Id;
                    DataGridView2[3, j].Value = ObjreferenceMLst[i].Type__R_Type;
                    DataGridView2[4, j].Value = ObjreferenceMLst[i].No__R_No;
                    DataGridView2[5, j].Value = "";
                    DataGridView2[6, j].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, j].Value = "";
                    DataGridView2[8, j].Value = ObjreferenceMLst[i].Amount__R_Amt;
                    DataGridView2[9, j].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                    DataGridView2[10, j].Value = ObjreferenceMLst[i].AmountPending;
                    DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;
                    #region 
                    // When a reference has several detail lines, each one overwrites column 11 and
                    // the last amount remains. Any detail line marks the row as ticked.
                    for (int k = 0; k < ObjreferenceMLst[i].ItemDetail.Count; k++)
                    {
                        DataGridView2[11, j].Value = ObjreferenceMLst[i].ItemDetail[k].Amt__R_Amt;
                        DataGridView2[1, j].Value = true;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_ControlsWithData

        /// <summary>
        /// Loads return Id, read with type "IC", for editing or viewing, and ends by building its
        /// grid. Order matters because assignments fire handlers. Setting the entry date first lets
        /// the later invoice and L.R. dates overwrite what dtpEntryDate_ValueChanged copies.
        /// Setting the station before the transport keeps the transport text even for "Local".
        /// Fillgv runs last, so its grid replaces any built earlier.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");
                txtid.Text = System.Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The main customer and main supplier are filled only when their names came back.
                // Otherwise those lookups keep their current values.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelId = System.Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                }

                txtprifix.Text = ObjInvoice.Prefix__IM_Prefix;
                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = System.Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = System.Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = System.Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = System.Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());
                // txtprifix is set twice, first to the prefix and then to the suffix, so it ends
                // with the suffix, the value Set_DataObject saves from it. Each assignment
                // rebuilds the displayed invoice number.
                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpEntryDate.Value = System.Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = System.Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = System.Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = System.Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = System.Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());

                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Select(0, cmbTransport.Text.Length);
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                // Rate and total both come from the bill amount. The txtRate assignment already
                // copies it into txtTotal. Grid rows are written only if the grid holds more than
                // one row at that moment.
                txtRate.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                txtQty.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtBale.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                Fillgv(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Index Changed Events

        //New
        private void alstCustomer_SelIndexChanged()
        {
            // Choosing a main customer fills agent, transport and Delivery At from its account;
            // its city goes into the hidden city box. The sub-customer lookup is then set to the
            // same account and its handler is called directly. That handler refreshes agent and
            // transport again and rebuilds the grid through the supplier handler. Clearing the
            // main customer keeps the earlier city.
            try
            {
                long v = alstCustParty.SelId;
                if (alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustParty.SelId);
                    // int.Parse on the account's agent id text throws if it is not numeric. The
                    // handler then stops before the sub-customer is set.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtDeliveryAt.Text = ObjAccount.AccDetails.City__AD_City.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    CustCity = ObjAccount.AccDetails.City__AD_City;
                }
                txtCity.Text = CustCity;
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                alstCustomer1_SelIndexChanged();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesRetunAgencyNew1_Activate(object sender, EventArgs e)
        {

        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking keeps the transport combo at one line; typing text opens it through
        /// cmbTransport_TextChanged.
        /// </summary>
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Save_TransportKeyword

        /// <summary>
        /// Saves the combo text as a new keyword in group 12 under the "Transport" key. If a
        /// keyword with the same value already exists there, nothing is saved.
        /// </summary>
        public void Save_TransportKeyword()
        {
            try
            {
                ABM6_Item.Keyword ObjKeyword = new ABM6_Item.Keyword();
                ObjKeyword.GrpNo__Z_GrpNo = 12;
                ObjKeyword.KeyWord__Z_KeyWord = "Transport";
                ObjKeyword.Flag__Z_Flag = "I";
                Weldano.AmisysItem Itm = (Weldano.AmisysItem)cmbTransport.SelectedItem;
                ObjKeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();

                ObjKeyword.SaveFlag = "New";
                ObjKeyword.WhereCondition = "";
                bool Dup = Program.ObjKeywordDL.IsDuplicate_Name(ObjKeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (Dup)
                {
                    return;
                }

                Program.ObjKeywordDL.Save(ObjKeyword);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region cmbTransport_Leave

        /// <summary>
        /// When the transport combo loses focus with text that matches no item's ToString(), the
        /// text is saved as a keyword and the list reloaded. The text is then restored and
        /// selected, and focus returns to the combo. An empty combo returns at once. Matching uses
        /// exact, case-sensitive string equality.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    return;
                }
                cmbTransport.Height = 21;
                string found = "";
                string save = "";
                int no = cmbTransport.Items.Count;
                int cmbIndex = no - 1;
                for (int i = 0; i < no; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        found = "True";
                    }
                }
                if (found != "True")
                {
                    if (cmbTransport.Text == "")
                    {

                    }
                    else
                    {
                        if (cmbTransport.Text == "")
                        {
                            return;
                        }
                        else
                        {
                            Save_TransportKeyword();
                            cmbTransport.Items.Clear();
                            Fill_ComboTransport();
                            // Fill_ComboTransport clears the items, so the typed text is captured
                            // right after the reload and written back into the combo.
                            string cmbS = cmbTransport.Text.ToString();
                            save = "Y";
                            cmbTransport.Text = cmbS.ToString();
                            cmbTransport.Select(0, cmbS.Length);
                        }
                    }
                }
                no = cmbTransport.Items.Count;
                for (int i = 0; i < no; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        found = "True"; cmbIndex = i;
                    }
                    else
                    {

                    }
                }
                cmbTransport.Height = 21;
                if (save == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    save = "N";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Fill_ComboTransport

        /// <summary>
        /// Reloads the transport combo from keyword group 12, pairing each keyword value with its
        /// id. Existing items are removed first, so repeated calls do not duplicate entries.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItms = new List<AmisysItem>();
                cmbTransport.Items.Clear();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    cmbTransport.Items.Add(new AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].Id__Z_Id));
                }
                if (cmbTransport.Items.Count > 0)
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region  cmbTransport_TextChanged

        /// <summary>
        /// A simple-style combo shows its list inside its own height. Enlarging it to 100 and
        /// bringing it to the front shows matches while typing. Emptying the text collapses it to
        /// one line.
        /// </summary>
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                    cmbTransport.Height = 21;
                else
                {
                    cmbTransport.Height = 100;
                    cmbTransport.BringToFront();
                    cmbTransport.BringToFront();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnTransport_Click

        /// <summary>
        /// Opens the keyword picker for group 12 beside the transport box and copies the chosen
        /// item's text into that box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem Itm;
                MDI.frmList objItem = new MDI.frmList();
                objItem.strKeyCode = "Transport";
                objItem.Text = "Transport";
                objItem.intKeyNo = 12;
                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItms = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    myItms.Add(new Weldano.AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = myItms;
                objItem.X_Axis = txtTransport.Location.X + 20;
                objItem.Y_Axis = txtTransport.Location.Y + 0;
                objItem.W_Width = 320;
                objItem.H_Height = 350;
                objItem.ShowDialog();
                Itm = objItem.SelItem;
                txtTransport.Text = Itm.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region label25_Click

        private void label25_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region alstCustomer1_SelIndexChanged

        /// <summary>
        /// Choosing a sub-customer overrides agent and transport from its account. The supplier
        /// handler then runs in every case, so the grid is rebuilt whenever a sub-supplier is
        /// already chosen.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomer1.SelId);
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                }

                alstSupplier1_SelIndexChanged();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstSuplierParty_SelIndexChanged

        /// <summary>
        /// Choosing a main supplier puts its city into From and sets the sub-supplier lookup to the
        /// same account. Unlike the customer side, this handler does not call
        /// alstSupplier1_SelIndexChanged itself.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long V = alstSupplierParty.SelId;
                if (alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplierParty.SelId);
                    txtfrom.Text = ObjAccount.AccDetails.City__AD_City;
                    SuppCity = ObjAccount.AccDetails.City__AD_City;
                }
                txtfrom.Text = SuppCity;
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "TextChange Events"

        /// <summary>
        /// These text-change handlers are empty. They stay only because the designer subscribes
        /// them, and removing one requires removing its subscription too.
        /// </summary>
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }


        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {


        }
        #endregion
        #region cmbGroup_KeyPress
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        #endregion
        #region alstItem_Load
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #region txtTransport_KeyDown
        /// <summary>
        /// Any key in the transport box opens the group 12 picker in place of typing, not just
        /// letters. A letter key (key values 65 to 90, A to Z) starts the search with that letter's
        /// key name. Enter is passed on as EnterKeyPressed. Afterwards the box takes the chosen
        /// text, a Tab moves focus on, and an empty choice restores the old text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldText = txtTransport.Text.ToString();
                Weldano.AmisysItem Itm;
                MDI.frmList objItem = new MDI.frmList();
                objItem.strKeyCode = "Transport";
                objItem.Text = "Transport";
                objItem.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItms = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    myItms.Add(new Weldano.AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = myItms;
                objItem.X_Axis = gbWork.Location.X + 565;
                objItem.Y_Axis = gbWork.Location.Y + 45;
                objItem.W_Width = 250;
                objItem.H_Height = 300;
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                Itm = objItem.SelItem;
                txtTransport.Text = Itm.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = oldText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Empty Load handler for the agent lookup, kept for its designer subscription.
        /// </summary>
        private void alstAgent_Load(object sender, EventArgs e)
        {

        }


        #region txtQty_KeyPress

        /// <summary>
        /// Limits quantity input to a decimal number through KeyPressValidation; the ref argument
        /// passes the field itself.
        /// </summary>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtQty, e);
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region txtRate_KeyPress
        /// <summary>
        /// Limits rate input to a decimal number in the same way as quantity.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtRate, e);

            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion
        #region txtQty_Enter
        /// <summary>
        /// Selecting all on entry lets a typed value replace the default "1.00" instead of being
        /// added to it.
        /// </summary>
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtQty.SelectAll();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtRate_Enter
        /// <summary>
        /// Same whole-text selection on entry for the rate box, whose default is also "1.00".
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region dtpInvoiceDate_ValueChanged

        /// <summary>
        /// The L.R. date follows each change of the invoice date, and can still be set by hand
        /// afterwards.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region cmbStation_SelectedIndexChanged

        /// <summary>
        /// "Local" disables and empties transport and L.R. No., and disables the L.R. date and its
        /// labels. "Out Station" only re-enables them, so cleared text does not come back. This
        /// matches the out-station check in btnSave_Click.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    txtTransport.Text = "";

                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }

            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }


        #endregion

        /// <summary>
        /// Empty handler subscribed by the designer for entering the main group box.
        /// </summary>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A prefix change rebuilds the displayed invoice number by reusing the entry-number
        /// handler.
        /// </summary>
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtInvNo_TextChanged(sender, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty; the L.R. date is driven from the invoice-date and entry-date handlers instead.
        /// </summary>
        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        #region txtDeliveryAt_KeyDown
        /// <summary>
        /// Same picker flow as txtTransport_KeyDown, but over keyword group 11 under the
        /// "DeliveryAt" key, opened lower in gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldText = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem Itm;
                MDI.frmList objItem = new MDI.frmList();
                objItem.strKeyCode = "DeliveryAt";
                objItem.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myItms = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    myItms.Add(new Weldano.AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = myItms;
                objItem.X_Axis = gbWork.Location.X + 565;
                objItem.Y_Axis = gbWork.Location.Y + 75;
                objItem.W_Width = 250;
                objItem.H_Height = 300;
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                Itm = objItem.SelItem;
                txtDeliveryAt.Text = Itm.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = oldText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtfrom_KeyDown
        /// <summary>
        /// From uses the same group 11 "DeliveryAt" list as Delivery At, opened further to the
        /// right.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldText = txtfrom.Text.ToString();
                Weldano.AmisysItem Itm;
                MDI.frmList objItem = new MDI.frmList();
                objItem.strKeyCode = "DeliveryAt";
                objItem.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
                ItemLst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myItms = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    myItms.Add(new Weldano.AmisysItem(ItemLst[i].KeyValue__Z_KeyValue, ItemLst[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = myItms;
                objItem.X_Axis = gbWork.Location.X + 730;
                objItem.Y_Axis = gbWork.Location.Y + 75;
                objItem.W_Width = 250;
                objItem.H_Height = 300;
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                Itm = objItem.SelItem;
                txtfrom.Text = Itm.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = oldText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtCommPer_KeyPress

        /// <summary>
        /// Commission accepts only a decimal number typed key by key, through KeyPressValidation.
        /// </summary>
        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCommPer, e);
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAgent_SelIndexChanged
        private void alstAgent_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGridView2_CellEnter
        /// <summary>
        /// Resets the grid's read-only flag each time the current cell moves. The hidden row, both
        /// on-account rows and the total row are always read-only. On invoice rows, columns 0 to 10
        /// and the last column are read-only too, so only columns 11 to the second-to-last can be
        /// typed into. The column 1 tick changes through DataGridView2_CellClick instead.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int rows = DataGridView2.Rows.Count;
                int coloumnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                if ((rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == rows - 1))
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    if (coloumnIndex <= 10 || coloumnIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                        return;
                    }
                    else
                        DataGridView2.ReadOnly = false;
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGridView2_CellValueChanged
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With recalculation on, the grid helper recomputes after each cell change. The
                // last row's column 11 is then copied into txtRecAmt, which the save compares with
                // the total.
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref this.DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region DataGridView2_CellClick

        /// <summary>
        /// Toggles an invoice row's tick in column 1 and sets its allocation in column 11; fixed
        /// rows and the total row are ignored. Amt1 is the "Total On A/c." amount and Amt2 the "On
        /// A/c." amount. RecAmt is the clicked row's column 20, and Pending is the total row's
        /// column 11.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string bln = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double Amt1 = 0;
                        double Amt2 = 0;
                        double RecAmt = 0;
                        double Pending = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "") { Amt1 = double.Parse(DataGridView2[11, 1].Value.ToString()); }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "") { Amt2 = double.Parse(DataGridView2[11, 2].Value.ToString()); }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "") { RecAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString()); }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "") { Pending = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString()); }
                        // If the total row already exceeds the return total, the clicked row is
                        // reset to unticked with 0. Recalculation is off during the reset, so only
                        // the explicit call afterwards recalculates.
                        if (Pending > Amt1)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The tick may be stored as "0" or "1" or as a boolean, and both forms are
                        // handled. An unticked row is ticked only when the on-account amount is
                        // non-zero; otherwise the click changes nothing.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (Amt2 == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            bln = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (Amt2 == 0) { return; }
                            DataGridView2[1, e.RowIndex].Value = true;
                            bln = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                bln = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                bln = "F";
                            }
                        }
                        // A ticked row gets the smaller of the on-account amount and column 20.
                        // Example: on-account 500 and column 20 of 300 give 300; on-account 200
                        // gives 200. Unticking sets 0. Each write fires the recalculation handler.
                        if (bln == "T")
                        {
                            if (Amt2 >= RecAmt)
                            { DataGridView2[11, e.RowIndex].Value = RecAmt.ToString(); }
                            else { DataGridView2[11, e.RowIndex].Value = Amt2.ToString(); }

                        }
                        else { DataGridView2[11, e.RowIndex].Value = 0; }
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pushes the return total into the grid's two on-account rows whenever txtTotal changes,
        /// for example through txtRate_TextChanged. If the allocated amount already exceeds the new
        /// total, every invoice allocation is first zeroed and unticked with recalculation off.
        /// Example: 800 allocated and the total lowered to 500 clears all allocations and writes
        /// 500 to rows 1 and 2. Nothing is written while the grid holds one row or none.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double TotalAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalAmt = System.Convert.ToDouble(txtTotal.Text.ToString());
                }
                double RecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = System.Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if (RecAmt > TotalAmt)
                {
                    if (RecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // Re-enabling recalculation before writing rows 1 and 2 makes those
                            // two writes recompute the totals once the allocations are cleared.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = TotalAmt.ToString();
                            DataGridView2[11, 2].Value = TotalAmt.ToString();

                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalAmt.ToString();
                        DataGridView2[11, 2].Value = TotalAmt.ToString();
                    }
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Set_DataGridView
        /// <summary>
        /// Rebuilds the grid's columns and fixed rows through the grid helper with the
        /// "selesReturnBillNew" layout. The code expects four rows from it: row 0 hidden, row 1
        /// "Total On A/c.", row 2 "On A/c.", row 3 "Total". Invoice rows are later inserted above
        /// the last of these. Recalculation is switched on at the end, so later amount writes
        /// update the totals.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With no new-row line, Rows.Count - 1 is always the total row. The insert, click,
                // allocation and recalculation code all rely on that.
                DataGridView2.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref this.DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                this.blnGridChanged = true;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Empty, so writing txtRecAmt from the grid triggers nothing further; the grid is updated
        /// only from txtTotal.
        /// </summary>
        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }
        #region alstSuplier_SelIndexChanged
        /// <summary>
        /// Choosing a sub-supplier reads its commission and rebuilds the grid. The grid shows
        /// pending references for the selected sub-customer and this sub-supplier, one unticked
        /// pink row each, above the total row. Unlike Fillgv, it does not write the total into row
        /// 1 or pick up earlier allocations.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                if (alstSupplier1.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplier1.SelId);
                    txtCommPer.Text = ObjAccount.AccDetails.Comm__AD_Comm;
                    List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(alstCustomer1.SelId.ToString(), alstSupplier1.SelId.ToString());
                    int ObjreferenceMLstCount = ObjreferenceMLst.Count;

                    Set_DataGridView();

                    for (int i = 0; i < ObjreferenceMLstCount; i++)
                    {
                        int j = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(j, 1);
                        DataGridView2[0, j].Value = "I";
                        DataGridViewCheckBoxCell cel = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[j].Cells[1] = cel;
                        DataGridView2[1, j].Value = false;
                        DataGridView2[2, j].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, j].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, j].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        DataGridView2[6, j].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, j].Value = "";
                        DataGridView2[8, j].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;

                    }

                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Enter anywhere on the form moves focus on as Tab would. KeyPreview, set in the designer,
        /// lets the form see the key before the focused control.
        /// </summary>
        private void frmSalesRetunAgencyNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The entry number accepts only digits and backspace. With MaxLength 5 this keeps typed
        /// values between 0 and 99999.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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

        private void label27_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// txtRate is the return amount, so each change is copied into txtTotal, which in turn
        /// updates the grid's on-account rows.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            txtTotal.Text = txtRate.Text.ToString();
        }

        private void txtfrom_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The entry date sets the invoice date and the L.R. date. The L.R. date is also set again
        /// through dtpInvoiceDate_ValueChanged.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
        }

        /// <summary>
        /// On close the global selected customer, item, supplier and agent ids are reset to 0. The
        /// shared form instance is replaced with a new one, so the next opening uses a fresh form
        /// rather than this closed one.
        /// </summary>
        private void frmSalesRetunAgencyNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesRetunAgencyNew1();
        }
    }
}
