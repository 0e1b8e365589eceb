/*
 * Backs a Windows Forms sales-return screen whose line grid records pieces, cut and metres for
 * each item. Set_DataObject copies the header controls into the shared ObjInvoice field and
 * rebuilds its line list from grid rows marked "I". Fillgv loads an existing invoice's lines into
 * that grid and then lists the customer's pending references in DataGridView2.
 * Fill_DirectData_FromChallan fills the header and grid from challans instead, reading the lines
 * by the strChallanId field, so that field must be set before the call. Every method catches its
 * own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Account;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using System.Reflection;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_reference;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        #region Private Members
        public string DirectFlag = "F";
        #endregion
        #region Public Memebers
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Compared with "New" in Set_DataObject: only then is the entry date stamped, while the
        /// modified date is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        public int SelectedChallanNo = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Comma-separated challan ids that Set_DataObject copies onto the invoice and that
        /// Fill_DirectData_FromChallan uses to read challan lines, whatever Id it is given.
        /// </summary>
        public string strChallanId = "";
        #endregion
        #region Objects
        baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Form-level invoice object that Set_DataObject fills in place, so any property it skips
        /// keeps its earlier value.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// False while Fillgv writes rows into the grid and true again once the grid calculation
        /// has run.
        /// </summary>
        private bool blnGridChanged = false;
        private bool blnActivatedOnce = false;
        public string stringKeyValue = "";
        #endregion
        public frmSalesReturnVATMtrsNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds ObjInvoice from the form in one pass: header fields first, then charges and the
        /// cleared flag, then a line list rebuilt from the grid, and finally Set_TransactionData.
        /// Without a customer it shows a prompt, moves focus to the customer picker and returns
        /// before anything is written. A parse failure stops the method at that point and leaves
        /// ObjInvoice partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAccountNew = new ABM6_Account.Account();
                // SelText is tested rather than SelId, so the customer counts as chosen once its
                // display text is non-empty.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // This unboxes the selected item's value as a long. The sales account id is
                // assigned again from the parsed value string further down, and that later value
                // is the one that stays.
                AmisysItem SaleAcc = (AmisysItem)cmbSales.SelectedItem;
                long Val = (long)(SaleAcc.Value);
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(Val.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                // MasterLogString is appended to on each call and nothing in this method clears
                // it, so later log entries also carry earlier calls' text.
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text; the catch below then reports the
                // error and the rest of the invoice is not filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash"; any other text, empty included,
                // is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The customer's printing address is read from its account record, not from the
                // form, so it reflects the saved account at the time of this call.
                ObjAccountNew = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccountNew.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part of the picker value is kept, under any culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is only set when the box has text. Convert.ToInt16 throws
                // OverflowException above 32767, which the catch reports.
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
                // Payment days are parsed without an empty check, so a blank box throws here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End." + " ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)(cmbInvType.SelectedItem)).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)(cmbSales.SelectedItem)).Value.ToString());
                // Each tax account is only set when its combo shows text; otherwise the value from
                // an earlier call stays on ObjInvoice.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)(cmbTax1.SelectedItem)).Value.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)(cmbTax2.SelectedItem)).Value.ToString());
                }
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                 
                SetChargesAndTotal();
                // SetChargesAndTotal runs first so this compare sees the bill amount it leaves.
                // Bill 1000 and received 600 gives "F"; received 1000 gives "T", because an equal
                // amount counts as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // The old lines are removed from the end of the list back to the start, so the
                // rebuilt list holds only the current grid rows and repeated calls do not add the
                // same lines twice.
                int CountTransaction = ObjInvoice.InvoiceItemDetail.Count;
                if (CountTransaction > 0)
                {
                    for (int i = (CountTransaction - 1); i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // TransactionLogString is reset once here and then grows row by row, so each row's
                // log entry also repeats the rows before it.
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    // Only rows whose column 10 holds "I" become invoice lines; any other row,
                    // such as a row whose marker is not "I", is skipped. A null in column 10
                    // throws here.
                    if ((dataGridView1[10, row].Value.ToString()) == "I")
                    {
                        InvoiceTransaction objInvTrn = new InvoiceTransaction();
                        // Column map used throughout this form: 0 serial, 1 id, 4 item id, 5 item
                        // name, 21 third description, 26 cut, 28 pieces, 29 metres, 31 rate type,
                        // 33 quantity, 34 rate, 35 subtotal.
                        objInvTrn.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, row].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, row].Value.ToString() + " ,";
                        objInvTrn.Id__IT_Id = Convert.ToInt64(dataGridView1[1, row].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, row].Value.ToString() + " ,";
                        objInvTrn.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, row].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, row].Value.ToString() + " ,";
                        objInvTrn.ItemName = (dataGridView1[5, row].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, row].Value.ToString() + " ,";
                        objInvTrn.Desc3__IT_Desc3 = (dataGridView1[21, row].Value.ToString());
                        // A null cell or one holding a single space leaves the numeric property at
                        // its default instead of converting it.
                        if (dataGridView1[28, row].Value != null && dataGridView1[28, row].Value.ToString() != " ")
                        {
                            objInvTrn.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, row].Value.ToString());
                        }
                        if (dataGridView1[26, row].Value != null && dataGridView1[26, row].Value.ToString() != " ")
                        {
                            objInvTrn.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, row].Value.ToString());
                        }
                        if (dataGridView1[29, row].Value != null && dataGridView1[29, row].Value.ToString() != " ")
                        {
                            objInvTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, row].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, row].Value.ToString() + " ,";
                        if (dataGridView1[33, row].Value != null && dataGridView1[33, row].Value.ToString() != " ")
                        {
                            objInvTrn.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, row].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, row].Value.ToString() + " ,";
                        objInvTrn.RateType__IT_RateType = dataGridView1[31, row].Value.ToString();
                        if (dataGridView1[34, row].Value != null && dataGridView1[34, row].Value.ToString() != " ")
                        {
                            objInvTrn.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, row].Value.ToString());
                        }
                        // Stock quantity follows the rate type. With 3 pieces measuring 120.5
                        // metres, type "M" gives 120.5, and any other type gives 3.
                        if (objInvTrn.RateType__IT_RateType == "M")
                        {
                            objInvTrn.StockQty__IT_StockQty = objInvTrn.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objInvTrn.StockQty__IT_StockQty = objInvTrn.Pcs__IT_Pcs;
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, row].Value.ToString() + " ,";
                        // Subtotal is converted with no null check, unlike the fields above, so
                        // every "I" row must carry a subtotal.
                        objInvTrn.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, row].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, row].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objInvTrn);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }
                // Set_TransactionData is only reached after the line list has been rebuilt; an
                // exception earlier in the method skips it.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the lines of objI into dataGridView1 from row 1 onward, then runs the grid
        /// calculation. If a customer is selected, it also loads that customer's pending references
        /// for invoice Id into DataGridView2. Column 1 of every line receives the Id argument, not
        /// a per-line id.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int val; int GN;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> FillTransGrid = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                FillTransGrid = objI.InvoiceItemDetail;
                blnGridChanged = false;
                // Each line goes in at index rows + 1, which keeps row 0 above the inserted lines
                // and gives serial numbers that start at 1.
                for (int rows = 0; rows < FillTransGrid.Count; rows++)
                {
                    dataGridView1.Rows.Insert(rows + 1, 1);
                    dataGridView1[0, rows + 1].Value = rows + 1;
                    val = Convert.ToInt32(FillTransGrid[rows].ItemId__IT_ItemId.ToString());
                    // Item group number and name come from the item record, read once per line,
                    // rather than from the invoice line.
                    ObjItem = Program.ObjItemDL.ReadItem(val);
                    GN = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, rows + 1].Value = Id;
                    dataGridView1[2, rows + 1].Value = GN;
                    dataGridView1[3, rows + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, rows + 1].Value = FillTransGrid[rows].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, rows + 1].Value = FillTransGrid[rows].ItemName.ToString();
                    dataGridView1[10, rows + 1].Value = "I";
                    dataGridView1[6, rows + 1].Value = FillTransGrid[rows].Desc1__IT_Desc1;
                    dataGridView1[7, rows + 1].Value = FillTransGrid[rows].Desc2__IT_Desc2;
                    dataGridView1[21, rows + 1].Value = FillTransGrid[rows].Desc3__IT_Desc3;
                    dataGridView1[23, rows + 1].Value = FillTransGrid[rows].Desc4__IT_Desc4;
                    dataGridView1[31, rows + 1].Value = FillTransGrid[rows].RateType__IT_RateType.ToString();
                    dataGridView1[33, rows + 1].Value = Convert.ToDouble(FillTransGrid[rows].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, rows + 1].Value = Convert.ToDouble(FillTransGrid[rows].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, rows + 1].Value = Convert.ToDouble(FillTransGrid[rows].Cut__IT_Cut.ToString());
                    dataGridView1[29, rows + 1].Value = Convert.ToDouble(FillTransGrid[rows].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, rows + 1].Value = FillTransGrid[rows].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, rows + 1].Value = FillTransGrid[rows].Rate__IT_Rate.ToString();
                    dataGridView1[35, rows + 1].Value = FillTransGrid[rows].SubTotal__IT_SubTotal.ToString();
                }
                // The grid calculation runs once after all rows are in place, not per row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                // To Fill Pending Bills
                int CustomerId = 0;
                CustomerId = alstCustomer.SelId;
                List<referenceM> lstPos1 = new List<referenceM>();
                int totalpos1;
                // Pending references are only read when a customer is selected; with SelId 0 or
                // less, DataGridView2 is left untouched.
                if (CustomerId > 0)
                {
                    lstPos1 = new List<referenceM>();
                    referenceM ObjReferenceM1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                    lstPos1 = ObjReferenceM1.Read_Pending_references_RCPTPYMT_Edit_July_18((long)CustomerId, "I", Id, "", "SR");
                    totalpos1 = lstPos1.Count;
                    Set_DataGridView();
                    // Row 1, column 11 of DataGridView2 gets the form total, or 0 when the total
                    // box is empty; non-numeric text makes double.Parse throw.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < totalpos1; i++)
                    {
                        // Each reference is inserted just above the current last row, so whatever
                        // row is last stays at the bottom while the references fill in above it in
                        // read order.
                        int rows = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rows, 1);
                        DataGridView2[0, rows].Value = "I";
                        // Column 1 is replaced with a fresh checkbox cell for each reference row
                        // and starts unchecked.
                        DataGridViewCheckBoxCell cckbox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rows].Cells[1] = cckbox;
                        DataGridView2[1, rows].Value = false;
                        DataGridView2[2, rows].Value = lstPos1[i].Id__R_Id;
                        DataGridView2[3, rows].Value = lstPos1[i].Type__R_Type;
                        DataGridView2[4, rows].Value = lstPos1[i].No__R_No;
                        DataGridView2[5, rows].Value = "";
                        DataGridView2[6, rows].Value = lstPos1[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rows].Value = "";
                        DataGridView2[8, rows].Value = lstPos1[i].Amount__R_Amt;
                        DataGridView2[9, rows].Value = lstPos1[i].TotalAmountRcvd;
                        DataGridView2[10, rows].Value = lstPos1[i].AmountPending;
                        DataGridView2.Rows[rows].DefaultCellStyle.BackColor = Color.Pink;



                        // A reference with item detail entries is ticked, and column 11 keeps the
                        // amount of its last entry: amounts 200 then 300 leave 300. A reference
                        // with no entries stays unticked.
                        for (int j = 0; j < lstPos1[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, rows].Value = lstPos1[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, rows].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets through digits 0 to 9, backspace (char 8) and a single decimal point; every other
        /// key is marked handled and never reaches the box. The check uses the box's whole current
        /// text, so with "12.5" already typed a further '.' is rejected, while in "125" it is
        /// accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a dot, only digits and backspace are allowed.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview checkbox from the company INI file, section "SalesInvoiceNew",
        /// key "PrintPreview", with "T" as the fallback.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignerVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                // Only "T" and "F" change the checkbox; any other value leaves it as it was.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills the form from the challans returned for Id. The header comes from the first
        /// challan, while challan and bale numbers are joined across all of them. The lines come
        /// from strChallanId rather than Id. After the grid calculation, the last grid row supplies
        /// the pieces and total boxes.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> LstOrd = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objOrd = new ABM6_Challan.Defination.Challan();
                // When the INI key "custmoreFlag" is "T", the customer picker is disabled so the
                // customer taken from the challan cannot be changed.
                string strRefNoNew = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strRefNoNew == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                LstOrd = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty result makes indexing item 0 throw, and the catch reports it before any
                // control is filled.
                objOrd = LstOrd[0];

                string InvNos = "", BaleNos = "";
                // Numbers are joined with a trailing comma that is then trimmed: challans C1 and
                // C2 give "C1,C2," and then "C1,C2".
                for (int i = 0; i < LstOrd.Count; i++)
                {
                    InvNos = InvNos + LstOrd[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNos = BaleNos + LstOrd[i].BaleNo__IM_BaleNo + ",";
                }

                if (InvNos.Length > 0)
                {
                    InvNos = InvNos.Substring(0, InvNos.Length - 1);
                }
                if (BaleNos.Length > 0)
                {
                    BaleNos = BaleNos.Substring(0, BaleNos.Length - 1);
                }
                txtChallanNo.Text = InvNos.ToString();
                txtBaleNo.Text = BaleNos.ToString();
                alstCustomer.SelId = int.Parse(objOrd.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objOrd.CustName.ToString();
               
                txtLrNo.Text = objOrd.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objOrd.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = objOrd.NoOFBale__IM_NoOfBale.ToString();
                // The invoice date and the challan date are both taken from the first challan's
                // date.
                dtpDate.Value = objOrd.Date__IM_Date;
                dtpChallanDate.Value = objOrd.Date__IM_Date;
                dtpLrDate.Value = objOrd.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objOrd.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objOrd.AgentName.ToString();
                alstTrasport.SelText = objOrd.TransportName__IM_Transport.ToString();
                txtTransport.Text = objOrd.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = objOrd.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = objOrd.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objOrd.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objOrd.Remarks2__IM_Remarks2;

                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<ChallanTransaction> LstOrdTrn = new List<ChallanTransaction>();
                LstOrdTrn = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < LstOrdTrn.Count; i++)
                {
                    // To fill transaction details on the datagridview.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int val = Convert.ToInt32(LstOrdTrn[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(val);
                    int GN = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 of each challan line gets the selected customer id.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GN;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstOrdTrn[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstOrdTrn[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";                   
                    dataGridView1[6, i + 1].Value = LstOrdTrn[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = LstOrdTrn[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = LstOrdTrn[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = LstOrdTrn[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = LstOrdTrn[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = LstOrdTrn[i].Desc4__IT_Desc4;

                    dataGridView1[22, i + 1].Value = LstOrdTrn[i].Remark2__IT_Remark2.ToString();
                    // Column 33 is written again below with the text form of the same pieces
                    // value, and that later value is what remains.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(LstOrdTrn[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(LstOrdTrn[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(LstOrdTrn[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = LstOrdTrn[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = LstOrdTrn[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = LstOrdTrn[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = LstOrdTrn[i].SubTotal__IT_SubTotal.ToString();
                }
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // After the grid calculation, the last row's pieces and subtotal cells are copied
                // into txtP and txtTotal; a null in either cell throws.
                int Cnt = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Cnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// The theme is applied before user rights, so the rights handling sees the form in its
        /// themed state.
        /// </summary>
        private void frmSalesReturnVATMtrsNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the customer list 30 pixels right of the picker's left edge, level with its top,
        /// at 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = this.alstCustomer.Location.X + 30;
                this.alstCustomer.Y_Axis = this.alstCustomer.Location.Y;
                this.alstCustomer.W_Width = 500;
                this.alstCustomer.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
