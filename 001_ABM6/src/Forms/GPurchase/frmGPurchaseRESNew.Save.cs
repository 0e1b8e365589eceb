/*
 * Builds a purchase record from this form's header controls and item grid, loads saved item rows
 * back into that grid, and filters key presses for numeric text boxes. Set_DataObject copies the
 * header fields into ObjInvoice and calls SetChargesAndTotal. It then derives the bill amount and
 * cleared status, and clears and refills ObjInvoice.InvoiceItemDetail from grid rows marked "I" in
 * column 10. Fillgv reads item rows through ObjPurchaseDL.ReadTransactionForRES and writes them
 * into the same columns Set_DataObject reads, marking each one "I", so a loaded record can be
 * saved again. Both methods catch their exceptions and report them by message box and the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : System.Windows.Forms.Form
    {
        #region Class variables
        /// <summary>
        /// Data-layer object for purchase records; Fillgv reads item rows through it. Like the two
        /// objects below, it is built from Program.MyCmp2 and Program.oGlobal when the form
        /// instance is created, before the constructor body runs.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private PaymentDL ObjReceiptDL = new PaymentDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Item.DistanceMasterDL ObjDistanceMasterDL = new ABM6_Item.DistanceMasterDL(Program.MyCmp2, Program.oGlobal);

        #region Class extra variables

        public string Flag = "N";
        public int IntRow = -1;
        string RateType = "1";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so any other value keeps the
        /// entry date already on ObjInvoice and changes only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        double Discount = 0;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Set_DataObject appends the customer and header values to this string, separated by " ,",
        /// and then writes the whole string to the log.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        private List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Purchase record that Set_DataObject fills; its header fields and item list are what this
        /// form hands on for saving.
        /// </summary>
        private Purchase ObjInvoice = new Purchase();
        public string stringKeyValue = "";
        public List<InvoiceTransaction> lsttransaction = new List<InvoiceTransaction>();
        //maintain row when updating column value of grid
        private bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;
        bool blnDateWiseNumber = false;
        public bool frmflag = false;
        public bool blnsizeflag = false;
        public long EditCustId = 0;
        public string EditCustName = "";
        #endregion
        #endregion

        #region constructor & Destructor

        /// <summary>
        /// InitializeComponent creates the designer controls, including dataGridView1 and the
        /// header inputs that Set_DataObject and Fillgv read and write.
        /// </summary>
        public frmGPurchaseRESNew()
        {
            InitializeComponent();

        }
        #endregion

        #region Destructor

        // Dispose resources.
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region SetDataObject
        /// <summary>
        /// Returns false once ObjInvoice has been filled and true when an exception was caught, so
        /// callers treat true as failure. After a failure ObjInvoice may hold a partly filled
        /// header and item list, because nothing set before the exception is undone.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                // Start and end entries carry the form and method name, so an exception entry can
                // be placed between them in the log.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Object set

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The customer comes from the selected id of the customer list control; the same
                // id is used below to read the account detail.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which sends control
                // to the catch block so the method returns true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                // Taking the Date part drops the time of day. The other dates on this header go
                // through the same step.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // A blank bale count is saved as 0, but any text that is not a whole number makes
                // int.Parse throw and ends the method through the catch.
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text.ToString());
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }

                // The commission flag is always 'R' for records built here.
                ObjInvoice.CommFlag__IM_CommFlag = 'R';
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // box, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // If a combo box has no SelectedValue, ToString throws and the save fails through
                // the catch, so tax type, invoice type and sales account must each be chosen
                // first.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                // Reads the customer's account detail by the selected id. The printing address and
                // GST number saved on the record come from that detail.
                ABM6_Account.Account objaccount = new ABM6_Account.Account();
                objaccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objaccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objaccount.AccDetails.CGSTNo__AD_CGSTNo;
                // EntryDate is set only for a new record, while ModifiedDate is set on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpCustRefDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }
                // A blank or space-only payment-days box gives 0; other text must parse as a whole
                // number or the method returns true.
                if (txtpymtdays.Text.Trim()!="")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Both notes start as "F" on every record built here.
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                // Runs after the header is set and before the lines below read GTaxable, BillAmt
                // and Charges01Amt, so those lines see whatever this call leaves on ObjInvoice.
                SetChargesAndTotal();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Adds the first charge to the bill amount; for example a bill of 1000 with a
                // charge of 50 becomes 1050.
                ObjInvoice.BillAmt__IM_BillAmt = ObjInvoice.BillAmt__IM_BillAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                double result = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.PackinCharges__IM_PackingCharges;
                // The record is marked uncleared ("F") only while the bill exceeds the received
                // amount. With a bill of 1050, receiving 1000 gives "F", and receiving 1050 or
                // more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //Clear Invoice detail list.
                int k = ObjInvoice.InvoiceItemDetail.Count;
                // Empties the item list, working from the last index down, so each call rebuilds
                // the items from the grid instead of adding to rows from an earlier call.
                if (k > 0)
                {
                    for (int i = k - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                //Write Transaction Data log
                TransactionLogString = "frmGPurchaseRESNew ~ Set_DataObject Set Transaction Data   Start. ";
                // Logs the start of item collection; the serial numbers appended to
                // TransactionLogString inside the loop come after this write.
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Transaction Detail Save Started.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" become items; Fillgv sets that marker on
                    // every row it loads. A null value in column 10 makes ToString throw, which
                    // fails the whole save.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction TempInvoiceTran = new PurchaseTransaction();

                        // Serial number (column 0), item id (column 4), item name (column 5) and
                        // description (column 6) are read without a null check, so an "I" row with
                        // any of them empty ends the method through the catch.
                        TempInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        TempInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TempInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();

                        if (dataGridView1[2, i].Value != null)
                            TempInvoiceTran.Extra4__IT_Extra4 = dataGridView1[2, i].Value.ToString();

                        TempInvoiceTran.Desc2__IT_Desc2 = dataGridView1[6, i].Value.ToString();
                        // Manual clear is always "F". Extra1 starts as "F" and becomes "T" only
                        // when the last grid column holds true, which Fillgv restores from
                        // IT_Extra1 on load.
                        TempInvoiceTran.ManualClear__IT_ManualCLeared = "F";
                        TempInvoiceTran.Extra1__IT_Extra1 = "F";
                        // The last column is checked for null and empty text before
                        // Convert.ToBoolean, so a blank checkbox cell keeps "F" instead of
                        // throwing.
                        if (dataGridView1[dataGridView1.Columns.Count - 1, i].Value != null && dataGridView1[dataGridView1.Columns.Count - 1, i].Value.ToString() != "")
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.Columns.Count - 1, i].Value) == true)
                            {
                                TempInvoiceTran.Extra1__IT_Extra1 = "T";
                            }
                        }
                        // Size quantities come from columns 7 to 9 and 11 to 21, skipping column
                        // 10 which holds the row marker. A blank cell leaves that size at its
                        // default instead of parsing.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XS__IT_XS = double.Parse(dataGridView1[7, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.S__IT_S = double.Parse(dataGridView1[8, i].Value.ToString());
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.M__IT_M = double.Parse(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.L__IT_L = double.Parse(dataGridView1[11, i].Value.ToString());
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XL__IT_XL = double.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TwoXL__IT_2XL = double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.ThreeXL__IT_3XL = double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FourXL__IT_4XL = double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FiveXL__IT_5XL = double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SixXL__IT_6XL = double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SevenXL__IT_7XL = double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.EightXL__IT_8XL = double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString().Trim() != "")
                        {

                            TempInvoiceTran.NineXL__IT_9XL = double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TenXL__IT_10XL = double.Parse(dataGridView1[21, i].Value.ToString());
                        }



                        // Color ids come from column 24 and the color code from column 22; either
                        // is copied as text when present.
                        if (dataGridView1[24, i].Value != null)
                            TempInvoiceTran.ColorIds__IT_ColorIds = dataGridView1[24, i].Value.ToString();

                        if (dataGridView1[22, i].Value != null)
                            TempInvoiceTran.Color__IT_Color = dataGridView1[22, i].Value.ToString();
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }

                        // Rate (column 34) and rate type (column 31) have no null check, so every
                        // "I" row must carry both for the save to succeed.
                        TempInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TempInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // Stock quantity defaults to pieces, but metres above zero replace it.
                        // For example, 10 pcs with 25.5 mtrs gives a stock quantity of 25.5, and
                        // 10 pcs with 0 mtrs gives 10.
                        TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Pcs__IT_Pcs;
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            if (TempInvoiceTran.Mtrs__IT_Mtrs > 0)
                                TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Mtrs__IT_Mtrs;
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }
                        // Total1 is required from column 35; a null cell here fails the save.
                        TempInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        // The HSN id in column 43 is parsed as a long. Fillgv fills this column
                        // from IT_HSNId and column 44 from the HSN code text.
                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[43, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Extra3__IT_Extra3 = dataGridView1[37, i].Value.ToString();
                        }
                        if (dataGridView1[38, i].Value != null && dataGridView1[38, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FREESIZE__IT_FREESIZE = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }

                        // Taxable amount and the three GST percents and amounts (columns 45 to
                        // 51), plus total GST (column 52), are copied from the grid as they stand
                        // and are not recalculated.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }


                        // The combined GST rate is the sum of the three parts; for example CGST
                        // 2.5, SGST 2.5 and IGST 0 give 5. It is summed after all three are read
                        // so it uses this row's values.
                        TempInvoiceTran.GSTPer__IT_GSTPer = TempInvoiceTran.SGSTPer__IT_SGSTPer + TempInvoiceTran.CGSTPer__IT_CGSTPer + TempInvoiceTran.IGSTPer__IT_IGSTPer;
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // A row is kept only if it has metres or pieces above zero. A row with 0
                        // pcs and 0 mtrs is dropped even when it carries a rate and amounts.
                        if (TempInvoiceTran.Mtrs__IT_Mtrs > 0 || TempInvoiceTran.Pcs__IT_Pcs > 0)
                        {
                            ObjInvoice.InvoiceItemDetail.Add(TempInvoiceTran);
                        }
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // False here means success, as the catch below returns true.
                return false;
            }
            catch (Exception ex)
            {
                // The same text is shown to the user and written to the exception log, giving the
                // form name, method name, message and exception source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion
        /// <summary>
        /// Adds the grid columns, then appends one row for each item row read for Id. Grid row 0 is
        /// left as it is, and data row i goes to grid row i + 1. OrderId is not read in this
        /// method.
        /// </summary>
        public void Fillgv(long Id, long OrderId)
        {
            try
            {
                // Columns must exist before any row is inserted, because every cell below is
                // addressed by a fixed column index.
                AddColumns();
                DataTable dtGetItem = new DataTable();
                // The data layer fills dtGetItem through the ref argument; the loop below indexes
                // it by column name, so each named column must be present or the access throws and
                // the catch reports it.
                ObjPurchaseDL.ReadTransactionForRES(Id, ref dtGetItem);
                // Cleared before the rows are written so the grid counts as unchanged right after
                // loading.
                blnGridChanged = false;
                for (int i = 0; i < dtGetItem.Rows.Count; i++)
                {
                    // Inserting at index i + 1 needs i + 1 rows already in the grid. The first
                    // insert therefore relies on the grid holding at least one row after
                    // AddColumns, and each insert then supplies the row the next one needs.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = dtGetItem.Rows[i]["IT_SrNo"].ToString();
                    dataGridView1[3, i + 1].Value = dtGetItem.Rows[i]["GrpName"].ToString();
                    dataGridView1[4, i + 1].Value = dtGetItem.Rows[i]["IT_ItemId"].ToString();
                    dataGridView1[5, i + 1].Value = dtGetItem.Rows[i]["ItemName"].ToString();
                    dataGridView1[6, i + 1].Value = dtGetItem.Rows[i]["IT_Desc2"].ToString();
                    dataGridView1[2, i + 1].Value = dtGetItem.Rows[i]["IT_Extra4"].ToString();
                    // Marks the row as an item so Set_DataObject collects it on the next save.
                    dataGridView1[10, i + 1].Value = "I";

                    // Size quantities go into columns 7 to 9 and 11 to 21, the same indices
                    // Set_DataObject reads. Each value is stored as text, so a database null
                    // becomes an empty string, which the save treats as blank.
                    dataGridView1[7, i + 1].Value = dtGetItem.Rows[i]["IT_XS"].ToString();
                    dataGridView1[8, i + 1].Value = dtGetItem.Rows[i]["IT_S"].ToString();
                    dataGridView1[9, i + 1].Value = dtGetItem.Rows[i]["IT_M"].ToString();
                    dataGridView1[11, i + 1].Value = dtGetItem.Rows[i]["IT_L"].ToString();
                    dataGridView1[12, i + 1].Value = dtGetItem.Rows[i]["IT_XL"].ToString();
                    dataGridView1[13, i + 1].Value = dtGetItem.Rows[i]["IT_2XL"].ToString();
                    dataGridView1[14, i + 1].Value = dtGetItem.Rows[i]["IT_3XL"].ToString();
                    dataGridView1[15, i + 1].Value = dtGetItem.Rows[i]["IT_4XL"].ToString();
                    dataGridView1[16, i + 1].Value = dtGetItem.Rows[i]["IT_5XL"].ToString();
                    dataGridView1[17, i + 1].Value = dtGetItem.Rows[i]["IT_6XL"].ToString();
                    dataGridView1[18, i + 1].Value = dtGetItem.Rows[i]["IT_7XL"].ToString();
                    dataGridView1[19, i + 1].Value = dtGetItem.Rows[i]["IT_8XL"].ToString();
                    dataGridView1[20, i + 1].Value = dtGetItem.Rows[i]["IT_9XL"].ToString();
                    dataGridView1[21, i + 1].Value = dtGetItem.Rows[i]["IT_10XL"].ToString();
                    dataGridView1[22, i + 1].Value = dtGetItem.Rows[i]["ColorCode"].ToString();
                    dataGridView1[24, i + 1].Value = dtGetItem.Rows[i]["IT_ColorIds"].ToString();
                    dataGridView1[23, i + 1].Value = dtGetItem.Rows[i]["IT_Cut"].ToString();
                    // Pieces are written to both column 27 and column 28; Set_DataObject reads
                    // pieces from column 28.
                    dataGridView1[27, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[28, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, i + 1].Value = dtGetItem.Rows[i]["IT_Mtrs"].ToString();
                    dataGridView1[31, i + 1].Value = dtGetItem.Rows[i]["IT_RateType"].ToString();
                    dataGridView1[33, i + 1].Value = dtGetItem.Rows[i]["IT_InvQty"].ToString();
                    dataGridView1[34, i + 1].Value = dtGetItem.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[30, i + 1].Value = dtGetItem.Rows[i]["IT_PTS"].ToString();
                    dataGridView1[32, i + 1].Value = dtGetItem.Rows[i]["IT_PTR"].ToString();
                    // Column 35 is loaded from IT_TaxablAmt, and Set_DataObject reads column 35
                    // into Total1.
                    dataGridView1[35, i + 1].Value = dtGetItem.Rows[i]["IT_TaxablAmt"].ToString();
                    dataGridView1[44, i + 1].Value = dtGetItem.Rows[i]["HSNCode"].ToString();
                    dataGridView1[36, i + 1].Value = dtGetItem.Rows[i]["IT_MRP"].ToString();
                    dataGridView1[43, i + 1].Value = dtGetItem.Rows[i]["IT_HSNId"].ToString();
                    dataGridView1[37, i + 1].Value = dtGetItem.Rows[i]["IT_Extra3"].ToString();
                    dataGridView1[38, i + 1].Value = dtGetItem.Rows[i]["IT_FreeQty"].ToString();
                    dataGridView1[39, i + 1].Value = dtGetItem.Rows[i]["IT_FREESIZE"].ToString();
                    dataGridView1[40, i + 1].Value = dtGetItem.Rows[i]["IT_Remark4"].ToString();
                    dataGridView1[41, i + 1].Value = dtGetItem.Rows[i]["IT_DisPer"].ToString();
                    dataGridView1[42, i + 1].Value = dtGetItem.Rows[i]["IT_DisAmt"].ToString();
                    dataGridView1[46, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTPer"].ToString();
                    dataGridView1[47, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTAmt"].ToString();
                    dataGridView1[48, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTPer"].ToString();
                    dataGridView1[49, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTAmt"].ToString();
                    dataGridView1[50, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTPer"].ToString();
                    dataGridView1[51, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTAmt"].ToString();
                    dataGridView1[52, i + 1].Value = dtGetItem.Rows[i]["IT_TotalGST"].ToString();
                    dataGridView1[55, i + 1].Value = dtGetItem.Rows[i]["IT_SubTotal"].ToString();
                    // IT_Extra1 of "T" ticks the last-column checkbox; any other value leaves the
                    // cell as it is, which Set_DataObject saves as "F".
                    string IsCleared = dtGetItem.Rows[i]["IT_Extra1"].ToString();
                    if (IsCleared == "T")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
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
        /// Key-press filter for a decimal text box: it allows the digits 0 to 9 and backspace
        /// (character code 8), and a '.' only while the box does not already contain one. For
        /// example, with "12" typing '.' is allowed, but with "12.5" a second '.' is rejected.
        /// Setting Handled to true stops the character from reaching the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                //allow digits only in a TextBox and a single .

                if (t.Text.Contains('.'))
                {
                    // The box already has a decimal point, so only digits and backspace pass.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                        e.Handled = true; //if the char is incorrect don't show it in textbox
                    else e.Handled = false;
                }
                else
                {
                    // No decimal point yet, so '.' is allowed along with digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else e.Handled = false;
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
