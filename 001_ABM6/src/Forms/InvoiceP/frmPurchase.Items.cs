/*
 * Builds a purchase invoice from the form and keeps its item grid in step with the entry controls.
 * Set_DataObject copies the header controls and every grid row marked "I" into ObjInvoice. Fillgv
 * loads saved transactions into the grid. SetAddItemNew appends a row and SetAddItemEdit rewrites
 * one, chosen by AddItem from SaveFlag and Flag. The grid itself holds the item data in fixed
 * columns: 10 marks an item row, 28 pieces, 29 meters, 31 rate type, 32 stock quantity, 33 invoice
 * quantity, 34 rate and 35 subtotal. AddColumns must run first, because every insert goes after
 * the hidden row 0 it leaves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Linq;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ClassLibrary1;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        /// <summary>
        /// Data layer used by Fillgv to read the saved transaction rows of an invoice.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal); 
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Invoice object that Set_DataObject fills from the header controls and the grid rows; its
        /// item list is rebuilt on every call.
        /// </summary>
        private Purchase ObjInvoice = new Purchase();

        private string UnitType = "";
        /// <summary>
        /// Add or edit mode for the item entry controls: AddItem calls SetAddItemNew on "N" and
        /// SetAddItemEdit on "E", and SetAddItemEdit sets it back to "N" once the row is rewritten.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Save mode of the invoice: EntryDate is stamped only when it is "New", and AddItem only
        /// works when it is "New" or "Edit".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns clears and rebuilds the grid, and set to true once the
        /// layout is in place.
        /// </summary>
        private bool blnGridChanged = false;

        public frmPurchase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Description:Sets the data on the Invoice
        ///				Done for Both new & edited invoices
        /// </summary>
        ///
        public string MasterLogString = "";
        /// <summary>
        /// Text built up row by row in Set_DataObject and written to the log after each item row is
        /// copied.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Reads every input in a fixed order: supplier, invoice numbers, dates, payment days,
        /// address, cash or credit, purchase account, charges, cleared flag and then the item rows.
        /// A missing supplier stops the method after only the user and year are set, and
        /// MasterLogString is left holding the warning text. Any parse or cast failure jumps to the
        /// catch, which shows and logs the message, so ObjInvoice can be left partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                // The supplier check comes before any other field is read, so nothing taken from
                // the supplier is used without a selection.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();

                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";
                
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() +" ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, which ends the method through the
                // catch below.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // Only a new invoice gets an entry date, so editing keeps the stored one; the
                // modified date is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part of the picked value drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                // Empty payment terms count as 0 days; any other text must convert to an integer.
                if (txtpaymentterms.Text == "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(txtpaymentterms.Text.ToString());
                }
                // Looks up the selected supplier's account to copy its printing address onto the
                // invoice.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew((Convert.ToInt64(alstCustomer.SelId)));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash"; any other combo text,
                // including empty, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The selected entry is an AmisysItem whose Value is the account id added by
                // fill_comboSales; with nothing selected the cast result is null and the call
                // fails into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)(cmbsales.SelectedItem)).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // Net amount is taken from ReceivedAmount before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();

                // Check if the invoice is Cleared or Not Cleared
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtAmount.Text.ToString());
                // A bill of 1000 with 600 received gives "F" (not cleared); with 1000 or more
                // received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removing from the last index down to 0 keeps the remaining indexes valid while
                // the list shrinks, so the list is empty before the grid rows are added again and
                // a repeated call adds no rows twice.
                int intInvItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (intInvItemCount > 0)
                {
                    for (int intAry = intInvItemCount - 1; intAry >= 0; intAry--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[intAry]);
                    }
                }

                TransactionLogString = "frmPurchase ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become transactions, so the hidden row 0 and
                // any other rows are skipped unless marked.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (dataGridView1[10, intRow].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjInvTran = new PurchaseTransaction();
                        ObjInvTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, intRow].Value.ToString() + " ,";
                        ObjInvTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, intRow].Value.ToString() + " ,";
                        ObjInvTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, intRow].Value.ToString() + " ,";
                        ObjInvTran.ItemName = dataGridView1[5, intRow].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, intRow].Value.ToString() + " ,";
                        ObjInvTran.Desc1__IT_Desc1 = dataGridView1[6, intRow].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, intRow].Value.ToString() + " ,";
                        ObjInvTran.Desc2__IT_Desc2 = dataGridView1[7, intRow].Value.ToString();
                        ObjInvTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, intRow].Value.ToString() + " ,";
                        ObjInvTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, intRow].Value.ToString());
                        // Meters are copied only when the cell has text; otherwise the new
                        // transaction keeps its own initial value.
                        if (dataGridView1[29, intRow].Value != null && dataGridView1[29, intRow].Value.ToString() != "")
                        {
                            ObjInvTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, intRow].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        ObjInvTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        // The rate follows the same rule: an empty cell leaves the transaction's
                        // rate unchanged.
                        if (dataGridView1[34, intRow].Value != null && dataGridView1[34, intRow].Value.ToString() != "")
                        {
                            ObjInvTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, intRow].Value.ToString());
                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, intRow].Value.ToString() + " ,";
                        }
                        ObjInvTran.RateType__IT_RateType = dataGridView1[31, intRow].Value.ToString();
                        // The subtotal is taken as stored in column 35, as computed when the row
                        // was added or edited, not computed again here.
                        ObjInvTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, intRow].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. "; 
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Puts the transactions saved under Id into the grid, inserting each one after the hidden
        /// row 0 so the first lands at index 1 with serial number 1. Each row is marked "I" in
        /// column 10 so that Set_DataObject will later copy it back.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> Transactions = new List<PurchaseTransaction>();
                Transactions = ObjPurchaseDL.Read_TransactionNew(Id);
                for (int Count = 0; Count < Transactions.Count; Count++)
                {
                    // Count + 1 skips row 0: with three transactions the rows go to indexes 1, 2
                    // and 3.
                    dataGridView1.Rows.Insert(Count + 1, 1);
                    dataGridView1[0, Count + 1].Value = (object)(Count + 1);
                    dataGridView1[1, Count + 1].Value = Id;
                    dataGridView1[2, Count + 1].Value = Transactions[Count].GroupNo;
                    dataGridView1[3, Count + 1].Value = Transactions[Count].GrpName;
                    dataGridView1[4, Count + 1].Value = Transactions[Count].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, Count + 1].Value = Transactions[Count].ItemName.ToString();
                    dataGridView1[10, Count + 1].Value = "I";
                    dataGridView1[6, Count + 1].Value = Transactions[Count].Desc1__IT_Desc1;
                    dataGridView1[7, Count + 1].Value = Transactions[Count].Desc2__IT_Desc2;
                    dataGridView1[33, Count + 1].Value = Convert.ToDouble(Transactions[Count].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, Count + 1].Value = Convert.ToDouble(Transactions[Count].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, Count + 1].Value = Convert.ToDouble(Transactions[Count].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, Count + 1].Value = Transactions[Count].RateType__IT_RateType.ToString();
                    dataGridView1[32, Count + 1].Value = Transactions[Count].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, Count + 1].Value = Transactions[Count].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, Count + 1].Value = Transactions[Count].Rate__IT_Rate.ToString();
                    dataGridView1[35, Count + 1].Value = Transactions[Count].SubTotal__IT_SubTotal.ToString();
                    // After each insert the pieces and subtotal boxes show the values of the
                    // grid's last row, so after the loop they hold that row's values.
                    int rows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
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
        /// Filters keys for numeric text boxes. Digits (48 to 57) and backspace (8) always pass,
        /// and a decimal point (46) passes only while the text has none yet. Any other key is
        /// marked handled and so never reaches the box. For example, typing "." into "12" is
        /// allowed, but typing "." into "12.5" is not.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
        /// Sets the print preview box from the PrintPreview key of the PurchaseInvoiceNew section
        /// of the company INI file, with "T" as the default when the key is absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string StrPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the box; any other value leaves it as it was.
                if (StrPrintPreview == "T")  // Print Preview
                {
                    chkPrintPreview.Checked = true;
                }
                else if (StrPrintPreview == "F")   // Quick Print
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
        /// <summary>
        /// Lists the accounts of the purchase group in the sales combo and selects the default
        /// purchase account. Five special accounts are left out: the RD, returned, jobwork
        /// purchase, receipt discount and payment discount accounts.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                int n = 0;
                List<ABM6_Account.Account> AllAccount = new List<ABM6_Account.Account>();

                AllAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "");
                long sPurchaseAccId = Program.oGlobal.PurchaseAcc;
                // s counts only the entries actually added, so n is the combo index of the default
                // account and not its index in AllAccount.
                int s = 0;
                if (AllAccount.Count > 0)
                {
                    for (int i = 0; i < AllAccount.Count; i++)
                    {
                        // The empty branches let a matching account fall through without being
                        // added.
                        if (AllAccount[i].Id__AM_AccId == Program.oGlobal.PurchaseRDAcc)
                        {
                        }
                        else if (AllAccount[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                        {
                        }
                        else if (AllAccount[i].Id__AM_AccId == Program.oGlobal.jobworkpurchaseAcc)
                        {
                        }
                        else if (AllAccount[i].Id__AM_AccId == Program.oGlobal.ReceiptDiscAcc)
                        {
                        }
                        else if (AllAccount[i].Id__AM_AccId == Program.oGlobal.PaymentDiscAcc)
                        {
                        }
                        else
                        {
                            cmbsales.Items.Add(new AmisysItem((AllAccount[i].Name__AM_AccName.ToString()), (AllAccount[i].Id__AM_AccId), (AllAccount[i].AccDetails.ContactPerson1__AD_CtPerson1), 0));
                            // With accounts A, X and B, where X is the RD account and B is the
                            // default, A goes to index 0, X is skipped and B goes to index 1, so n
                            // becomes 1.
                            if (Program.oGlobal.PurchaseAcc == AllAccount[i].Id__AM_AccId)
                            {
                                n = s;
                            }
                            s++;
                        }
                    }
                    // If the default account is not listed, n stays 0 and the first entry is
                    // shown; if every account was skipped, Items[0] throws and the catch reports
                    // it.
                    cmbsales.Text = cmbsales.Items[n].ToString();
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
        /// Fills the group combo with every item group and selects the group set in ItemGroupP, or
        /// the first group when ItemGroupP is 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ObjItemGrp = new List<ABM6_Item.ItemGroup>();
                ObjItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ObjItemGrp.Count > 0)
                {

                    for (int i = 0; i < ObjItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItemGrp[i].Name__IM_ItemName.ToString(), ObjItemGrp[i].Id__IM_ItemId));

                        // Every group is added, so Items[i] is the entry just added for
                        // ObjItemGrp[i].
                        if (ObjItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from the PurchaseInvoiceNew layout, with full-row selection and no
        /// user-added rows, and then hides row 0. The layout call must create at least one row,
        /// because Rows[0] is read afterward; every item row is then placed after that hidden row.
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
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows a Yes/No question about allowing a duplicate item; the answer only decides whether
        /// the method returns early.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgres == DialogResult.No)
                {
                    return;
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
        /// Appends the entered item as a new grid row after all existing item rows. A repeated item
        /// id or a zero or negative quantity or rate is only accepted after the user confirms with
        /// Yes. Empty pieces and rate boxes are set to "0" first, so both always parse.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int intRec;
                int i = 1;
                string strItem = "";
                int intRow = dataGridView1.Rows.Count;
                // The item is a duplicate when any "I" row already holds the selected item id in
                // column 4.
                for (int intAry = 0; intAry <= intRow - 1; intAry++)
                {
                    if (dataGridView1[10, intAry].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, intAry].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strItem = "T";
                        }
                    }
                }
                DialogResult dlgres;
                if (strItem.ToString() == "T")
                {
                    dlgres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // This check runs after the defaults are set, so an empty box counts as zero and
                // needs confirmation.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dlgres = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // i starts at 1 for the hidden row 0 and grows by one per item row. With item rows
                // at indexes 1 and 2, i becomes 3 and the new row is inserted at index 3 with
                // serial number 3.
                for (intRec = 0; intRec <= dataGridView1.Rows.Count - 1; intRec++)
                {
                    if (dataGridView1[10, intRec].Value.ToString() == "I")
                    {
                        i++;
                    }
                }

                // Adding Values to dataGridView
                dataGridView1.Rows.Insert(i, 1);
                dataGridView1[0, i].Value = i;
                // Column 1 gets the selected supplier's id.
                dataGridView1[1, i].Value = alstCustomer.SelId;
                AmisysItem combo;
                combo = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = combo.Value.ToString();
                dataGridView1[3, i].Value = combo.Text.ToString();
                AmisysItem combo1 = alstItem .SelectedItem;
                dataGridView1[4, i].Value = combo1.Value.ToString();
                dataGridView1[5, i].Value = combo1.Text.ToString();
                dataGridView1[6, i].Value = alstDesign.SelId;
                dataGridView1[7, i].Value = alstDesign.SelText;
                dataGridView1[10, i].Value = "I";
                dataGridView1[28, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                // Column 31 holds "P" for pieces or "M" for meters; column 32 takes the matching
                // quantity, while column 33 always takes the pieces.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, i].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, i].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, i].Value = txtPcs.Text.ToString();
                dataGridView1[34, i].Value = double.Parse(txtRate.Text.ToString());
                double dblRate = 0;
                // Pieces mode multiplies pieces by rate, so 10 pieces at 25 gives 250; meters mode
                // uses the meter quantity, and empty meters give a subtotal of 0.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblRate = Convert.ToDouble(txtPcs.Text);
                    double dblRate1 = Convert.ToDouble(txtRate.Text);
                    double dblTotal1 = dblRate * dblRate1;
                    dataGridView1[35, i].Value = dblTotal1.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        dblRate = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double dblRate1 = Convert.ToDouble(txtRate.Text);
                    double dblTotal1 = dblRate * dblRate1;
                    dataGridView1[35, i].Value = dblTotal1.ToString();
                }
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, i];
                // intRow is the row count taken before the insert, so when the new row goes at the
                // end, as with row 0 and two item rows (intRow 3, i 3), it indexes the new row.
                txtP.Text = dataGridView1[28, intRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRow].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetAddItemNewOld()
        {
        }
        /// <summary>
        /// Rewrites in place the grid row at index IntRow, keeping its serial number equal to that
        /// index. A zero rate can be accepted after confirmation, but pieces must stay above zero
        /// even when the user answers Yes. Empty pieces or rate text is not defaulted here, so it
        /// fails to convert and goes to the catch. The method then sets Flag back to "N" and the
        /// button back to Add.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int i = IntRow;
                int intRow = dataGridView1.Rows.Count;


                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgres = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres == DialogResult.No)
                    {
                        return;
                    }
                }
                // With 0 pieces and a rate of 50, the user is asked first, and a Yes answer still
                // ends in this rejection.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstCustomer.SelId;
                AmisysItem combo;
                combo = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = combo.Value.ToString();
                dataGridView1[3, i].Value = combo.Text.ToString();
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = alstDesign.SelId;
                dataGridView1[7, i].Value = alstDesign.SelText;
                dataGridView1[10, i].Value = "I";
                dataGridView1[28, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, i].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, i].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                // Unlike SetAddItemNew, the rate goes into column 34 as text and not as a number.
                dataGridView1[34, i].Value = txtRate.Text.ToString();
                double dblRate = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblRate = Convert.ToDouble(txtPcs.Text);
                    double dblRate1 = Convert.ToDouble(txtRate.Text);
                    double dblTotal1 = dblRate * dblRate1;
                    dataGridView1[35, i].Value = dblTotal1.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        dblRate = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double dblRate1 = Convert.ToDouble(txtRate.Text);
                    double dblTotal1 = dblRate * dblRate1;
                    dataGridView1[35, i].Value = dblTotal1.ToString();
                }
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                // The totals boxes show the grid's last row, which is not necessarily the edited
                // row.
                txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();

                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or edits an item only when one is selected. The choice follows SaveFlag and Flag; a
        /// value other than "New" or "Edit" for SaveFlag, or "N" or "E" for Flag, does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item shows a warning and stops the add.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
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
        /// Clears the item entry boxes for the next item and moves focus to the group combo. The
        /// unit combo is rebuilt with exactly PCS and MTRS and reset to MTRS, the entry at index 1.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
    }
}
