/*
 * Builds a sales-return record from the form's controls and two grids, ready for saving.
 * Set_DataObject fills the shared ObjInvoice with header values, then runs SetChargesAndTotal and
 * SetAddLess, and after them reads BillAmt for the amount in words and the cleared flag. It then
 * turns each qualifying item row of dataGridView1 into an InvoiceTransaction. Only when every row
 * passes does it call Set_TransactionData, which rebuilds ObjreferenceMLst from the bill rows of
 * DataGridView2. The caller must treat a true result as "do not save", since both a stop inside
 * the row loop and any exception return true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The fields, constructor and Set_DataObject of the ZENVATEC sales return, which no piece
    /// held, written as its twin frmInvoiceZENVATECNew has them, on the same grid section
    /// (SalesInvoiceNew) and the return's own controls.
    /// </summary>
    public partial class frmSalesReturnZENVATECNew
    {
        /// <summary>
        /// Columns of the SalesInvoiceNew layout that SetChargesAndTotal reads; _CESS / _EXC, read
        /// into the bill's Pcs / Mtrs, are its Pcs / Mtrs columns, as the sibling returns on this
        /// layout read them.
        /// </summary>
        public enum ClmZENVATEC { _ITEMCD = 3, _ACCID = 4, _CESS = 28, _EXC = 29, _NETAMT = 35 }

        /// <summary>
        /// The invoice being assembled; Set_DataObject overwrites its header and item list on each
        /// call, so one instance is reused across saves.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<IxveRix.Defination.OrderTransaction> lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
        /// <summary>
        /// Filled only by Set_TransactionData, which clears it first, so its contents always
        /// reflect the latest successful Set_DataObject run.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        private string LogMessage;
        public string Flag = "N";
        public int IntRow = -1;
        /// <summary>
        /// Compared with "New" in Set_DataObject, where only that value stamps EntryDate; any other
        /// value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        public long GvId;
        public bool frmflag = false;
        public string[] itemType;
        public string[] ReportNameInvoice;
        bool blnGridChanged = false;
        bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;

        public frmSalesReturnZENVATECNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header, the item rows of dataGridView1 and the ticked bills of DataGridView2
        /// into ObjInvoice / ObjreferenceMLst. Returns true when the save must not go ahead.
        /// </summary>
        public Boolean Set_DataObject()
        {
            try
            {
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a blank or non-numeric invoice number; the catch below turns
                // that into an error message and a true result.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                // Formatting to dd/MM/yyyy and parsing back drops the time of day, but the parse
                // uses the current culture, so it relies on that culture reading day-first dates.
                // The same round trip is used for every date below.
                ObjInvoice.ChallanDate__IM_ChallanDate = DateTime.Parse(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = DateTime.Parse(dtpOrderDate.Value.ToString("dd/MM/yyyy"));
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                // A blank bale count is stored as 0, while non-numeric text throws and ends in the
                // catch.
                ObjInvoice.NoOFBale__IM_NoOfBale = txtNoOfBales.Text != "" ? int.Parse(txtNoOfBales.Text) : 0;
                ObjInvoice.CommFlag__IM_CommFlag = 'R';
                // Any text other than exactly "Cash Sale", including a blank, is stored as
                // "Credit".
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // When a tax combo shows no text its account id is 0, so SelectedValue is never
                // read for an empty combo.
                ObjInvoice.Tax1AccId__IM_Tax1AccId = cmbTax1.Text != "" ? int.Parse(cmbTax1.SelectedValue.ToString()) : 0;
                ObjInvoice.Tax2AccId__IM_Tax2AccId = cmbTax2.Text != "" ? int.Parse(cmbTax2.SelectedValue.ToString()) : 0;
                // Reads the customer's account to copy its printing address, so a customer id with
                // no matching account fails here and reaches the catch.
                ObjInvoice.CustomerAdd__IM_CustAdd = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId)).AccDetails.PrintingAddress__AD_PrintingAddress;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.AgentCommPer__IM_AgentCommPer = txtAgentComPer.Text != "" ? Convert.ToDouble(txtAgentComPer.Text) : 0;
                ObjInvoice.SalesManId__IM_SalesManId = alstSalesMan.SelId;
                ObjInvoice.SComm__IM_SComm = txtSalesManPer.Text != "" ? Convert.ToDouble(txtSalesManPer.Text) : 0;
                ObjInvoice.SCommType__IM_SCommType = cmbSCommtype.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Takes ReceivedAmount as it stands before SetChargesAndTotal and SetAddLess run
                // below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;

                // These two calls must come before the next lines, which read BillAmt__IM_BillAmt
                // to produce the amount in words and the cleared flag.
                SetChargesAndTotal();
                SetAddLess();
                ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                // "T" only when the bill is fully covered: BillAmt 1000 with ReceivedAmount 400
                // gives "F", and ReceivedAmount 1000 gives "T".
                ObjInvoice.Cleared__IM_Cleared = ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount ? "F" : "T";

                // Cleared so that calling Set_DataObject again does not append the rows a second
                // time.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 become items. A null there throws on
                    // ToString and aborts the whole call through the catch.
                    if (dataGridView1[10, i].Value.ToString() != "I")
                        continue;
                    var objTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    objTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    objTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    objTran.ItemName = dataGridView1[5, i].Value.ToString();
                    if (dataGridView1[6, i].Value != null)
                        objTran.Extra4__IT_Extra4 = dataGridView1[6, i].Value.ToString();
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        objTran.ItemId1__IT_ItemId1 = int.Parse(dataGridView1[7, i].Value.ToString());
                    if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        objTran.OrderId__IT_OrderId = long.Parse(dataGridView1[8, i].Value.ToString());
                    if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        objTran.Flag__IT_Flag = int.Parse(dataGridView1[9, i].Value.ToString());
                    objTran.ManualClear__IT_ManualCLeared = "F";
                    // The last grid column is read as a checkbox. It gives "T" only for a
                    // non-empty value that converts to true, and a non-boolean text throws.
                    object tick = dataGridView1[dataGridView1.Columns.Count - 1, i].Value;
                    objTran.Extra1__IT_Extra1 = tick != null && tick.ToString() != "" && Convert.ToBoolean(tick) ? "T" : "F";
                    // Columns 11 to 17 hold the seven sizes S to 4XL in order; blank cells leave
                    // their slot at 0.
                    double[] sizes = new double[7];
                    for (int c = 0; c < 7; c++)
                    {
                        object v = dataGridView1[11 + c, i].Value;
                        if (v != null && v.ToString().Trim() != "")
                            sizes[c] = double.Parse(v.ToString());
                    }
                    objTran.S__IT_S = sizes[0];
                    objTran.M__IT_M = sizes[1];
                    objTran.L__IT_L = sizes[2];
                    objTran.XL__IT_XL = sizes[3];
                    objTran.TwoXL__IT_2XL = sizes[4];
                    objTran.ThreeXL__IT_3XL = sizes[5];
                    objTran.FourXL__IT_4XL = sizes[6];
                    if (dataGridView1[21, i].Value != null)
                        objTran.Color__IT_Color = dataGridView1[21, i].Value.ToString();
                    if (dataGridView1[22, i].Value != null)
                        objTran.ColorIds__IT_ColorIds = dataGridView1[22, i].Value.ToString();
                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        objTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                    if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        objTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        objTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    objTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    objTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    // Rate type "P" prices per piece at 10 units a piece, as the twin does.
                    if (objTran.RateType__IT_RateType == "P")
                    {
                        // With rate type "P", Pcs 3 and Rate 500 give Mtrs 30, MRP 50 and StockQty
                        // 3; column 29 is ignored in this branch.
                        objTran.Mtrs__IT_Mtrs = objTran.Pcs__IT_Pcs * 10;
                        objTran.MRP__IT_MRP = objTran.Rate__IT_Rate / 10;
                        objTran.StockQty__IT_StockQty = objTran.Pcs__IT_Pcs;
                    }
                    else
                    {
                        objTran.MRP__IT_MRP = objTran.Rate__IT_Rate;
                        // For other rate types a blank column 29 leaves Mtrs and StockQty at 0,
                        // which triggers the stop below.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            objTran.StockQty__IT_StockQty = objTran.Mtrs__IT_Mtrs;
                        }
                    }
                    objTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                    // A row with no metres is still kept when its tick is set; otherwise it is
                    // left out of the invoice.
                    if (objTran.Mtrs__IT_Mtrs > 0 || objTran.Extra1__IT_Extra1 == "T")
                        ObjInvoice.InvoiceItemDetail.Add(objTran);
                    // The check runs after the Add above, so the stopping row may already be in
                    // InvoiceItemDetail. Returning true here skips Set_TransactionData, so
                    // ObjreferenceMLst keeps its previous contents.
                    if (objTran.StockQty__IT_StockQty == 0)
                    {
                        MessageBox.Show("You Can Save This Record");
                        return true;
                    }
                }
                // Reached only when no item row stopped the loop, so the reference list is rebuilt
                // only for a record that is allowed to save.
                Set_TransactionData();
                return false;
            }
            catch (Exception ex)
            {
                // The message carries the form name, this method's name, and the exception's text
                // and source; it is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any failure, including a parse error in a single cell, blocks the save rather
                // than saving partial data.
                return true;
            }
        }

        /// <summary>
        /// The bills of the settlement grid given an amount, as its twin frmSalesReturnVatNew
        /// hands them to Save_SalesReturn (rows 3 to the one before the total, amounts of columns 11-18).
        /// </summary>
        void Set_TransactionData()
        {
            // Emptied first so the list holds only the bills from this pass.
            ObjreferenceMLst.Clear();
            // Row 3 is the first bill row, and the final row is left out of the loop.
            for (int j = 3; j < DataGridView2.Rows.Count - 1; j++)
            {
                // A bill is taken only when column 0 is "I" and column 11 holds a value. Column 11
                // supplies the amount set against the bill.
                if (DataGridView2[0, j].Value.ToString() != "I" || DataGridView2[11, j].Value == null || DataGridView2[11, j].Value.ToString() == "")
                    continue;
                double amt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                // Zero or negative amounts are skipped, so only bills actually given an amount
                // produce a reference.
                if (amt <= 0)
                    continue;
                var r = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                r.Type__R_Type = "SR";
                r.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, j].Value.ToString());
                r.RefType__R_RefType = DataGridView2[3, j].Value.ToString();
                r.MacId__R_MacId = Program.oGlobal.MacId;
                // Numbers the records from the first bill row: row 3 gives 1 and row 4 gives 2.
                r.RecId__R_RecId = j - 2;
                r.UserId__R_UserId = Program.UserId;
                r.Year__R_Year = Program.CurrentYear;
                r.InvoiceNo = DataGridView2[4, j].Value.ToString();
                r.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                r.AccId__R_AccId = alstcustomerNew.SelId;
                r.Amount__R_Amt = amt;
                r.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(amt, "");
                r.Sign__R_Sign = 'D';
                r.Flag__R_Flag = "SR";
                // Marks the bill cleared when column 8 equals column 9 plus this amount. For
                // example, 1000 in column 8, 600 in column 9 and 400 here give "T". A blank column
                // 9 gives "F".
                r.Clear__R_Clear = DataGridView2[8, j].Value != null && DataGridView2[9, j].Value != null && DataGridView2[9, j].Value.ToString() != ""
                    && Convert.ToDouble(DataGridView2[8, j].Value.ToString()) == Convert.ToDouble(DataGridView2[9, j].Value.ToString()) + amt ? "T" : "F";
                for (int c = 11; c <= 18; c++)
                {
                    object v = DataGridView2[c, j].Value;
                    // Only the exact text "0" is skipped as zero; any other non-empty value is
                    // converted and must be numeric.
                    if (v == null || v.ToString() == "" || v.ToString() == "0")
                        continue;
                    var t = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                    t.Type__R_Type = "SR";
                    t.RefId__R_RefId = r.RefId__R_RefId;
                    t.RefType__R_RefType = r.RefType__R_RefType;
                    t.SrNo__R_SrNo = c - 10;
                    // Every detail line is booked to the global cash account, which is converted
                    // to text and parsed as an int.
                    t.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                    t.Flag__R_Flag = "SR";
                    t.Amt__R_Amt = Convert.ToDouble(v.ToString());
                    t.Sign__R_Sign = "D";
                    r.ItemDetail.Add(t);
                }
                ObjreferenceMLst.Add(r);
            }
        }
    }
}
