/*
 * Purchase-invoice entry form that moves item lines between a DataGridView and a Purchase invoice
 * object. AddColumns lays out the grid with a hidden first row. SetAddItemNew adds new lines and
 * Fillgv loads stored ones; both insert item rows, marked "I" in column 10, just after the hidden
 * row and ahead of a last row that the code reads as totals. Set_DataObject copies the header
 * fields and every "I" row into ObjInvoice, rebuilding its item list, and takes the piece, metre
 * and amount totals from that last row. Each method catches its own errors, shows them in a
 * message box and writes them to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Collections.Generic;
using ABM6_Invoice;
using ABM6_Item;
using System.Linq;
using ClassLibrary1;
using ObbeNix;
using ABM6_Account.DataLayer;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryNew : Form
    {
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only when this is "New"; any other value keeps the entry
        /// date already held in ObjInvoice and refreshes just ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// These data-layer objects are built by field initializers when the form is constructed,
        /// so Program.MyCmp2 and Program.oGlobal must already be set before the form is created.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// ObjInvoice lives as long as the form and is refilled in place by Set_DataObject, so a
        /// field that a later call does not overwrite keeps its earlier value, such as PymtDays
        /// when the payment-days box is blank.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set to false while Fillgv and AddColumns rebuild the grid and back to true when they
        /// finish, so a reader of this flag can tell code-driven grid changes from user edits; if
        /// Fillgv throws part way, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends to this with +=, and only the missing-supplier branch assigns it
        /// outright, so repeated saves keep adding to the earlier text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each item-row pass in Set_DataObject, then grown row by row.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public Int32 OldItemId = 0;
        public string OldItemName = "";
        public string OldCategory = "";

        string UnitType = "";
        public Int32 SelectedChallanNo = 0;
       
        public frmPurchaseInventoryNew()
        {
            InitializeComponent();            
        }      
        /// <summary>
        /// Builds ObjInvoice from the header controls and the grid, in a fixed order: header
        /// fields, charges and totals, cleared flag, then the item lines and the footer totals. On
        /// the missing-supplier path it returns early after setting only the user and year, and any
        /// exception stops it part way with the message shown, so a caller cannot tell a full fill
        /// from a partial one by return value.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // User and year are set before the supplier check, so they are written even when
                // the method returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account objcust = new ABM6_Account.Account();

                // An empty supplier text stops the fill with a warning and focus on the supplier
                // box; nothing after this point is touched.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";

                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on a blank or non-numeric invoice number, which sends control
                // to the catch with the header only partly set.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The date part of the picker value is taken, so the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                // The payment days are set only when the box has text; a blank box leaves the
                // previous value in ObjInvoice.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }
                // The supplier account is read again by its id so that its printing address can be
                // stored on the invoice.
                objcust = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = objcust.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; every other combo text,
                // including an empty one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The purchase account id comes from the Value of the selected AmisysItem added by
                // fill_comboSales; with nothing selected the cast target is null and the call
                // throws into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                 MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString += alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs, so it takes
                // the received amount as it stood at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.Weight__IM_Weight = txtweight.Text;
                ObjInvoice.Freight__IM_Freight = txtwidth.Text;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The cleared test below runs after SetChargesAndTotal, so it compares BillAmt and
                // ReceivedAmount as they are after that call.
                SetChargesAndTotal();
                // A bill larger than the amount received marks the invoice not cleared: bill 1000
                // with 600 received gives "F", while 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Every existing item line is removed before the grid is read, so a second call
                // rebuilds the list instead of adding to it; the loop walks from the last index
                // down so each removal leaves the lower indexes in place.
                Int32 TransactionCount = ObjInvoice.InvoiceItemDetail.Count;
                if(TransactionCount > 0)
                {
                    for (Int32 i = TransactionCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
               
                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Each grid row is checked, but only rows marked "I" in column 10 become item
                // lines, which skips the hidden first row and the totals row. A row whose column
                // 10 value is null throws here.
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        PurchaseTransaction ObjSalesTransation = new PurchaseTransaction();
                        // Columns 24, 1, 4 and 5 are read without a null check, so an item row
                        // missing any of them throws into the catch and leaves the item list
                        // partly rebuilt.
                        ObjSalesTransation.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[24, i].Value.ToString());
                        TransactionLogString += dataGridView1[24, i].Value.ToString() + " ,";
                        ObjSalesTransation.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjSalesTransation.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjSalesTransation.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // The optional columns are copied only when they hold text; a blank cell
                        // leaves the property at the value a new PurchaseTransaction starts with.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Cleard = dataGridView1[15, i].Value.ToString();
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Extra3__IT_Extra3 = dataGridView1[13, i].Value.ToString();
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Extra4__IT_Extra4 = dataGridView1[14, i].Value.ToString();
                        }

                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.RcvdQty = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        }

                        ObjSalesTransation.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        TransactionLogString += " PCS : " + Convert.ToString(dataGridView1[28, i].Value) + " ,";
                        // Stock quantity is read from column 32, which SetAddItemNew fills with
                        // the metre quantity.
                        ObjSalesTransation.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // The MTR log entry writes the metres value taken from column 29.
                        TransactionLogString += " MTR : " + ObjSalesTransation.Mtrs__IT_Mtrs.ToString() + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjSalesTransation.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString += " Qty : " + Convert.ToString(dataGridView1[33, i].Value) + " ,";
                        ObjSalesTransation.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjSalesTransation.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        ObjSalesTransation.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // Each item line is added in grid order, so the list follows the row order
                        // shown to the user.
                        ObjInvoice.InvoiceItemDetail.Add(ObjSalesTransation);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string is written after each row without being cleared, so each
                        // write repeats every earlier row's text; with three rows the third write
                        // holds all three.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                }

                // The last grid row is read as the totals row, the same cells Fillgv and
                // SetAddItemNew show in txtP and txtTotal: pieces in column 28, metres in column
                // 29 and amount in column 35.
                ObjInvoice.Note1__IM_Note1 = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                ObjInvoice.Note2__IM_Note2 = dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString();
                ObjInvoice.Note3__IM_Note3 = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString());
                ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString());
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored item lines of purchase Id into the grid, one row per line in read
        /// order, then recalculates the grid. AddColumns must have run first, because the rows are
        /// inserted after the hidden first row at index 0.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                Int32 ItemId, ItemGroupId;

                ItemGroup ItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<PurchaseTransaction> Transaction = new List<PurchaseTransaction>();
                // The lines come from the purchase data layer, read with a zero second argument
                // and the "Galletix" key.
                Transaction = ObjPurchaseDL.ReadPurchaseItem_ForGalletix(Id, 0, "Galletix");
                blnGridChanged = false;
                for (Int32 i = 0; i < Transaction.Count; i++)
                {
                    // Inserting at i + 1 places line i just after the hidden row and ahead of the
                    // earlier rows, so three lines land at indexes 1, 2 and 3 and the totals row
                    // moves down behind them.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    // Column 0 gets a running serial from 1, while column 24 keeps the stored
                    // serial number that Set_DataObject saves back.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[24, i + 1].Value = Transaction[i].SrNo__IT_SrNo.ToString();
                    ItemId = Convert.ToInt32(Transaction[i].ItemId__IT_ItemId.ToString());
                    // The item is read to find its group number, and the group is then read for
                    // its name, so each line costs two item lookups.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    // Get Group ItemId  
                    ItemGroupId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    ItemGroup = Program.ObjItemDL.ReadGrpItem(ItemGroupId);

                    // Column 1 holds the purchase id here; SetAddItemNew stores the supplier id in
                    // the same column.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ItemGroupId;
                    dataGridView1[3, i + 1].Value = ItemGroup.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = Transaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Transaction[i].ItemName.ToString();
                    // The "I" mark is what Set_DataObject and SetAddItemNew look for to treat this
                    // row as an item line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = Transaction[i].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = Transaction[i].Desc3__IT_Desc3;
                    // Metres go into both column 9 and column 29, and pieces into both column 12
                    // and column 28; Set_DataObject reads only columns 29 and 28 back.
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(Transaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = Transaction[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(Transaction[i].Pcs__IT_Pcs.ToString());
                    if (Transaction[i].Extra3__IT_Extra3 != null && Transaction[i].Extra3__IT_Extra3.ToString() != "")
                    {
                        dataGridView1[13, i + 1].Value = Transaction[i].Extra3__IT_Extra3.ToString();
                    }
                    if (Transaction[i].Extra4__IT_Extra4 != null && Transaction[i].Extra4__IT_Extra4.ToString() != "")
                    {
                        dataGridView1[14, i + 1].Value = Transaction[i].Extra4__IT_Extra4.ToString();
                    }
                    dataGridView1[15, i + 1].Value = Transaction[i].Cleard.ToString();
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(Transaction[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(Transaction[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(Transaction[i].Packing__IT_Packing.ToString());
                    // The manufacturing date goes through a short date string and back, which
                    // drops its time of day.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(Transaction[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = Transaction[i].Extra1__IT_Extra1;
                    dataGridView1[22, i + 1].Value = Transaction[i].RcvdQty;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Transaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Transaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Transaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = Transaction[i].RateType__IT_RateType.ToString();
                    // Column 32 is written twice, so it ends up holding the stock quantity from
                    // the second line.
                    dataGridView1[32, i + 1].Value = Transaction[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = Transaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = Transaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Transaction[i].SubTotal__IT_SubTotal.ToString();
                    // On each pass txtP and txtTotal show the pieces and amount cells of the last
                    // grid row, the row Set_DataObject treats as the totals row, as they stand
                    // before the recalculation below.
                    int j = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, j - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                }
                // The whole grid is recalculated once, after all lines are in, with the "F"
                // option.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters a key press for a numeric text box: digits and backspace (character 8) always
        /// pass, and a decimal point passes only while the box has none. For "12" the key '.' is
        /// accepted; for "12.5" it is rejected, and so is any letter or sign. The check looks at
        /// the whole current text, so a point inside a selection still blocks typing another one.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)                    
                    {
                        // Setting Handled to true stops the character from reaching the text box.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview box from the PurchaseInvoiceNew section of the company INI file,
        /// taking "T" when the key is absent. Only "T" and "F" change the box; any other stored
        /// value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string OptPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (OptPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (OptPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
             
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the purchase account combo with every account in the purchase group set in
        /// Program.oGlobal.GrpPurchase, each item carrying its name, id and first contact person.
        /// The first account becomes the combo text; when none come back, the combo is left empty.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string stDistrict = "0";
                stDistrict = Program.oGlobal.GrpPurchase.ToString();
                List<ABM6_Account.Account> Account = new List<ABM6_Account.Account>();
                Account = Program.ObjAccountDL.ReadAllAccountByGroupNo(stDistrict, "", "", "");
                if (Account.Count > 0)
                {
                    for (Int32 i = 0; i < Account.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(Account[i].Name__AM_AccName.ToString(), Account[i].Id__AM_AccId, Account[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item-group combo with a "--ALL--" entry of id 0 followed by every item group,
        /// and selects the group whose id matches Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> Items = new List<ABM6_Item.ItemGroup>();
                Items = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (Items.Count > 0)
                {
                    for (Int32 i = 0; i < Items.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Items[i].Name__IM_ItemName.ToString(), Items[i].Id__IM_ItemId));
                        if (Items[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            // Because "--ALL--" sits at combo index 0, group i of the list is at
                            // combo index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A preferred group of 0 selects "--ALL--"; a non-zero id that matches no
                    // group leaves the combo text unchanged.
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
        /// Resets the grid and rebuilds its columns and starting rows from the "PurchaseInvoiceNew"
        /// layout, then hides row 0. The hidden row is why item rows start at index 1 in Fillgv and
        /// SetAddItemNew, and the layout must supply at least that row or Rows[0] throws into the
        /// catch.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Turning off user row-adding keeps the grid free of the blank new-row line, so
                // Rows.Count - 1 is the totals row that the other methods read.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks whether a duplicate item should be allowed; choosing No returns at once.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult iRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (iRes == DialogResult.No)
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
        /// Appends one item line built from the entry controls, placing it after the existing item
        /// rows and before the totals row. Every row must have a non-null column 10, since each is
        /// checked for the "I" mark.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                Int32 Check;
                Int32 RowCount = 1;
                // The row count is taken before the insert, so after it that index is the last
                // row: with 3 items, the hidden row and a totals row, 5 rows become 6 and index 5
                // is the totals row.
                Int32 OldRowCount = dataGridView1.Rows.Count;
                for (Check = 0; Check <= dataGridView1.Rows.Count - 1; Check++)
                {
                    if (dataGridView1[10, Check].Value.ToString() == "I")
                    {
                        RowCount = RowCount + 1;
                    }
                }
                // RowCount starts at 1 for the hidden row and gains one per existing item, so with
                // 3 items the new row goes in at 4, right after the last item and before the
                // footer.
                // Throws into the catch when the rate is blank or not a number, before the row is
                // inserted.
                Double dblRate = Double.Parse(txtRate.Text.ToString());
                dataGridView1.Rows.Insert(RowCount, 1);
                dataGridView1[0, RowCount].Value = RowCount;
                dataGridView1[24, RowCount].Value = RowCount;
                // Column 1 gets the supplier id here; Fillgv puts the purchase id in the same
                // column.
                dataGridView1[1, RowCount].Value = alstCustomer.SelId;
                dataGridView1[2, RowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowCount].Value = alstItem.SelId;
                dataGridView1[5, RowCount].Value = alstItem.SelText;
                dataGridView1[7, RowCount].Value = txtCategory.Text;
                dataGridView1[10, RowCount].Value = "I";
                dataGridView1[8, RowCount].Value = txtRollNo.Text;
                // The metre quantity fills columns 9, 29 and 32 and the piece count fills columns
                // 12, 28 and 33, so the stock quantity saved by Set_DataObject is the metre
                // figure.
                dataGridView1[9, RowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[11, RowCount].Value = txtTotalPcs.Text.ToString();
                dataGridView1[12, RowCount].Value = txtPcs.Text.ToString();
                dataGridView1[13, RowCount].Value = txtOZ.Text.ToString();
                dataGridView1[14, RowCount].Value = TxtTraWidth.Text.ToString();
                dataGridView1[15, RowCount].Value = "F";
                dataGridView1[16, RowCount].Value = txtnetwt.Text.ToString();
                dataGridView1[17, RowCount].Value = txtGrosswt.Text.ToString();
                dataGridView1[18, RowCount].Value = txtshade1.Text.ToString();
                dataGridView1[19, RowCount].Value = dtpPackDate.Value.ToShortDateString();
                dataGridView1[20, RowCount].Value = txtshade.Text;
                dataGridView1[28, RowCount].Value = txtPcs.Text.ToString();
                dataGridView1[29, RowCount].Value = txtMeterQty.Text.ToString();
                // Rate type "M" is fixed for lines added here, matching an amount priced on
                // metres.
                dataGridView1[31, RowCount].Value = "M";
                dataGridView1[32, RowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[33, RowCount].Value = txtPcs.Text.ToString();
                // The rate was read before the row was inserted.
                dataGridView1[34, RowCount].Value = dblRate;
                Double iQty = 0;
                Double iRate = 0;
                // A blank metre box counts as zero, so the amount comes out as 0; the rate box
                // cannot be blank here because the earlier parse would already have thrown.
                if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                {
                    iQty = Convert.ToDouble(txtMeterQty.Text);
                }
                if (txtRate.Text != null && txtRate.Text.ToString() != "")
                {
                    iRate = Convert.ToDouble(txtRate.Text);
                }
                // The amount is metres times rate, for example 12.5 metres at 40 gives 500, and it
                // is stored as text.
                Double iAmt = iQty * iRate;
                dataGridView1[35, RowCount].Value = iAmt.ToString();
                // The current cell moves to the last row and then back to the new row, which ends
                // with the new line selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, RowCount];
                // txtP and txtTotal show the totals row as it stands; this method does not
                // recalculate the grid, so those totals do not yet include the new line.
                txtP.Text = dataGridView1[28, OldRowCount].Value.ToString();
                txtTotal.Text = dataGridView1[35, OldRowCount].Value.ToString();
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
