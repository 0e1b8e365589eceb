/*
 * Builds a sales invoice from a Windows Forms entry window and loads stored invoice rows back into
 * it. Set_DataObject copies the header controls into the shared ObjInvoice, calls
 * SetChargesAndTotal, sets the cleared flag, empties the item list and rebuilds it from
 * dataGridView1. It uses SetTransaction when no order number is entered and
 * SetTransaction_OrderWise when one is. Fillgv goes the other way, inserting stored transaction
 * rows into the grid and recalculating it, which also sets the txtP and txtTotal values the
 * order-wise builder tests. Every method except the constructor catches its own exceptions, shows
 * the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Account;
using ABM6_Invoice.Defination;
using System.Reflection;
using IxveRix.DataLayer;
using IxveRix.Defination;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        public frmInvoiceMILEVIANew()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Field initializers run before the constructor body, so these data-layer objects take
        /// Program.MyCmp2 and Program.oGlobal as they stand when the form is created.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        /// <summary>
        /// "New" makes Set_DataObject stamp EntryDate, and "Edit" lets SetTransaction_OrderWise set
        /// DeleteFlag to "T"; any other value does neither.
        /// </summary>
        public string SaveFlag = "New";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Shared target of Set_DataObject, SetTransaction and SetTransaction_OrderWise. Its item
        /// list is emptied and rebuilt on every successful pass past the customer check, so
        /// repeated calls do not stack rows.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Fillgv holds this false while it inserts rows and sets it true only after the grid has
        /// been recalculated.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Grows with each Set_DataObject call because it is appended to. It is only replaced
        /// outright when the customer is missing.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the transaction step and then appended to row by row, so each log
        /// write repeats the rows written before it.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied as-is into the invoice's challan id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string PurchaseIds = "";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set to false by SetTransaction_OrderWise whenever it adds a row to the invoice.
        /// </summary>
        private bool resultFlag1 = true;
        List<JobworkTransaction> lstPendingInvoiceTran = new List<JobworkTransaction>();
        List<JobworkTransaction> TemplstPendingInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Becomes "T" only from the last branch of SetTransaction_OrderWise, and only in Edit
        /// mode.
        /// </summary>
        public string DeleteFlag = "F";
        private string UnitType = "";

        Order.frmPendingSalesOrderList frm = new Order.frmPendingSalesOrderList();

        public string SelectedOrderNo = "";
        /// <summary>
        /// Written to the invoice header and to each order-wise item only while txtOrderNo has
        /// text; otherwise zero is stored.
        /// </summary>
        public Int64 SelectedOrderId = 0;
        public Int64 OldSelectedOrderId = 0;
        public string selectOANo = "";
        public Int64 EdityOrderId = 0;
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        public int SRFlag = 0;

        #region SetObject
        /// <summary>
        /// Must run before the invoice is saved. If it returns early or throws, ObjInvoice keeps
        /// whatever was set up to that point, including the previous item list.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account acc = new ABM6_Account.Account();
                // An empty customer stops here after UserId and Year are already written.
                // MasterLogString is replaced with the warning rather than appended to.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. The catch below then
                // reports it, and none of the later fields or items are set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                // In Edit mode EntryDate is left at whatever value ObjInvoice already holds, while
                // ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part is kept, so the time part is dropped. No string parsing is
                // involved, so the machine's date format does not matter.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                // When the payment days box is empty, PymtDays keeps its previous value instead of
                // being reset.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The customer's account is read again here only to copy its printing address into
                // the invoice header.
                acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                // The same test on txtOrderNo also chooses the transaction builder further down,
                // so the header order id and the item-building path always agree.
                if (txtOrderNo.Text != "")
                {
                    ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                }
                else
                {
                    ObjInvoice.OrderId__IM_OrderId = 0;
                }

                ObjInvoice.OtherRef__IM_OtherRef = txtOrefNo.Text;
                // Only the exact text "Cash Sales" maps to Cash. Any other text, including an
                // empty box, is stored as Credit.
                if (cmbCashCredit.Text == "Cash Sales")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected item carries the account id that fill_comboSales stored. With
                // nothing selected, SelectedItem is null, the Value access throws, and the catch
                // reports it.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // Note1 is only written when the box is checked. Unchecked, it keeps any earlier
                // value.
                if (chkDirectDyeingsale.Checked == true)
                {
                    ObjInvoice.Note1__IM_Note1 = "Dyeing";
                }

                Program.oGlobal.objLog.WriteLog(MasterLogString);


                // Runs before the cleared test, so the comparison below uses the BillAmt held
                // after this call.
                SetChargesAndTotal();
                // Example: BillAmt 1000 with ReceivedAmount 400 gives "F". Equal amounts, or more
                // received than billed, give "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Walks from the end toward index 0, so each removal leaves the earlier indexes
                // valid. For a count of 3 it removes items 2, 1 and 0.
                int checkId = ObjInvoice.InvoiceItemDetail.Count;
                if (checkId > 0)
                {
                    for (int i = checkId - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmInvoiceMILEVIANew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // An empty order number builds items from every item row; otherwise only rows that
                // pass the order-wise rate and quantity tests are used.
                if (txtOrderNo.Text == "")
                {
                    SetTransaction();
                }
                else
                {
                    SetTransaction_OrderWise();
                }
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

        /// <summary>
        /// Only rows whose column 10 holds "I" become invoice items. A null cell in a column read
        /// with ToString or Convert throws, and the catch leaves the items added before that row in
        /// place.
        /// </summary>
        public void SetTransaction()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        ABM6_Invoice.Defination.InvoiceTransaction objTemp = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // For direct dyeing sales, SrNo comes from column 8 when present and RefId
                        // from column 9, the columns Fillgv fills from stored rows. Otherwise SrNo
                        // is the running number in column 0.
                        if (chkDirectDyeingsale.Checked == true)
                        {
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                objTemp.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            }
                            objTemp.RefId__IT_refId = Convert.ToInt64(dataGridView1[9, i].Value.ToString());
                        }
                        else
                        {
                            objTemp.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        }
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        objTemp.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objTemp.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objTemp.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Description cells are optional; an empty cell leaves the property at its
                        // default instead of writing an empty string.
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objTemp.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objTemp.Desc4__IT_Desc4 = dataGridView1[24, i].Value.ToString();
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objTemp.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }

                        objTemp.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        // The column 29 value feeds both Mtrs and StockQty, so the two always
                        // match for rows built here.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objTemp.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            objTemp.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objTemp.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        }
                        // Rate, rate type and subtotal are copied from the grid unchanged. No
                        // arithmetic is redone, so they must already be consistent in the grid.
                        objTemp.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objTemp.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        objTemp.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objTemp);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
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
        /// Makes three passes over the item rows. The first two count checked rows not yet flagged
        /// with 'T', and the third builds invoice items and may set DeleteFlag using those counts
        /// and the txtTotal and txtP boxes.
        /// </summary>
        public void SetTransaction_OrderWise()
        {
            try
            {
                // cnt counts checked, unflagged item rows, but only while txtTotal reads exactly
                // "0". With any other total it stays zero.
                int cnt = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        string Flag1 = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            Flag1 = dataGridView1[15, i].Value.ToString();
                        }
                        // Flag1 fails if it contains 'T' anywhere, and column 36 must hold text
                        // that Convert.ToBoolean accepts, such as "True" or "False".
                        if (!Flag1.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                        {
                            if (txtTotal.Text == "0")
                            {
                                cnt++;
                            }
                        }
                    }
                }

                // cnt1 counts the same rows without the txtTotal condition. A nonzero cnt1 keeps
                // the last branch below from setting DeleteFlag.
                int cnt1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        string Flag1 = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            Flag1 = dataGridView1[15, i].Value.ToString();
                        }
                        if (!Flag1.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                        {
                            cnt1++;
                        }
                    }
                }

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Rows with an empty, zero or negative rate in column 34 are skipped
                        // entirely. They are neither added nor able to set DeleteFlag.
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1[34, i].Value.ToString()) > 0)
                            {
                                string Flag = "";
                                if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                {
                                    Flag = dataGridView1[15, i].Value.ToString();
                                }

                                // A row is added when its column 28 quantity is nonzero, or when
                                // it is checked in column 36 and column 15 has no 'T'. Example:
                                // quantity 0, checked, column 15 empty is added; quantity 0 and
                                // unchecked falls to the else branch.
                                if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || (!Flag.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true))
                                {
                                    resultFlag1 = false;
                                    ABM6_Invoice.Defination.InvoiceTransaction objTemp = new ABM6_Invoice.Defination.InvoiceTransaction();
                                    // SrNo comes from column 6 on this path, unlike
                                    // SetTransaction, which uses column 0 or column 8.
                                    objTemp.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                                    TransactionLogString += dataGridView1[6, i].Value.ToString() + " ,";
                                    objTemp.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                                    TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                                    objTemp.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                                    TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                                    objTemp.ItemName = dataGridView1[5, i].Value.ToString();
                                    TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                                    if (txtOrderNo.Text != "")
                                    {
                                        objTemp.OrderId__IT_OrderId = SelectedOrderId;
                                    }
                                    else
                                    {
                                        objTemp.OrderId__IT_OrderId = 0;
                                    }
                                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                                    {
                                        objTemp.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();
                                    }
                                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                                    {
                                        objTemp.Desc4__IT_Desc4 = dataGridView1[24, i].Value.ToString();
                                    }
                                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                                    {
                                        objTemp.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                                    }
                                    // Column 28 feeds both Pcs and Mtrs on this path, and column
                                    // 29, when present, feeds both StockQty and PTS.
                                    objTemp.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    objTemp.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                                    {
                                        objTemp.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                        objTemp.PTS__IT_PTS = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                    }
                                    objTemp.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                                    if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                                    {
                                        objTemp.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                                    }
                                    objTemp.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                                    TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                                    objTemp.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                                    TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                                    // The column 26 quantity is compared with column 27 plus this
                                    // invoice's column 28 quantity. Example: 100 against 60 + 40 =
                                    // 100 gives "T", and 100 against 60 + 30 = 90 gives "F". An
                                    // empty or "0" column 26 leaves Cleard unset.
                                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                    {
                                        if (dataGridView1[26, i].Value.ToString() != "0")
                                        {
                                            double RoqtyQty = Convert.ToDouble(dataGridView1[26, i].Value);
                                            double invQty = Convert.ToDouble(dataGridView1[28, i].Value);
                                            double clQty = Convert.ToDouble(dataGridView1[27, i].Value);
                                            double totClQty = clQty + invQty;
                                            if (RoqtyQty <= totClQty)
                                            {
                                                objTemp.Cleard = "T";
                                            }
                                            else
                                            {
                                                objTemp.Cleard = "F";
                                            }
                                        }
                                    }
                                    // A checked row whose column 15 has no 'T' is marked manually
                                    // cleared. ManualClear__IT_ManualCLeared is additionally set
                                    // only when the quantity is zero. The "F" written to Extra1
                                    // carries surrounding spaces, and an empty column 36 leaves
                                    // both fields unset.
                                    if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                                    {
                                        if (dataGridView1[36, i].Value.ToString() == "True")
                                        {
                                            string Flag1 = "";
                                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                            {
                                                Flag1 = dataGridView1[15, i].Value.ToString();
                                            }
                                            if (!Flag1.Contains('T'))
                                            {
                                                if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0)
                                                {
                                                    objTemp.ManualClear__IT_ManualCLeared = "T";
                                                }
                                                objTemp.ManualCleared = "T";
                                                objTemp.Extra1__IT_Extra1 = "T";
                                            }
                                            else
                                            {
                                                objTemp.ManualCleared = "F";
                                                objTemp.Extra1__IT_Extra1 = " F ";
                                            }
                                        }
                                        else
                                        {
                                            objTemp.ManualCleared = "F";
                                            objTemp.Extra1__IT_Extra1 = " F ";
                                        }
                                    }
                                    TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                                    ObjInvoice.InvoiceItemDetail.Add(objTemp);
                                }

                                else if (!((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0 || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == false) && ((txtTotal.Text != "0" && txtP.Text != "0") || cnt1 > 0)))
                                {
                                    if (SaveFlag == "Edit")
                                    {
                                        DeleteFlag = "T";
                                    }
                                }

                            }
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
        /// Reads the stored transaction rows for Id and inserts each one at i + 1, keeping whatever
        /// row sits at index 0 above them. Column 1 of every inserted row gets the Id passed in.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<InvoiceTransaction> list1 = new List<InvoiceTransaction>();

              
                list1 = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);

                blnGridChanged = false;

                for (int i = 0; i < list1.Count; i++)
                {
                    // An empty list inserts nothing and leaves txtP and txtTotal unchanged, but
                    // the grid is still recalculated below.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = list1[i].GroupNo;
                    dataGridView1[3, i + 1].Value = list1[i].GrpName;
                    dataGridView1[4, i + 1].Value = list1[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = list1[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[8, i + 1].Value = list1[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[9, i + 1].Value = list1[i].RefId__IT_refId.ToString();
                    dataGridView1[23, i + 1].Value = list1[i].Desc3__IT_Desc3;
                    // Column 24 shows Remark3 when it has text and falls back to Desc4 otherwise.
                    // SetTransaction later writes column 24 back into both fields.
                    if (list1[i].Remark3__IT_Remark3 != null && list1[i].Remark3__IT_Remark3.ToString() != "")
                    {
                        dataGridView1[24, i + 1].Value = list1[i].Remark3__IT_Remark3;
                    }
                    else
                    {
                        dataGridView1[24, i + 1].Value = list1[i].Desc4__IT_Desc4;
                    }
                    // The stored numbers go through ToString and back to double, so the cells hold
                    // double values instead of strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(list1[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(list1[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(list1[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = list1[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = list1[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = list1[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = list1[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = list1[i].SubTotal__IT_SubTotal.ToString();
                    // Re-read on every pass, so after the loop txtP and txtTotal hold the quantity
                    // and subtotal from the grid's last row. SetTransaction_OrderWise later
                    // compares them with "0".
                    int a = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, a - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, a - 1].Value.ToString();
                }
                // Recalculates the whole grid once after all rows are in. blnGridChanged is only
                // set back to true after this call succeeds.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region PreviewCheckBox
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key of the SalesInvoiceNew section, with "T" when it is
                // absent. Any value other than "T" or "F" leaves the checkbox as it was.
                string result = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                if (result == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (result == "F")
                {
                    chkPrintPreview.Checked = false;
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

        #region KeyPressValidation
        /// <summary>
        /// Allows digits, backspace (8) and a single period (46). Once the text already contains a
        /// period, another period is rejected. Example: with "12.5" typed, '.' is blocked while '7'
        /// and backspace pass.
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
        #endregion

        #region Fill_comboSales
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string sales = "0";
                // The configured sales account id, as a string, is used both to query the account
                // list and to pick the item to show.
                sales = Program.oGlobal.SalesAcc.ToString();
                List<ABM6_Account.Account> lst_Accs = new List<ABM6_Account.Account>();
                lst_Accs = Program.ObjAccountDL.ReadAccountAll(sales);
                if (lst_Accs.Count > 0)
                {
                    for (int i = 0; i < lst_Accs.Count; i++)
                    {
                        // There is no leading item, so Items[i] lines up with lst_Accs[i]. Each
                        // item stores the account id that Set_DataObject later reads back from
                        // SelectedItem.
                        cmbsales.Items.Add(new Weldano.AmisysItem(lst_Accs[i].Name__AM_AccName.ToString(), lst_Accs[i].Id__AM_AccId));
                        // If no account id matches the configured one, this loop selects nothing.
                        if (lst_Accs[i].Id__AM_AccId.ToString() == sales)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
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
        #endregion Fill_comboSales

        #region Fill_ComboItemGrp
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> lstItemGrp = new List<ABM6_Item.ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with value 0 takes index 0, so group i sits at Items[i + 1].
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstItemGrp.Count > 0)
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();

                        }

                    }
                    // A configured group of 0 selects "--ALL--". Because this check is inside the
                    // count test, an empty group list leaves "--ALL--" added but not selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        #endregion Fill_ComboItemGrp

    }
}
