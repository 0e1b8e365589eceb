/*
 * Builds a sales-return invoice from the form's controls and loads an existing one back into them
 * for editing. Set_DataObject copies the master fields into ObjInvoice, calls SetChargesAndTotal,
 * rebuilds ObjInvoice.InvoiceItemDetail from the rows of dataGridView1 marked "I", and then calls
 * Set_TransactionData. Set_TransactionData turns each DataGridView2 row with a positive amount
 * into a referenceM in ObjreferenceMLst, and Set_reference_transactionData gives each of them its
 * child rows. Fillgv works the other way: it writes an invoice's items into dataGridView1 and the
 * customer's pending references into DataGridView2. Choosing a customer reloads the agent,
 * transport and city fields and the pending reference rows. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_reference;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {
        # region - Define Variable -
        private IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject sets EntryDate only while this is "New"; ModifiedDate is set on every
        /// call whatever its value.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false while it writes item rows and back to true once
        /// AmiGridView.InvoiceGridCalculate has run over the filled grid.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends master field values to this and writes it to the log, and never
        /// resets it first, so each call adds to the text left by earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its item pass and then appends to it for
        /// every item row. The log therefore gets a growing, cumulative string after each row.
        /// </summary>
        public string TransactionLogString = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Invoice being built. Set_DataObject fills its master fields and empties and refills its
        /// InvoiceItemDetail from dataGridView1 on every call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public bool CustIndexChange = true;
        /// <summary>
        /// Reference entries for the return, rebuilt from DataGridView2 by Set_TransactionData on
        /// each call.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        # endregion - End Define Variable -

        public frmSalesReturnNewVALRALIN()
        {
            InitializeComponent();
        }

        # region - Methods -
        /// <summary>
        /// Scans DataGridView2 and turns each row marked "I" whose column 11 amount is above zero
        /// into a referenceM of type "SR" with sign 'D'. The row's column 2 gives the reference id,
        /// column 3 its type and column 4 the invoice number. Clear is "T" only when column 8
        /// equals column 9 plus column 11. For example, 8 = 1000, 9 = 600 and 11 = 400 gives a
        /// total of 1000 and "T", while 11 = 300 gives 900 and "F".
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Emptied first so a repeated call replaces the list instead of adding the same
                // rows twice.
                ObjreferenceMLst.Clear();
                int RowCount = DataGridView2.Rows.Count;
                // Starts at index 3 and stops before the last row, so rows 0 to 2 and the final
                // row are never read. Fillgv and alstCustomer_SelIndexChanged insert reference
                // rows just above that last row.
                for (int i = 3; i < RowCount - 1; i++)
                {
                    // Every scanned row must hold a value in column 0. A null there throws, and
                    // the catch then ends the whole pass with only the rows already added in the
                    // list.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double _Amount = 0;
                        // A null or empty column 11 counts as 0, so that row is skipped by the
                        // check below.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            _Amount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (_Amount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Numbers the records from 1: the first scanned row, index 3, gets
                            // RecId 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Formatting to dd/MM/yyyy and parsing back drops the time of day.
                            // DateTime.Parse reads that string in the current culture's date
                            // order.
                            ObjreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                            ObjreferenceM.AccId__R_AccId = (long)alstCustomer.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            // Amount in words is derived from the amount that was just set, so
                            // this step has to follow it.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // _Total stays 0 unless both column 9 and column 11 have text, so an
                            // empty column 9 makes Clear "T" only when column 8 is 0.
                            double _Total = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    _Total = Convert.ToDouble(DataGridView2[9, i].Value.ToString())
                                         + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // Only columns 8 and 11 are checked for null here. Column 9 is covered
                            // by the _Total rule above.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == _Total)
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
                            // Child rows are added before the entry goes into ObjreferenceMLst, so
                            // every listed entry already carries its ItemDetail.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                       + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 of row i
        /// that is neither null, "" nor "0". SrNo is the column index minus 10, so column 11
        /// becomes 1 and column 18 becomes 8. Each child repeats the row's reference id and type,
        /// posts to the cash account and has sign "D". A value such as "0.00" is not equal to "0"
        /// and still produces a child with amount 0.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0"
                        && DataGridView2[j, i].Value.ToString() != "0"
                        && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // The cash account id is parsed from its string form with int.Parse, so it
                        // must fit in an int.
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
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Order matters here: master fields first, then SetChargesAndTotal, then the item rows,
        /// and the reference entries last. cmbSales must have a selected item and txtInvNo must
        /// hold an integer. Either failure throws, the catch shows it, and ObjInvoice is left only
        /// partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account Acc = new ABM6_Account.Account();

                //Master Data
                AmisysItem ObjAItem = (AmisysItem)cmbSales.SelectedItem;
                // Sales account id comes from the selected combo item. It is set again from the
                // same item after the master fields.
                long Id = ObjAItem.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(Id.ToString());
                ObjInvoice.CustomerId__IM_CustId = (int)alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer's account is read again here only to take its printing address for
                // the invoice.
                Acc = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer.SelId);
                ObjInvoice.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Same date round trip as in Set_TransactionData: the time of day is dropped and
                // the string is parsed in the current culture.
                ObjInvoice.Date__IM_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The list's selected id is converted through its string form into an int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = DateTime.Parse(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Transaction Data
                this.SetChargesAndTotal();
                // Remove All Record From Object And Fill All Record form Grid
                int ObjItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ObjItemCount > 0)
                {
                    for (int j = ObjItemCount - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                TransactionLogString = "frmSalesReturnNewVALRALIN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Reads every row. Column 10 must be non-null on each one, and only rows marked
                // "I" become items.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjIItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Columns follow Fillgv's layout: 0 serial number, 1 id, 2 the group
                        // number written by Fillgv, 4 item id, 5 item name, 6 to 8 descriptions
                        // and 11 remark.
                        ObjIItem.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + this.dataGridView1[0, i].Value.ToString() + " ,";
                        ObjIItem.Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + this.dataGridView1[1, i].Value.ToString() + " ,";
                        ObjIItem.ItemId1__IT_ItemId1 = Convert.ToInt32(this.dataGridView1[2, i].Value.ToString());
                        ObjIItem.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + this.dataGridView1[4, i].Value.ToString() + " ,";
                        ObjIItem.ItemName = this.dataGridView1[5, i].Value.ToString();
                        if (this.dataGridView1[6, i].Value != null && this.dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjIItem.Desc1__IT_Desc1 = this.dataGridView1[6, i].Value.ToString();
                        }
                        if (this.dataGridView1[7, i].Value != null && this.dataGridView1[7, i].Value.ToString() != "")
                        {
                            ObjIItem.Desc2__IT_Desc2 = this.dataGridView1[7, i].Value.ToString();
                        }
                        if (this.dataGridView1[8, i].Value != null && this.dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjIItem.Desc3__IT_Desc3 = this.dataGridView1[8, i].Value.ToString();
                        }
                        if (this.dataGridView1[11, i].Value != null && this.dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjIItem.Remark1__IT_Remark1 = this.dataGridView1[11, i].Value.ToString();
                        }
                        // Column 29 feeds both Mtrs and Pcs. When it is empty both keep their
                        // initial values, and InvQty and StockQty below copy whatever Mtrs holds.
                        if (this.dataGridView1[29, i].Value != null && this.dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjIItem.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                            ObjIItem.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                        }
                        ObjIItem.InvQty__IT_InvQty = ObjIItem.Mtrs__IT_Mtrs;
                        ObjIItem.StockQty__IT_StockQty = ObjIItem.Mtrs__IT_Mtrs;
                        // Rate type is always "M", matching the "M" that Fillgv writes into column
                        // 31.
                        ObjIItem.RateType__IT_RateType = "M";
                        ObjIItem.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + this.dataGridView1[34, i].Value.ToString() + " ,";
                        ObjIItem.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + this.dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjIItem);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // Reference entries are built only after the master and item data have been set.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes objI's items into dataGridView1 at rows 1 to n, taking each item's group number
        /// and group name from the item master and putting Id into column 1 of every row. It then
        /// recalculates the grid. If a customer is selected, it rebuilds DataGridView2 with that
        /// customer's pending references, including those tied to Id. Column 11 of row 1 gets the
        /// invoice total, and a reference with stored detail rows is checked and gets their amount.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int _ItemId, _GrpNo;
                ABM6_Item.ItemGroup _ObjItemG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item _ObjItemD = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> ObjInvoiceTransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                ObjInvoiceTransaction = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < ObjInvoiceTransaction.Count; i++)
                {
                    // Inserts at i + 1, which needs the grid to already hold at least one row. Row
                    // 0 stays above the loaded items.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    _ItemId = Convert.ToInt32(ObjInvoiceTransaction[i].ItemId__IT_ItemId.ToString());
                    _ObjItemD = Program.ObjItemDL.ReadItem((long)_ItemId);
                    _GrpNo = Convert.ToInt32(_ObjItemD.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = _GrpNo;
                    dataGridView1[3, i + 1].Value = _ObjItemD.GroupName;
                    dataGridView1[4, i + 1].Value = ObjInvoiceTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjInvoiceTransaction[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjInvoiceTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjInvoiceTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ObjInvoiceTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[11, i + 1].Value = ObjInvoiceTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjInvoiceTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = ObjInvoiceTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjInvoiceTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
                // Grid values are recalculated only after all rows are written. The flag is raised
                // again only after that.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                // Fill Grid2
                int _Id = 0;
                // Casting SelId to int picks the branch: a customer id of 0 or less leaves
                // DataGridView2 untouched.
                _Id = (int)alstCustomer.SelId;
                if (_Id > 0)
                {
                    List<referenceM> _ObjReferenceList = new List<referenceM>();
                    referenceM _ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    _ObjReferenceList = _ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18((long)_Id, "I", Id, "", "SR");
                    int _cnt = _ObjReferenceList.Count;
                    Set_DataGridView();
                    // Puts the invoice total into row 1, column 11. Non-empty text must parse as a
                    // double, and empty text gives 0.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int j = 0; j < _cnt; j++)
                    {
                        // Each reference row goes just above the last row, which keeps that row at
                        // the bottom where Set_TransactionData's bound leaves it out.
                        int _RowCont = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(_RowCont, 1);
                        DataGridView2[0, _RowCont].Value = "I";
                        DataGridViewCheckBoxCell _OcheckBox = new DataGridViewCheckBoxCell();
                        // The cell in column 1 is replaced with a checkbox cell before its value
                        // is set to false.
                        DataGridView2.Rows[_RowCont].Cells[1] = _OcheckBox;
                        DataGridView2[1, _RowCont].Value = false;
                        DataGridView2[2, _RowCont].Value = _ObjReferenceList[j].Id__R_Id;
                        DataGridView2[3, _RowCont].Value = _ObjReferenceList[j].Type__R_Type;
                        DataGridView2[4, _RowCont].Value = _ObjReferenceList[j].No__R_No;
                        DataGridView2[5, _RowCont].Value = "";
                        DataGridView2[6, _RowCont].Value = _ObjReferenceList[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, _RowCont].Value = "";
                        DataGridView2[8, _RowCont].Value = _ObjReferenceList[j].Amount__R_Amt;
                        DataGridView2[9, _RowCont].Value = _ObjReferenceList[j].TotalAmountRcvd;
                        DataGridView2[10, _RowCont].Value = _ObjReferenceList[j].AmountPending;
                        DataGridView2.Rows[_RowCont].DefaultCellStyle.BackColor = Color.Pink;
                        // Each detail overwrites column 11, so with details of 100, 50 and 25 the
                        // cell ends at 25 and the row is checked.
                        for (int l = 0; l < _ObjReferenceList[j].ItemDetail.Count; l++)
                        {
                            DataGridView2[11, _RowCont].Value = _ObjReferenceList[j].ItemDetail[l].Amt__R_Amt;
                            DataGridView2[1, _RowCont].Value = true;
                        }
                    }
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters a key press for a numeric text box. Digits and backspace (8) are always
        /// accepted, and '.' is accepted only while the text holds no '.'. So typing '.' into
        /// "12.5" is rejected, and so are '-', letters, and control keys such as Ctrl+C, which
        /// arrive as characters below '0'.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview checkbox from the company INI file, section "SalesReturnNew", key
        /// "PrintPreview", defaulting to "T". "T" checks the box, "F" clears it, and any other
        /// value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string _preview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                string _Design = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (_preview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (_preview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and then the user-rights state from Program.LstUserRights, writing
        /// start and end lines to the form log. It fills no combos or grids itself.
        /// </summary>
        private void frmSalesReturnNewVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer popup at an offset of 145 by 110 from gbWork and limits it to the
        /// customer account group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 145;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a selected customer id above 0, copies the account's first agent, transport and city
        /// into the form. It then rebuilds DataGridView2 with the customer's pending references.
        /// The new rows are pink and unchecked, and they carry nothing in column 11, so
        /// Set_TransactionData skips them until an amount is typed in.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string _Name = alstCustomer.SelText;
                long _Id = alstCustomer.SelId;
                if (_Id > 0)
                {
                    ABM6_Account.Account _Acc = new ABM6_Account.Account();
                    _Acc = Program.ObjAccountDL.ReadAccountNew(_Id);
                    // The agent id is parsed from its string form with int.Parse, so it must be
                    // numeric and fit in an int.
                    alstAgent.SelId = int.Parse(_Acc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = _Acc.AccDetails.AgentName1;
                    alstTrasport.SelText = _Acc.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = _Acc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = _Acc.AccDetails.City__AD_City;
                    List<referenceM> _ObjReferenceList = new List<referenceM>();
                    referenceM _ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    _ObjReferenceList = _ObjreferenceM.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "I", "", "");
                    int _cnt = _ObjReferenceList.Count;
                    Set_DataGridView();
                    for (int i = 0; i < _cnt; i++)
                    {
                        // Same insertion rule as in Fillgv: each new row goes above the bottom
                        // row.
                        int _RowCont = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(_RowCont, 1);
                        DataGridView2[0, _RowCont].Value = "I";
                        DataGridViewCheckBoxCell _OcheckBox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[_RowCont].Cells[1] = _OcheckBox;
                        DataGridView2[1, _RowCont].Value = false;
                        DataGridView2[2, _RowCont].Value = _ObjReferenceList[i].Id__R_Id;
                        DataGridView2[3, _RowCont].Value = _ObjReferenceList[i].Type__R_Type;
                        DataGridView2[4, _RowCont].Value = _ObjReferenceList[i].No__R_No;
                        DataGridView2[5, _RowCont].Value = "";
                        DataGridView2[6, _RowCont].Value = _ObjReferenceList[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, _RowCont].Value = "";
                        DataGridView2[8, _RowCont].Value = _ObjReferenceList[i].Amount__R_Amt;
                        DataGridView2[9, _RowCont].Value = _ObjReferenceList[i].TotalAmountRcvd;
                        DataGridView2[10, _RowCont].Value = _ObjReferenceList[i].AmountPending;
                        DataGridView2.Rows[_RowCont].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbSales with the accounts from the sales group whose id equals the goods-return
        /// account, and selects the first one by text. If none match, it shows a warning and leaves
        /// the combo empty. A later Set_DataObject then has no selected item to read.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                long _Goodsreturn = Program.oGlobal.GoodsReturnAcc;
                List<ABM6_Account.Account> _AccountList = new List<ABM6_Account.Account>();
                _AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (_AccountList.Count > 0)
                {
                    for (int i = 0; i < _AccountList.Count; i++)
                    {
                        if (_Goodsreturn == _AccountList[i].Id__AM_AccId)
                        {
                            cmbSales.Items.Add(new AmisysItem(_AccountList[i].Name__AM_AccName.ToString(), _AccountList[i].Id__AM_AccId));
                        }
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent popup at an offset of 650 by 15 from gbWork, with the control's own
        /// width and a height of 350. Its items are the accounts of the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 15;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the transport popup from the keyword list, using each keyword's value as the text
        /// and its id as the value.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> _KeywordList = new List<ABM6_Item.Keyword>();
                _KeywordList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> _TransportList = new List<AmisysItem>();
                for (int i = 0; i < _KeywordList.Count; i++)
                {
                    _TransportList.Add(new AmisysItem(_KeywordList[i].KeyValue__Z_KeyValue, _KeywordList[i].Id__Z_Id));
                }
                alstTrasport.Items = _TransportList;
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        # endregion - End Methods -
    }
}
