// The members of the MDS tax entry that no piece holds and its other pieces call (its state,
// constructor, Load, Set_DataObject, Fillgv, AddColumns, SetAddItemNew, btnAdd / btnSave,
// Fill_ControlsWithData, Clear_Controls ...), as its twin tax entry frmInvoiceVATMtrsNew has them;
// fill_comboRateList as frmInvoiceMATNew has it.
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSNew
    {
        /// <summary>
        /// Holds "N" while SetAddItemNew should insert a new grid row; any other value makes
        /// SetAddItemNew overwrite the row at IntRow instead. SetAddItemNew puts it back to "N"
        /// after each add. btnSave_Click declares a local of the same name, which hides this field
        /// inside that method.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// The values the code tests are "New", "Edit" and "View". "New" stamps EntryDate in
        /// Set_DataObject and saves with an empty WhereCondition. "Edit" saves against the loaded
        /// IM_Id. "View" only disables the Save button after loading.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared while AddColumns or Fillgv rebuild the grid, and set true once they finish.
        /// btnSave_Click clears it again after a save.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied into ObjInvoice.ChallanId__IM_ChallanIds on every Set_DataObject call, and
        /// restored from the record by Fill_ControlsWithData.
        /// </summary>
        public string strChallanId = "";
        /// <summary>
        /// When "T", btnSave_Click closes the form once the print step is done or declined.
        /// </summary>
        public string DirectFlag = "F";
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject builds this by appending each header value followed by " ," and then
        /// writes the whole text to the log in one call. Nothing in this class resets it, so each
        /// call adds to whatever text is already there.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the line-item section of Set_DataObject and appended to for each
        /// item row. The text is logged after every row, so each log entry repeats the rows logged
        /// before it.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// The single invoice object that Set_DataObject fills and btnSave_Click passes to
        /// ObjInvoiceDL.Save. Fill_ControlsWithData replaces it with the loaded record, so an edit
        /// reuses the loaded Id and EntryDate.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        /// <summary>
        /// Shared text buffer for both the error text and the save-status text that are shown and
        /// logged.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Grid row of the item being edited. SetAddItemNew skips this row in its duplicate scan
        /// and overwrites it when Flag is not "N". Clear_GridTextBoxes sets it to -1, so after a
        /// clear no item row is skipped.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// Passed as the last argument of IsDuplicate_InvoiceNo, together with prefix, suffix and
        /// number. It stays 0 unless set from outside this class.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Despite the name, the Edit branch of btnSave_Click stores the invoice's IM_Id here, not
        /// an item id.
        /// </summary>
        public long ItemId;

        public frmInvoiceMDSNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and the grid's item rows into ObjInvoice, so that
        /// btnSave_Click can pass the object to Save. The header is filled first, then
        /// SetChargesAndTotal runs, then Cleared is decided from BillAmt, then the item list is
        /// rebuilt from the grid. Every exception is caught, shown and logged but not rethrown, so
        /// the caller goes on with an object filled only up to the failing step.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ACC = new ABM6_Account.Account();

                // An empty customer name stops the copy with a warning before anything is written
                // to ObjInvoice. The method returns nothing, so btnSave_Click cannot tell that
                // this stop happened.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Int32.Parse throws on a blank or non-numeric value, and SelectedValue.ToString
                // throws when nothing is selected. The catch at the end reports the error, and
                // every field after the failing one keeps its previous value in ObjInvoice.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = (int)alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws here, and the rest of the header
                // is not copied.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" maps to "Cash". Any other text, including an
                // empty combo, is saved as "Credit". Fill_ControlsWithData maps the stored value
                // back to the two combo texts.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The printing address comes from the customer's account record, read fresh on
                // each call, rather than from a control on the form.
                ACC = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ACC.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // EntryDate is stamped only for new records. In Edit mode ObjInvoice was loaded by
                // Fill_ControlsWithData, so the stored creation time is kept, while ModifiedDate
                // is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // A blank bale count leaves the field at its previous value, either the default or
                // the loaded one. Convert.ToInt16 only accepts -32768 to 32767, and a value
                // outside that range throws OverflowException, which lands in the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // A blank payment-days box throws FormatException here, which stops the copy of
                // every later field.
                ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                //Set Other Master Value
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                // A blank tax combo leaves the previously set account id on ObjInvoice, so
                // clearing a tax combo on an edited invoice keeps the loaded Tax1 or Tax2 account.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(cmbTax1.SelectedValue.ToString());
                }

                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(cmbTax2.SelectedValue.ToString());
                }

                // NetAmt is taken from ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                //Calculate Charges And Total
                SetChargesAndTotal();

                // For example, a bill of 1000 with 400 received gives "F". With 1000 received it
                // gives "T", and so does any received amount above the bill. btnSave_Click blocks
                // that last case separately.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The item list is emptied before it is refilled, so calling this method again, as
                // the bill-number retry does, does not append the same lines twice. Walking from
                // the last index down keeps each index valid as the list shrinks.
                int j = ObjInvoice.InvoiceItemDetail.Count;
                if (j > 0)
                {
                    for (int i = j - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                //To Set Transaction Data
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                ABM6_Invoice.Defination.InvoiceTransaction ObjInvoiceTransaction;

                // Only rows marked "I" in column 10 become invoice lines, so the hidden row 0 and
                // any non-item rows are skipped. A null in column 10 throws and ends the copy
                // inside the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        ObjInvoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // The column layout is shared with Fillgv and SetAddItemNew: 0 serial, 1
                        // id, 4 item id, 5 item name, 21 item remark, 26 cut, 28 pieces, 29
                        // metres, 31 rate type, 33 quantity, 34 rate, 35 subtotal.
                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();

                        if ((dataGridView1[28, i].Value != null) && (dataGridView1[28, i].Value.ToString() != " "))
                        {
                            ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if ((dataGridView1[26, i].Value != null) && (dataGridView1[26, i].Value.ToString() != " "))
                        {
                            ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }

                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != " "))
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }


                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        if ((dataGridView1[33, i].Value != null) && (dataGridView1[33, i].Value.ToString() != " "))
                        {
                            ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if ((dataGridView1[34, i].Value != null) && (dataGridView1[34, i].Value.ToString() != " "))
                        {
                            ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        // The stock quantity follows the rate type: "M" takes metres and any other
                        // value, such as "P", takes pieces. For example, 10 pieces with 250 metres
                        // and type "M" gives a StockQty of 250.
                        if (ObjInvoiceTransaction.RateType__IT_RateType == "M")
                        {
                            ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Pcs__IT_Pcs;
                        }


                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        // The subtotal is taken from the grid as stored there; this method does
                        // not recompute it from quantity and rate.
                        ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // This runs once per item row, so the log receives one growing entry for
                        // each line.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row for each loaded line, starting below the hidden row 0 that
        /// AddColumns creates, and then recalculates the grid once at the end. The grid must
        /// already have been built by AddColumns, because Rows.Insert at index i + 1 needs at least
        /// that many rows to exist. Column 1 of every row receives the invoice Id that is passed
        /// in.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstInvoiceItem = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                lstInvoiceItem = objI.InvoiceItemDetail;

                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceItem.Count; i++)
                {
                    // Inserting at i + 1 keeps the lines in stored order after row 0. For example,
                    // three lines land in rows 1, 2 and 3, and the rows AddColumns created are
                    // pushed down below them.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstInvoiceItem[i].GroupNo.ToString();
                    dataGridView1[3, i + 1].Value = lstInvoiceItem[i].GrpName.ToString();

                    dataGridView1[4, i + 1].Value = lstInvoiceItem[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstInvoiceItem[i].ItemName.ToString();

                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstInvoiceItem[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstInvoiceItem[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstInvoiceItem[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstInvoiceItem[i].Desc4__IT_Desc4;

                    // Every line is marked "I" and gets its rate type, quantities, rate and
                    // subtotal back in the same columns that Set_DataObject reads, so a loaded
                    // invoice can be saved again unchanged.
                    dataGridView1[31, i + 1].Value = lstInvoiceItem[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvoiceItem[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvoiceItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstInvoiceItem[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvoiceItem[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstInvoiceItem[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstInvoiceItem[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvoiceItem[i].SubTotal__IT_SubTotal.ToString();
                }

                // The totals are recalculated once, after all rows are in, rather than once per
                // inserted row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Meant to be called from a TextBox KeyPress handler. It accepts the digits 0–9 and
        /// Backspace, and accepts one decimal point only while the text does not already contain
        /// one. For example, "12" accepts '.' but "12.5" rejects a second one. Any other key,
        /// including '-', is marked handled, so the TextBox drops it.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The print-preview setting is read from the SalesInvoiceNew section of the
                // company INI file, under the key spelled PrintPriview.
                string strDesignFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                //Print PriveView SetUp

                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                // A missing key defaults to "T" and checks the box. Any stored value other than
                // exactly "T" unchecks it. Direct_Print_AfterSave reads this checkbox to decide
                // whether to print directly.
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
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

        private void frmInvoiceMDSNew_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Places the customer drop-down list 30 pixels right of the control, at its top edge, and
        /// sizes it 500 by 500. Its items are not set here.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + ((int)30);
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer with an id above 0 is chosen, this reads that account's row and fills
        /// agent, transport, city, credit days and closing balance. It then warns if the credit
        /// limit is exceeded and can push the customer discount into the grid. An id of 0 or less
        /// changes nothing.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string Cust = alstcustomerNew.SelText;
                Int64 CACCId = alstcustomerNew.SelId;

                DataTable dt = new DataTable();

                if (CACCId > 0)
                {
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CACCId, ref dt);

                    // Rows[0] assumes the read returned at least one row. An empty table, or an
                    // agent id that cannot be parsed, throws, and the catch leaves every later
                    // field unchanged.
                    alstAgent.SelId = Int32.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                    // A database NULL arrives as DBNull.Value, which is not null, so these
                    // branches still run and write an empty string.
                    if (dt.Rows[0]["SubAgent"] != null)
                    {
                        alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                    }

                    if (dt.Rows[0]["AD_Transport"] != null)
                    {
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }

                    if (dt.Rows[0]["AD_City"] != null)
                    {
                        txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    }

                    txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                    double db = double.Parse(dt.Rows[0]["AM_Closing"].ToString());
                    // The closing balance is shown as its number followed by the stored
                    // closing-sign text.
                    txtCustClosing.Text = db.ToString() + " " + dt.Rows[0]["AM_ClosingSign"].ToString(); ;

                    double dblCreditLimit = double.Parse(dt.Rows[0]["AD_CreditLimit"].ToString());

                    // A credit limit of 0 or less turns the check off. Otherwise the warning
                    // appears only when the balance exceeds the limit and the sign, trimmed and
                    // upper-cased, does not start with "C". For example, a limit of 50000 with a
                    // closing of 62000 "Dr" warns, while the same figures with "Cr" do not. The
                    // warning does not undo the selection.
                    if (dblCreditLimit > 0)
                    {
                        if (db > dblCreditLimit && !dt.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string messageBoxText = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dblCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + db + " ";
                            MessageBox.Show(messageBoxText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }


                    string strCustDisc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    // AD_Discount is parsed whether or not the flag is on, so a blank or
                    // non-numeric discount throws even when no discount is used.
                    double db3 = double.Parse(dt.Rows[0]["AD_Discount"].ToString());

                    // With CustDiscoutFlag "T", the discount goes into column 34 of the row
                    // counted 20 from the bottom, and only if that cell is visible. For example, a
                    // grid of 25 rows targets row 5. A grid with fewer than 20 rows gives a
                    // negative index, which throws into the catch.
                    if (strCustDisc == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = db3;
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
        /// Positions the agent list 650 pixels right of and 68 pixels below the work group box,
        /// sizes it 300 by 350, and reloads its items from the agent account group every time the
        /// list opens.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + ((int)650);
                alstAgent.Y_Axis = this.gbWork.Location.Y + ((int)68);
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with "--ALL--" (value 0) first, then one entry per item group, and
        /// preselects the group held in oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objGrp = new List<ABM6_Item.ItemGroup>();

                objGrp = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));

                if (objGrp.Count > 0)
                {
                    for (int i = 0; i < objGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objGrp[i].Name__IM_ItemName.ToString(), objGrp[i].Id__IM_ItemId));
                        if (objGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because "--ALL--" takes index 0, the group at list position i sits
                            // at combo index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // An ItemGroup of 0 selects "--ALL--". A nonzero ItemGroup that matches no
                    // group leaves the text as it was. With no groups at all, only "--ALL--" is
                    // added and no text is set.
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

        /// <summary>
        /// Rebuilds the grid from nothing: it clears rows and columns, uses full-row selection,
        /// turns off the user's blank new row, and lets SetGridViewInvoice create the columns and
        /// starting rows from the SalesInvoiceNew layout. Fillgv and SetAddItemNew rely on the
        /// column indexes this produces, and place item rows after row 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows false there is no placeholder row, so Rows.Count covers
                // only real rows. The insert positions and the last-row reads in SetAddItemNew
                // depend on that.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                //Hide First Total Temp Row
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the item entry boxes, asks before accepting a zero rate or a repeated item,
        /// and then writes one grid row: a new row when Flag is "N", otherwise the row at IntRow.
        /// It computes the row's subtotal as quantity times rate, copies the last row's pieces and
        /// subtotal into txtP and txtTotal, and clears the entry boxes for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // Empty boxes are set to "0" so the conversions below do not fail on empty text.
                // Letters or other non-numeric text still throw into the catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // The unit combo decides which quantity must be positive: "PCS" checks pieces, and
                // any other text checks the metres box, txtCut.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Pcs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCut.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Mtrs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCut.Focus();
                        return;
                    }
                }

                // A zero or negative rate is accepted only after the user answers Yes.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == System.Windows.Forms.DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Row starts at 1 so that counting the item rows places a new row after the hidden
                // row 0.
                int Row = 1;
                int i, j;
                string str11 = "";
                j = dataGridView1.Rows.Count;
                // The scan flags the item as a duplicate when any item row other than IntRow
                // already holds the same item id. Skipping IntRow means that re-saving an edited
                // row with its own item does not prompt.
                for (i = 0; i < j; i++)
                {
                    if ((dataGridView1[10, i].Value.ToString() == "I") && (i != IntRow))
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            str11 = "T";
                        }
                    }
                }

                if (str11.ToString() == "T")
                {
                    DialogResult dlg11 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg11 == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A new row goes at 1 plus the number of item rows. For example, with item rows at
                // 1 and 2 the new row is inserted at 3, ahead of the rows that follow the items,
                // including the last row read at the end of this method.
                if (Flag == "N")
                {
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Row = Row + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(Row, 1);

                }
                else
                {
                    // In edit mode the existing row at IntRow is overwritten in place, and nothing
                    // is inserted.
                    Row = IntRow;
                }

                dataGridView1[0, Row].Value = Row;
                // Set_DataObject copies column 1 into each line's IT_Id.
                dataGridView1[1, Row].Value = alstcustomerNew.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId;
                dataGridView1[5, Row].Value = alstItem.SelText;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[10, Row].Value = "I";

                dataGridView1[28, Row].Value = txtPcs.Text.ToString();

                dataGridView1[29, Row].Value = txtCut.Text.ToString();
                double dblQty;

                // The unit also sets the rate type in column 31, which Set_DataObject later uses
                // to choose StockQty. For example, PCS with 12 pieces at 150 gives 1800, and MTRS
                // with 240 metres at 15 gives 3600.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblQty = Convert.ToDouble(txtPcs.Text);
                    dataGridView1[31, Row].Value = "P";

                }
                else
                {
                    dblQty = Convert.ToDouble(txtCut.Text);
                    dataGridView1[31, Row].Value = "M";

                }

                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);

                // Set Sub Total
                double dblRate = Convert.ToDouble(txtRate.Text.ToString());

                // The subtotal is the plain product of quantity and rate, with no rounding.
                double dblSubTotal = dblQty * dblRate;


                dataGridView1[35, Row].Value = dblSubTotal;

                // Setting CurrentCell scrolls the grid to that cell. The second assignment leaves
                // the new or edited row as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Row];

                // These read the pieces and subtotal cells of the last grid row as they stand;
                // this method does not recalculate that row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Puts the form back into add mode, so the next click inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes after each add. Setting IntRow to -1 means the next
        /// duplicate scan excludes no row. Pieces and rate are left empty, which SetAddItemNew
        /// turns back into "0", while metres is set to "0" directly. Focus moves to the group combo
        /// to start the next item.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtCut.Text = "0";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoice with the given id using the "I" flag and makes it the form's
        /// ObjInvoice, so that a later Set_DataObject edits the loaded object. The header controls
        /// are filled first, then the grid through Fillgv, then the charges through
        /// FillSetChargesAndTotal. The grid must already hold the AddColumns layout, because Fillgv
        /// inserts rows below row 0.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // A null name or field on the loaded invoice makes ToString throw. The catch then
                // leaves every control after it unfilled.
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // This is the reverse of the Cash/Credit mapping in Set_DataObject: "Cash" becomes
                // "Cash Sale", and any other stored value becomes "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // These combos are selected by value, so each saved id picks the matching entry
                // only if the combo's list already holds it.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
               
                // The grid is filled before the charges, so the charge totals work on the loaded
                // lines.
                Fillgv(Id,ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received-amount label and box are shown only for a positive amount.
                // Otherwise they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The stored bill amount replaces whatever the grid fill and charge steps left in
                // the total box.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // View mode only disables Save; the other controls remain editable.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the whole form with ClearFormControls first, so the explicit values set after it
        /// take effect. The bale count ends at "1", and the unit combo is rebuilt with exactly PCS
        /// and MTRS.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";                
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "1";
                txtCity.Text = "";

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string dunit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                // A missing DefaultUnit key defaults to "P" and selects PCS. Any other stored
                // value selects MTRS.
                if (dunit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the save: it checks the three dates, the invoice number and the sales account,
        /// copies the form into ObjInvoice, checks the items and the received amount, and saves as
        /// a new or an edited record. Afterwards it refreshes the invoice number, rebuilds the
        /// grid, and may print or close the form. Each failed check shows a message, moves focus to
        /// the field concerned and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long InvId = 0;
                // This local hides the Flag field, so the add/edit mode used by SetAddItemNew is
                // not changed by this method.
                string Flag = "T";
                string Msg = "";
                // Each of the invoice, challan and LR dates must pass Validate_Date_License. The
                // first date that fails shows the returned message and stops the save.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
               
                        Msg = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                Msg = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> Objlst = new List<ABM6_Invoice.Defination.Invoice>();
                int Invno = int.Parse(txtInvNo.Text.ToString());
                // The number check runs before anything is copied into ObjInvoice, using the
                // current prefix, suffix and number.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo
                    (txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                long AccId = long.Parse(cmbSales.SelectedValue.ToString());
                // Choosing the rate-difference or goods-return account as the sales account needs
                // a Yes before the save continues.
                if (AccId == Program.oGlobal.RateDiffAcc || AccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question",
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                // Set_DataObject catches its own errors, so the checks below see whatever it
                // managed to set before any failure.
                Set_DataObject();

                // With no "I" rows in the grid, the rebuilt item list is empty and the save stops
                // here.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // Received more than billed blocks the save, while an equal amount is allowed. For
                // example, a bill of 5000 with 5200 received is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt<ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... "+Environment.NewLine+" Received Amount is greter then Bill Amount.", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    InvId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A return of 9 is handled as the bill number being taken. Yes raises the
                    // number by one and calls this handler again, which reruns every check and
                    // Set_DataObject with the new number. For example, 105 becomes 106, and a
                    // further clash asks again.
                    if (InvId == 9)
                    {
                        string Msg1 = "Bill No " + Invno.ToString() + "   Already Exists " +
                                      Environment.NewLine;
                        Msg1 = Msg1 + " Do you want to incerement bill no from " + Invno.ToString() + " to " + (Invno + 1) + " ???";
                        DialogResult result1;
                        result1 = MessageBox.Show(Msg1, "Question",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result1)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (Invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive result counts as saved and clears the form, which stays
                    // open for the next invoice.
                    if (InvId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The edit targets the loaded record through its IM_Id, for example
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    InvId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a taken bill number only shows a message; there is no offer to
                    // move to the next number.
                    if (InvId == 9)
                    {
                        string Msg1 = "Bill No " + Invno.ToString() + "   Already Exists " +
                                      Environment.NewLine;
                        MessageBox.Show(Msg1);

                        txtInvNo.Focus();
                        return;
                    }
                    if (InvId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so the steps below still run after the
                        // form is asked to close.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // This runs after every save attempt that reaches this point, whether or not the
                // save succeeded.
                Get_InvNo();
                blnGridChanged = false;
                // The grid is rebuilt for a fresh entry only when Save returned a positive id.
                if (InvId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                long Ids = InvId;
                // Both reads use the same PrintFlag key with different defaults. PrintFlag serves
                // as the report label in the question, and Flag decides whether to ask at all. A
                // missing key leaves Flag at "F", so there is no print prompt. When the key exists
                // both hold its value, and any value other than "F" asks, for example "Do You want
                // to Print Invoice" for the value "Invoice".
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    DialogResult result23 = MessageBox.Show("Do You want to Print " + PrintFlag, " ",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // No closes the form when DirectFlag is "T" and then returns. Yes prints the
                    // id returned by Save.
                    if (result23 == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        Direct_Print_AfterSave(Ids, PrintFlag);
                    }
                  
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                // With DirectFlag "T" the form closes after printing or after skipping the print
                // prompt.
                if (DirectFlag == "T")
                {
                    Close();
                }
                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens frmInvoiceMultiTypeNew modally for the SalesInvoiceList section and reads the
        /// selection it holds after closing. It then shows a report viewer for the first chosen
        /// report. An empty selection prints nothing, and only ReportNameInvoice[0] is used even
        /// when more reports are chosen.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                 frmInvoiceMultiTypeNew fme = new frmInvoiceMultiTypeNew();
                fme.SectionName = "SalesInvoiceList";
                fme.ShowDialog();
                string[] item = fme.item;
                string Ids = fme.Ids;
                string[] ReportNames = fme.ReportNameInvoice;
                // A null item array from the picker throws here, and the catch reports it.
                if (item.Length == 0) return;
                int OPCount = item.Length;
                long[] ItemId = new long[OPCount];
                ItemId = fme.itemid;
                

                string Header = "Y";
                rptViewer view = new rptViewer();
                view.ReportName = ReportNames[0].ToString() + ".rpt";
                string rptm = ReportNames[0].ToString() + ".rpt";
                view.ReportPath = Program.oGlobal.RptPath;
                // With Print Preview unchecked the viewer is told to print directly; otherwise the
                // report opens for preview.
                if (!chkPrintPreview.Checked)
                {
                    view.DirectPrint = "T";
                }

                // DMFactor comes from MaxCounter1 in the SalesInvoiceList INI section and defaults
                // to "20".
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objPara = new List<AmisysItem>();
                objPara.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objPara.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                // strIds1 carries the id returned by Save, and strIds2 carries the Ids string
                // chosen in the picker.
                objPara.Add(new AmisysItem("strIds1",0, Id.ToString(),0));
                objPara.Add(new AmisysItem("strIds2",  0, Ids, 0));
                view.ParameterList = objPara;
                // Show is not modal, so this method returns while the viewer stays open.
                view.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlg11 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg11 == System.Windows.Forms.DialogResult.No)
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rate-list combo with a "------" entry of value 0, followed by one entry per
        /// account in the rate-list group, each built from the account name and id. The "------"
        /// entry is always selected afterwards, so no rate list is chosen by default. An empty
        /// group leaves only that entry.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ls = new List<ABM6_Account.Account>();
                ls = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (ls.Count > 0)
                {
                    for (int i = 0; i < ls.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(ls[i].Name__AM_AccName.ToString(), ls[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
