/*
 * Builds and fills a sales invoice entry form whose item grid keeps one row per invoiced item,
 * with size-wise quantities, colour, pieces, metres, rate and subtotal in fixed column positions.
 * Fillgv loads the saved lines of an invoice into the grid and tags each one with "I" in column
 * 10. Set_DataObject later reads every field and every "I" row back into the shared ObjInvoice
 * object, after the charge and add/less totals have been worked out. Both methods rely on the same
 * column indexes, so moving a grid column means changing both. Each method catches its own
 * exceptions, shows the error text, writes it to the exception log and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using System.Dynamic;
using ABM6_Invoice.Defination;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {
        #region Variable
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order object held by the form; none of the methods here read or write it.
        /// </summary>
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();

        /// <summary>
        /// Order chosen for this invoice. Set_DataObject copies SelectedOrderId into the invoice
        /// only when txtOrderNo has text, and writes 0 otherwise.
        /// </summary>
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        public long OldSelectedOrderId = 0;

        public long EdityOrderId = 0;

        public long EditCustId = 0;
        public string EditCustName = "";

        /// <summary>
        /// Pending-order form instance, created together with this form.
        /// </summary>
        ABM_6.Forms.Order.frmPendingOrderZENVATEC frm = new ABM_6.Forms.Order.frmPendingOrderZENVATEC();

        ABM6_Voucher.DataLayer.ReceiptDL ObjReceiptDL = new ABM6_Voucher.DataLayer.ReceiptDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Form state strings and row index. Of these, only SaveFlag is read here: Set_DataObject
        /// sets EntryDate only while it equals "New".
        /// </summary>
        public string Flag = "N";
        public int IntRow = -1;
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before it inserts rows and to true once the grid has been
        /// recalculated, so during loading it reads false.
        /// </summary>
        bool blnGridChanged = false;

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Log text that Set_DataObject appends header values to, each followed by " ,", before
        /// writing it to the log.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Invoice header and item list that Set_DataObject fills. The same object is kept across
        /// calls, so its item list is emptied before each refill.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        List<IxveRix.Defination.OrderTransaction> lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();

        private int ordersrNo = 0;
        #endregion
        public string stringKeyValue = "";
        public bool frmflag = false;
        public bool blnsizeflag = false;
        /// <summary>
        /// Public list of invoice transactions; the methods here do not touch it.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();


        bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;

        public frmInvoiceZENVATECNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and the grid into ObjInvoice. It returns true when it stopped
        /// early (a line with zero stock quantity, or any exception, which is also shown and
        /// logged) and false only after every grid row has been read. A text box holding
        /// non-numeric text makes int.Parse or Convert throw, so the method lands in the catch
        /// block and returns true.
        /// </summary>
        public Boolean Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account OAccount = new ABM6_Account.Account();

                this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                this.ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                this.MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                this.MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                this.ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                this.ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // txtInvNo has no empty check, so an empty or non-numeric value throws here and
                // the method returns true.
                this.ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                this.ObjInvoice.AddInStock__IM_AddInStock = txtSuffix1.Text.ToString();
                this.MasterLogString += txtInvNo.Text.ToString() + " ,";
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                this.MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                this.ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                this.MasterLogString += txtChallanNo.Text.ToString() + " ,";
                // Taking .Date keeps only the date part of the picker value. The same pattern is
                // used for every date field.
                this.ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                this.ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                this.ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                this.ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                this.ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                this.ObjInvoice.Courier__IM_Courier = txtCourierDocNo.Text;
                this.ObjInvoice.DeliverDate__IM_DeliverDate = dtpCourierDocDate.Value.Date;
                this.MasterLogString += txtLrNo.Text.ToString() + " ,";
                this.ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // An empty bale count is stored as 0. Any other text must parse as an int.
                if (txtNoOfBales.Text != "")
                {
                    this.ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text.ToString());
                }
                else
                {
                    this.ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                
                    // The commission flag is always stored as 'R', whatever the form shows.
                    this.ObjInvoice.CommFlag__IM_CommFlag = char.Parse("R");
                

                // Only the exact text "Cash Sale" gives "Cash". Any other text, empty included, is
                // stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                if (txtOrderNo.Text != "")
                {
                    this.ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                }
                else
                {
                    this.ObjInvoice.OrderId__IM_OrderId = 0;
                }


                this.ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                this.ObjInvoice.PartyId__IM_CPartyId = alstMajor.SelId;

                // Tax type, invoice type and sales account have no empty check, so each combo must
                // have a selected value.
                this.ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The tax account combos are checked on their Text and not on SelectedValue. With
                // empty text the account id becomes 0.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    this.ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(cmbTax1.SelectedValue.ToString());
                }
                else
                {
                    this.ObjInvoice.Tax1AccId__IM_Tax1AccId = 0;
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    this.ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(cmbTax2.SelectedValue.ToString());
                }
                else
                {
                    this.ObjInvoice.Tax2AccId__IM_Tax2AccId = 0;
                }

                // Reads the chosen customer's account so that its printing address can be stored
                // on the invoice and logged.
                OAccount = Program.ObjAccountDL.ReadAccountNew((Convert.ToInt64(alstcustomerNew.SelId)));
                this.ObjInvoice.CustomerAdd__IM_CustAdd = OAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.MasterLogString += this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (this.SaveFlag == "New")
                {
                    this.ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }


                // ModifiedDate is set on every call. EntryDate above is set only for a new
                // invoice, so an edit keeps the stored value.
                this.ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                this.ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                this.MasterLogString += this.ObjInvoice.Date__IM_Date + " ,";
                this.ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                this.MasterLogString += alstAgent.SelId + " ,";

                // Commission percentages, payment days, discount days and packing charges all
                // default to 0 when their box is empty.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    this.ObjInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    this.ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }

                this.ObjInvoice.SalesManId__IM_SalesManId = alstSalesMan.SelId;
                if (txtSalesManPer.Text != "")
                {
                    this.ObjInvoice.SComm__IM_SComm = System.Convert.ToDouble(txtSalesManPer.Text.ToString());
                }
                else
                {
                    this.ObjInvoice.SComm__IM_SComm = 0;
                }

                this.ObjInvoice.SCommType__IM_SCommType = cmbSCommtype.Text.ToString();

                if (txtpymtdays.Text.Trim() != "")
                {
                    this.ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    this.ObjInvoice.PymtDays__IM_PymtDays = 0;
                }

                if (txtDiscDays.Text != "")
                {
                    this.ObjInvoice.NetPymtDays__IM_NetPymtDays = int.Parse(txtDiscDays.Text);
                }
                else
                {
                    this.ObjInvoice.NetPymtDays__IM_NetPymtDays = 0;
                }

                this.ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtpymtterms.Text;
                this.ObjInvoice.Remarks2__IM_Remarks2 = txtSpecialDisc.Text;
                this.ObjInvoice.Remarks3__IM_Remarks3 = txtWholesaleDisc.Text;

                if (txtReferenceAmt.Text != "")
                {
                    this.ObjInvoice.PackinCharges__IM_PackingCharges = System.Convert.ToDouble(txtReferenceAmt.Text.ToString());
                }
                else
                {
                    this.ObjInvoice.PackinCharges__IM_PackingCharges = 0;
                }

                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                this.MasterLogString += txtDeliveryAt.Text.ToString() + " ,";

                this.ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;

                this.ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // NetAmt takes ReceivedAmount as it stands on ObjInvoice when this line runs,
                // before the totals below are worked out.
                this.ObjInvoice.NetAmt__IM_NetAmt = this.ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);
                // Note3 and Note2 are reset to "F" on every call.
                this.ObjInvoice.Note3__IM_Note3 = "F"; 
                this.ObjInvoice.Note2__IM_Note2 = "F";
                this.ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;

                // These two calls must run before BillAmt is used. The lines that follow compare
                // the bill amount of the grid (charges included) against ReceivedAmount.
                SetChargesAndTotal();
                SetAddLess();

                // Example: with BillAmt 1500 and packing charges 100, TDSMN is 1400, and that
                // amount is turned into words and stored in PackingPaidFlag.
                double TDSMN = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.PackinCharges__IM_PackingCharges;

                ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag =  Weldano.AmiGridView.CurrencyToWord(TDSMN, "");

                // Cleared is "F" while the bill amount is more than the received amount, and "T"
                // when it is equal or lower, so 1500 against 1500 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    this.ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    this.ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // Empties the item list, working from the last index down, so that calling this
                // method again does not add the grid lines twice.
                int intscount = this.ObjInvoice.InvoiceItemDetail.Count;
                if (intscount > 0)
                {
                    for (int i = intscount - 1; i >= 0; i--)
                    {
                        this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // The transaction log text is replaced here and not appended to, so it starts
                // fresh for each call.
                this.TransactionLogString = "frmInvoiceZENVATECNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);

                // Every grid row is looked at, but only rows whose column 10 holds "I" become
                // invoice lines. A null value in column 10 throws and ends the method through the
                // catch block.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // Grid columns read for each line: 0 serial number, 4 and 5 item id and name,
                    // 6 to 9 extra fields and flag, 11 to 17 the size quantities S to 4XL, 21 and
                    // 22 colour, 23 cut, 28 pieces, 29 metres, 31 rate type, 33 invoice quantity,
                    // 34 rate, 35 subtotal, and the last column the check box.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        var objTran = new ABM6_Invoice.Defination.InvoiceTransaction();

                        objTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        this.TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";

                        objTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objTran.ItemName = dataGridView1[5, i].Value.ToString();

                        // Column 6 is copied even when it holds an empty string; only null is
                        // skipped.
                        if (dataGridView1[6, i].Value != null)
                        {
                            objTran.Extra4__IT_Extra4 = dataGridView1[6, i].Value.ToString();
                        }

                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            objTran.ItemId1__IT_ItemId1 = int.Parse(dataGridView1[7, i].Value.ToString());
                        }

                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            objTran.OrderId__IT_OrderId = long.Parse(dataGridView1[8, i].Value.ToString());
                        }

                        // Both flags start as "F", and Extra1 turns "T" only when the last column
                        // holds a value that converts to true.
                        objTran.ManualClear__IT_ManualCLeared = "F";
                        objTran.Extra1__IT_Extra1 = "F";
                        if (dataGridView1[dataGridView1.Columns.Count - 1, i].Value != null && dataGridView1[dataGridView1.Columns.Count - 1, i].Value.ToString() != "")
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.Columns.Count - 1, i].Value) == true)
                            {
                                objTran.Extra1__IT_Extra1 = "T";
                            }
                        }

                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            objTran.Flag__IT_Flag = int.Parse(dataGridView1[9, i].Value.ToString());
                        }

                        // Each size column is parsed only when it has non-blank text, so blank
                        // sizes keep the value the new object already holds.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                            objTran.S__IT_S = double.Parse(dataGridView1[11, i].Value.ToString());
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            objTran.M__IT_M = double.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            objTran.L__IT_L = double.Parse(dataGridView1[13, i].Value.ToString());
                        }

                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            objTran.XL__IT_XL = double.Parse(dataGridView1[14, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            objTran.TwoXL__IT_2XL = double.Parse(dataGridView1[15, i].Value.ToString());
                        }

                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                        {
                            objTran.ThreeXL__IT_3XL = double.Parse(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                        {
                            objTran.FourXL__IT_4XL = double.Parse(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[22, i].Value != null)
                        { 
                            objTran.ColorIds__IT_ColorIds = dataGridView1[22, i].Value.ToString();
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            objTran.Color__IT_Color = dataGridView1[21, i].Value.ToString();
                        }

                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objTran.InvQty__IT_InvQty =Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        // Rate (column 34) and rate type (column 31) have no null check and must
                        // be filled for every "I" row.
                        objTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());

                        objTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                       // For rate type "P", metres and MRP come from pieces and rate using a fixed
                       // factor of 10, and stock quantity is the piece count. Example: 5 pieces at
                       // rate 200 give 50 metres, MRP 20 and stock quantity 5.
                       if (objTran.RateType__IT_RateType == "P")
                        {
                            double perpcsqty = 0;
                            perpcsqty = 10;

                            objTran.Mtrs__IT_Mtrs = objTran.Pcs__IT_Pcs * perpcsqty;
                            objTran.MRP__IT_MRP = (objTran.Rate__IT_Rate / perpcsqty);
                            objTran.StockQty__IT_StockQty = objTran.Pcs__IT_Pcs;
                        }
                       else
                        {
                            // For any other rate type, MRP equals the rate. Metres and stock
                            // quantity are both taken from column 29, and only when it has text.
                            objTran.MRP__IT_MRP = (objTran.Rate__IT_Rate);

                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                objTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                objTran.StockQty__IT_StockQty = objTran.Mtrs__IT_Mtrs;
                            }
                        }

                        objTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        
                        // A line goes into the invoice only if it has metres above 0 or its check
                        // box is ticked. Other lines are left out but are still checked below.
                        if (objTran.Mtrs__IT_Mtrs > 0 || objTran.Extra1__IT_Extra1 == "T")
                        {
                            this.ObjInvoice.InvoiceItemDetail.Add(objTran);
                        }

                        // The first line read with a stock quantity of 0 shows the message and
                        // returns true at once. Rows after it are not read, and ObjInvoice keeps
                        // only the lines added so far.
                        if (objTran.StockQty__IT_StockQty == 0)
                        {
                            MessageBox.Show("You Can Save This Record");
                            return true;
                        }
                    }

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the grid columns and loads the saved lines of invoice Id, one grid row per data
        /// row. Row i of the data goes to grid row i + 1, so grid row 0 stays ahead of the loaded
        /// lines. The OrderId argument is not read.
        /// </summary>
        public void Fillgv(long Id,long OrderId)
        {
            try
            {
               
                this.AddColumns();
                DataTable dt = new DataTable();
                // The data layer fills dt through the ref argument; the loop below expects the
                // column names it reads, such as IT_SrNo, GrpName and OrderQty.
                Program.ObjInvoiceDL.ReadTransactionForZENVATEC(Id,ref dt);
                blnGridChanged = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows.Insert at index i + 1 needs the grid to already hold at least i + 1
                    // rows, so the rows that AddColumns leaves in place matter here.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = dt.Rows[i]["IT_SrNo"].ToString();
                    dataGridView1[2, i + 1].Value = dt.Rows[i]["GrpId"].ToString();
                    dataGridView1[3, i + 1].Value = dt.Rows[i]["GrpName"].ToString();
                    dataGridView1[4, i + 1].Value = dt.Rows[i]["IT_ItemId"].ToString();
                    dataGridView1[5, i + 1].Value = dt.Rows[i]["ItemName"].ToString();

                    dataGridView1[6, i + 1].Value = dt.Rows[i]["IT_Extra4"].ToString();
                    dataGridView1[7, i + 1].Value = dt.Rows[i]["IT_ItemId1"].ToString();
                    dataGridView1[8, i + 1].Value = dt.Rows[i]["IT_OrderId"].ToString();
                    dataGridView1[9, i + 1].Value = dt.Rows[i]["IT_Flag"].ToString();
                    // A line whose IT_Flag is "0" is shown in violet, but only when the current
                    // invoice is linked to an order (OrderId above 0).
                    if (dt.Rows[i]["IT_Flag"].ToString() == "0" && ObjInvoice.OrderId__IM_OrderId > 0)
                    {
                        dataGridView1.Rows[i + 1].DefaultCellStyle.BackColor = Color.Violet; 
                    }
                    // Every loaded line is tagged "I", which is the tag Set_DataObject uses to
                    // pick the rows it saves.
                    dataGridView1[10, i + 1].Value = "I";


                    dataGridView1[11, i + 1].Value = dt.Rows[i]["IT_S"].ToString();
                    dataGridView1[12, i + 1].Value = dt.Rows[i]["IT_M"].ToString();
                    dataGridView1[13, i + 1].Value = dt.Rows[i]["IT_L"].ToString();
                    dataGridView1[14, i + 1].Value = dt.Rows[i]["IT_XL"].ToString();
                    dataGridView1[15, i + 1].Value = dt.Rows[i]["IT_2XL"].ToString();
                    dataGridView1[16, i + 1].Value = dt.Rows[i]["IT_3XL"].ToString();
                    dataGridView1[17, i + 1].Value = dt.Rows[i]["IT_4XL"].ToString();

                    dataGridView1[21, i + 1].Value = dt.Rows[i]["ColorCode"].ToString();
                    dataGridView1[22, i + 1].Value = dt.Rows[i]["IT_ColorIds"].ToString();
                    dataGridView1[23, i + 1].Value = dt.Rows[i]["IT_Cut"].ToString();


                    // Column 26 holds the quantity still pending on the order, which is OrderQty
                    // minus IT_Pcs. Example: 12 ordered and 5 invoiced gives 7. When OrderQty is 0
                    // or less, the value is 0.
                    dataGridView1[25, i + 1].Value = dt.Rows[i]["OrderQty"].ToString();
                    double dblOrderQty = Convert.ToDouble(dt.Rows[i]["OrderQty"].ToString());
                    double dblInvQty = Convert.ToDouble(dt.Rows[i]["IT_Pcs"].ToString());
                    double dblqty = 0;
                    if(dblOrderQty > 0)
                    {
                        dblqty = dblOrderQty - dblInvQty;
                    }
                    

                    dataGridView1[26, i + 1].Value = dblqty.ToString();
                    // IT_Pcs is written both to column 27 and to column 28. Set_DataObject saves
                    // pieces from column 28.
                    dataGridView1[27, i + 1].Value = dt.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[28, i + 1].Value = dt.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, i + 1].Value = dt.Rows[i]["IT_Mtrs"].ToString();

                    dataGridView1[31, i + 1].Value = dt.Rows[i]["IT_RateType"].ToString();

                    dataGridView1[33, i + 1].Value = dt.Rows[i]["IT_InvQty"].ToString();
                    dataGridView1[34, i + 1].Value = dt.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[35, i + 1].Value = dt.Rows[i]["IT_SubTotal"].ToString();

                    // The check box in the last column is ticked only when IT_Extra1 is "T".
                    // Otherwise it is left as inserted.
                    string ChkEOSS = dt.Rows[i]["IT_Extra1"].ToString();
                    if (ChkEOSS == "T")
                    {
                        this.dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
                    }

                    
                }
                // The grid totals are worked out again once all rows are in; the flag is set back
                // to true only after this call.
                Weldano.AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage ="Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits, backspace, and one decimal point. Example: with "12" in the
        /// box a '.' is accepted, and with "12.5" a second '.' is rejected. Any other character,
        /// such as a minus sign or a space, is marked handled so that it is not typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if ((t.Text).Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
        /// Sets the print preview check box from the PrintPreview key in the SalesInvoiceNew
        /// section of the company INI file, with "T" when the key is missing. A value other than
        /// "T" or "F" leaves the box as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                if (Print == ("T"))
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Print == ("F"))
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Form Event
        /// <summary>
        /// On load, applies the form theme and then puts the focus on the customer list so that
        /// entry starts there.
        /// </summary>
        private void frmInvoiceZENVATECNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
