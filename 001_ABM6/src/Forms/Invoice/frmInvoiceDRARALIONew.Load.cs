/*
 * Copies sales invoice data between this form's controls and an invoice object. Set_DataObject
 * checks that a customer is chosen, copies the header controls into ObjInvoice while appending
 * each value to MasterLogString, and then rebuilds ObjInvoice's item list from grid rows whose
 * column 10 holds "I". Fillgv and Fill_DirectData_FromChallan work the other way: they insert grid
 * rows from index 1 onward from stored invoice transactions or from challan records, using the
 * same column numbers, and then run Weldano.AmiGridView.InvoiceGridCalculate over the grid.
 * Fill_PrintPreview_CheckBox and fill_comboRateList set up controls from the company INI file and
 * from the rate-list accounts. Every method except the constructor catches its own exceptions,
 * shows the message and writes it to the exception log, so callers never receive an exception from
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using ABM6_Challan.DataLayer;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Runtime.InteropServices.ComTypes;
using ABM_6.Forms.Account;
using System.Xml.XPath;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : Form
    {
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this holds "New". Any other value keeps
        /// whatever entry date ObjInvoice already carries, while ModifiedDate is refreshed on every
        /// call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv clears this before it inserts rows and sets it again only after the grid
        /// calculation finishes. If that work throws, the catch leaves it false.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this into the invoice's ChallanIds. Fill_DirectData_FromChallan
        /// uses it to read transaction rows, while it reads header records from its Id argument, so
        /// a caller must set both to the same challans.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Fill_DirectData_FromChallan writes this number into the number-of-bales box, so the
        /// caller sets it before that call.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Fillgv passes this to the grid calculation. Fill_DirectData_FromChallan always passes
        /// "F" instead.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject appends each header value here, each followed by " ,", and writes the
        /// whole string to the log once, just before SetChargesAndTotal runs.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item section and then appends to it for
        /// each row, writing it to the log after every row. Each log entry therefore repeats every
        /// earlier row of the same call.
        /// </summary>
        public string TransactionLogString = "";
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Field initializers run during construction, so Program.MyCmp2 and Program.oGlobal must
        /// be ready before this form is created.
        /// </summary>
        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set_DataObject fills this object. It empties and rebuilds the object's item list on
        /// every call that gets past the customer check.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        private IContainer components = null;
        public string stringKeyValue = "";
        public frmInvoiceDRARALIONew()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Fills ObjInvoice from the form ahead of a save. When the customer text is empty, it
        /// shows a prompt, moves focus to the customer list and returns without changing
        /// ObjInvoice. The method returns void, so callers cannot tell which path ran. An
        /// unparsable invoice number, payment-days value or grid cell throws into the catch after
        /// earlier fields have already been assigned.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account account = new ABM6_Account.Account();
                if (this.alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                    this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    // If no sales account is selected, reading Value through the cast item throws,
                    // and control goes straight to the catch.
                    Weldano.AmisysItem amisysItem = (Weldano.AmisysItem)this.cmbSales.SelectedItem;
                    this.ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(amisysItem.Value.ToString());
                    this.ObjInvoice.CustomerId__IM_CustId = this.alstcustomerNew.SelId;
                    this.MasterLogString = this.MasterLogString + "Customer Id :" + this.alstcustomerNew.SelId.ToString() + " ,";
                    this.MasterLogString = this.MasterLogString + "Customer Name :" + this.alstcustomerNew.SelText.ToString() + " ,";
                    this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                    this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                    // int.Parse throws a FormatException on empty or non-numeric text, for example
                    // "" or "12A".
                    this.ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text);
                    this.MasterLogString = this.MasterLogString + this.txtInvNo.Text.ToString() + " ,";
                    this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                    this.MasterLogString = this.MasterLogString + this.txtInvoiceNo.Text.ToString() + " ,";
                    this.ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                    this.MasterLogString = this.MasterLogString + this.txtChallanNo.Text.ToString() + " ,";
                    this.ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;
                    this.ObjInvoice.OrderNo__IM_OrderNo = this.txtOrderNo.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtLrNo.Text.ToString() + " ,";
                    // Only the exact text "Rate" gives 'R'. Any other text, including an empty
                    // box, stores 'Q'.
                    if (this.cmbComm.Text == "Rate")
                    {
                        this.ObjInvoice.CommFlag__IM_CommFlag = 'R';
                    }
                    else
                    {
                        this.ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                    }
                    // Only the exact text "Cash Sale" gives "Cash". Everything else is saved as
                    // "Credit".
                    if (this.cmbCashCredit.Text == "Cash Sale")
                    {
                        this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    }
                    else
                    {
                        this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    }
                    this.ObjInvoice.ChallanId__IM_ChallanIds = this.strChallanId;
                    // The customer's printing address comes from a fresh account read keyed by the
                    // selected id. The id is converted to int first and then widened to long.
                    account = Program.ObjAccountDL.ReadAccountNew((long)System.Convert.ToInt32(this.alstcustomerNew.SelId));
                    this.ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                    if (this.SaveFlag == "New")
                    {
                        this.ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                    }
                    this.ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                    // Taking the date part drops the time part so that only the calendar date is
                    // stored.
                    this.ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.Date__IM_Date.ToString() + " ,";
                    // The haste id is converted through its string form, so the list's SelId must
                    // hold a value Convert.ToInt32 can parse.
                    this.ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(this.alstHaste.SelId.ToString());
                    this.MasterLogString = string.Concat(new object[]
					{
						this.MasterLogString, 
						" Haste Id : ", 
						this.ObjInvoice.HasteId__IM_HasteId, 
						" ,"
					});
                    this.ObjInvoice.HasteName = this.alstHaste.SelText.ToString();
                    this.MasterLogString = this.MasterLogString + " Haste Name : " + this.ObjInvoice.HasteName + " ,";
                    this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtBaleNo.Text.ToString() + " ,";
                    // The bale count is set only when the box has text. Convert.ToInt16 limits it
                    // to -32768..32767, so "40000" throws an OverflowException.
                    if (this.txtNoOfBales.Text.ToString() != "")
                    {
                        this.ObjInvoice.NoOFBale__IM_NoOfBale = (long)System.Convert.ToInt16(this.txtNoOfBales.Text.ToString());
                        this.MasterLogString = this.MasterLogString + this.txtNoOfBales.Text.ToString() + " ,";
                    }
                    this.ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                    this.ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.dtpLrDate.Value.ToString() + " ,";
                    this.ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                    this.MasterLogString = this.MasterLogString + this.alstAgent.SelId.ToString() + " ,";
                    // When the box is empty, the commission percentage is not assigned, and
                    // ObjInvoice keeps any value from an earlier call.
                    if (this.txtAgentComPer.Text != null && this.txtAgentComPer.Text.ToString() != "")
                    {
                        this.ObjInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(this.txtAgentComPer.Text.ToString());
                    }
                    // Payment days has no empty-text guard, so a blank box throws here.
                    this.ObjInvoice.PymtDays__IM_PymtDays = int.Parse(this.txtpymtdays.Text.ToString());
                    this.ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtTransport.Text.ToString() + " ,";
                    this.ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtDeliveryAt.Text.ToString() + " ,";
                    this.ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                    this.MasterLogString = this.MasterLogString + this.txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                    this.ObjInvoice.Remarks2__IM_Remarks2 = this.txtTranRemarks.Text;
                    this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                    // Net amount takes ReceivedAmount as it stands before SetChargesAndTotal runs,
                    // not any value that call produces.
                    this.ObjInvoice.NetAmt__IM_NetAmt = this.ObjInvoice.ReceivedAmount;
                    Program.oGlobal.objLog.WriteLog(this.MasterLogString);
                    this.SetChargesAndTotal();
                    // BillAmt is compared after SetChargesAndTotal has run. Equal amounts count as
                    // cleared: a bill of 1000 with 1000 received gives "T", and 999 received gives
                    // "F".
                    if (this.ObjInvoice.BillAmt__IM_BillAmt > this.ObjInvoice.ReceivedAmount)
                    {
                        this.ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        this.ObjInvoice.Cleared__IM_Cleared = "T";
                    }
                    // Items are removed from the last index down to zero, which empties the list.
                    // A repeated call therefore does not add the grid rows a second time.
                    int count = this.ObjInvoice.InvoiceItemDetail.Count;
                    if (count > 0)
                    {
                        for (int i = count - 1; i >= 0; i--)
                        {
                            this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                    this.TransactionLogString = "frmInvoiceDRARALIONew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    // Only rows whose column 10 holds "I" become transactions, and both fill
                    // methods mark their inserted rows that way. A null in column 10 throws on
                    // ToString.
                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                        if (this.dataGridView1[10, i].Value.ToString() == "I")
                        {
                            ABM6_Invoice.Defination.InvoiceTransaction invoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                            // Columns read here match what the fill methods write: 0 serial, 1 id,
                            // 4 item id, 5 item name, 7 and 21 and 23 descriptions, 28 pieces, 29
                            // cut, 31 rate type, 33 quantity, 34 rate, 35 subtotal.
                            invoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + this.dataGridView1[0, i].Value.ToString() + " ,";
                            invoiceTransaction.Id__IT_Id = System.Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + " Id : " + this.dataGridView1[1, i].Value.ToString() + " ,";
                            invoiceTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + " Item Id : " + this.dataGridView1[4, i].Value.ToString() + " ,";
                            invoiceTransaction.ItemName = this.dataGridView1[5, i].Value.ToString();
                            this.TransactionLogString = this.TransactionLogString + " Item Name : " + this.dataGridView1[5, i].Value.ToString() + " ,";
                            invoiceTransaction.Desc2__IT_Desc2 = this.dataGridView1[7, i].Value.ToString();
                            invoiceTransaction.Desc3__IT_Desc3 = this.dataGridView1[21, i].Value.ToString();
                            invoiceTransaction.Desc4__IT_Desc4 = this.dataGridView1[23, i].Value.ToString();
                            if (this.dataGridView1[28, i].Value != null && this.dataGridView1[28, i].Value.ToString() != " ")
                            {
                                invoiceTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                            }
                            if (this.dataGridView1[29, i].Value != null && this.dataGridView1[29, i].Value.ToString() != " ")
                            {
                                invoiceTransaction.Cut__IT_Cut = System.Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                            }
                            this.TransactionLogString = this.TransactionLogString + " PCS : " + this.dataGridView1[28, i].Value.ToString() + " ,";
                            if (this.dataGridView1[33, i].Value != null && this.dataGridView1[33, i].Value.ToString() != " ")
                            {
                                invoiceTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(this.dataGridView1[33, i].Value.ToString());
                            }
                            this.TransactionLogString = this.TransactionLogString + " Qty : " + this.dataGridView1[33, i].Value.ToString() + " ,";
                            invoiceTransaction.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();
                            if (this.dataGridView1[34, i].Value != null && this.dataGridView1[34, i].Value.ToString() != " ")
                            {
                                invoiceTransaction.Rate__IT_Rate = System.Convert.ToDouble(this.dataGridView1[34, i].Value.ToString());
                            }
                            this.TransactionLogString = this.TransactionLogString + " Rate : " + this.dataGridView1[34, i].Value.ToString() + " ,";
                            // Subtotal has no null or space check, so the cell must hold a number.
                            invoiceTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + " SubTotal : " + this.dataGridView1[35, i].Value.ToString() + " ,";
                            this.ObjInvoice.InvoiceItemDetail.Add(invoiceTransaction);
                            this.TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                        }
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Reads the stored transactions of invoice Id and inserts one grid row per item, from row
        /// index 1 onward, leaving row 0 in place. Column 0 gets the running serial 1, 2, 3…,
        /// column 1 gets Id, and column 10 gets the "I" marker that Set_DataObject filters on.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction> list = 
                    new System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction>();
                list = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                this.blnGridChanged = false;
                for (int i = 0; i < list.Count; i++)
                {
                    // Each row is inserted at i + 1, so index 1 must be a valid insertion point on
                    // the first pass, which requires row 0 to exist before the call.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    this.dataGridView1[1, i + 1].Value = Id;
                    this.dataGridView1[2, i + 1].Value = list[i].GroupNo;
                    this.dataGridView1[3, i + 1].Value = list[i].GrpName;
                    this.dataGridView1[4, i + 1].Value = list[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, i + 1].Value = list[i].ItemName.ToString();
                    this.dataGridView1[10, i + 1].Value = "I";
                    this.dataGridView1[6, i + 1].Value = list[i].Desc1__IT_Desc1;
                    this.dataGridView1[7, i + 1].Value = list[i].Desc2__IT_Desc2;
                    this.dataGridView1[21, i + 1].Value = list[i].Desc3__IT_Desc3;
                    this.dataGridView1[23, i + 1].Value = list[i].Desc4__IT_Desc4;
                    this.dataGridView1[31, i + 1].Value = list[i].RateType__IT_RateType.ToString();
                    
                    // Quantity, pieces and cut are stored as doubles, while stock, rate and
                    // subtotal are stored as strings. Set_DataObject converts each of them back
                    // through ToString, so either form round-trips.
                    this.dataGridView1[33, i + 1].Value = Convert.ToDouble(list[i].InvQty__IT_InvQty.ToString());
                    this.dataGridView1[28, i + 1].Value = Convert.ToDouble(list[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[29, i + 1].Value = Convert.ToDouble(list[i].Cut__IT_Cut.ToString());
                    this.dataGridView1[32, i + 1].Value = list[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[34, i + 1].Value = list[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, i + 1].Value = list[i].SubTotal__IT_SubTotal.ToString();
                }
                // The calculation runs once, after all rows are in place, with EditDirectFlag
                // passed by reference to the grid.
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, this.EditDirectFlag);
                this.blnGridChanged = true;
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Lets only digits, backspace and a single decimal point into a text box. Once the text
        /// contains '.', a second '.' is rejected. For example, with "12" typed, '.' is accepted;
        /// with "12.5", '.' and 'a' are blocked while '7' and backspace pass. A minus sign is never
        /// accepted, so negative values cannot be typed.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check uses the whole current text, not the caret position or the selection.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Reads two keys from the "SalesInvoiceNew" section of the company INI file. PrintPreview
        /// defaults to "T" and DesignVisible defaults to "" when absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string text2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // The design label and box show only for exactly "T". Any other value, including
                // the empty default, hides them.
                if (text2 == "T")
                {
                    this.lblDesign.Visible = true;
                    this.txtDesign.Visible = true;
                }
                else
                {
                    this.lblDesign.Visible = false;
                    this.txtDesign.Visible = false;
                }
                // Only "T" and "F" change the checkbox. Any other value leaves it in its current
                // state.
                if (text == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (text == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Fills the header from the challan records for Id and the grid from the transactions of
        /// strChallanId. Header values come from the first record only, except for the challan and
        /// bale numbers, which are joined across all records. An empty result makes
        /// challanDetails[0] throw into the catch after only the enable states have changed.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                System.Collections.Generic.List<ABM6_Challan.Defination.Challan> challanDetails = new System.Collections.Generic.List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan challan = new ABM6_Challan.Defination.Challan();
                // The custmoreFlag key defaults to "F". A value of "T" locks the customer list and
                // the challan-number box so the loaded values cannot be edited there.
                string text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (text == "T")
                {
                    this.alstcustomerNew.Enabled = false;
                    this.txtChallanNo.Enabled = false;
                }
                else
                {
                    this.alstcustomerNew.Enabled = true;
                    this.txtChallanNo.Enabled = true;
                }
                challanDetails = this.ObjChallanDL.Read_ChallanForInvoice(Id);
                challan = challanDetails[0];
                string text2 = "";
                string text3 = "";
                // Each record's invoice number and bale number are joined with commas, and the
                // trailing comma is then removed. Records with invoice numbers A1 and A2 give
                // "A1,A2" in the challan-number box.
                for (int i = 0; i < challanDetails.Count; i++)
                {
                    text2 = text2 + challanDetails[i].InvoiceNumber__IM_InvoiceNo + ",";
                    text3 = text3 + challanDetails[i].BaleNo__IM_BaleNo + ",";
                }
                if (text2.Length > 0)
                {
                    text2 = text2.Substring(0, text2.Length - 1);
                }
                if (text3.Length > 0)
                {
                    text3 = text3.Substring(0, text3.Length - 1);
                }
                this.txtChallanNo.Text = text2.ToString();
                this.txtBaleNo.Text = text3.ToString();
                this.alstcustomerNew.SelId = int.Parse(challan.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = challan.CustName.ToString();
                this.txtLrNo.Text = challan.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = challan.OrderNo__IM_OrderNo.ToString();
                this.txtNoOfBales.Text = this.SelectedChallanNo.ToString();
                // The invoice date and the challan date are both taken from the challan's own
                // date.
                this.dtpDate.Value = challan.Date__IM_Date;
                this.dtpChallanDate.Value = challan.Date__IM_Date;
                this.dtpLrDate.Value = challan.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(challan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = challan.AgentName.ToString();
                this.alstHaste.SelId = challan.HasteId__IM_HasteId;
                this.alstHaste.SelText = challan.HasteName;
                // Delivery point and transport are each written to both the list control's text
                // and the plain text box.
                this.alstDelivery.SelText = challan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = challan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = challan.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = challan.Remarks2__IM_Remarks2;
                
                this.txtTransport.Text = challan.TransportName__IM_Transport.ToString();
                this.alstTrasport.SelText = challan.TransportName__IM_Transport.ToString();
                ABM6_Item.ItemGroup t = new ABM6_Item.ItemGroup();
                ABM6_Item.Item u = new ABM6_Item.Item();
                System.Collections.Generic.List<ABM6_Challan.ChallanTransaction> list = 
                    new System.Collections.Generic.List<ABM6_Challan.ChallanTransaction>();
                list = this.ObjChallanDL.Read_Transaction_Data_ForInvoice(this.strChallanId);
                // One item read per row supplies the group number and group name. Column 1 gets
                // the customer id here, whereas Fillgv puts the invoice id there.
                for (int i = 0; i < list.Count; i++)
                {
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    int num = Convert.ToInt32(list[i].ItemId__IT_ItemId.ToString());
                    u = Program.ObjItemDL.ReadItem((long)num);
                    int num2 = Convert.ToInt32(u.GroupNo__IM_GrpNo.ToString());
                    this.dataGridView1[1, i + 1].Value = this.alstcustomerNew.SelId;
                    this.dataGridView1[2, i + 1].Value = num2;
                    this.dataGridView1[3, i + 1].Value = u.GroupName;
                    this.dataGridView1[4, i + 1].Value = list[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, i + 1].Value = list[i].ItemName.ToString();
                    this.dataGridView1[10, i + 1].Value = "I";
                    this.dataGridView1[6, i + 1].Value = list[i].Desc1__IT_Desc1;
                    this.dataGridView1[7, i + 1].Value = list[i].Desc2__IT_Desc2;
                    // Desc3 is written to column 8 as well as to column 21, and Set_DataObject
                    // reads only column 21.
                    this.dataGridView1[8, i + 1].Value = list[i].Desc3__IT_Desc3;
                    
                    this.dataGridView1[31, i + 1].Value = list[i].RateType__IT_RateType.ToString();
                    this.dataGridView1[21, i + 1].Value = list[i].Desc3__IT_Desc3.ToString();
                    this.dataGridView1[23, i + 1].Value = list[i].Desc4__IT_Desc4;
                    this.dataGridView1[22, i + 1].Value = list[i].Remark2__IT_Remark2.ToString();
                    // Column 33, which Set_DataObject reads as invoice quantity, is filled from
                    // Pieces, first as a double and then, further on, replaced by its string form.
                    // A challan row's quantity therefore starts equal to its piece count.
                    this.dataGridView1[33, i + 1].Value = Convert.ToDouble(list[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[28, i + 1].Value = Convert.ToDouble(list[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[29, i + 1].Value = Convert.ToDouble(list[i].Cut__IT_Cut.ToString());
                    this.dataGridView1[32, i + 1].Value = list[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[33, i + 1].Value = list[i].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[34, i + 1].Value = list[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, i + 1].Value = list[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid calculation always runs here with "F", whatever EditDirectFlag holds.
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                // After the calculation, the last grid row's pieces and subtotal cells supply the
                // values for txtP and txtTotal.
                int num3 = this.dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[28, num3 - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, num3 - 1].Value.ToString();
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the rate-list combo with a "------" entry of value 0 first, followed by one
        /// entry per account read for the RateListAcc group number with three empty string
        /// arguments.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                this.cmbratelist.Items.Clear();
                System.Collections.Generic.List<ABM6_Account.Account> accountList = new System.Collections.Generic.List<ABM6_Account.Account>();
                accountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                this.cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (accountList.Count > 0)
                {
                    for (int i = 0; i < accountList.Count; i++)
                    {
                        this.cmbratelist.Items.Add(new Weldano.AmisysItem(accountList[i].Name__AM_AccName.ToString(), accountList[i].Id__AM_AccId));
                    }
                }
                // Items[0] always exists because the "------" entry is added first, so the combo
                // shows that entry even when no accounts come back.
                this.cmbratelist.Text = this.cmbratelist.Items[0].ToString();
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme to the whole form and then gives focus to the customer list.
        /// </summary>
        private void frmInvoiceDRARALIONew_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Sets the customer list's X_Axis to 30 pixels right of its Location.X and its Y_Axis to
        /// its Location.Y, both relative to its parent, with W_Width and H_Height fixed at 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                this.alstcustomerNew.X_Axis = this.alstcustomerNew.Location.X + 30;
                this.alstcustomerNew.Y_Axis = this.alstcustomerNew.Location.Y;
                this.alstcustomerNew.W_Width = 500;
                this.alstcustomerNew.H_Height = 500;
            }
            catch (System.Exception ee)
            {
                this.LogMessage = string.Concat(new object[]
				{
					"Err ~ ",
					this.Name,
					" ~  ",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ee.Message,
					" Source : ",
					ee.Source
				});
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
