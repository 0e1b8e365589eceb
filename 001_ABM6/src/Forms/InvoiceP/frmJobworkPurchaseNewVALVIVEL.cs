/*
 * A jobwork purchase entry form that fills its account and item-group combo boxes, lays out an
 * item grid, adds item rows from the entry controls, reloads stored transactions into the grid and
 * copies the header controls and grid rows into a Purchase object for saving. SetAddItemNew and
 * Fillgv write grid cells by fixed column index, and Set_DataObject reads those same indexes back,
 * so the layout built in AddColumns must keep them in place. Row 0 is hidden after AddColumns,
 * item rows go in from index 1, and a row counts as an item only when column 10 holds "I".
 * blnGridChanged is cleared while the grid is rebuilt or filled and set again afterwards. Apart
 * from the constructor, each method catches any exception, shows it in a message box and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVALVIVEL : Form
    {
        /// <summary>
        /// The field initializers below run before this body, so the data-layer objects already
        /// exist when InitializeComponent builds the designer controls.
        /// </summary>
        public frmJobworkPurchaseNewVALVIVEL()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both data-layer objects are built once per form from the same company and global
        /// settings objects.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// A single Purchase is reused for every call of Set_DataObject: its header fields are
        /// overwritten and its item list is emptied and refilled each time.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate; any other value keeps the
        /// existing entry date and updates only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set_DataObject appends to this text and never clears it first, except when the customer
        /// check fails, where the text is replaced.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Copied as-is into ChallanIds when the invoice object is filled.
        /// </summary>
        public string strJobworkId = "";
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        /// <summary>
        /// Copied into DeliveryPaidFlag of the invoice header by Set_DataObject.
        /// </summary>
        public string ProcessStockSaveFlag = "T";

        /// <summary>
        /// Fills ObjInvoice in a fixed order: user and year, header fields from the controls, the
        /// customer's printing address, charges and totals, the cleared flag, and finally a fresh
        /// item list built from the grid. When no customer is chosen it warns and returns after
        /// setting only user and year, so the other fields keep the values from the previous call.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // This local Account shadows the baseAccount field of the same name and is filled
                // below from ReadAccountNew for the selected customer.
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // An empty SelText is taken to mean no worker has been chosen in the customer
                // list.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
             
                // int.Parse throws on an empty or non-numeric invoice number; the catch below then
                // reports it, leaving ObjInvoice only partly filled.
                ObjInvoice.InvNo__IM_InvNo =int.Parse( txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // EntryDate is stamped only for a new record so that editing keeps the original
                // entry time, while ModifiedDate is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time part.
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
                // Payment days must be a whole number; text such as "" or "30.5" makes int.Parse
                // throw and ends the method in the catch.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                // If nothing is selected in cmbTDS the cast gives null and reading Value throws,
                // which the catch handles.
                ObjInvoice.TDSAccId = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Value;
                // The account is read by the customer id so that its printing address can be
                // stored on the invoice header.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Value;
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase") {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                } else {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected purchase account is one of those placed in cmbsales by
                // fill_comboSales; its Value is parsed as int.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)(cmbsales.SelectedItem)).Value.ToString());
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
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs a few lines later.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();              

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs before the cleared check below, which reads BillAmt and ReceivedAmount from
                // ObjInvoice.
                SetChargesAndTotal();

                //CheckBill Status
                if(ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                
                // The old items are removed from the last index down to 0, so each index used is
                // still in range after the previous removal.
                int i = ObjInvoice.InvoiceItemDetail.Count;               
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }                
             
                
                // This log text is reset on every call, unlike MasterLogString.
                TransactionLogString = "frmJobworkPurchaseNewVALVIVEL ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, but only rows marked "I" in column 10 become
                // transactions; a null in column 10 makes ToString throw and ends the loop in the
                // catch.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    if (dataGridView1[10, i1].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjInvoiceTran = new PurchaseTransaction();
                        // Column map used here: 0 serial number, 1 id, 4 item id, 5 item name, 6
                        // and 7 descriptions, 28 pieces, 29 meters, 31 rate type, 32 stock
                        // quantity, 34 rate, 35 subtotal.
                        ObjInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i1].Value.ToString() + " ,";
                        ObjInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i1].Value.ToString() + " ,";
                        ObjInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i1].Value.ToString() + " ,";
                        ObjInvoiceTran.ItemName = dataGridView1[5, i1].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i1].Value.ToString() + " ,";

                        ObjInvoiceTran.RateType__IT_RateType = dataGridView1[31, i1].Value.ToString();

                        ObjInvoiceTran.Desc1__IT_Desc1 = dataGridView1[6, i1].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i1].Value.ToString() + " ,";

                        ObjInvoiceTran.Desc2__IT_Desc2 = dataGridView1[7, i1].Value.ToString();
                        ObjInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i1].Value.ToString() + " ,";

                        // Meters and invoice quantity are both taken from column 29 and only when
                        // it is non-empty; otherwise they keep the values a new
                        // PurchaseTransaction starts with.
                        if (dataGridView1[29, i1].Value != null && dataGridView1[29, i1].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                            
                        }
                        // Stock quantity comes from column 32, which SetAddItemNew fills with
                        // either meters or pieces depending on the chosen unit.
                        ObjInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i1].Value.ToString() + " ,";

                        if (dataGridView1[29, i1].Value != null && dataGridView1[29, i1].Value.ToString() != "")
                        {
                            ObjInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i1].Value.ToString() + " ,";
                        ObjInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i1].Value.ToString() + " ,";

                        ObjInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i1].Value.ToString() + " ,";
                        // Each qualifying row adds one transaction, so the item list ends up in
                        // grid row order.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log text keeps growing inside the loop, so each write also repeats
                        // the rows logged before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message carries the form name, method name, exception message and source; it
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
       /// <summary>
       /// Loads the stored transactions of purchase Id through Read_TransactionNew and inserts one
       /// grid row per transaction at index iRow + 1, after the hidden row 0. Example: three
       /// transactions go into rows 1, 2 and 3 with serial numbers 1, 2 and 3. blnGridChanged stays
       /// false during the fill and turns true again only after InvoiceGridCalculate has run.
       /// </summary>
       public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> ObjInvoiceTran = new List<PurchaseTransaction>();
                ObjInvoiceTran = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;
                for (int iRow = 0; iRow < ObjInvoiceTran.Count; iRow++)
                {
                    // Rows are inserted at 1, 2, 3 and so on whatever the grid already holds, so
                    // existing rows from index 1 onward are pushed below the loaded ones.
                    dataGridView1.Rows.Insert(iRow + 1, 1);
                    dataGridView1[0, iRow + 1].Value = iRow + 1;
                    // Column 1 gets the purchase id here, whereas SetAddItemNew puts the customer
                    // id in that column.
                    dataGridView1[1, iRow + 1].Value = Id;
                    // A stored group number above zero is shown as is; zero or less falls back to
                    // the group currently chosen in cmbGroup.
                    if (ObjInvoiceTran[iRow].GroupNo > 0)
                    {
                        dataGridView1[2, iRow + 1].Value = ObjInvoiceTran[iRow].GroupNo;
                        dataGridView1[3, iRow + 1].Value = ObjInvoiceTran[iRow].GrpName;
                    }
                    else
                    {
                        dataGridView1[2, iRow + 1].Value = ((Weldano.AmisysItem)(this.cmbGroup.SelectedItem)).Value.ToString();
                        dataGridView1[3, iRow + 1].Value = this.cmbGroup.Text;
                    }
                    // For an item id of 0, column 4 takes DefaultPurchaseItem and column 5 takes
                    // the name GetItemName returns for the item currently chosen in alstItem.
                    if (ObjInvoiceTran[iRow].ItemId__IT_ItemId.ToString() == "0")
                    {
                        dataGridView1[4, iRow + 1].Value = Program.oGlobal.DefaultPurchaseItem.ToString();
                        dataGridView1[5, iRow + 1].Value = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    }
                    else
                    {
                        dataGridView1[4, iRow + 1].Value = ObjInvoiceTran[iRow].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, iRow + 1].Value = ObjInvoiceTran[iRow].ItemName.ToString();
                    }
                    dataGridView1[10, iRow + 1].Value = "I";
                    dataGridView1[6, iRow + 1].Value = ObjInvoiceTran[iRow].Desc1__IT_Desc1;
                    dataGridView1[7, iRow + 1].Value = ObjInvoiceTran[iRow].Desc2__IT_Desc2;
                    // Column 33 is written here as a double and again below as a string; the later
                    // string value is the one that stays.
                    dataGridView1[33, iRow + 1].Value = Convert.ToDouble(ObjInvoiceTran[iRow].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, iRow + 1].Value = Convert.ToDouble(ObjInvoiceTran[iRow].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, iRow + 1].Value = Convert.ToDouble(ObjInvoiceTran[iRow].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, iRow + 1].Value = ObjInvoiceTran[iRow].RateType__IT_RateType;
                    dataGridView1[32, iRow + 1].Value = ObjInvoiceTran[iRow].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, iRow + 1].Value = ObjInvoiceTran[iRow].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, iRow + 1].Value = ObjInvoiceTran[iRow].Rate__IT_Rate.ToString();
                    dataGridView1[35, iRow + 1].Value = ObjInvoiceTran[iRow].SubTotal__IT_SubTotal.ToString();
                    // After each insert the pieces and subtotal boxes show the grid's last row, so
                    // once the loop ends they hold that row's values.
                    int r = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();

                }
                // The grid is recalculated once, after all rows are in, with the "F" argument.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes so the box takes only digits, backspace and at most one decimal
        /// point; setting Handled to true drops the key. Example: with "12.5" in the box a further
        /// '.' is dropped while '3' is accepted; with "12" the '.' is accepted. Minus signs and all
        /// other characters are always dropped, and the check looks at the whole text, not at any
        /// selection.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && !(e.KeyChar == '\b'))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && !(e.KeyChar == '\b') && !(e.KeyChar == '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
               

                // Reads the PrintPreview key from the PurchasejobworkNew section of the company
                // INI file, with "T" as the default when the key is absent.
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "PrintPreview", "T");
                // "T" ticks the box and "F" clears it; any other value leaves the box as it was.
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
             /// <summary>
             /// Loads the accounts of the purchase and direct-expense groups and keeps only those
             /// whose id equals the jobwork purchase account or the packing account setting, in the
             /// order the read returns them. The first kept item is shown; when none match, a
             /// warning asks for these settings to be set.
             /// </summary>
             public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string lstaccid = "0";
                lstaccid = Program.oGlobal.jobworkpurchaseAcc.ToString();
                List<ABM6_Account.Account> ObjAcc = new List<ABM6_Account.Account>();
                // The two group numbers are joined with a comma into one list, for example
                // "12,15", so a single read covers both groups.
                string g = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpDirectExp.ToString();
                ObjAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(g, "", "", "");
                if (ObjAcc.Count > 0)
                {
                    for (int i = 0; i < ObjAcc.Count; i++)
                    {
                        // The two checks are separate, so if both settings hold the same id that
                        // account is added twice.
                        if (ObjAcc[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(ObjAcc[i].Name__AM_AccName.ToString(), ObjAcc[i].Id__AM_AccId));
                        }
                        if (ObjAcc[i].Id__AM_AccId.ToString() == Program.oGlobal.PckingAcc.ToString())
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(ObjAcc[i].Name__AM_AccName.ToString(), ObjAcc[i].Id__AM_AccId));
                        }

                        

                    }
                }
                // Showing Items[0] means the first matching account becomes the default selection.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Set Variable - Jobwork Purchase A/C OR Packing A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
             
             /// <summary>
             /// Adds every account of the TDS group to cmbTDS, each item also carrying the
             /// account's first contact person and a 0. The shown item is the account whose id
             /// equals the TDSAcc setting; when several match the last one wins, and when none
             /// match the first account is shown. An empty group adds nothing and selects nothing.
             /// </summary>
             public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string lstaccid = "0";
                lstaccid = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ObjAcc = new List<ABM6_Account.Account>();

                ObjAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(lstaccid.ToString(), "", "", "");
                int j = 0;
                if (ObjAcc.Count > 0)
                {
                    for (int i = 0; i < ObjAcc.Count; i++)
                    {
                        if (ObjAcc[i].Id__AM_AccId == Program.oGlobal.TDSAcc)
                        {
                            j = i;
                        }
                        cmbTDS.Items.Add(new Weldano.AmisysItem(ObjAcc[i].Name__AM_AccName.ToString(), ObjAcc[i].Id__AM_AccId, ObjAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                    }
                    // j is still 0 when no account matched, so this falls back to the first item.
                    cmbTDS.Text = cmbTDS.Items[j].ToString();
                }
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
             /// <summary>
             /// Fills cmbGroup with all item groups and shows the one whose id equals ItemGroupP.
             /// When ItemGroupP is 0 the first group is shown instead; when it is non-zero and
             /// matches nothing, this method picks no group.
             /// </summary>
             public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> group = new List<ABM6_Item.ItemGroup>();
                group = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (group.Count > 0)
                {
                    for (int iRow = 0; iRow < group.Count; iRow++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(group[iRow].Name__IM_ItemName.ToString(), group[iRow].Id__IM_ItemId));
                        if (group[iRow].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[iRow].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
             /// <summary>
             /// Rebuilds the grid from scratch with full-row selection and no user-added rows,
             /// taking its column layout from SetGridViewInvoice under the same PurchasejobworkNew
             /// key used for the INI section. blnGridChanged is false during the rebuild. Row 0 is
             /// then hidden, which needs the layout call to leave at least one row; otherwise
             /// Rows[0] throws and the catch reports it.
             /// </summary>
             public void AddColumns()
             {
                 try
                 {
                     blnGridChanged = false;
                     dataGridView1.Rows.Clear();
                     dataGridView1.Columns.Clear();
                     dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                     dataGridView1.AllowUserToAddRows = false;
                     Weldano.AmiGridView.SetGridViewInvoice("PurchasejobworkNew", ref dataGridView1);
                     blnGridChanged = true;
                     dataGridView1.Rows[0].Visible = false;
                 }
                 catch (Exception obj)
                 {
                     LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                     MessageBox.Show(LogMessage);
                     Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 }
             }
        
             public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.No)
                {

                }
                else
                    return;
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Cleared by AddColumns and Fillgv while they change the grid and set back to true when
        /// they finish; SetAddItemNew does not touch it.
        /// </summary>
        private bool blnGridChanged = false;
             /// <summary>
             /// Adds one item row from the entry controls after three checks: a repeat of an item
             /// id already in an "I" row, then a zero quantity or rate, each asking the user to
             /// confirm; answering No returns with focus on the item list. Blank pieces, rate and
             /// meter boxes are first set to "0" so the numeric checks and the subtotal can parse
             /// them. The new row goes straight after the existing item rows.
             /// </summary>
             public void SetAddItemNew()
        {
            try
            {
                int i;
                int Row = 1;
                string isDup = "";
                // The row count is taken before the insert; after it, index j is the grid's last
                // row. Example: 3 rows before means 4 after, and index 3 is the last one.
                int j = dataGridView1.Rows.Count;

                for (int iRow = 0; iRow < j; iRow++)
                {
                    if (dataGridView1[10, iRow].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, iRow].Value.ToString() == alstItem.SelId.ToString())
                        {
                            isDup = "T";
                        }
                    }
                }
                
                if (isDup.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {

                    }
                    else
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
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                // The MTRS match ignores case; in that mode meters and rate are checked, otherwise
                // pieces and rate. Example: meters 0 and rate 50 asks to allow a zero value in
                // meters.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (((Convert.ToDouble(txtMeterQty.Text.ToString())) <= 0) || ((Convert.ToDouble(txtRate.Text.ToString())) <= 0))
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {

                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (((Convert.ToDouble(txtPcs.Text.ToString())) <= 0) || ((Convert.ToDouble(txtRate.Text.ToString())) <= 0))
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {

                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }

                // Row starts at 1 for the hidden row 0 and grows by one per existing item row.
                // Example: two item rows give Row 3, directly below them.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Row = Row + 1;
                    }
                }
                dataGridView1.Rows.Insert(Row, 1);
                dataGridView1[0, Row].Value = Row;
                // Column 1 takes the customer id, and the design list's id and text go into the
                // two description columns read back as Desc1 and Desc2.
                dataGridView1[1, Row].Value = this.alstCustomer.SelId;
                dataGridView1[2, Row].Value = this.alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = this.alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = this.alstItem.SelId;
                dataGridView1[5, Row].Value = this.alstItem.SelText;
                dataGridView1[6, Row].Value = this.alstDesign.SelId;
                dataGridView1[7, Row].Value = this.alstDesign.SelText;
                dataGridView1[10, Row].Value = "I";
                dataGridView1[28, Row].Value = txtPcs.Text.ToString();

                // Only the exact, case-sensitive text "PCS" gives rate type "P"; any other text
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Row].Value = "P";
                }
                else
                {
                    dataGridView1[31, Row].Value = "M";
                }
                // When the chosen unit is the meters unit from global settings, stock quantity
                // takes the meter quantity; for any other unit it takes the pieces.
                long uu = (((Weldano.AmisysItem)(this.cmbUnit.SelectedItem)).Value);
                if (uu == Program.oGlobal.MtrsUnit)
                {
                    dataGridView1[32, Row].Value = txtMeterQty.Text.ToString();
                }
                else
                {
                    dataGridView1[32, Row].Value = txtPcs.Text.ToString();
                }
                dataGridView1[33, Row].Value = txtPcs.Text.ToString();
                dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();
               dataGridView1[34, Row].Value = txtRate.Text;
               // Subtotal is pieces times rate in PCS mode, for example 10 × 25.5 = 255, and
               // meters times rate otherwise, for example 12.5 × 40 = 500.
               if (cmbPCSMtrs.Text == "PCS")
               {
                   double p = Convert.ToDouble(txtPcs.Text);
                   double r = Convert.ToDouble(txtRate.Text);
                   double sub = (p * r);
                   dataGridView1[35, Row].Value = sub.ToString();
                }
               else
               {
                   double q = 0;
                   // A blank meter quantity counts as 0, which gives a subtotal of 0.
                   if (txtMeterQty.Text != null && txtMeterQty.Text.ToString()!="")
                   {
                       q  = Convert.ToDouble(txtMeterQty.Text);
                   }
                   double r = Convert.ToDouble(txtRate.Text);
                   double submtr = (q * r);
                   dataGridView1[35, Row].Value = submtr.ToString();
               }
               
               dataGridView1[21, Row].Value = txtItemRemarks.Text;
               // The current cell is moved to the last row and then to the new row, so the
               // selection ends on the row just added.
               dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
               dataGridView1.CurrentCell = dataGridView1[0, Row];
               // These boxes show pieces and subtotal from index j, the grid's last row after the
               // insert.
               txtP.Text = dataGridView1[28, j].Value.ToString();
               txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception obj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj.Message + " Source : " + obj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
