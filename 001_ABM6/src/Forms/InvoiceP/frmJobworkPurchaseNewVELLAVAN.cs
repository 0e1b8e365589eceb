/*
 * Builds and edits one jobwork purchase invoice in a Windows Forms grid. The fill methods load
 * purchase, TDS and item group choices into combo boxes. AddColumns lays out the grid.
 * SetAddItemNew appends one item row from the entry controls, and Fillgv loads saved transaction
 * rows for an id. Set_DataObject then copies the header controls and every grid row marked "I" in
 * column 10 into the shared ObjInvoice object. Item rows start at index 1 after the hidden row 0,
 * so AddColumns must run before rows are added or loaded, because those methods write columns up
 * to 35.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Account;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Invoice.DataLayer;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVELLAVAN : Form
    {
        public string Flag = "N";
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns or Fillgv fill the grid from code, and set back to true when
        /// they finish; if either method throws, it stays false.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject keeps appending to this and never clears it first, so it grows across
        /// repeated calls unless the caller resets it; the empty-customer path overwrites it
        /// instead.
        /// </summary>
        public string MasterLogString = "";                     
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject and then only appended to, so
        /// each per-row log entry repeats the text of all earlier rows in that call.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Passed unchanged into the invoice's ChallanId field by Set_DataObject.
        /// </summary>
        public string strJobworkId = "";     

        public string DirectFlag = "F"; 
        public int SelectedJobworkNo = 0;

        /// <summary>
        /// Set_DataObject, fill_comboSales and fill_comboTDS each declare a local named ObjAccount,
        /// which hides this field inside those methods.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The one invoice object for this form. Set_DataObject overwrites the header fields it
        /// knows and rebuilds the item list, so any other field keeps whatever value it already
        /// held.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Used by Fillgv to read the saved transaction rows of an invoice.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Copied as is into the invoice's DeliveryPaidFlag field on each Set_DataObject call.
        /// </summary>
        public string ProcessStockSaveFlag = "T";

        public frmJobworkPurchaseNewVELLAVAN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls into ObjInvoice, runs SetChargesAndTotal, sets the Cleared
        /// flag and then rebuilds the item list from the grid. Any parse or cast failure, such as
        /// empty invoice or payment-days text or no TDS selection, is caught, shown and logged.
        /// ObjInvoice is then left only partly updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // When this check returns, only UserId and Year have been written to ObjInvoice,
                // and nothing else changes.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, which sends control to the catch
                // block with the invoice half filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // EntryDate is stamped only for a new invoice; on any other SaveFlag the stored
                // entry date is kept, while ModifiedDate below is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = strJobworkId;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // Like the invoice number, empty or non-numeric payment days throws here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                // If cmbTDS has no selection, SelectedItem is null and reading Value throws a
                // NullReferenceException, which the catch block handles.
                ObjInvoice.TDSAccId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;

                // Reads the full account of the selected customer so its printing address can be
                // stored on the invoice.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew((long)Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                
                // The combo value is turned to a string and parsed back to int, so a value that is
                // not integral throws.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();

                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount as it stands here, before SetChargesAndTotal runs
                // below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs before the Cleared test, which reads BillAmt as this call leaves it.
                SetChargesAndTotal();


                // The invoice is not cleared ("F") only while the bill exceeds the amount
                // received. For example, bill 1000 with 400 received gives "F", and 1000 with 1000
                // received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Every existing detail is removed, back to front so the remaining indexes stay
                // valid. The list is then rebuilt from the grid, so repeated calls don't duplicate
                // items and rows deleted from the grid drop out of the invoice.
                int InvoiceCount = ObjInvoice.InvoiceItemDetail.Count;

                if (InvoiceCount > 0)
                {
                    for (int i = InvoiceCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmJobworkPurchaseNewVELLAVAN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Walks every row including the hidden row 0, but only rows marked "I" in column
                // 10 become transactions. A null cell read with ToString throws and ends the copy
                // at that row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ItemDetail = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Column map used here: 0 serial, 1 id, 4 item id, 5 item name, 6 and 7
                        // descriptions, 28 pieces, 29 meters, 31 rate type, 34 rate, 35 subtotal.
                        ItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        ItemDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        ItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        ItemDetail.ItemName = dataGridView1[5, i].Value.ToString();

                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        ItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        ItemDetail.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();

                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";

                        ItemDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        ItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        // An empty meters cell leaves Mtrs at the default of the new transaction
                        // object, and the same value then feeds StockQty for "M" rows.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        
                        // Rate type "M" stocks by meters and any other value by pieces. For
                        // example, 5 pieces and 12.5 meters give stock 12.5 for "M" and 5 for "P".
                        if (dataGridView1[31, i].Value.ToString() == "M")
                        {
                            ItemDetail.StockQty__IT_StockQty = ItemDetail.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ItemDetail.StockQty__IT_StockQty = ItemDetail.Pcs__IT_Pcs;
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";

                        // InvQty is read from the same column 29 as Mtrs, so both carry the meter
                        // value when it is present.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ItemDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        // Rate and subtotal are taken from the grid as stored and are not
                        // recomputed here.
                        ItemDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        ItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ItemDetail);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved transactions for Id and inserts each one at index i + 1, after the
        /// hidden row 0. Any rows already below row 0 are pushed down. Column 1 of every loaded row
        /// gets the Id passed in.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> ObjPurchaseTransaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();

                ObjPurchaseTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i      = 0; i < ObjPurchaseTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;

                    // A transaction without a group number (zero or less) takes the group
                    // currently selected in cmbGroup. If nothing is selected there, the cast
                    // throws.
                    if (ObjPurchaseTransaction[i].GroupNo > 0)
                    {
                        dataGridView1[2, i + 1].Value = ObjPurchaseTransaction[i].GroupNo;
                        dataGridView1[3, i + 1].Value = ObjPurchaseTransaction[i].GrpName;
                    }
                    else
                    {
                        dataGridView1[2, i + 1].Value = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                        dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    }

                    // A transaction with item id 0 gets the default purchase item id, but its name
                    // is looked up from the item currently selected in alstItem.
                    if (ObjPurchaseTransaction[i].ItemId__IT_ItemId.ToString() == "0")
                    {
                        dataGridView1[4, i + 1].Value = Program.oGlobal.DefaultPurchaseItem.ToString();
                        dataGridView1[5, i + 1].Value = Program.ObjItemDL.GetItemName((long)alstItem.SelId);
                    }
                    else
                    {
                        dataGridView1[4, i + 1].Value = ObjPurchaseTransaction[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjPurchaseTransaction[i].ItemName.ToString();
                    }

                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjPurchaseTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjPurchaseTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjPurchaseTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjPurchaseTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjPurchaseTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = ObjPurchaseTransaction[i].RateType__IT_RateType;
                    dataGridView1[32, i + 1].Value = ObjPurchaseTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ObjPurchaseTransaction[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = ObjPurchaseTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjPurchaseTransaction[i].SubTotal__IT_SubTotal.ToString();
                    int rowcount = dataGridView1.Rows.Count;
                    // Updated on every pass from the last grid row, so after the loop these boxes
                    // show the pieces and subtotal of whichever row is last in the grid.
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();
                }

                // Recalculates the grid once after all rows are in, while blnGridChanged is still
                // false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits 0-9 (codes 48-57) and backspace (8), plus one decimal point
        /// (46) while the text has none. For example, typing "." into "12" is accepted and into
        /// "12.5" is rejected. Setting Handled to true drops the key, so minus signs and letters
        /// never reach the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the "PurchasejobworkNew" section of the company
                // INI file, passing "T" as the last argument.
                string PrintPreviewFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "PrintPreview", "T");
                // Only "T" or "F" change the check box; any other stored value leaves it as it
                // was.
                if (PrintPreviewFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreviewFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every account in the purchase and direct-expense groups and keeps only the jobwork
        /// purchase account and the packing account. Nothing is selected if neither is found.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();

                string GrpStr = "0";
                GrpStr = Program.oGlobal.jobworkpurchaseAcc.ToString();

                List<ABM6_Account.Account> ObjAccount = new List<ABM6_Account.Account>();

                // Both group numbers are joined with a comma into one list for a single read.
                string Grps = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpDirectExp.ToString();

                ObjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Grps, "", "", "");

                if (ObjAccount.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.Count; i++)
                    {
                        // The two tests are separate, so if both settings hold the same account
                        // id, that account is added twice.
                        if (ObjAccount[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId));
                        }
                        
                        if (ObjAccount[i].Id__AM_AccId.ToString() == Program.oGlobal.PckingAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId));
                        }
                    }
                }

                // The first item added is selected. That follows the order the read returns, so it
                // need not be the jobwork purchase account.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    // With no matching account the combo stays empty, and Set_DataObject later
                    // throws when it casts the missing selection.
                    MessageBox.Show("Set Variable - Jobwork Purchase A/C OR Packing A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbTDS with every account of the TDS group. Each item carries the account's first
        /// contact person as its third value and 0 as its fourth, and the first item is selected.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string GrpStr = "0";
                GrpStr = Program.oGlobal.GrpTdsGroup.ToString();

                List<ABM6_Account.Account> ObjAccount = new List<ABM6_Account.Account>();
                ObjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(GrpStr.ToString(), "", "", "");

                // An empty group leaves the combo empty with no warning, unlike fill_comboSales.
                if (ObjAccount.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId, ObjAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0d));
                    }
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends every item group and selects the one whose id equals ItemGroupP. If ItemGroupP
        /// is 0, the first group is selected; a nonzero id with no match sets no text.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemGrp = new List<ABM6_Item.ItemGroup>();
                ObjItemGrp = Program.ObjItemDL.ComboItemGroup();

                if (ObjItemGrp.Count > 0)
                {
                    for (int i = 0; i < ObjItemGrp.Count; i++)
                    {
                        // Items are appended without clearing, so a second call adds the groups
                        // again, and Items[i] then no longer lines up with ObjItemGrp[i].
                        cmbGroup.Items.Add(new AmisysItem(ObjItemGrp[i].Name__IM_ItemName.ToString(), ObjItemGrp[i].Id__IM_ItemId));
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch, with its columns set up under the "PurchasejobworkNew"
        /// layout key, and hides row 0. Every other method assumes this layout and that hidden row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows off, rows come only from code such as SetAddItemNew and
                // Fillgv.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchasejobworkNew", ref this.dataGridView1);

                blnGridChanged = true;

                // Needs SetGridViewInvoice to leave at least one row; otherwise Rows[0] throws and
                // the catch block reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question);

                if (Result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends one item row built from the entry controls, after the rows marked "I". It first
        /// asks whether a duplicate item or a zero quantity or rate is allowed, and it returns
        /// without a change when the answer is No.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {                
                int i;
                int j = 1;
                string DuplicateItem = "";
                int DgvRowCount = dataGridView1.Rows.Count;

                // The duplicate test compares column 4 with the selected item id and asks only
                // once, however many rows match.
                for (int k = 0; k < DgvRowCount; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicateItem = "T";
                        }
                    }
                }

                if (DuplicateItem.ToString() == "T")
                {
                    DialogResult Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question);

                    if (Result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // Empty quantity and rate boxes are set to "0" in the controls themselves, so the
                // user sees the zeros after the call.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }

                // This test is case-insensitive for "MTRS", while the branches below compare with
                // exactly "PCS", so any other unit text counts as meters there.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult Result = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question);

                        if (Result == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult Result = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question);

                        if (Result == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }

                // j starts at 1 and counts the rows marked "I". For example, with three item rows
                // at indexes 1 to 3, j becomes 4, so the new row goes in at index 4 with serial 4.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        j = j + 1;
                    }
                }

                dataGridView1.Rows.Insert(j, 1);

                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = alstCustomer.SelId;
                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, j].Value = alstItem.SelId;
                dataGridView1[5, j].Value = alstItem.SelText;
                dataGridView1[6, j].Value = alstDesign.SelId;
                dataGridView1[7, j].Value = alstDesign.SelText;
                dataGridView1[10, j].Value = "I";

                dataGridView1[28, j].Value = txtPcs.Text.ToString();
                // Rate type is "P" only for the exact text "PCS" and "M" otherwise, matching the
                // "M" test in Set_DataObject.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, j].Value = "P";
                }
                else
                {
                    dataGridView1[31, j].Value = "M";
                }

                // Column 32 holds the stock quantity: pieces for "PCS", meters otherwise.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, j].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, j].Value = txtMeterQty.Text.ToString();
                }

                dataGridView1[33, j].Value = txtPcs.Text.ToString();
                dataGridView1[29, j].Value = txtMeterQty.Text.ToString();
                
                dataGridView1[34, j].Value = txtRate.Text;
                // The subtotal is quantity times rate, using pieces for "PCS" and meters
                // otherwise. For example, 10 pieces at 25 gives 250, and 12.5 meters at 40 gives
                // 500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    double Rate = Convert.ToDouble(txtPcs.Text);
                    double Pcs = Convert.ToDouble(txtRate.Text);
                    double Subtotal = Rate * Pcs;
                    dataGridView1[35, j].Value = Subtotal.ToString();
                }
                else
                {
                    double Rate = 0.0;
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        Rate = Convert.ToDouble(txtMeterQty.Text);
                    }
                    
                    double Pcs = Convert.ToDouble(txtRate.Text);
                    double Subtotal = Rate * Pcs;
                    dataGridView1[35, j].Value = Subtotal.ToString();
                }

                // Column 21 carries the item remarks, which Set_DataObject does not copy.
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, j];

                // DgvRowCount was counted before the insert, so this index is now the last grid
                // row. That is the new row only when it was appended at the end.
                txtP.Text = dataGridView1[28, DgvRowCount].Value.ToString();
                txtTotal.Text = dataGridView1[35, DgvRowCount].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
