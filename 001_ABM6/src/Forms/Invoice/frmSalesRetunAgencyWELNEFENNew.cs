/*
 * Runs an entry screen for an agency sales return in the "SR" series, where a return amount is
 * applied against the bills still pending between a customer and a supplier. Picking the main
 * customer runs a chain of handlers (main customer, invoice customer, invoice supplier) that ends
 * with the pending bills loaded into DataGridView2, and ticking a bill row writes an applied
 * amount into column 11 of that row. On save, btnSave_Click validates the header fields and calls
 * Set_DataObject, which copies the controls into ObjInvoice with one item line and then calls
 * Set_TransactionData to build ObjreferenceMLst from the bill rows; both go to Save_Agency_Return
 * together. The instances share the invoice object, the reference list and the blnGridChanged
 * flag, and the grid must be rebuilt by Set_DataGridView before any bill row is inserted. An edit
 * needs Fill_ControlsWithData to run first, so that ObjInvoice already holds the stored Id used in
 * the update condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using System.Reflection;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyWELNEFENNew : Form
    {

        #region Variable
        /// <summary>
        /// Set_DataObject rebuilds this log line on each call, starting it afresh and then
        /// appending every value it copies into the invoice, so the log shows what was sent to the
        /// save.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";
        /// <summary>
        /// Holds the city of the last main customer with a positive id. It is written into txtCity
        /// even when the selection is cleared, so the previous city survives a cleared pick.
        /// </summary>
        string CustCity = "";
        /// <summary>
        /// Holds the city of the last main supplier with a positive id.
        /// alstSupplierParty_SelIndexChanged copies it into txtfrom on every selection change.
        /// </summary>
        string SuppCity = "";
        /// <summary>
        /// Every catch block and every save result message in this form writes the text it shows to
        /// the user into this field before showing it.
        /// </summary>
        string LogMessage;
        public int ItemTranId;
        public int Introw;
        public long GvId;
        public long ItemId;
        public long GroupId;
        public int Cid;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;
        /// <summary>
        /// This is the invoice being built or edited. Set_DataObject replaces it with a fresh
        /// object for a new entry, and Fill_ControlsWithData replaces it with the stored record
        /// when an existing return is loaded.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// This form only reads the value. "New" and "Edit" each pick a save branch, and "View"
        /// disables Save. With any other value, the save stores nothing but still clears the form
        /// afterwards.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// When true, each cell value change runs the grid calculation. Code that writes many cells
        /// sets it to false first, so that only the final state is totalled.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// The Activated event can fire many times while the form is open, and this flag limits the
        /// setup in that handler to the first time.
        /// </summary>
        bool blnActivated = false;
        /// <summary>
        /// Only the catch block of Set_DataObject sets this to true. btnSave_Click checks it
        /// straight after that call and stops the save on a failure.
        /// </summary>
        bool blnSetDataFailed = false;
        public bool CustIndexChange = true;
        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
        /// <summary>
        /// These are the bill references sent with the invoice on save. Set_TransactionData empties
        /// and refills the list from the grid on every save attempt.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();

        #endregion
        public frmSalesRetunAgencyWELNEFENNew()
        {
            InitializeComponent();
        }
        private void frmSalesRetunAgencyWELNEFENNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and user rights are applied here, and the Activated handler applies
                // them again.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Each handler in this form reports errors the same way: the form name, the method
                // name, the exception message and its source are joined, shown in a message box
                // and written to the exception log. The exception does not propagate past the
                // handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This sets the form up on the first activation only. A new entry is cleared and given
        /// a fresh "SR" number.
        /// </summary>
        private void frmSalesRetunAgencyWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivated)
                {
                    return;
                }
                blnActivated = true;
                Weldano.AmiTheme2016.ApplyTheme(this);

                // View mode only disables the Save button. The fields stay editable, but nothing
                // can be stored.
                if (this.SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                if (SaveFlag == "New")
                {
                    // Clear runs before the number is fetched because Clear empties txtInvNo.
                    Clear();

                    int voucherNo = 0;
                    // The next running number is fetched for the "SR" series. Setting txtInvNo
                    // triggers txtInvNo_TextChanged, which builds the displayed invoice number.
                    voucherNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR"); 
                    txtInvNo.Text = voucherNo.ToString();
                }

                // Pressing Esc now clicks btnCancel, which closes the form.
                CancelButton = btnCancel;
                // This fills the hidden cmbTransport combo from keyword group 12. A height of 21
                // matches the value its TextChanged handler uses when the text is empty.
                Fill_ComboTransport();
                cmbTransport.Height = 21;
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                // Defaulting to "Out Station" makes transport and L.R. No. required on save until
                // the user picks "Local".
                if (SaveFlag == "New")
                {
                    cmbStation.Text = cmbStation.Items[0].ToString();
                }
                alstCustParty.Focus();

                // txtTotal is disabled in the designer and is opened for editing here. Typing into
                // it runs txtTotal_TextChanged, which rewrites the on-account rows of the grid.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                string PrintPreview = ""; ;
                // The INI key defaults to "T", so preview is on unless the company file says
                // otherwise.
                PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // Setting the prefix raises txtprifix_TextChanged, which runs txtInvNo_TextChanged
                // and rebuilds the displayed invoice number with the " - SR" tail.
                txtprifix.Text = "SR";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Set
        public void Set_TransactionData()
        {
            try
            {
                // The list is emptied first, so that repeated save attempts replace the references
                // instead of adding them a second time.
                ObjreferenceMLst.Clear();
                // rowindx is the full row count, including the fixed rows and the total row, so
                // the loop bound of rowindx - 1 leaves out the last row.
                int rowindx = DataGridView2.Rows.Count;
                // Rows 0 to 2 are fixed header rows ("Total On A/c." and "On A/c." among them) and
                // the last row is the "Total" row. Bill rows therefore run from index 3 up to
                // Rows.Count - 2, and only rows tagged "I" in column 0 are bills.
                for (int i = 3; i < rowindx - 1; i++)
                {
                    // Fixed rows hold 0 in column 0 and bill rows hold "I", so only bills pass
                    // this test.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double total = 0;
                        // Column 11 holds the amount this return applies to the bill. Rows with
                        // zero or blank there are skipped and produce no reference entry.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            total = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (total > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            // The reference is tagged "SR" both in its type and, further down, in
                            // its flag.
                            ObjreferenceM.Type__R_Type =  "SR";
                            // Column 2 holds the Id of the pending reference read for the bill,
                            // and column 3 holds its type. Both were written when the grid was
                            // filled.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts bill rows from 1: grid row 3 gives 1, row 4 gives 2.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            // Column 4 holds the bill number shown in the grid.
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // The reference is dated with the return's invoice date, not with the
                            // bill's own date in column 6.
                            ObjreferenceM.Date__R_Date = dtpInvoiceDate.Value.Date;
                            // The account is the invoice customer and the second account is the
                            // invoice supplier, not the main parties.
                            ObjreferenceM.AccId__R_AccId = alstCustomer1.SelId;
                            ObjreferenceM.Acc2Id__R_Acc2Id = alstSupplier1.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                
                            }
                            // The amount in words is built from the amount just set, so it always
                            // matches column 11.
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                                ObjreferenceM.Sign__R_Sign = 'D'; // Credit or Debit Sign
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double paidRecievable = 0;
                            double total2 = 0;
                            // When column 9 is blank, total2 stays 0. The clear test below then
                            // compares the bill amount with 0, and any bill with an amount gives
                            // "F".
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    total2 = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The bill is marked cleared only when its amount (column 8) equals
                            // what was received before (column 9) plus what this return applies
                            // (column 11). For example, 1000 = 600 + 400 gives "T", while 600 +
                            // 300 gives "F". The match is exact, so any fractional difference
                            // leaves it "F".
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == total2)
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
                            // The detail lines are attached before the master goes into the list,
                            // so every listed reference already carries its lines.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// i is the grid row of the bill being saved. The method reads its columns 2, 3 and 11 to
        /// 18, and adds one detail line for each amount it finds.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // Columns 11 to 18 each become one detail line with SrNo 1 to 8 (j - 10). Cells
                // that are null, "0" or empty add nothing, so a bill usually gets a single line
                // from column 11.
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0"
                        && DataGridView2[j, i].Value.ToString() != "")
                    {
                        // A new detail object is created for each qualifying column, so every line
                        // is its own entry in ItemDetail.
                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Every detail line is posted to the configured cash account, whose value
                        // is converted to text and parsed as an int.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0.00;
                        }
                       
                        // The detail sign is the string "D", while the master reference uses the
                        // char 'D'.
                        ObjreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets value into data fields
        /// </summary>
        public void Set_DataObject()
        {
            // The flag is reset at the start, so that a failure on an earlier attempt does not
            // block a later save.
            blnSetDataFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Only a new entry gets a fresh object. In edit mode, the object loaded by
                // Fill_ControlsWithData keeps its Id, which the edit save uses in its where
                // condition.
                if (SaveFlag == "New")
                {
                    ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                }
                // The user and the year come from the program settings on every call, so an edited
                // record takes the current user and year.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // The party fields take the main customer and main supplier. The customer and
                // supplier fields below take the invoice accounts.
                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                // The suffix takes the text of txtprifix ("SR" unless changed), while the prefix
                // on the next lines is always "SR".
                ObjInvoice.Suffix__IM_Suffix = txtprifix.Text.ToString();
                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                ObjInvoice.Prefix__IM_Prefix = "SR";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";
                // A blank or non-numeric entry number throws here. The catch then sets
                // blnSetDataFailed, and the save stops.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                if (SaveFlag == "New") 
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                
                // Taking the date part of the picker value strips the time of day.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";
                ObjInvoice.BaleNo__IM_BaleNo = txtBale.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";
                // The bill amount comes from txtRate, the "TotalAmt" box, and every TotalAmt slot
                // mirrors it.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtRate.Text.ToString());
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = ObjInvoice.BillAmt__IM_BillAmt;
                // The TotalPcs text is stored as a string in the Freight slot, and
                // Fill_ControlsWithData reads it back into txtQty from there.
                ObjInvoice.Freight__IM_Freight = txtQty.Text.ToString();
                // A blank commission leaves CommPer at whatever the object already held.
                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }
               
                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                // The station choice ("Out Station" or "Local") is stored in Remarks2, and
                // Fill_ControlsWithData restores cmbStation from it.
                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                 // The bale count is stored as 0 when blank; any other text must parse as an
                 // integer.
                 if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale  = 0;
                }
                else
                {
                ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                }
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";
                // The master fields are written to the log before the item line is built. The same
                // log text is extended and written again after it.
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                // Item lines are removed from the end so the remaining indexes stay valid while
                // the list shrinks. This leaves the object with exactly the one line added below,
                // even on repeated saves.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // The return always carries exactly one item line, built from the totals boxes
                // rather than from an item list.
                ABM6_Invoice.Defination.InvoiceTransaction ObjInvoiceTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                ObjInvoiceTran.SrNo__IT_SrNo = 1;
                MasterString = MasterString + "IT_SrNo: " + ObjInvoiceTran.SrNo__IT_SrNo + " , ";
                ObjInvoiceTran.Id__IT_Id = 0;
                MasterString = MasterString + "IT_Id: " + ObjInvoiceTran.Id__IT_Id + " , ";
                // The default purchase item setting is converted to an int, so a non-numeric
                // setting throws and stops the save through the catch.
                ObjInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(Program.oGlobal.DefaultPurchaseItem);
                // When the configured default purchase item is 0, the fixed item id 20100001 is
                // used instead.
                if (ObjInvoiceTran.ItemId__IT_ItemId == 0)
                {
                    ObjInvoiceTran.ItemId__IT_ItemId = 20100001;
                }
                MasterString = MasterString + "IT_ItemId: " + ObjInvoiceTran.ItemId__IT_ItemId + " , ";
                // When txtQty is blank, Pcs keeps the value the new line object starts with, and
                // both quantity fields copy that value.
                if (txtQty.Text != "")
                {
                    ObjInvoiceTran.Pcs__IT_Pcs = double.Parse(txtQty.Text.ToString());
                }
                ObjInvoiceTran.StockQty__IT_StockQty = ObjInvoiceTran.Pcs__IT_Pcs;
                MasterString = MasterString + "IT_StockQty: " + ObjInvoiceTran.StockQty__IT_StockQty + " , ";
                ObjInvoiceTran.InvQty__IT_InvQty = ObjInvoiceTran.Pcs__IT_Pcs;
                MasterString = MasterString + "IT_InvQty: " + ObjInvoiceTran.InvQty__IT_InvQty + " , ";
                // The subtotal parses txtRate again, so it always equals the bill amount set
                // above.
                ObjInvoiceTran.SubTotal__IT_SubTotal = double.Parse(txtRate.Text.ToString());
                MasterString = MasterString + "IT_SubTotal: " + ObjInvoiceTran.SubTotal__IT_SubTotal + " , ";
                // Rate is amount per piece: 1500 over 3 pieces gives 500. With zero or blank
                // pieces the rate is stored as 0, which avoids a division by zero.
                if (ObjInvoiceTran.Pcs__IT_Pcs > 0)
                {
                    ObjInvoiceTran.Rate__IT_Rate = ObjInvoiceTran.SubTotal__IT_SubTotal / ObjInvoiceTran.Pcs__IT_Pcs;
                }
                else
                {
                    ObjInvoiceTran.Rate__IT_Rate = 0;
                }
                // The bale count text is stored twice: once here and once in the master's BaleNo.
                ObjInvoiceTran.Desc4__IT_Desc4 = txtBale.Text.ToString();
                
                // MasterString keeps growing, so this second log entry repeats the master fields
                // and then adds the item fields.
                MasterString = MasterString + "IT_Rate: " + ObjInvoiceTran.Rate__IT_Rate + " , ";
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTran);
                // This runs last so that the bill references are rebuilt from the grid on every
                // save attempt.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ShowList_Event

        /// <summary>
        /// Lists main customers only (MainPartyFlag "Y", no parent) from the customer group. The
        /// popup is placed relative to gbWork.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The popup is placed relative to gbWork. Each list uses its own vertical offset
                // (90, 120, 145 and 170 for the four party lists) so that it opens near its own
                // row.
                alstCustParty.X_Axis = gbWork.Location.X + 150;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                // Flag "Y" with parent id 0 asks for main parties. The company and the group are
                // set again every time the list opens.
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists accounts under the chosen main customer (flag "S"). With no main customer, the
        /// parent id is 0.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 150;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                // The parent id is read when the list opens, so the invoice-customer list follows
                // whatever main customer is chosen at that moment.
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 150;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 145;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                // This is the supplier version of the main-party list: flag "Y", no parent, and
                // the supplier group.
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists accounts under the chosen main supplier, mirroring the customer lists.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 150;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 170;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                // The invoice-supplier list is restricted to the main supplier chosen at the
                // moment it opens.
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_ShowList()
        {
            try
            {
                // Unlike the other lists, this popup uses fixed coordinates rather than offsets
                // from gbWork.
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // The transport list is reloaded from keyword group 12 every time it opens. Each
                // item carries the keyword text and the keyword id.
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].Id__Z_Id));
                }
                alstTrasport.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 150;
                alstAgent.Y_Axis = gbWork.Location.Y + 80;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The agent list is reloaded on every opening from the accounts in the agent
                // group.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the shared selection ids and replaces
                // the program's form reference.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clear Fields Data
        /// </summary>
        public void Clear()
        {
            try
            {
                // The generic clear runs first, and the named controls are then reset explicitly.
                // txtRate, txtQty, txtTotal and txtRecAmt are not reset by name here, so their
                // state after clearing depends on ClearFormControls.
                Weldano.AmiTheme.ClearFormControls(this);
                // Only the rows are removed and the columns stay. The grid is rebuilt by
                // Set_DataGridView the next time a supplier is chosen.
                DataGridView2.Rows.Clear();
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                // Emptying the entry number raises txtInvNo_TextChanged, which looks up number 0
                // for the display box.
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                // The prefix goes back to "SR", not to empty, so the displayed number keeps its "
                // - SR" tail.
                txtprifix.Text = "SR";
                txtTransport.Text = "";
                txtfrom.Text = "";
                txtDeliveryAt.Text = "";
                // The commission is cleared here, and it is refilled from the supplier account the
                // next time an invoice supplier is chosen.
                txtCommPer.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty entry number is looked up as 0. The displayed number is the formatted
                // number followed by " - " and the prefix when a prefix is set.
                int i = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // txtInvNo accepts only digits and backspace from the keyboard, and its
                    // MaxLength of 5 keeps typed values at or below 99999, well inside the int
                    // range.
                    i = Convert.ToInt32(txtInvNo.Text);
                }
                // The lookup runs on every change, including each keystroke. Typing 125 therefore
                // looks up 1, then 12, then 125.
                string no = Program.ObjInvoiceDL.GetInvoiceNumber(i);
                if (txtprifix.Text != "")
                {
                    no = no + " - " + txtprifix.Text;
                }
                // For example, if the lookup returns the text N and the prefix is "SR", the box
                // shows "N - SR". With an empty prefix it shows N alone.
                txtInvoiceNo.Text = no;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// The box is passed by ref, but the method only reads its text. It decides by setting
        /// e.Handled, where true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The key filter allows digits, backspace (8) and a single dot. Once the text
                // holds a dot, further dots are refused. It checks key presses only, so pasted
                // text is not filtered.
                if (t.Text.Contains('.'))
                {
                    // In this branch a dot is neither a digit nor backspace, so a second dot is
                    // dropped.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) //47-58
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


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Save Event
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // id keeps the save result after the branches end. The print prompt below is
                // offered only when it is positive.
                long id = 0;
                string errmessage = "";
                // Each of the four dates is checked in turn by Validate_Date_License, which fills
                // errmessage. The first date that fails shows that message and gets focus, and
                // errmessage is reset before the next check.
                if (!LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref errmessage))
                {
                    MessageBox.Show(errmessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }

                errmessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref errmessage))
                {
                    MessageBox.Show(errmessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }

                errmessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref errmessage))
                {
                    MessageBox.Show(errmessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                errmessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref errmessage))
                {
                    MessageBox.Show(errmessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstBill = new List<ABM6_Invoice.Defination.Invoice>();
                

                // The checks run in form order, and the first missing field stops the save with
                // focus on it. Transport and L.R. No. are checked only for "Out Station".
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }

                long custid = alstCustomer1.SelId;
                long suppid = alstSupplier1.SelId;
                string custrefno = txtCustRefNo.Text.ToString();


                // For an edit this is the Id of the loaded record. For a new entry it is the Id of
                // the object left from the last fill, normally 0.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // A blank entry number throws here. The catch shows the error and nothing is
                // saved.
                int INTInvNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate test passes the current record Id, so an edited record is not
                // reported as a duplicate of itself. For a new entry the Id is that of the object
                // still held, normally 0.
                bool f = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (f == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }

                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }
                // The controls are copied into the objects only after every header check has
                // passed, so a refused save never rebuilds ObjInvoice.
                Set_DataObject();
                if (blnSetDataFailed)
                {
                    return;
                }
                // Set_DataObject has to run before this check, because it is what rebuilds
                // ObjreferenceMLst from the grid. The save is refused when no bill row carries an
                // amount, or when the amount applied against bills (txtRecAmt) is below the return
                // total (txtTotal). In other words, the whole return must be applied to bills.
                if (ObjreferenceMLst.Count < 1 || Convert.ToDouble(txtRecAmt.Text.ToString()) < Convert.ToDouble(txtTotal.Text.ToString()))
                {
                    MessageBox.Show("You Can not saved This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The bill amount is txtRate. With 0 there, txtTotal and the on-account rows also
                // become 0, ticking is refused, and no reference exists, so the "You Can not
                // saved" message above usually appears first.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("Can Not Save Zero Amount Bill");
                    return;
                }

                if (SaveFlag == "New")
                {
                    // An empty where condition together with SaveFlag "New" makes the data layer
                    // insert a record.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    id = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);

                    // A result of 9 from the save means the bill number already exists. Answering
                    // Yes bumps the number by one and runs the whole save again, validation
                    // included, so repeated clashes keep asking.
                    if (id == 9)
                    {
                        // The message names the number that was tried and the next one. For
                        // example, a clash on 25 offers 26.
                        string str = "Bill No " + INTInvNo.ToString() + "   Already Exists " +Environment.NewLine;
                        str = str + " Do you want to incerement bill no from " + INTInvNo.ToString() + " to " + (INTInvNo + 1).ToString() + " ???";
                        DialogResult Result = new DialogResult();
                        Result = MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (Result)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Setting the number raises txtInvNo_TextChanged, which refreshes
                                // the displayed invoice number before the retry. Clearing and
                                // printing then run only inside the retried call, because this
                                // call returns straight after it.
                                this.txtInvNo.Text = (INTInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // In the "New" branch, any other result above 0 counts as saved, and 0 or
                    // below counts as not saved. Either way the form is then cleared below.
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
                    // The Id is read again from the loaded object so that the update targets that
                    // record.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // For example, a record with Id 42 is updated with the condition "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    // In edit mode a result of 9 only reports the clash. There is no offer to bump
                    // the number, because the record keeps its number.
                    if (id == 9)
                    {
                        string str = "Bill No " + INTInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }
                    // A negative result matches neither branch, so no message appears and the code
                    // goes on to clearing the form.
                    if (id > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful edit closes the form. The clearing and print prompt below
                        // still run on the closing instance.
                        this.Close();
                    }
                    else if (id == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // After a save, the form is reset and the next "SR" number is loaded. The saved id
                // is kept in id for printing.
                blnGridChanged = false;
                Clear();

                // INTInvNo is reused for the next number, so from here it no longer holds the
                // saved bill's number.
                INTInvNo = 0;
                INTInvNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = INTInvNo.ToString();

                string PrintFlag = "T";
                // The INI default is "F", so no print prompt appears unless the company file sets
                // PrintFlag.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");
                // A save that failed (id of 0 or below) never offers printing, whatever the INI
                // says.
                if (PrintFlag != "F" && id > 0)
                {
                    DialogResult Result = new DialogResult();
                    Result = MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (Result)
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(id, PrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }

                }
                alstCustParty.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Direct Print After SaveEvent
        /// <summary>
        /// Printing goes through a report table. Its rows are deleted first, then refilled from
        /// this invoice id with format 'T', and the report reads them filtered by this machine's
        /// MacId, the only parameter filled.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // The report table is emptied with argument 0, so the insert on the next line is
                // the table's only content for this print.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char FormatType = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, FormatType);
                string ReportName = "";
                // The report file name is fixed, and the file is looked up under the configured
                // report path.
                ReportName = "InvoiceD.Rpt";
                rptViewerCustomer MyReport = new rptViewerCustomer();
                MyReport.ReportName = ReportName.ToString();
                MyReport.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first slot of the ten-slot
                // array is given a value.
                MyReport.ParameterFieldCount = 3;
                String[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the report goes straight to the printer. With it on, the
                // viewer form is shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // In preview mode the viewer's own item array gets the MacId, while direct
                    // printing passes the local array instead.
                    MyReport.item[0] = Program.oGlobal.MacId.ToString().ToString();
                    // The viewer is shown without waiting, so the save handler goes on and the
                    // form is cleared while the report is still open.
                    MyReport.Show();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Runs the same duplicate-number test as btnSave_Click, using the ItemId last set there.
        /// It returns false when the number is taken or when any step throws, and true otherwise.
        /// </summary>
        private bool Validate_Entry()
        {
            bool Result = true;
            try
            {

                long custid = alstCustomer1.SelId;
                long suppid = alstSupplier1.SelId;
                string custrefno = txtCustRefNo.Text.ToString();
                // A blank entry number makes int.Parse throw, and the catch then returns false
                // after showing the error.
                bool f = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (f == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    Result = false;
                }
                
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// This rebuilds the grid for an existing return: bills pending between the supplier and
        /// customer, read with this return's Id so its own applied amounts come back.
        /// </summary>
        public void Fillgv(long  Id)
        {
            try
            {
                // This list is local to the method, and it is separate from the field of the same
                // name that the save reads. Set_TransactionData rebuilds that field from the grid.
                List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                // Unlike the read for a new entry, the supplier id comes before the customer id
                // here, followed by the "I" type, this return's Id and 0.
                ObjreferenceMLst = Program.ObjInvoiceDL.Read_Pending_references_EditAgencyPYMTSVT(alstSupplier1.SelId.ToString(), alstCustomer1.SelId.ToString(), "I", Id, 0);
                int count = ObjreferenceMLst.Count;
                // Set_DataGridView leaves blnGridChanged true, so every cell written below also
                // runs the grid calculation and refreshes txtRecAmt.
                Set_DataGridView();
                // Row 1 takes the return total before bills are added, so the on-account figure is
                // in place for later ticks.
                if (txtTotal.Text.Length > 0)
                    DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                else
                    DataGridView2[11, 1].Value = 0;
                for (int i = 0; i < count; i++)
                {
                    int rowIndex = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(rowIndex, 1);                     
                    DataGridView2[0, rowIndex].Value = "I";                    
                    DataGridViewCheckBoxCell cel = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[rowIndex].Cells[1] = cel;
                    DataGridView2[1, rowIndex].Value = false;
                    // The columns follow the same layout as in alstSupplier1_SelIndexChanged: 2 is
                    // the Id, 3 the type, 4 the number, 6 the date, 8 the amount, 9 the amount
                    // received and 10 the amount pending.
                    DataGridView2[2, rowIndex].Value = ObjreferenceMLst[i].Id__R_Id;
                    DataGridView2[3, rowIndex].Value = ObjreferenceMLst[i].Type__R_Type;
                    DataGridView2[4, rowIndex].Value = ObjreferenceMLst[i].No__R_No;                                       
                    DataGridView2[5, rowIndex].Value = "";
                    // The short date string follows the current culture, so the date text in
                    // column 6 can differ between machines.
                    DataGridView2[6, rowIndex].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, rowIndex].Value = "";
                    DataGridView2[8, rowIndex].Value = ObjreferenceMLst[i].Amount__R_Amt;
                    DataGridView2[9, rowIndex].Value = ObjreferenceMLst[i].TotalAmountRcvd;                    
                    DataGridView2[10, rowIndex].Value = ObjreferenceMLst[i].AmountPending;
                    DataGridView2.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Pink;
                    // The row's applied amount is taken from the bill's detail lines. With several
                    // lines the last one wins, and any line marks the row ticked.
                    for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                    {
                        DataGridView2[11, rowIndex].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                        DataGridView2[1, rowIndex].Value = true;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads a saved return into the controls. Setting txtRate also rewrites txtTotal through
        /// its TextChanged handler.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The whole form is filled from this one read. Every field below is taken from the
                // returned object.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");
                
                // The hidden txtid box holds the record Id as text.
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The main customer is set only when a name came back. Otherwise the earlier
                // selection stays in place.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                }
                // txtprifix is written twice, and the suffix read below is the value that stays.
                txtprifix.Text = ObjInvoice.Prefix__IM_Prefix;
                // A null customer name makes ToString throw here. The catch then leaves the
                // remaining fields unfilled and the grid not loaded.
                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }
                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());
                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // Setting the entry date raises its handler, which copies the value into the
                // invoice and L.R. dates. The stored invoice and L.R. dates are set afterwards, so
                // they are the values that stay.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                // Setting the number rebuilds txtInvoiceNo using the suffix already placed in
                // txtprifix above.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // The hidden combo and the visible text box both get the stored transport. The
                // whole combo text is then selected.
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Select(0, cmbTransport.Text.Length);
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                // The rate raises txtRate_TextChanged, which rewrites txtTotal and, through its
                // handler, the on-account rows of the grid.
                txtRate.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                txtQty.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtBale.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                // The stored commission is shown as its default number text.
                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                // This writes the same value that txtRate already put there. A TextBox raises
                // TextChanged only when the text actually changes, so this raises nothing.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // The grid is filled last because it needs the customer, supplier and total
                // already set.
                Fillgv(Id);
            }
           

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Choosing the main customer copies the customer's agent, transport and city into the
        /// form. The invoice customer then follows the main one, and its own handler is run.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {

                // Selection ids above 0 are real accounts; 0 means nothing chosen.
                long ghg = alstCustParty.SelId;
                if (alstCustParty.SelId > 0)
                {

                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    // The agent id is turned into text and parsed again as an int before it goes
                    // into the agent list.
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustParty.SelId);
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                     // The customer's transport and city come from the account details, and the
                     // city also fills the "To" (Delivery At) box.
                     txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                   txtDeliveryAt.Text = ObjAccount.AccDetails.City__AD_City.ToString();
                   txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                   CustCity = ObjAccount.AccDetails.City__AD_City;
                }
                // When no customer is selected, the city left from the previous selection is kept.
                txtCity.Text = CustCity;
                // The invoice customer is set to the main customer, so a main customer without
                // sub-accounts can be saved as is.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                // This call chains on to the supplier handler, which reloads the pending bills for
                // the new pair.
                alstCustomer1_SelIndexChanged();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesRetunAgencyWELNEFENNew_Activate(object sender, EventArgs e)
        {


        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks and key presses keep the combo at 21. Only TextChanged raises it to 100
                // when there is text.
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This is the same height reset as on click.
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Save_TransportKeyword()
        {
            try
            {
                // The new keyword goes into group 12 with keyword "Transport", flag "I" and a
                // "New" save, so it is inserted and not updated.
                ABM6_Item.Keyword Objkeyword = new ABM6_Item.Keyword();
                Objkeyword.GrpNo__Z_GrpNo = Convert.ToInt32(12);
                Objkeyword.KeyWord__Z_KeyWord = "Transport";
                Objkeyword.Flag__Z_Flag = "I";
                Weldano.AmisysItem itemType = (Weldano.AmisysItem)cmbTransport.SelectedItem;
                Objkeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
                Objkeyword.SaveFlag = "New";
                Objkeyword.WhereCondition = "";
                // A name already in the "Transport" keywords is not saved again.
                bool IsDuplicate = Program.ObjKeywordDL.IsDuplicate_Name(Objkeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (IsDuplicate == true)
                {
                    return;
                }

                Program.ObjKeywordDL.Save(Objkeyword);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A transport typed in that is not yet in the list is saved as a keyword in group 12. The
        /// list is then reloaded and the typed text put back.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
    
                // An empty combo saves nothing and leaves the list as it is.
                if (cmbTransport.Text.ToString() == "")
                {
                    return;
                }
                cmbTransport.Height = 21;
                string found = "";
                string change = "";
                int itemcount = cmbTransport.Items.Count;
                int actinting2 = itemcount - 1;
                // The typed text is compared with each item's ToString(). Only an exact match
                // counts as found.
                for (int j = 0; j < itemcount; j++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[j].ToString())
                    {
                        found = "True";
                    }
                }
                if (found != "True")
                {
                    if (cmbTransport.Text == "")
                    {
                            return;
                        }
                        if (cmbTransport.Text == "")
                        {
                            return;
                        }
                    // Only text not found in the list reaches this save, and Save_TransportKeyword
                    // skips names that already exist in the keyword group.
                    Save_TransportKeyword();
                    cmbTransport.Items.Clear();
                    Fill_ComboTransport();
                    string namename = cmbTransport.Text.ToString();
                    change = "Y";

                    cmbTransport.Text = namename.ToString();
                    cmbTransport.Select(0, namename.Length);
                }

                itemcount = cmbTransport.Items.Count;

                for (int j = 0; j < itemcount; j++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[j].ToString())
                    {
                        found = "True";
                        actinting2 = j;
                    }
                    else
                    {
                    }

                }

                cmbTransport.Height = 21;

                // change is "Y" only after a new keyword was saved. Focus then returns to the
                // combo with the text selected.
                if (change == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    change = "N";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport keywords live in keyword group 12. Each item carries the keyword id, unlike
        /// the pick lists in the key handlers, which carry the group number.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                // The items are cleared before filling, so calling this again never doubles the
                // list.
                cmbTransport.Items.Clear();
                for (int j = 0; j < lstKeyword.Count; j++)
                {

                    // The display text is the keyword value and the attached value is the keyword
                    // id.
                    cmbTransport.Items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].Id__Z_Id));

                }

                if (cmbTransport.Items.Count > 0)
                {
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    cmbTransport.Height = 21;
                }
                else
                {
                    // Text is present, so the combo is grown and brought to the front for its list
                    // to show over neighbouring controls.
                    cmbTransport.Height = 100; //if height<21 then its required to click twice to dropdown list
                    cmbTransport.BringToFront();
                    cmbTransport.BringToFront();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                // The pick list is a separate modal form, set up with the keyword code, a title,
                // group 12 and its position.
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = Convert.ToInt64(12);
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The popup is placed relative to the location of txtTransport, not relative to
                // gbWork.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until a pick is made, and the chosen item's text then replaces
                // the transport.
                frm.ShowDialog();
                item = frm.SelItem;
                txtTransport.Text = item.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads agent and transport from the invoice customer, then refreshes the pending bills
        /// through the supplier handler.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {

                // Any non-zero id reads the account here, while the main-customer handler needs a
                // positive one.
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomer1.SelId);
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    // The hidden transport list is given the account's transport as well as the
                    // visible box.
                    alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                }
                alstSupplier1_SelIndexChanged();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Choosing the main supplier fills the "From" city and copies the selection into the
        /// invoice supplier. It does not call the invoice supplier's handler here.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long ghg = alstSupplierParty.SelId;
                // Only a positive id reads the account, and a cleared selection keeps the last
                // city.
                if (alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplierParty.SelId);
                    txtfrom.Text = ObjAccount.AccDetails.City__AD_City;
                    SuppCity = ObjAccount.AccDetails.City__AD_City;
                }
                // txtfrom is always set to SuppCity, so after a cleared pick it shows the previous
                // supplier's city.
                txtfrom.Text = SuppCity;
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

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

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be restored if the pick list returns nothing.
                string pass = txtTransport.Text.ToString();
                Weldano.AmisysItem item;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                // Any key that reaches KeyDown opens this pick list, not only letters.
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = Convert.ToInt64(12);
                // Only key values 65 to 90 (letters A to Z) seed the search text of the pick list.
                // Other keys open it empty.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The popup is placed at fixed offsets from gbWork: 565 across and 45 down for
                // transport.
                frm.X_Axis = gbWork.Location.X + 565;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 250;
                frm.H_Height = 300;
                // The Enter flag is passed on so the pick list can treat an Enter press in its own
                // way.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // The list opens modally. If the pick returns empty text, the previous entry is
                // restored.
                frm.ShowDialog();
                item = frm.SelItem;
                txtTransport.Text = item.Text;
                // Tab moves focus on after a pick, just as Enter does elsewhere on this form.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = pass.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Routes the key through KeyPressValidation, which allows digits, backspace and
                // one dot.
                KeyPressValidation(ref txtQty, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The amount box uses the same numeric key filter as the quantity box.
                KeyPressValidation(ref txtRate, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // The whole text is selected on entry, so typing replaces the old value instead of
                // adding to it.
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The L.R. date follows the invoice date.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The full picker value is copied, time of day included.
                dtpLrDate.Value = dtpInvoiceDate.Value;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // "Local" clears and disables transport and L.R. fields, matching the save, which
                // requires them only for "Out Station".
                if (cmbStation.Text == "Local")
                {
                    // Choosing "Local" disables the transport box, its button, the L.R. box, the
                    // L.R. date and their labels.
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    txtTransport.Text="";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    // Switching back to "Out Station" enables the fields again, but it does not
                    // bring back the text that "Local" cleared.
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The prefix is part of the displayed number, so the number handler is reused to
                // rebuild txtInvoiceNo whenever the prefix changes.
                txtInvNo_TextChanged(sender, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string pass = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem item;


                // This has the same pick-list flow as the transport box, but it uses keyword group
                // 11 and sets no window title.
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                // "Delivery At" and "From" both pick from keyword group 11.
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = Convert.ToInt64(11);


                // Only a letter key seeds the search text. For example, pressing D passes "D".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The Delivery At popup is placed 565 across and 75 down from gbWork.
                frm.X_Axis = gbWork.Location.X + 565;
                frm.Y_Axis = gbWork.Location.Y + 75;
                frm.W_Width = 250;
                frm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                item = frm.SelItem;
                txtDeliveryAt.Text = item.Text;
                // Tab is sent before the restore check, and the empty-pick restore then puts the
                // old text back.
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = pass.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string pass = txtfrom.Text.ToString();
                Weldano.AmisysItem item;


                // The "From" box uses the same "DeliveryAt" key code and group 11 as the Delivery
                // At box, so both boxes pick from one list.
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = Convert.ToInt64(11);


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    items.Add(new Weldano.AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The "From" popup sits further right, 730 across from gbWork, with the same 75
                // down.
                frm.X_Axis = gbWork.Location.X + 730;
                frm.Y_Axis = gbWork.Location.Y + 75;
                frm.W_Width = 250;
                frm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                item = frm.SelItem;
                txtfrom.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = pass.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The commission box uses the same numeric key filter.
                KeyPressValidation(ref txtCommPer, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an agent triggers nothing further on the form.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
 
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                DataGridViewCell c = DataGridView2.CurrentCell;
                // rowindex holds the row count, while Rowindex holds the current row. For example,
                // with 6 rows, rows 3 and 4 are bills and row 5 is the total.
                int rowindex = DataGridView2.Rows.Count;
                int columnindex = c.ColumnIndex;
                int Rowindex = c.RowIndex;

                // Only columns 11 up to the second-to-last column of bill rows are editable.
                // Header rows, the total row, the bill detail columns 0 to 10 and the last column
                // are read-only. The grid-wide ReadOnly flag is switched on each cell entry to
                // achieve this.
                if (Rowindex == 0 || Rowindex == 1  || Rowindex == 2 || Rowindex == rowindex - 1)
                {

                    DataGridView2.ReadOnly = true;
                    return;

                }
                // Continuing that example, entering row 4 at column 11 makes the grid editable,
                // while entering column 10 or the last column keeps it read-only.
                if (columnindex <=10 || columnindex == DataGridView2.Columns.Count - 1)
                {

                    DataGridView2.ReadOnly = true;
                    return;

                }
                // The grid is made writable only when the entered cell is in a bill row and in an
                // amount column.
                DataGridView2.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged is switched off while code writes cells in bulk, so the total is
                // recalculated only for user-driven changes. The last row's column 11 then holds
                // the applied sum, which is mirrored into txtRecAmt for the save check.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref to the calculation, which fills the total row that
                    // is read next.
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // txtRecAmt is updated only when the total cell has a value, so a null total
                    // leaves the previous figure in place.
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // yesno records whether this click ticked ("T") or unticked ("F") the row, and it
                // starts as unticked.
                string yesno = "F";
                // Only bill rows react: rows 0 to 2 and the last "Total" row are skipped, and only
                // a click on the checkbox column 1 does anything.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // The flag is switched on at the start of the tick handling, so every
                        // write below to column 11 runs the grid calculation and refreshes
                        // txtRecAmt.
                        blnGridChanged = true; //If Trans Sr No. is added
                        double Total = 0;
                        double dblTotalAmt = 0;
                        double Pending = 0;
                        double TotalAmt = 0;
                        // Row 1, column 11 is the total on account, and row 2, column 11 is what
                        // remains. A blank in either reads as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Total = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblTotalAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        // Pending is read from column 20 of the clicked row, and a blank reads as
                        // 0.
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            Pending = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            TotalAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // If the amounts already applied (last row, column 11) exceed the total on
                        // account (row 1), this row is reset to zero and unticked instead of
                        // toggled. The flag is dropped while writing so the recalculation runs
                        // once, from the explicit call below.
                        if (TotalAmt > Total)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            // The handler is called directly because the writes above ran with
                            // recalculation switched off.
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The checkbox value can arrive as "0"/"1" or as "False"/"True", so both
                        // forms are tested. Ticking is refused when nothing is left on account
                        // (row 2, column 11 is 0).
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblTotalAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            yesno = "T";
                        }
                        else if (Boolean.Parse(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblTotalAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            yesno = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                        {
                            // Unticking is always allowed, even when nothing is left on account.
                            DataGridView2[1, e.RowIndex].Value = false;
                            yesno = "F";
                        }
                        else if (Boolean.Parse(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                        {
                            DataGridView2[1, e.RowIndex].Value = false;
                            yesno = "F";
                        }
                        if (yesno == "T")
                        {
                            // A ticked bill receives the smaller of its pending amount and what is
                            // left on account. For example, with 300 left and 500 pending, 300 is
                            // applied; with 800 left and 500 pending, 500 is applied. Unticking
                            // writes 0.
                            if (dblTotalAmt >= Pending)
                            {
                                // This write raises CellValueChanged, so the totals and txtRecAmt
                                // follow straight away.
                                DataGridView2[11, e.RowIndex].Value = Pending.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblTotalAmt.ToString();
                            }

                        }
                        else
                        {
                            // The number 0 written here and the text "0" written by the reset both
                            // parse to 0 in Set_TransactionData, which then skips the row on save.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
    }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotalAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    // Text that is not a number, such as "12a", throws here, and the catch reports
                    // it without changing the grid.
                    dblTotalAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double RecAmT = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmT = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // When the new return total is below what is already applied, every bill row's
                // applied amount is zeroed and unticked with recalculation suspended. Only then
                // are the on-account rows set. This keeps the applied sum from ever exceeding the
                // total.
                if (RecAmT > dblTotalAmt)
                {
                    if (RecAmT > 0)
                    {
                        // A grid with no rows (after Clear, before a supplier is picked) is
                        // skipped, so typing an amount early changes nothing in the grid.
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // The loop starts at row 1 but the "I" test limits the changes to bill
                            // rows.
                            for (int j = 1; j < DataGridView2.Rows.Count - 1; j++)
                            {
                                // For example, with a total of 1000 and 600 applied, changing the
                                // total to 500 zeroes and unticks every bill, and rows 1 and 2
                                // become 500.
                                if (DataGridView2[0, j].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                    {
                                        DataGridView2[11, j].Value = "0";
                                        DataGridView2[1, j].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Row 1 is the total on account and row 2 is what remains to apply.
                            // Both start equal to the return total.
                            DataGridView2[11, 1].Value = dblTotalAmt.ToString();                            
                            DataGridView2[11, 2].Value = dblTotalAmt.ToString();
                        }
                    }
                }
                else
                {
                    // When the applied amount still fits, for example 600 applied and the total
                    // raised to 800, the bills keep their amounts and only rows 1 and 2 become
                    // 800.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotalAmt.ToString();
                        DataGridView2[11, 2].Value = dblTotalAmt.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region SetDataGridView
        public void Set_DataGridView()
        {
            try
            {
                // Both rows and columns are removed, so that SetGridViewRcptPymt can build the
                // layout afresh.
                DataGridView2.Rows.Clear();
                // The grid is rebuilt from scratch. SetGridViewRcptPymt is expected to create the
                // four fixed rows that the indexes 0 to 3 below rely on. Row 0 is hidden, and the
                // row labelled "Total" ends up last, because bills are inserted above it.
                DataGridView2.Columns.Clear();
                // With no blank new-row at the bottom, the last row is always the "Total" row that
                // the other handlers read.
                DataGridView2.AllowUserToAddRows = false;
                // The layout named "selesReturnBillNew" must provide at least 21 columns, because
                // this form reads columns 11 to 18 and column 20.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                // The fixed rows get 0 in column 0, which keeps them out of every "I" test.
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // Recalculation is turned on only after the fixed rows are filled, so their setup
                // does not trigger totals.
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtfrom_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the entry date moves the invoice date and L.R. date with it. The invoice date
        /// handler sets the L.R. date again.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            // There is no try/catch here. Both pickers get the full entry value, time included.
            this.dtpInvoiceDate.Value = dtpEntryDate.Value;
            this.dtpLrDate.Value = dtpEntryDate.Value;
        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The commission and the pending bill list come from the invoice supplier. With no
        /// supplier selected (SelId 0), the grid is left as it was.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                if (alstSupplier1.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplier1.SelId);
                    // The commission text is copied as stored, without any numeric check.
                    txtCommPer.Text = ObjAccount.AccDetails.Comm__AD_Comm;
                    // This list is local and does not change the field that the save reads.
                    List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending bills are read for the current customer and supplier pair. Both must
                    // already be chosen, which is why the customer handler ends by calling this
                    // one.
                    ObjreferenceMLst = ObjReference.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(alstCustomer1.SelId.ToString(), alstSupplier1.SelId.ToString());
                    int count = ObjreferenceMLst.Count;
                    // The grid is rebuilt before any insert, so the bills of an earlier pair
                    // disappear. The rebuild also leaves recalculation on for the writes below.
                    Set_DataGridView();
                    for (int i = 0; i < count; i++)
                    {
                        // Each bill is inserted just above the last row, which keeps the "Total"
                        // row at the bottom.
                        int rowIndex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowIndex, 1);
                        DataGridView2[0, rowIndex].Value = "I";
                        // Column 1 is replaced with a checkbox cell per bill row, so the ticking
                        // logic in CellClick applies only to bills.
                        DataGridViewCheckBoxCell cel = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowIndex].Cells[1] = cel;
                        DataGridView2[1, rowIndex].Value = false;
                        DataGridView2[2, rowIndex].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, rowIndex].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, rowIndex].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, rowIndex].Value = "";
                        DataGridView2[6, rowIndex].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowIndex].Value = "";
                        DataGridView2[8, rowIndex].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, rowIndex].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, rowIndex].Value = ObjreferenceMLst[i].AmountPending;
                        // Bill rows are coloured pink, which marks them apart from the fixed and
                        // total rows.
                        DataGridView2.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Pink;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesRetunAgencyWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // With KeyPreview on, Enter anywhere on the form acts as Tab.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The entry number accepts digits and backspace only.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) //47-58
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The total follows the amount box, which in turn resets how the grid applies the total.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // Typing 1500 digit by digit passes 1, 15, 150 and 1500 through txtTotal_TextChanged.
            // If bills already carry 600, the first step that falls below 600 zeroes all of them.
            txtTotal.Text = txtRate.Text.ToString();
        }

        /// <summary>
        /// The shared selection ids are reset, and the program's reference is replaced with a fresh
        /// instance, so the next opening starts from a new form rather than this closed one.
        /// </summary>
        private void frmSalesRetunAgencyWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These shared ids are reset to 0 so that the next screen that reads them starts with
            // no selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesRetunAgencyWELNEFENNew();
        }
    }
}
