/*
 * Turns a sales return entered on this form into an Invoice object plus a list of referenceM
 * settlement records, and can load a saved return back into the grids. Set_DataObject copies the
 * header controls into ObjInvoice, rebuilds its item list from the rows of dataGridView1 marked
 * "I", and then calls Set_TransactionData. That method builds one referenceM for each marked row
 * of DataGridView2, and Set_reference_transactionData attaches a referenceT line for each nonzero
 * amount in columns 11 to 18. Fillgv works the other way: it writes an invoice's items into
 * dataGridView1 from row 1 down and, when a customer is selected, lists that customer's pending
 * references in DataGridView2. Each method other than the constructor catches its own exceptions,
 * shows the message and writes it to the exception log, so a failure ends that method partway and
 * the caller is not told.
 */
namespace ABM_6.Forms.Invoice
{
    using ABM6_Account;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using ABM6_reference;
    using Weldano;
    using ObbeNix;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmSalesReturnPharmaNew : Form
    {
        private IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is exactly "New". ModifiedDate is
        /// stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends each header value to this string, with a comma after each one,
        /// and writes the whole string to the log once the header is filled.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject reassigns this at the start of the item pass and appends to it for each
        /// item row. After each row it writes the full string, so each log line repeats the rows
        /// before it.
        /// </summary>
        public string TransactionLogString = "";
        public string PFlag = "F";
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Set_DataObject refills this one instance on every call. That is why it empties
        /// InvoiceItemDetail before adding rows, so a second call does not add the items twice.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Set_TransactionData clears and refills this list. It holds one referenceM for each
        /// DataGridView2 row marked "I".
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        private int SelectedItemId = 0;

        public frmSalesReturnPharmaNew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds ObjreferenceMLst from DataGridView2. Each row whose column 0 is "I" becomes a
        /// referenceM. Columns 1 to 4 give the record id, reference id, reference type and invoice
        /// number. Column 8 is the bill amount, column 9 the amount already received and column 11
        /// the amount settled now. The customer, the form date, the user and the year come from
        /// outside the grid.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // The list is emptied first, so each call rebuilds it from the grid's current
                // contents.
                this.ObjreferenceMLst.Clear();
                int count = this.DataGridView2.Rows.Count;
                // Rows 0 to 2 and the last row are never read. With 8 rows, only rows 3 to 6 are
                // examined.
                for (int i = 3; i < (count - 1); i++)
                {
                    // A row whose column 0 cell is null throws here. The catch shows the error and
                    // leaves the list holding only the rows added before that row.
                    if (this.DataGridView2[0, i].Value.ToString() == "I")
                    {
                        referenceM refm = new referenceM(Program.MyCmp2, Program.oGlobal);
                        referenceT refx = new referenceT(Program.MyCmp2, Program.oGlobal);
                        refm.Type__R_Type = "RCPT";
                        // The reference id in column 2 must be whole-number text. Empty or
                        // non-numeric text throws and ends the whole pass.
                        refm.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                        refm.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        refm.MacId__R_MacId = Program.oGlobal.MacId;
                        refm.RecId__R_RecId = Convert.ToInt32(this.DataGridView2[1, i].Value.ToString());
                        refm.UserId__R_UserId = Program.UserId;
                        refm.Year__R_Year = Program.CurrentYear;
                        refm.InvoiceNo = this.DataGridView2[4, i].Value.ToString();
                        // Only the calendar date is stored; the time of day is dropped.
                        refm.Date__R_Date = this.dtpDate.Value.Date;
                        // The selected customer id is stored as a long. Every reference built in
                        // this pass belongs to that one customer.
                        refm.AccId__R_AccId = (long)this.alstCustomer.SelId;
                        // When column 11 is blank or null, Amount is left at whatever the new
                        // referenceM already holds. The amount-in-words line below then spells
                        // that value.
                        if ((this.DataGridView2[11, i].Value != null) && (this.DataGridView2[11, i].Value.ToString() != ""))
                        {
                            refm.Amount__R_Amt = Convert.ToDouble(this.DataGridView2[11, i].Value.ToString());
                        }
                        refm.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(refm.Amount__R_Amt, "");
                        refm.Sign__R_Sign = 'D';
                        refm.Flag__R_Flag = "SR";
                        // adjustedAmt is received (column 9) plus settled now (column 11). It
                        // stays 0 unless both cells have text.
                        double adjustedAmt = 0.0;
                        if ((this.DataGridView2[9, i].Value != null) && (this.DataGridView2[9, i].Value.ToString() != ""))
                        {
                            if ((this.DataGridView2[11, i].Value != null) && (this.DataGridView2[11, i].Value.ToString() != ""))
                            {
                                adjustedAmt = Convert.ToDouble(this.DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(this.DataGridView2[11, i].Value.ToString());
                            }
                        }
                        // The clear flag is set only when column 8 and column 11 are both
                        // non-null. Otherwise this loop leaves it unset.
                        if ((this.DataGridView2[8, i].Value != null) && (this.DataGridView2[11, i].Value != null))
                        {
                            // The flag is "T" when the bill is exactly covered. For example, bill
                            // 500, received 300 and settled 200 gives 500, so the flag is "T".
                            // With 150 settled the sum is 450, so it is "F". The test uses exact
                            // double equality. If column 9 or 11 is blank, adjustedAmt is 0, so
                            // only a zero bill gives "T".
                            if (Convert.ToDouble(this.DataGridView2[8, i].Value.ToString()) == adjustedAmt)
                            {
                                refm.Clear__R_Clear = "T";
                            }
                            else
                            {
                                refm.Clear__R_Clear = "F";
                            }
                        }
                        // Detail lines are attached before the master joins the list. A failure
                        // inside that call is caught there, so the master is still added, possibly
                        // with fewer lines.
                        this.Set_reference_transactionData(ref refm, i);
                        this.ObjreferenceMLst.Add(refm);
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 (0x12 is
        /// 18) of grid row i that holds an amount. Each line repeats the row's reference id, type
        /// and serial number and carries that column's amount with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 0x12; j++)
                {
                    // A cell is skipped when it is null, empty or exactly the text "0". Text such
                    // as "0.00" is not skipped, so it still produces a line.
                    if (((this.DataGridView2[j, i].Value != null) && (this.DataGridView2[j, i].Value.ToString() != "0")) && (this.DataGridView2[j, i].Value.ToString() != ""))
                    {
                        referenceT reft = new referenceT(Program.MyCmp2, Program.oGlobal);
                        reft.Type__R_Type = "RCPT";
                        reft.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                        reft.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        // The serial number comes from column 1, the same cell Set_TransactionData
                        // stores as RecId on the master.
                        reft.SrNo__R_SrNo = Convert.ToInt32(this.DataGridView2[1, i].Value.ToString());
                        // Every line is posted to the global cash account, whichever customer is
                        // selected. Its text must parse as an int.
                        reft.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        reft.Flag__R_Flag = "SR";
                        if (this.DataGridView2[j, i].Value != null)
                        {
                            // Non-numeric text in the cell throws here. The catch then leaves the
                            // lines already added for earlier columns in place.
                            reft.Amt__R_Amt = Convert.ToDouble(this.DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            reft.Amt__R_Amt = 0.0;
                        }
                        reft.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(reft);
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills ObjInvoice from the form. It first reads the header controls, then calls
        /// SetChargesAndTotal, then rebuilds the item list from dataGridView1, and last rebuilds
        /// the reference list through Set_TransactionData. A failed parse at any step ends the
        /// method there, so the later parts are not refreshed.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                // User and year are assigned before the customer check, so they are set even when
                // the method returns early.
                this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                baseAccount account = new Account();
                // With no customer text, the method returns after only user and year have changed.
                // The items and references from the previous call stay as they were.
                if (this.alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstCustomer.Focus();
                    return;
                }
                this.ObjInvoice.CustomerId__IM_CustId = this.alstCustomer.SelId;
                this.MasterLogString = this.MasterLogString + "Customer Id :" + this.alstCustomer.SelId.ToString() + " ,";
                this.MasterLogString = this.MasterLogString + "Customer Name :" + this.alstCustomer.SelText.ToString() + " ,";
                // Both combo boxes must have a selected AmisysItem whose value is integer text. A
                // null selection or non-numeric value throws, and the rest of the header is
                // skipped.
                this.ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)this.cmbtaxtype.SelectedItem).Value.ToString());
                this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)this.cmbInvType.SelectedItem).Value.ToString());
                this.ObjInvoice.OrderNo__IM_OrderNo = this.txtorderNo.Text.ToString();
                this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text;
                this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                // The invoice number box must hold integer text. When it is blank, the parse
                // throws and nothing after this line is set.
                this.ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text);
                this.MasterLogString = this.MasterLogString + this.txtInvNo.Text.ToString() + " ,";
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                this.MasterLogString = this.MasterLogString + this.txtInvoiceNo.Text.ToString() + " ,";
                this.ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                this.MasterLogString = this.MasterLogString + this.txtChallanNo.Text.ToString() + " ,";
                this.ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;
                this.MasterLogString = this.MasterLogString + this.txtLrNo.Text.ToString() + " ,";
                // The printing address is read from the customer's account record. The Account
                // created above is replaced here by the one the data layer returns.
                account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstCustomer.SelId));
                this.ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.MasterLogString = this.MasterLogString + this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (this.SaveFlag == "New")
                {
                    this.ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                this.ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the calendar date is kept, as in the reference records.
                this.ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                this.MasterLogString = this.MasterLogString + this.ObjInvoice.Date__IM_Date.ToString() + " ,";
                this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                // The haste selection id must convert to an int32.
                this.ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(this.alstHaste.SelId.ToString());
                this.MasterLogString = this.MasterLogString + " Haste Id : " + this.ObjInvoice.HasteId__IM_HasteId + " ,";
                this.ObjInvoice.HasteName = this.alstHaste.SelText.ToString();
                this.MasterLogString = this.MasterLogString + " Haste Name : " + this.ObjInvoice.HasteName + " ,";
                this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString();
                this.MasterLogString = this.MasterLogString + this.txtBaleNo.Text.ToString() + " ,";
                // The bale count is parsed as a 16-bit number, so values above 32767 throw an
                // overflow error. A blank box leaves the previous count in ObjInvoice.
                if (this.txtNoOfBales.Text.ToString() != "")
                {
                    this.ObjInvoice.NoOFBale__IM_NoOfBale = (long)Convert.ToInt16(this.txtNoOfBales.Text.ToString());
                    this.MasterLogString = this.MasterLogString + this.txtNoOfBales.Text.ToString() + " ,";
                }
                this.ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                this.MasterLogString = this.MasterLogString + this.ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                this.ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                this.MasterLogString = this.MasterLogString + this.dtpLrDate.Value.ToString() + " ,";
                this.ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                this.MasterLogString = this.MasterLogString + this.alstAgent.SelId.ToString() + " ,";
                this.ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString();
                this.MasterLogString = this.MasterLogString + this.txtTransport.Text.ToString() + " ,";
                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString();
                this.MasterLogString = this.MasterLogString + this.txtDeliveryAt.Text.ToString() + " ,";
                this.ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                this.MasterLogString = this.MasterLogString + this.txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                this.ObjInvoice.Remarks2__IM_Remarks2 = this.txtTranRemarks.Text;
                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // box, gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Sale")
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The sales, tax 1 and tax 2 account combos have the same requirement as the tax
                // type combo: a selected AmisysItem with integer text.
                this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                this.ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)this.cmbTax1.SelectedItem).Value.ToString());
                this.ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)this.cmbTax2.SelectedItem).Value.ToString());
                // When a received amount is entered, it becomes both charge 8 and the net amount,
                // and the receive date is the invoice date. When the box is empty, these three
                // keep their earlier values.
                if (this.txtRecAmt.Text.ToString().Length > 0)
                {
                    this.ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                    this.ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                    this.ObjInvoice.RcvdDate__IM_RcvdDate = this.dtpDate.Value.Date;
                }
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);
                // Runs after the header is filled and before the item list is rebuilt.
                this.SetChargesAndTotal();
                int count = this.ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    // Items are removed from the last index back to 0. Each removal then leaves
                    // the earlier indexes pointing at the same items.
                    for (int j = count - 1; j >= 0; j--)
                    {
                        this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                this.TransactionLogString = "frmSalesReturnPharmaNewNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                // Every row is scanned, but only rows whose column 10 is "I" become items. Fillgv
                // marks each loaded row that way.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // A null column 10 cell in any row throws, which stops the pass at that row.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction item = new InvoiceTransaction();
                        // Columns 0, 1, 6, 7, 8 and 9 have no blank check. Each must hold a value
                        // that converts, or the pass ends here.
                        item.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        this.TransactionLogString = this.TransactionLogString + this.dataGridView1[0, i].Value.ToString() + " ,";
                        item.Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        this.TransactionLogString = this.TransactionLogString + " Id : " + this.dataGridView1[1, i].Value.ToString() + " ,";
                        item.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[6, i].Value.ToString());
                        this.TransactionLogString = this.TransactionLogString + " Item Id : " + this.dataGridView1[7, i].Value.ToString() + " ,";
                        item.ItemName = this.dataGridView1[7, i].Value.ToString();
                        item.Extra1__IT_Extra1 = this.dataGridView1[8, i].Value.ToString();
                        // The manufacturing date is parsed from the cell's text with
                        // Convert.ToDateTime, which uses the current culture.
                        item.MfgDate__IT_MfgDate = Convert.ToDateTime(this.dataGridView1[9, i].Value.ToString());
                        if ((this.dataGridView1[11, i].Value != null) && (this.dataGridView1[11, i].Value.ToString() != ""))
                        {
                            item.MRP__IT_MRP = Convert.ToDouble(this.dataGridView1[11, i].Value.ToString());
                        }
                        else
                        {
                            item.MRP__IT_MRP = 0.0;
                        }
                        if ((this.dataGridView1[12, i].Value != null) && (this.dataGridView1[12, i].Value.ToString() != ""))
                        {
                            item.PTS__IT_PTS = Convert.ToDouble(this.dataGridView1[12, i].Value.ToString());
                        }
                        else
                        {
                            item.PTS__IT_PTS = 0.0;
                        }
                        if ((this.dataGridView1[13, i].Value != null) && (this.dataGridView1[13, i].Value.ToString() != ""))
                        {
                            item.PTR__IT_PTR = Convert.ToDouble(this.dataGridView1[13, i].Value.ToString());
                        }
                        else
                        {
                            item.PTR__IT_PTR = 0.0;
                        }
                        // Column 14 becomes Pcs and has no blank check. Fillgv writes the invoice
                        // quantity into this column.
                        item.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[14, i].Value.ToString());
                        if ((this.dataGridView1[16, i].Value != null) && (this.dataGridView1[16, i].Value.ToString() != ""))
                        {
                            item.FreeQty__IT_FreeQty = Convert.ToDouble(this.dataGridView1[16, i].Value.ToString());
                        }
                        else
                        {
                            item.FreeQty__IT_FreeQty = 0.0;
                        }
                        if ((this.dataGridView1[17, i].Value != null) && (this.dataGridView1[17, i].Value.ToString() != ""))
                        {
                            item.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[17, i].Value.ToString());
                        }
                        else
                        {
                            item.Rate__IT_Rate = 0.0;
                        }
                        if ((this.dataGridView1[22, i].Value != null) && (this.dataGridView1[22, i].Value.ToString() != ""))
                        {
                            // Column 22 is read into total 1 before the discount columns 18 and
                            // 21. Their order here does not match their column order.
                            item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(this.dataGridView1[22, i].Value.ToString());
                        }
                        else
                        {
                            item.ToatalRare1__IT_ToatalRare1 = 0.0;
                        }
                        if ((this.dataGridView1[18, i].Value != null) && (this.dataGridView1[18, i].Value.ToString() != ""))
                        {
                            item.DiscPer__IT_DisPer = Convert.ToDouble(this.dataGridView1[18, i].Value.ToString());
                        }
                        else
                        {
                            item.DiscPer__IT_DisPer = 0.0;
                        }
                        if ((this.dataGridView1[21, i].Value != null) && (this.dataGridView1[21, i].Value.ToString() != ""))
                        {
                            item.DisAmt__IT_DisAmt = Convert.ToDouble(this.dataGridView1[21, i].Value.ToString());
                        }
                        else
                        {
                            item.DisAmt__IT_DisAmt = 0.0;
                        }
                        // Columns 23, 28, 38, 40 and 31 have no blank check. A missing value in
                        // any of them throws and ends the item pass.
                        item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(this.dataGridView1[23, i].Value.ToString());
                        if ((this.dataGridView1[26, i].Value != null) && (this.dataGridView1[26, i].Value.ToString() != ""))
                        {
                            item.VatPer__IT_VatPer = Convert.ToDouble(this.dataGridView1[26, i].Value.ToString());
                        }
                        else
                        {
                            item.VatPer__IT_VatPer = 0.0;
                        }
                        if ((this.dataGridView1[27, i].Value != null) && (this.dataGridView1[27, i].Value.ToString() != ""))
                        {
                            item.VatAmt__IT_VatAmt = Convert.ToDouble(this.dataGridView1[27, i].Value.ToString());
                        }
                        else
                        {
                            item.VatAmt__IT_VatAmt = 0.0;
                        }
                        item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                        if ((this.dataGridView1[30, i].Value != null) && (this.dataGridView1[30, i].Value.ToString() != ""))
                        {
                            item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(this.dataGridView1[30, i].Value.ToString());
                        }
                        else
                        {
                            item.AddTaxPer__IT_AddTaxPer = 0.0;
                        }
                        if ((this.dataGridView1[32, i].Value != null) && (this.dataGridView1[32, i].Value.ToString() != ""))
                        {
                            item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(this.dataGridView1[32, i].Value.ToString());
                        }
                        else
                        {
                            item.AddtaxAmt__IT_AddtaxAmt = 0.0;
                        }
                        // The sub-total comes from column 40 and the invoice quantity from column
                        // 38, the same columns Fillgv writes.
                        item.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[40, i].Value.ToString());
                        item.InvQty__IT_InvQty = Convert.ToDouble(this.dataGridView1[38, i].Value.ToString());
                        item.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();
                        item.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[40, i].Value.ToString());
                        // Each finished item is added to the list that was emptied above, so the
                        // list follows the grid row order.
                        this.ObjInvoice.InvoiceItemDetail.Add(item);
                        this.TransactionLogString = this.TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                }
                // References are rebuilt last, from DataGridView2, after every marked item row has
                // been read.
                this.Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the items of invoice Id into dataGridView1 and, for a selected customer, fills
        /// DataGridView2 with that customer's pending references. At the end it copies the last
        /// grid row's quantity and total into txtP and txtTotal.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                int itemId;
                int brandId;
                ItemGroup grp = new ItemGroup();
                Item objItem = new Item();
                List<InvoiceTransaction> ObjInvoiceTransactionLst = new List<InvoiceTransaction>();
                // Reads the invoice's item list; the second argument is fixed at 0.
                ObjInvoiceTransactionLst = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);
                for (int i = 0; i < ObjInvoiceTransactionLst.Count; i++)
                {
                    // Rows are inserted from index 1, so row 0 stays at the top. Three items
                    // become rows 1 to 3, with serial numbers 1 to 3.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    itemId = Convert.ToInt32(ObjInvoiceTransactionLst[i].ItemId__IT_ItemId.ToString());
                    // Each item is read with type "P". Its brand id is then used to read the group
                    // whose name fills column 3.
                    objItem = Program.ObjItemDL.ReadItem((long)itemId, "P");
                    brandId = Convert.ToInt32(objItem.BrandId__IM_BrandId.ToString());
                    grp = Program.ObjItemDL.ReadGrpItem((long)brandId);
                    // Column 1 gets the invoice id Id, so every loaded row holds the same value.
                    // Set_DataObject reads this column back as the transaction Id.
                    this.dataGridView1[1, i + 1].Value = Id;
                    this.dataGridView1[2, i + 1].Value = brandId;
                    this.dataGridView1[3, i + 1].Value = grp.Name__IM_ItemName;
                    this.dataGridView1[4, i + 1].Value = objItem.GroupNo__IM_GrpNo.ToString();
                    this.dataGridView1[5, i + 1].Value = objItem.GroupName.ToString();
                    this.dataGridView1[6, i + 1].Value = ObjInvoiceTransactionLst[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[7, i + 1].Value = ObjInvoiceTransactionLst[i].ItemName.ToString();
                    this.dataGridView1[8, i + 1].Value = ObjInvoiceTransactionLst[i].Extra1__IT_Extra1.ToString();
                    this.dataGridView1[9, i + 1].Value = ObjInvoiceTransactionLst[i].MfgDate__IT_MfgDate.ToString();
                    this.dataGridView1[10, i + 1].Value = "I";
                    this.dataGridView1[11, i + 1].Value = ObjInvoiceTransactionLst[i].MRP__IT_MRP.ToString();
                    this.dataGridView1[12, i + 1].Value = ObjInvoiceTransactionLst[i].PTS__IT_PTS.ToString();
                    this.dataGridView1[13, i + 1].Value = ObjInvoiceTransactionLst[i].PTR__IT_PTR.ToString();
                    // Column 14 gets the invoice quantity as a double. Set_DataObject reads this
                    // column back as Pcs.
                    this.dataGridView1[14, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].InvQty__IT_InvQty.ToString());
                    this.dataGridView1[16, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].FreeQty__IT_FreeQty.ToString());
                    this.dataGridView1[17, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].Rate__IT_Rate.ToString());
                    // The hex indexes are columns 22, 18, 21, 23, 26, 27 and 28. These are the
                    // columns Set_DataObject reads for total 1, discount percent, discount amount,
                    // total 2, VAT percent, VAT amount and total 3.
                    this.dataGridView1[0x16, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].ToatalRare1__IT_ToatalRare1.ToString());
                    this.dataGridView1[0x12, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].DiscPer__IT_DisPer.ToString());
                    this.dataGridView1[0x15, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].DisAmt__IT_DisAmt.ToString());
                    this.dataGridView1[0x17, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].ToatalRare2__IT_ToatalRare2.ToString());
                    this.dataGridView1[0x1a, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].VatPer__IT_VatPer.ToString());
                    this.dataGridView1[0x1b, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].VatAmt__IT_VatAmt.ToString());
                    this.dataGridView1[0x1c, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].ToatalRare3__IT_ToatalRare3.ToString());
                    this.dataGridView1[30, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].AddTaxPer__IT_AddTaxPer.ToString());
                    // Column 32 (0x20) holds the additional-tax amount, and column 31 (0x1f) holds
                    // the rate type. The sub-total goes to columns 33, 39 and 40, but
                    // Set_DataObject reads it back only from column 40.
                    this.dataGridView1[0x20, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].AddtaxAmt__IT_AddtaxAmt.ToString());
                    this.dataGridView1[0x21, i + 1].Value = Convert.ToDouble(ObjInvoiceTransactionLst[i].SubTotal__IT_SubTotal.ToString());
                    this.dataGridView1[0x1f, i + 1].Value = ObjInvoiceTransactionLst[i].RateType__IT_RateType.ToString();
                    // Column 38 (0x26) holds the invoice quantity as text. Set_DataObject reads it
                    // back as the invoice quantity.
                    this.dataGridView1[0x26, i + 1].Value = ObjInvoiceTransactionLst[i].InvQty__IT_InvQty.ToString();
                    this.dataGridView1[0x27, i + 1].Value = ObjInvoiceTransactionLst[i].SubTotal__IT_SubTotal.ToString();
                    this.dataGridView1[40, i + 1].Value = ObjInvoiceTransactionLst[i].SubTotal__IT_SubTotal.ToString();
                }
                int selId = 0;
                selId = this.alstCustomer.SelId;
                // Pending references are loaded only when a customer is selected. With no
                // customer, DataGridView2 is left unchanged.
                if (selId > 0)
                {
                    int rowIndex;
                    int detailIndex;

                    List<referenceM> pendingreferences = new List<referenceM>();
                    referenceM refm = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Asks for the customer's pending references of type "I" for invoice Id, with
                    // flag "SR"; the fourth argument is an empty string.
                    pendingreferences = refm.Read_Pending_references_RCPTPYMT_Edit_July_18((long)selId, "I", Id, "", "SR");
                    int count = pendingreferences.Count;
                    // Row 1 must exist once this returns, because column 11 of that row is written
                    // next.
                    this.Set_DataGridView();
                    if (this.txtTotal.Text.Length > 0)
                    {
                        // txtTotal still holds its value from before this load; it is refreshed
                        // from dataGridView1 only at the end of the method. Non-numeric text
                        // throws here, before any reference rows are added.
                        this.DataGridView2[11, 1].Value = double.Parse(this.txtTotal.Text);
                    }
                    else
                    {
                        this.DataGridView2[11, 1].Value = 0;
                    }
                    for (int j = 0; j < count; j++)
                    {
                        // Each reference is inserted just above the current last row, so that row
                        // stays last. With 4 rows, the first reference goes in at index 3 and the
                        // second at index 4.
                        rowIndex = this.DataGridView2.Rows.Count - 1;
                        this.DataGridView2.Rows.Insert(rowIndex, 1);
                        // The "I" mark is what Set_TransactionData looks for. The serial number j
                        // + 1 is read back from column 1 as the record id.
                        this.DataGridView2[0, rowIndex].Value = "I";
                        this.DataGridView2[1, rowIndex].Value = j + 1;
                        this.DataGridView2[2, rowIndex].Value = pendingreferences[j].Id__R_Id;
                        this.DataGridView2[3, rowIndex].Value = pendingreferences[j].Type__R_Type;
                        this.DataGridView2[4, rowIndex].Value = pendingreferences[j].No__R_No;
                        this.DataGridView2[5, rowIndex].Value = "";
                        this.DataGridView2[6, rowIndex].Value = pendingreferences[j].Date__R_Date.ToShortDateString();
                        this.DataGridView2[7, rowIndex].Value = "";
                        // Column 8 holds the bill amount, column 9 the amount received so far and
                        // column 10 the amount still pending. These are the values
                        // Set_TransactionData compares to set the clear flag.
                        this.DataGridView2[8, rowIndex].Value = pendingreferences[j].Amount__R_Amt;
                        this.DataGridView2[9, rowIndex].Value = pendingreferences[j].TotalAmountRcvd;
                        this.DataGridView2[10, rowIndex].Value = pendingreferences[j].AmountPending;
                        this.DataGridView2.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Pink;
                        // Each detail line overwrites column 11, so only the last line's amount is
                        // kept. A reference with no details leaves column 11 empty.
                        for (detailIndex = 0; detailIndex < pendingreferences[j].ItemDetail.Count; detailIndex++)
                        {
                            this.DataGridView2[11, rowIndex].Value = pendingreferences[j].ItemDetail[detailIndex].Amt__R_Amt;
                        }
                    }
                }
                // The quantity and total come from the last row of dataGridView1. An empty grid
                // gives index -1, and a null cell throws; either way the catch reports it.
                int rowCount = this.dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[14, rowCount - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[40, rowCount - 1].Value.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses into a numeric box: digits and backspace are always accepted, and a
        /// dot only while the text has none. For example, on "12" a "." is accepted, but on "12.5"
        /// it is rejected. Letters and control keys other than backspace are rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test uses the text as it is before this key is applied.
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                    {
                        // Handled = true discards the key, so it never reaches the box.
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets the print preview box from the PrintPreview key in the SalesPharmaInvoiceNew
        /// section of the company INI file, passing "T" as the default. Only the exact value "T"
        /// checks it. Any other value, such as "t" or "1", leaves it unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string printPreview = "";
                printPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "PrintPreview", "T");
                if (printPreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// On load, applies the theme and then the current user's rights to the form's controls.
        /// The start entry goes to the form log and the end entry to the general log.
        /// </summary>
        private void frmSalesReturnPharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // The rights pass runs after the theme is applied, using the global list of the
                // user's rights.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
