/*
 * Turns a bill entered on this form into an invoice object and a list of reference entries, and
 * loads a saved invoice's lines back into the item grid. Set_DataObject copies the header controls
 * and the item rows of dataGridView1 into ObjInvoice. It then calls Set_TransactionData, which
 * clears ObjreferenceMLst and refills it with one debit entry per adjusted row of DataGridView2;
 * Set_reference_transactionData adds that entry's per-column detail lines. When the reference box
 * is ticked, Set_Reference_Cust then appends one credit entry for the customer. Fillgv works the
 * other way, writing stored lines into dataGridView1 with the column layout Set_DataObject reads.
 * Each method catches its own exceptions, shows and logs them, and returns normally.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection;
using Weldano;
using ABM6_reference;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        /// <summary>
        /// Reference entries collected for saving. Set_TransactionData clears and refills this
        /// list, and Set_Reference_Cust may append one entry afterward, so the order of those calls
        /// decides its final contents.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        private System.ComponentModel.IContainer components = null;
       
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// "New" makes Set_DataObject stamp EntryDate with the current time; any other value leaves
        /// the entry date as it is and only updates ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false by Fillgv before it inserts rows.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Read once from the global settings when the form is constructed.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        double Discount = 0.0;
        double ClosingBal = 0;
        double CreaditLimit = 0.0;
        /// <summary>
        /// Set_DataObject only appends to MasterLogString, so text from an earlier call on the same
        /// form stays at its front; TransactionLogString is reset there before the item loop.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice being built; Set_DataObject overwrites its header fields and item list on
        /// each call, but fields it does not set keep their earlier values.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();


        public frmGSRDressNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds one credit ('C') reference entry for the selected customer, with RefId 0 and
        /// RefType "Z", and appends it to ObjreferenceMLst. Set_DataObject calls this last, and
        /// only when the reference box is checked, after Set_TransactionData has cleared the list,
        /// so this entry ends up at the end.
        /// </summary>
        public void Set_Reference_Cust()
        {
            try
            {
                 referenceM refM = new referenceM(Program.MyCmp2,Program.oGlobal);

                refM.Type__R_Type = "SR";
                refM.RefId__R_RefId = 0;
                refM.RefType__R_RefType = "Z";
                refM.MacId__R_MacId = Program.oGlobal.MacId;
                refM.UserId__R_UserId = Program.UserId;
                refM.Year__R_Year = Program.CurrentYear;
                refM.No__R_No = txtInvoiceNo.Text.ToString();
                // Only the date part is kept, so the time of day is dropped.
                refM.Date__R_Date = dtpDate.Value.Date;
                refM.AccId__R_AccId = alstcustomerNew.SelId;
                double taxAmt = 0.0;
                double Amt = 0.0;
                Amt = Convert.ToDouble(txtTotal.Text.ToString());
                // The value in column 11 of the last DataGridView2 row is subtracted from the
                // total; a null or empty cell counts as zero. Example: a total of 5000 and 1200 in
                // that cell give an amount of 3800.
                if ((DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null) && (DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != ""))
                {
                    taxAmt = Convert.ToDouble(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                }
                refM.Amount__R_Amt = Amt-taxAmt;
                // The words are produced from the net amount after the subtraction.
                refM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(refM.Amount__R_Amt, "");
                refM.Sign__R_Sign = 'C';
                refM.Clear__R_Clear = "F";
                refM.ManualClear__R_ManualClear = "F";
                this.ObjreferenceMLst.Add(refM);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Copies the header controls and the item grid into ObjInvoice, then rebuilds the
        /// reference list. Without a selected customer it warns, moves focus to the picker and
        /// returns before changing anything. Errors are shown and logged but not rethrown, so a
        /// normal return does not prove the object was fully filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Each of these parses the combo box's selected value; with nothing selected the
                // call throws into the catch, leaving ObjInvoice only partly set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.AddInStock__IM_AddInStock = txtSuffix1.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                ObjInvoice.SubCategory__IM_SubCategory = txtSRType.Text;
                // Any text other than exactly "Cash Sale" is stored as Credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // Reads the customer's stored account; its printing address and GST number replace
                // the ones just taken from the picker's selected item.
                ObjAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccount.AccDetails.CGSTNo__AD_CGSTNo;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                // SelId is converted through its text to an int, so a value outside the int range
                // throws.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId +" ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves NoOFBale at its previous value; Convert.ToInt16
                // limits the count to 32767.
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
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The marker " Set_MasterObject   End." is written into the master log string
                // itself, before the remaining fields are set.
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = txtDocNo.Text.ToString();

                ObjInvoice.OtherRef__IM_OtherRef = txtRefNo.Text.ToString();
                ObjInvoice.GRDate__IM_GRDate = dtpRefDate.Value.Date;
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                // The checkbox sets both flags to the same "T" or "F", and the same checkbox
                // decides further down whether Set_Reference_Cust runs.
                if (chkCretereference.Checked == true)
                {
                    ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "T";   
                    ObjInvoice.ReferenceFlag = "T";
                }
                else
                {
                    ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "F";   
                    ObjInvoice.ReferenceFlag = "F";
                }
                ObjInvoice.Courier__IM_Courier = cmbParcelStatus.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs after the header fields are set and before RefAmt and Cleared are derived
                // from GTaxable, BillAmt and ReceivedAmount.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                InvoiceTransaction ObjItemDetail;
                // Reset to zero here; the item loop may replace it with a row's positive discount
                // percent, so the last such row wins. Example: rows with 5 and then 10 percent
                // leave 10.
                ObjInvoice.DiscPer__IM_DiscPer = 0.00;
                // A bill amount above the received amount marks the invoice uncleared, and an
                // equal or lower one marks it cleared. Example: a bill of 1000 with 1000 received
                // gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                int TotalRows1 = 0;
                int a = 0;
                TotalRows1 = ObjInvoice.InvoiceItemDetail.Count;

                // Items are removed from the last index down, so each index still to be removed
                // stays valid while the list shrinks.
                if (TotalRows1 > 0)
                {
                    for (a = TotalRows1 - 1; a >= 0; a--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[a]);
                    }
                }
                TransactionLogString = "frmGSRDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                int i = 0;
                // Only rows whose column 10 reads "I" become invoice items, and Fillgv writes that
                // marker on every row it loads. Column 10 must be non-null on every row, or
                // ToString throws into the catch.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        ObjItemDetail = new InvoiceTransaction();
                        // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read without a null check
                        // and must be filled on item rows; the optional columns are skipped when
                        // null or empty.
                        ObjItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjItemDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        if (dataGridView1[2, i].Value != null && (dataGridView1[2, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.GroupNo = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        }
                        ObjItemDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        if (dataGridView1[6, i].Value != null && (dataGridView1[6, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null && (dataGridView1[8, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.StockFlag__IT_StockFlag = dataGridView1[8, i].Value.ToString();
                        }
                        ObjItemDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        // Column 21 fills both Size and Desc3.
                        ObjItemDetail.Size__IT_Size = dataGridView1[21, i].Value.ToString();
                        ObjItemDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjItemDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[24, i].Value != null && (dataGridView1[24, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && (dataGridView1[28, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && (dataGridView1[33, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                       
                        ObjItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && (dataGridView1[34, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjItemDetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && (dataGridView1[12, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && (dataGridView1[40, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && (dataGridView1[41, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // Only a positive row discount reaches the invoice header; zero-discount
                        // rows leave it unchanged.
                        if (ObjItemDetail.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjItemDetail.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && (dataGridView1[42, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && (dataGridView1[45, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && (dataGridView1[46, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && (dataGridView1[47, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && (dataGridView1[48, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && (dataGridView1[49, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && (dataGridView1[50, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && (dataGridView1[51, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && (dataGridView1[52, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        
                        // The GST percent uses IGST when it is positive, otherwise CGST plus SGST.
                        // Example: CGST 2.5 and SGST 2.5 give 5, while IGST 12 gives 12 whatever
                        // the other two hold.
                        if (ObjItemDetail.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjItemDetail.GSTPer__IT_GSTPer = ObjItemDetail.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjItemDetail.GSTPer__IT_GSTPer = ObjItemDetail.SGSTPer__IT_SGSTPer + ObjItemDetail.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[55, i].Value != null && (dataGridView1[55, i].Value.ToString() != ""))
                        {
                            ObjItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(ObjItemDetail);

                        // The log string grows with each item and the whole string is written
                        // every time, so later log lines repeat earlier text.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // Rebuilds ObjreferenceMLst from DataGridView2. It clears the list first, so it
                // must run before Set_Reference_Cust adds the customer entry.
                Set_TransactionData();
                if (chkCretereference.Checked == true)
                {
                    Set_Reference_Cust();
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
        /// Clears ObjreferenceMLst and adds one debit ('D') reference entry for each "I" row of
        /// DataGridView2 whose column 11 amount is positive. Each entry takes its bill id, type and
        /// number from columns 2, 3 and 4, and gets its detail lines from
        /// Set_reference_transactionData.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();

                int i = 0;
                int j = DataGridView2.Rows.Count;
                // Scanning starts at row 3 and stops before the last row, so the first three rows
                // and the final row are never read as bills. Example: with 10 rows, rows 3 to 8
                // are scanned.
                for (i = 3; i < j - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double DRAmt = 0.0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            DRAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // Rows whose column 11 is zero, negative or empty produce no entry.
                        if (DRAmt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2,Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2,Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId is the row index less 2, so row 3 gets 1 and row 8 gets 6.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;


                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double g = 0;
                            // g is column 9 plus column 11 when both are filled; otherwise it
                            // stays 0.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    g = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The entry counts as cleared when column 8 equals g. Example: 1000 in
                            // column 8, 600 in column 9 and 400 in column 11 give g of 1000 and
                            // "T"; with column 9 empty, g is 0 and only a zero in column 8 clears
                            // the entry.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == g)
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
                            // Passed by ref; the method adds detail lines to this entry's
                            // ItemDetail list before the entry is stored.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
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
        /// For row i, adds one debit detail line for each of columns 11 to 18 whose cell is not
        /// null, empty or exactly the text "0". Every line is posted against the global cash
        /// account, and its SrNo is the column number less 10, so 1 to 8. Example: 400 in column 11
        /// and 50 in column 13 give lines with SrNo 1 and 3.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                int j = 11;
                for (j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2,Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // cashAcc goes through its text and int.Parse; a failure throws into the
                        // catch and stops adding lines for this row.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the saved lines of invoice Id into dataGridView1, then calls Fill_PendingBill_Edit
        /// with the same Id. Rows are inserted from index 1 onward, keeping row 0 above them, and
        /// are numbered from 1. Each row is marked "I" in column 10 so that Set_DataObject reads it
        /// back. Besides the columns Set_DataObject reads, it also fills group name, HSN code and
        /// stock quantity.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> ObjTransactionLst = new List<InvoiceTransaction>();
                ObjTransactionLst = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < ObjTransactionLst.Count; i++)
                {
                    // Inserting at i+1 puts the first line at index 1 and the second at index 2,
                    // so lines keep their stored order below row 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every loaded line gets the invoice Id in column 1, which Set_DataObject
                    // later reads as each item's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ObjTransactionLst[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ObjTransactionLst[i].GrpName;
                    dataGridView1[4, i + 1].Value = ObjTransactionLst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjTransactionLst[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = ObjTransactionLst[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[8, i + 1].Value = ObjTransactionLst[i].StockFlag__IT_StockFlag.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = ObjTransactionLst[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ObjTransactionLst[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = ObjTransactionLst[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = ObjTransactionLst[i].Godown__IT_Godown;
                    dataGridView1[31, i + 1].Value = ObjTransactionLst[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = ObjTransactionLst[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ObjTransactionLst[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjTransactionLst[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = ObjTransactionLst[i].HSNCode;
                    dataGridView1[12, i + 1].Value = ObjTransactionLst[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = ObjTransactionLst[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = ObjTransactionLst[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = ObjTransactionLst[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = ObjTransactionLst[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = ObjTransactionLst[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = ObjTransactionLst[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = ObjTransactionLst[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = ObjTransactionLst[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = ObjTransactionLst[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = ObjTransactionLst[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = ObjTransactionLst[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = ObjTransactionLst[i].SubTotal__IT_SubTotal.ToString();
                }
                // Runs only after all item rows are in place; an exception in the loop skips this
                // call.
                Fill_PendingBill_Edit(Id);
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
