/*
 * Builds and fills an invoice form whose payment references are typed "SR", moving data between
 * the header controls, the item grid dataGridView1, the reference grid DataGridView2, an Invoice
 * object and a list of referenceM records. Set_DataObject copies the header into ObjInvoice, calls
 * SetChargesAndTotal, rebuilds the item lines from grid rows marked "I", and ends by calling
 * Set_TransactionData, which calls Set_reference_transactionData for each reference row with a
 * positive amount. Fillgv runs the other way for a stored invoice, and
 * alstCustomer_SelIndexChanged loads a customer's open references. Both call Set_DataGridView
 * before appending rows to DataGridView2. Each method except the constructor catches its own
 * exceptions, shows the message and writes it to the exception log, so a failure leaves the
 * objects partly filled instead of propagating.
 */
using ABM6_Invoice.Defination;
using ABM6_reference;
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {
        /// <summary>
        /// Set_DataObject compares this to "New" and stamps EntryDate only in that case; any other
        /// value keeps the existing entry date and only updates ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";

        #region "Variables"

        /// <summary>
        /// Set_DataObject only appends to both strings and never resets them, so each call adds to
        /// what earlier calls left behind.
        /// </summary>
        public string MasterLogString = "", TransactionLogString = "";
        private baseAccount ObjAccount = new baseAccount();
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public bool CustIndexChange = true;
        /// <summary>
        /// Filled by Set_TransactionData with one referenceM per reference row that has a positive
        /// amount in column 11. The lists that Fillgv and alstCustomer_SelIndexChanged read are
        /// locals of the same name and do not touch this field.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM> ();
        /// <summary>
        /// Fillgv sets this to false while it inserts item rows and recalculates, and sets it back
        /// to true afterwards.
        /// </summary>
        bool blnGridChanged = false;

        #endregion

        #region Constructor
        public frmInvoiceSYRELORNew()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Only rows marked "I" in column 0 are read,
        /// and only when column 11 holds a positive amount. Rows before index 3 and the grid's last
        /// row are skipped. Each accepted row becomes a debit referenceM against the selected
        /// customer, with its referenceT lines added by Set_reference_transactionData.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // The list is cleared first, so calling this twice does not duplicate references.
                // If a parse fails partway through, the list keeps the rows added before the
                // failure.
                ObjreferenceMLst.Clear();
                // The loop runs from index 3 up to Count - 2. With 10 rows, indices 3 through 8
                // are read.
                for (int i = 3; i < DataGridView2.Rows.Count -1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double dblAmount = 0;
                        // An empty or null column 11 leaves the amount at 0, so the row is skipped
                        // by the test below.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            dblAmount = double.Parse(DataGridView2[11, i].Value.ToString());
                        }
                        if (dblAmount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = long.Parse(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts from 1 at the first row the loop reads: row 3 gets 1
                            // and row 4 gets 2. Skipped rows still use up their number.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = double.Parse(DataGridView2[11, i].Value.ToString());
                            }
                            // The amount in words is built from the parsed column 11 value that
                            // was set just above.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            // Column 9 plus column 11 gives the amount settled after this entry.
                            // If column 9 is empty, the sum stays 0.
                            double dblloobAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    dblloobAmt = double.Parse(DataGridView2[9, i].Value.ToString()) + double.Parse(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The reference is marked cleared ("T") only when its amount in column
                            // 8 equals the settled total. For example, 1000 in column 8 with 600
                            // in column 9 and 400 in column 11 gives 1000 = 1000, so "T". With 300
                            // in column 11 it gives 900, so "F". Both values are converted to
                            // decimal before the equality test.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if ((decimal)double.Parse(DataGridView2[8, i].Value.ToString()) == (decimal)dblloobAmt)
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
                            // Adds the referenceT detail lines for this row before the master is
                            // stored in the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 through 18 of row
        /// i whose value is not null, "0" or empty. SrNo is the column index minus 10, so column 11
        /// gives 1 and column 18 gives 8. Every line is a debit posted to the global cash account,
        /// with the row's reference id and type from columns 2 and 3.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // A cell holding "0.00" or any other zero that is not written as "0" passes
                    // this test and is added with an amount of zero.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = long.Parse(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // The cash account id is turned into a string and then parsed as an int,
                        // so an id above int.MaxValue throws here and is caught below.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = double.Parse(DataGridView2[j, i].Value.ToString());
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the header controls, the selected sales account and the customer's printing
        /// address into ObjInvoice, logging most values into MasterLogString. It then recalculates
        /// charges and totals, replaces all item lines with those from dataGridView1, and rebuilds
        /// the reference list. An exception at any step stops the rest, so a bad number in txtInvNo
        /// leaves the item lines and references as they were.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjCustomer = new ABM6_Account.Account();
                // A null SelectedItem throws here, which aborts the whole method. fill_comboSales
                // is what puts the only allowed account into this combo.
                AmisysItem ObjSales = (AmisysItem)cmbSales.SelectedItem;
                var SalesAcc = ObjSales.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesAcc.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A non-numeric or empty invoice number makes int.Parse throw, and the method
                // stops before any item lines are rebuilt.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Any text other than exactly "Cash Sale" is stored as "Credit", including an
                // empty combo.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again from the data layer so the stored address
                // matches the account as saved now, not as the form showed it.
                ObjCustomer = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                // ModifiedDate is stamped on every call, while EntryDate above is set only for new
                // records.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Charges and totals are computed after the header and before the item lines are
                // rebuilt.
                SetChargesAndTotal();
                // Item lines are removed from the last index down to 0, so each Remove leaves the
                // lower indices in place and the list ends up empty before the grid rows are added
                // again.
                int TransDetailCnt = ObjInvoice.InvoiceItemDetail.Count;
                if (TransDetailCnt > 0)
                {
                    for (int j = TransDetailCnt - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                TransactionLogString = "frmInvoiceSYRELORNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Unlike DataGridView2, every row of dataGridView1 is read. Only rows whose column
                // 10 is "I" become lines, and a row with a null column 10 throws here.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvoiceItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                        ObjInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjInvoiceItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Desc1 is the only optional text column. The other Desc columns and the
                        // numeric columns below are read without null checks and throw if empty.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        }
                        ObjInvoiceItem.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceItem.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceItem.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        ObjInvoiceItem.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";                        
                        ObjInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvoiceItem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        ObjInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItem);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The whole accumulated transaction string is written once per item row,
                        // so each log line repeats all the earlier rows.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // The reference list is rebuilt last, after txtInvoiceNo and the customer have
                // already been copied into ObjInvoice.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a stored invoice into the form. Each item line is inserted into dataGridView1 with
        /// its group looked up by item id, and the grid is recalculated. If a customer is selected,
        /// DataGridView2 is filled with that customer's pending references for this invoice id, and
        /// those that already carry amounts are ticked.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int x, y;
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItems = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> ItemDetail = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                ItemDetail = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < ItemDetail.Count; i++)
                {
                    // Rows are inserted from index 1, so row 0 keeps its place. Line i goes to row
                    // i + 1 and gets serial number i + 1, so the first line is row 1 with SrNo 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Each line costs one ReadItem call to find the item's group number and name
                    // for columns 2 and 3.
                    x = Convert.ToInt32(ItemDetail[i].ItemId__IT_ItemId.ToString());
                    ObjItems = Program.ObjItemDL.ReadItem(x);
                    y = Convert.ToInt32(ObjItems.GroupNo__IM_GrpNo.ToString());
                    // Column 1 holds the invoice id passed in, not a per-line id. Set_DataObject
                    // later reads it back as Id__IT_Id.
                    dataGridView1[1, i + 1].Value = Convert.ToInt64(Id);
                    dataGridView1[2, i + 1].Value = y;
                    dataGridView1[3, i + 1].Value = ObjItems.GroupName;
                    dataGridView1[4, i + 1].Value = ItemDetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ItemDetail[i].ItemName.ToString();
                    // The "I" marker in column 10 is what Set_DataObject looks for when it reads
                    // these rows back.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ItemDetail[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ItemDetail[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ItemDetail[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = ItemDetail[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = ItemDetail[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ItemDetail[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ItemDetail[i].Pcs__IT_Pcs.ToString());
                    // Column 29 first takes the metres value and is then set to the text "Mtrs."
                    // further down, so the text is what remains.
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(ItemDetail[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = "Mtrs.";
                    dataGridView1[32, i + 1].Value = ItemDetail[i].StockQty__IT_StockQty.ToString();
                    
                    dataGridView1[34, i + 1].Value = ItemDetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                }
                // The recalculation runs once after all rows are in, while blnGridChanged is still
                // false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                int LedgerId = 0;
                LedgerId = alstCustomer.SelId;
                // With no customer selected (SelId 0 or less), DataGridView2 is left as it is.
                if (LedgerId > 0)
                {
                    List<referenceM> ObjreferenceMLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // This read passes the invoice id, unlike the one in
                    // alstCustomer_SelIndexChanged. It can return references together with detail
                    // lines whose amounts are filled in below.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(LedgerId, "I", Id, "", "SR");
                    var ObjreferenceMLstCount = ObjreferenceMLst.Count;

                    Set_DataGridView();

                    // Row 1 column 11 shows the invoice total, or 0 when txtTotal is empty.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < ObjreferenceMLstCount; i++)
                    {
                        // Each reference is inserted just above the grid's final row, so that row
                        // stays last and Set_TransactionData, which stops before it, still reads
                        // every inserted row.
                        var DataGridVir2Count = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(DataGridVir2Count, 1);
                        DataGridView2[0, DataGridVir2Count].Value = "I";
                        DataGridViewCheckBoxCell checkbox = new DataGridViewCheckBoxCell();
                        // Column 1 gets a fresh checkbox cell on each inserted row before its
                        // value is set to unticked.
                        DataGridView2.Rows[DataGridVir2Count].Cells[1] = checkbox;
                        DataGridView2[1, DataGridVir2Count].Value = false;
                        DataGridView2[2, DataGridVir2Count].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, DataGridVir2Count].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, DataGridVir2Count].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, DataGridVir2Count].Value = "";
                        DataGridView2[6, DataGridVir2Count].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, DataGridVir2Count].Value = "";
                        DataGridView2[8, DataGridVir2Count].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, DataGridVir2Count].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, DataGridVir2Count].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[DataGridVir2Count].DefaultCellStyle.BackColor = Color.Pink;
                        // Every detail line overwrites column 11 and ticks the row, so with
                        // several lines the last line's amount is shown. A reference with no lines
                        // stays unticked with column 11 empty.
                        for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, DataGridVir2Count].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, DataGridVir2Count].Value = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Limits a TextBox to a non-negative decimal number. Digits and backspace (code 8) always
        /// pass, and one '.' passes only while the text has none yet. Typing '.' into "12" is
        /// accepted, while typing '.' into "12.5" is rejected. Any other key is blocked by setting
        /// Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check is on the whole current text, so a '.' anywhere in the box blocks
                // another one, even if it would replace selected text.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else e.Handled = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + 
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads two settings from the company INI file. "PrintPreview" defaults to "T", so a
        /// missing key ticks the box. A value other than "T" or "F" leaves the box unchanged.
        /// "DesignVisible" defaults to empty, so the design label and box show only when it is
        /// exactly "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The print preview setting comes from the "SalesReturnNew" section, while the
                // design setting is read from "SalesInvoiceNew".
                var printPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                var Design = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (Design == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region EventProcedures

        /// <summary>
        /// The theme is applied first, and then the user's rights are applied to the form's
        /// controls.
        /// </summary>
        private void frmInvoiceSYRELORNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this,Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Before the customer list opens, it is placed at a fixed offset of 145 by 110 from
        /// gbWork's location, given the company connection, and limited to the customer group
        /// number.
        /// </summary>
        void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 145;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is picked, the agent, transport and city are copied from the account's
        /// details. DataGridView2 is then reset and filled with the customer's pending references,
        /// all unticked and with column 11 left empty for the user to fill. An id of 0 or less
        /// changes nothing.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                string name = alstCustomer.SelText;
                long idd = alstCustomer.SelId;
                if (idd > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(idd);
                    // The agent id is turned into a string and then parsed as an int, so a null
                    // AgentId1 or a value above int.MaxValue throws and skips the reference load
                    // below.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;

                    List<referenceM> ObjreferenceMLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // This read takes no invoice id, unlike the edit read in Fillgv, and its rows
                    // carry no amounts to pre-fill.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "I", "", "");
                    var ObjreferenceMLstCount = ObjreferenceMLst.Count;

                    // Set_DataGridView runs before any rows are appended, so the references of a
                    // previously chosen customer do not remain.
                    Set_DataGridView();

                    for (int i = 0; i < ObjreferenceMLstCount; i++)
                    {
                        // Rows go in just above the final row, keeping the same layout that
                        // Set_TransactionData expects when it skips the last row.
                        var DataGridVir2Count = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(DataGridVir2Count, 1);
                        DataGridView2[0, DataGridVir2Count].Value = "I";
                        DataGridViewCheckBoxCell checkbox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[DataGridVir2Count].Cells[1] = checkbox;
                        DataGridView2[1, DataGridVir2Count].Value = false;
                        DataGridView2[2, DataGridVir2Count].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, DataGridVir2Count].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, DataGridVir2Count].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, DataGridVir2Count].Value = "";
                        DataGridView2[6, DataGridVir2Count].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, DataGridVir2Count].Value = "";
                        DataGridView2[8, DataGridVir2Count].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, DataGridVir2Count].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, DataGridVir2Count].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[DataGridVir2Count].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the delivery list from the keyword table with argument 2, turning each keyword
        /// into an item with its text and id. The list is replaced on every call, so the items
        /// reflect the table at the moment the list is shown.
        /// </summary>
        void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> Keywords_lst = new List<ABM6_Item.Keyword>();
                Keywords_lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < Keywords_lst.Count ; i++)
                {
                    items.Add(new AmisysItem(Keywords_lst[i].KeyValue__Z_KeyValue, Keywords_lst[i].Id__Z_Id));
                }
                alstDelivery.Items = items;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbSales only with the sales-group account or accounts whose id equals the
        /// configured goods-return account, then shows the first one. If none match, a warning is
        /// shown and the combo stays empty, and Set_DataObject then fails when it reads
        /// SelectedItem.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                 cmbSales.Items.Clear();
                long GoodsReturnAcc =Program.oGlobal.GoodsReturnAcc ;
                List<ABM6_Account.Account> LstSales = new List<ABM6_Account.Account>();
                // All accounts of the sales group are read, and the loop keeps only those matching
                // GoodsReturnAcc.
                LstSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "","");
                if (LstSales.Count > 0)
                {
                    for (int i = 0; i < LstSales.Count; i++)
                    {
                        if (GoodsReturnAcc == LstSales[i].Id__AM_AccId)
                            cmbSales.Items.Add(new AmisysItem(LstSales[i].Name__AM_AccName.ToString(), LstSales[i].Id__AM_AccId));
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    // The first matching account is shown by setting the combo's text to that
                    // item's text.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Goods Return Account " , "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
