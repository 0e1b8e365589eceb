/*
 * Builds a purchase-return document from the form's controls and grids, and loads a saved one back
 * for editing. Set_DataObject copies the header controls into ObjInvoice and rebuilds its item
 * list from the rows of dataGridView1 marked "I". It then calls Set_TransactionData, which turns
 * marked bill rows of DataGridView2 into referenceM entries in ObjreferenceMLst, each given its
 * amount details by Set_reference_transactionData. Fillgv works the other way: it inserts the
 * saved item rows after the hidden row 0 that AddColumns leaves, then lists the supplier's pending
 * bills with the amounts already set against them. The remaining methods fill the combos, read the
 * print-preview setting and filter key presses, and each one reports any exception in a message
 * box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using ABM6_Item;
using ABM6_reference;
using System.Reflection;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        public string Flag = "N";
        /// <summary>
        /// With "New", Set_DataObject stamps EntryDate with the current time. Any other value
        /// leaves the entry date already on ObjInvoice, while ModifiedDate is refreshed on every
        /// call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while Fillgv and AddColumns load rows or build columns, and back to true
        /// once they finish, so it is true only outside those bulk loads.
        /// </summary>
        private bool blnGridChanged = false;
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object is reused for every save from this form. Set_DataObject overwrites
        /// its header fields and empties and refills InvoiceItemDetail on each call.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Data layer bound to the program's company connection and globals. Fillgv uses it to read
        /// the saved item rows of an invoice.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Bill adjustments built by Set_TransactionData. The list is cleared at the start of each
        /// build, so it holds only the result of the latest call.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        public bool CustIndexChange = true;

        public frmPurchaseReturnZENVATECNew()
        {
            InitializeComponent();
        }

        #region "Data Layer"
        /// <summary>
        /// Must run after the grids are filled, because it reads item rows from dataGridView1 and,
        /// through Set_TransactionData, bill rows from DataGridView2.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                global::ABM6_Account.Account Account = new global::ABM6_Account.Account();

                // An empty supplier stops the method before anything else changes. UserId and Year
                // are already set on ObjInvoice by then, but the item list and ObjreferenceMLst
                // keep their earlier content.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString += "Master Set_DataObject Start : ";
                //------------  Set Master Table Data
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                // The suffix is fixed to "PR" for every document from this form. The same code is
                // used below as the Type and Flag of each bill reference.
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text. The catch block then reports the
                // error, and ObjInvoice is left partly updated with the fields set so far.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking only the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                // The supplier account is read by its id only to copy its printing address into
                // the invoice header.
                Account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Account.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Any text other than exactly "Cash Purchase", including an empty combo, is saved
                // as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The as cast yields null when no item is selected, so the Value access throws and
                // control passes to the catch block. fill_comboSales normally sets the combo to
                // its first account.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse((cmbsales.SelectedItem as AmisysItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString +=  txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // Removes from the last index down to 0 so each removal shifts no item that is
                // still to be visited. The list ends empty, so rows from an earlier call are not
                // saved twice.
                int ItemTotalrow = ObjInvoice.InvoiceItemDetail.Count;
                if (ItemTotalrow > 0)
                {
                    for (int p = (ItemTotalrow - 1); p >= 0; p--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[p]);
                    }
                }
                // GTaxable takes TotalAmt01 as it stands after the SetChargesAndTotal call above.
                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt01__IM_TotalAmt01;


                #region Transaction Data
                TransactionLogString = "frmPurchaseReturnZENVATECNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become items, which is how Fillgv marks the
                // rows it loads. A null in column 10 throws on ToString and ends the loop through
                // the catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    PurchaseTransaction ObjInvoiceItem = new PurchaseTransaction();
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ObjInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        ObjInvoiceItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // The optional numeric cells are parsed only when they are non-null and
                        // non-empty: 28 for pieces, 29 for metres, 33 for quantity, 32 for stock
                        // quantity and 34 for rate. Otherwise the new PurchaseTransaction keeps
                        // its default value. Columns 31 and 35 are read without this check.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            TransactionLogString += " MTR : " + dataGridView1[29, i].Value.ToString() + " ,";
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjInvoiceItem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItem);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString is not reset inside the loop, so each write repeats
                        // the text of all earlier item rows. With three item rows, the third write
                        // holds all three.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                    // This end entry is written once for each grid row, including rows not marked
                    // "I", rather than once for the method.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
                #endregion
                // Runs only when every item row was read without error. An exception earlier skips
                // it, and ObjreferenceMLst keeps the bills from the previous call.
                Set_TransactionData();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Scans DataGridView2 from row 3 up to, but not including, the last row, so rows 0 to 2
        /// and the last row are never turned into bills. A row is used only when column 0 is "P"
        /// and column 11 is above 0. For example, with 7 rows, i runs over 3, 4 and 5.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int RowCount = DataGridView2.Rows.Count;
                for (int i = 3; i < RowCount - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        // A null or empty column 11 counts as 0, so the row is skipped.
                        double DataGridView2_11 = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            DataGridView2_11 = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (DataGridView2_11 > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceMT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            // The bill's id in column 2 and its type in column 3 are the values
                            // Fillgv copied from the pending references.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Row 3 gets RecId 1, row 4 gets RecId 2, and so on, numbered by grid
                            // position even when rows in between are skipped.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = (long)alstCustomer.SelId;
                            // Column 19 is parsed without a null check. A null there throws, and
                            // the catch block ends the scan with ObjreferenceMLst only partly
                            // filled.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // TotalAmt is the amount already received (column 9) plus column 19.
                            // It stays 0 when either cell is null or empty.
                            double TotalAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    TotalAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                // The bill is marked cleared only when its amount in column 8
                                // equals TotalAmt to 15 significant digits. For example, a bill of 1000 with 600
                                // received and 400 returned here gives "T", while 350 returned
                                // gives "F".
                                if (Convert.ToDecimal(Convert.ToDouble(DataGridView2[8, i].Value.ToString())) == Convert.ToDecimal(TotalAmt))
                                    ObjreferenceM.Clear__R_Clear = "T";
                                else
                                    ObjreferenceM.Clear__R_Clear = "F";
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                            // Details are added before the entry joins the list. The entry is
                            // passed by ref so the helper can add to its ItemDetail.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);

                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Columns 11 to 18 map to SrNo 1 to 8 (k - 10), the same mapping Fillgv uses to put saved
        /// details back into columns. A cell is skipped only when it is null, empty or exactly "0".
        /// A typed "0.00" passes the check and is saved with amount 0. Every detail posts to the
        /// cash account with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int k = 11; k <= 18; k++)
                {
                    if (DataGridView2[k, i].Value != null && DataGridView2[k, i].Value.ToString() != "0" && DataGridView2[k, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceMT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceMT.Type__R_Type = "PR";
                        ObjreferenceMT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceMT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceMT.SrNo__R_SrNo = k - 10;
                        // cashAcc is turned into text and parsed as an int, so a value outside int
                        // range or not a whole number throws. That ends the loop for this row, and
                        // the details added so far are kept.
                        ObjreferenceMT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceMT.Flag__R_Flag = "PR";
                        if (DataGridView2[k, i].Value != null)
                        {
                            ObjreferenceMT.Amt__R_Amt = Convert.ToDouble(DataGridView2[k, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceMT.Amt__R_Amt = 0;
                        }
                        ObjreferenceMT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceMT);
                    }
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Expects AddColumns to have built the item grid first, since rows are inserted at index i
        /// + 1 after row 0. Items are read for invoice Id, and the grid totals are recalculated.
        /// The bill grid is then filled for the selected supplier.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> lstInvoiceTransaction = new List<PurchaseTransaction>();
                lstInvoiceTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceTransaction.Count; i++)
                {
                    // Three saved items fill rows 1, 2 and 3 with SrNo 1, 2 and 3, and row 0 stays
                    // first.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstInvoiceTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstInvoiceTransaction[i].GrpName;

                    dataGridView1[4, i + 1].Value = lstInvoiceTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstInvoiceTransaction[i].ItemName.ToString();
                    // The "I" marker makes Set_DataObject read these rows back as items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstInvoiceTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstInvoiceTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvoiceTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvoiceTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvoiceTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = lstInvoiceTransaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = lstInvoiceTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstInvoiceTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvoiceTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
             
                // The recalculation runs while blnGridChanged is still false, and the flag is set
                // to true only afterwards.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
               int cusId = 0;
                cusId = alstCustomer.SelId;

                // The bill grid is filled only when a supplier is selected. With SelId 0,
                // DataGridView2 is left as it was.
                if(cusId > 0)
                {
                    List<referenceM> ObjreferenceListM = new List<referenceM>();
                    referenceM Objreferencem = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads pending references for this supplier, passing "P", this invoice's Id,
                    // an empty string and "PR".
                    ObjreferenceListM = Objreferencem.Read_Pending_references_RCPTPYMT_Edit_July_18((long)cusId, "P", Id, "", "PR");
                    int ReceiptCount = ObjreferenceListM.Count;

                    // Row 1, column 11 takes the invoice total, or 0 when txtTotal is empty.
                    // double.Parse throws on non-numeric text, which skips the bill rows that
                    // follow.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < ReceiptCount; i++)
                    {

                        int LastRow = 0;
                        LastRow = DataGridView2.Rows.Count - 1;
                        // Each bill is inserted just above the last row, so bills keep their read
                        // order. The last row stays last, and Set_TransactionData skips it.
                        DataGridView2.Rows.Insert(LastRow, 1);
                        DataGridView2[0, LastRow].Value = "P";
                        // Column 1 becomes a checkbox cell for each bill row. It starts unchecked
                        // and is checked below only when the bill has saved details.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[LastRow].Cells[1] = chk;
                        DataGridView2[1, LastRow].Value = false;
                        DataGridView2[2, LastRow].Value = ObjreferenceListM[i].Id__R_Id;
                        DataGridView2[3, LastRow].Value = ObjreferenceListM[i].Type__R_Type;
                        DataGridView2[4, LastRow].Value = ObjreferenceListM[i].No__R_No;
                        DataGridView2[5, LastRow].Value = "";
                        DataGridView2[6, LastRow].Value = ObjreferenceListM[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, LastRow].Value = "";
                        // Column 8 holds the bill amount, column 9 the amount received and column
                        // 10 the amount pending. Set_TransactionData compares column 8 with column
                        // 9 plus column 19 to mark a bill cleared.
                        DataGridView2[8, LastRow].Value = ObjreferenceListM[i].Amount__R_Amt;
                        DataGridView2[9, LastRow].Value = ObjreferenceListM[i].TotalAmountRcvd;
                        DataGridView2[10, LastRow].Value = ObjreferenceListM[i].AmountPending;
                        DataGridView2.Rows[LastRow].DefaultCellStyle.BackColor = Color.Pink;
                        // Each saved detail goes to the column given by its SrNo (1 to 8 map to
                        // columns 11 to 18) and checks the row.
                        for (int j = 0; j < ObjreferenceListM[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + ObjreferenceListM[i].ItemDetail[j].SrNo__R_SrNo, LastRow].Value = ObjreferenceListM[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, LastRow].Value = true;
                        }
                    }
                }

            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

#endregion
        #region "KeyPress Validation"
        /// <summary>
        /// Accepts digits and backspace, and accepts '.' only while the text has no dot yet. With
        /// "12", '.' is accepted. With "12.5", another '.' is rejected. Letters, '-' and other
        /// control characters are always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;

                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fill PrintPreview CheckBox"
        /// <summary>
        /// Reads the PrintPreview key from the PurchaseInvoiceNew section of the company INI file,
        /// defaulting to "T". Only "T" and "F" change the checkbox, and any other value leaves it
        /// as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ChkValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (ChkValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ChkValue == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region "Fill Combo Sales"
        /// <summary>
        /// Reads accounts with the configured purchase-return account id and keeps only those whose
        /// id is above 0 and equal to that id. The first account kept becomes the combo text. When
        /// none match, the user is warned and the combo stays empty.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string AccountId = "0";
                AccountId = Program.oGlobal.PurchaseReturnedAcc.ToString();
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadAccountAll(AccountId);
                if (LstAccount.Count > 0)
                {
                    for (int i = 0; i < LstAccount.Count; i++)
                    {
                        if (LstAccount[i].Id__AM_AccId > 0)
                        {
                            // Ids are compared as text. A configured id of 0 never matches because
                            // of the check above, so the warning is shown.
                            if (LstAccount[i].Id__AM_AccId.ToString() == AccountId)
                            {
                                cmbsales.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), LstAccount[i].Id__AM_AccId));
                            }
                        }
                    }
                }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Fill Combo ItemGrp"
        /// <summary>
        /// "---All---" with id 0 is always at index 0, so group i sits at index i + 1. The group
        /// whose id equals oGlobal.ItemGroup is selected, or "---All---" when ItemGroup is 0. A
        /// nonzero ItemGroup with no matching group leaves the text unset. When no groups are read,
        /// only "---All---" is added and nothing is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstCommanItem = new List<ItemGroup>();
                cmbGroup.Items.Clear();
                lstCommanItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                if (lstCommanItem.Count > 0)
                {
                    for (int i = 0; i < lstCommanItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstCommanItem[i].Name__IM_ItemName.ToString(), lstCommanItem[i].Id__IM_ItemId));
                        if (lstCommanItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Add columns"

        /// <summary>
        /// Rebuilds the item grid from the "PurchaseInvoiceNew" layout. User row-adding is turned
        /// off, so rows appear only through code such as Fillgv.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;            
                // Row 0 must exist after the layout call, or this index throws and the catch
                // reports it. The row is hidden, and Fillgv inserts saved items after it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      #endregion

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appended to by each Set_DataObject call and never cleared in this class, so each save
        /// logs the header text of every earlier save. After a missing supplier, it holds the
        /// warning text, and later entries are appended after it.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject and then appended to for each
        /// item row.
        /// </summary>
        public string TransactionLogString = "";
    }
}
