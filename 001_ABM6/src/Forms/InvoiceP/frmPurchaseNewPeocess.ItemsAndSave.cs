/*
 * Part of a Windows Forms purchase invoice entry screen. It builds the purchase object from the
 * header controls and the item grid, reloads stored item rows into the grid, and adds or edits
 * single item rows from the entry boxes. It also fills the sales-account and item-group combos,
 * sets the print-preview box from the company INI file and filters numeric key presses. The grid
 * has a hidden row 0, item rows marked "I" in column 10 from index 1 on, and a last row whose pcs
 * and subtotal cells feed txtP and txtTotal. AddColumns must run before rows are added, and
 * Set_DataObject reads every "I" row back into ObjInvoice. Each method catches any exception,
 * shows it in a message box and writes it to the exception log, so a failure part way leaves the
 * grid or invoice partly updated.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reports;
using ClassLibrary1;


#endregion


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewPeocess : Form
    {

        #region FIELDS


        #region DATABASE_CONNECTION

        /// <summary>
        /// Data-layer object used by Fillgv to read the stored item rows of an invoice.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);

        ABM6_Account.baseAccount ObjAccount = new baseAccount();

        #endregion

        #region CLASS_OBJECT

        /// <summary>
        /// Invoice object that Set_DataObject fills from the header controls and grid; its item
        /// list is emptied and rebuilt on every call.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        #endregion

        #region VAIRABLE

        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row; any other value makes it overwrite the
        /// row at IntRow. SetAddItemNew sets it back to "N" when it finishes.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// When "New", Set_DataObject stamps EntryDate; other values keep the existing entry date
        /// and only refresh ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared before the grid is rebuilt or refilled in code and set again when that work
        /// ends.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Text log of the header values. Set_DataObject appends to it without resetting it, so it
        /// grows across calls, except that a missing supplier replaces its whole content with the
        /// warning text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Text log of the item rows, reset at the start of each transaction pass and then extended
        /// row by row.
        /// </summary>
        public string TransactionLogString = "";

        #endregion

        #endregion

        #region CONSTRUCTOR

        public frmPurchaseNewPeocess()
        {
            InitializeComponent();
        }

        #endregion

        #region METHODS

        public void Set_DataObject()
        {
            try
            {
                // Start and end markers in the log carry the form name and the running method name
                // taken by reflection.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account oAccountBaseNew = new ABM6_Account.Account();

                // Stops before anything else is set when no supplier is chosen. The caller can
                // detect this case because MasterLogString then holds only the warning text.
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
                // int.Parse throws on an empty or non-numeric invoice number, which sends control
                // to the catch block with the header only partly set.
                ObjInvoice.InvNo__IM_InvNo =int.Parse( txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                // Only a new invoice gets an entry date here; the modified date below is refreshed
                // on every call.
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text.ToString();
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                // Reads the supplier's account record so that its printing address is copied onto
                // the invoice.
                oAccountBaseNew = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = oAccountBaseNew.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Any combo text other than exactly "Cash Purchase" is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected sales combo entry carries the account id in its Value; with no
                // selection the cast result is null and the call throws into the catch block.
                ObjInvoice.SalesAccId__IM_SalesAccId =int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // An empty payment-days box leaves PymtDays at whatever value the invoice object
                // already had.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs, so it holds
                // the received amount as it stood before that call.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs before the clearing test below, which compares BillAmt
                // with ReceivedAmount as left by that call.
                SetChargesAndTotal();

                // For example, a bill of 1200 against 1000 received gives "F"; a bill of 1000
                // against 1000 or more received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removes the old item list from the end backwards, so that removing an element
                // does not shift the indexes of those still to be removed and every element is
                // dropped.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int j = cnt - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                #region For Transaction

                // Assigning rather than appending starts a fresh transaction log for this pass.
                TransactionLogString = "frmPurchaseNewPeocess ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows marked "I" in column 10 become transactions, so the hidden row 0 and
                // the totals row are skipped. Any row whose column 10 cell is null throws at
                // ToString.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjPurchaseTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();

                        ObjPurchaseTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.ItemName =dataGridView1[5, i].Value.ToString() ;
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString += " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        // Column 28 holds pieces, 32 the stock quantity, 33 the invoice quantity,
                        // 34 the rate and 35 the subtotal, as written by SetAddItemNew and Fillgv.
                        ObjPurchaseTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        // The metres cell is read only when it is non-empty; otherwise Mtrs keeps
                        // the default of the new object.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                             ObjPurchaseTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        TransactionLogString += " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());

                        TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        ObjPurchaseTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjPurchaseTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjPurchaseTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // An empty or null cleared cell is stored as an empty string.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjPurchaseTransaction.Cleard = dataGridView1[11, i].Value.ToString();
                        }
                        else
                        {
                            ObjPurchaseTransaction.Cleard = "";
                        }

                        ObjInvoice.InvoiceItemDetail.Add(ObjPurchaseTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log is written after each row, and because the string is never reset
                        // inside the loop, each write repeats the text of the earlier rows.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> PTD = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // Fetches the stored transactions of invoice Id; each becomes one grid row.
                PTD = ObjPurchaseDL.Read_TransactionNew_VALVIVEL(Id);
                // Cleared while the rows are inserted in code and set again after the grid
                // calculation below.
                blnGridChanged = false;
                for (int i = 0; i < PTD.Count; i++)
                {
                    // Row i goes to index i + 1 because index 0 is the hidden row that AddColumns
                    // sets up. For example, three transactions fill rows 1, 2 and 3, numbered 1 to
                    // 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 receives the invoice Id passed in, the same value for every row.
                    dataGridView1[1, i + 1].Value = (Id);
                    dataGridView1[2, i + 1].Value = (PTD[i].GroupNo);
                    dataGridView1[3, i + 1].Value = (PTD[i].GrpName);
                    dataGridView1[4, i + 1].Value = (PTD[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = (PTD[i].ItemName.ToString());
                    // The "I" marker is what lets Set_DataObject and the duplicate check in
                    // SetAddItemNew treat this row as an item row.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = (PTD[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (PTD[i].Desc2__IT_Desc2);
                    dataGridView1[11, i + 1].Value = (PTD[i].Cleard);
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(PTD[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(PTD[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(PTD[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = PTD[i].RateType__IT_RateType.ToString();
                    // Column 32 is written twice; the stock quantity on the next line overwrites
                    // the invoice quantity.
                    dataGridView1[32, i + 1].Value = PTD[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = PTD[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = PTD[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = PTD[i].SubTotal__IT_SubTotal.ToString();
                    // Copies the pieces and subtotal cells of the last grid row into txtP and
                    // txtTotal. This runs on each pass, so only the values from the final pass
                    // remain.
                    int icnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, icnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, icnt - 1].Value.ToString();
                }

                // The grid calculation runs once after all rows are in place, not once per row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
             
                // Key codes 48 to 57 are the digits '0' to '9' and 8 is backspace. Once the text
                // already contains a decimal point, only digits and backspace are accepted, so a
                // second point cannot be typed.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 08))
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
                    // Without a point yet, a single '.' is also accepted; any other character is
                    // swallowed by setting Handled.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 08) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The fourth argument "T" is passed when the key is absent, which leaves preview
                // checked by default.
                string CheckPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (CheckPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (CheckPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();

                string grp = "0";
                // The group number comes from the global purchase group setting; the "0" above is
                // overwritten at once.
                grp = Program.oGlobal.GrpPurchase.ToString();
                List<ABM6_Account.Account> lblankacinfo = new List<ABM6_Account.Account>();
                lblankacinfo = Program.ObjAccountDL.ReadAllAccountByGroupNo(grp, "", "", "");

                if (lblankacinfo.Count > 0)
                {
                    for (int i = 0; i < lblankacinfo.Count; i++)
                    {
                        // Of all accounts in the purchase group, only those whose id equals the
                        // configured PurchaseAcc or Purchase2Acc are added to the combo.
                        if(Program.oGlobal.PurchaseAcc==lblankacinfo[i].Id__AM_AccId || Program.oGlobal.Purchase2Acc == lblankacinfo[i].Id__AM_AccId)
                        cmbsales.Items.Add(new AmisysItem(lblankacinfo[i].Name__AM_AccName.ToString(), lblankacinfo[i].Id__AM_AccId));
                    }
                    // The first added entry is shown as the default. If the group has accounts but
                    // none matches, Items[0] throws into the catch block.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }

            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();

                List<ABM6_Item.ItemGroup> llogroup = new List<ItemGroup>();
                llogroup = Program.ObjItemDL.ComboItemGroup();
                // Items is cleared a second time just before filling; the list is rebuilt from
                // scratch either way.
                cmbGroup.Items.Clear();
                if (llogroup.Count > 0)
                {
                    for (int i = 0; i < llogroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(llogroup[i].Name__IM_ItemName.ToString(), llogroup[i].Id__IM_ItemId));
                        // Combo index i lines up with list index i because every group is added,
                        // so the group equal to ItemGroupP becomes the shown text.
                        if (llogroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    // A configured group of 0 falls back to the first group in the list.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void AddColumns()
        {
            try
            {
                // Cleared while the grid is rebuilt and set again once the column setup is done.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The column layout and initial rows come from the "PurchaseInvoiceNew" grid
                // setup; the rest of this file depends on that column order, such as 10 for the
                // row marker and 35 for the subtotal.
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, which is why item rows are inserted from index 1 onward.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                // Either answer ends the method with no other effect on the form.
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
                else
                {
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNew()
        {
            try
            {
                // An empty item selection stops the add before any default or grid value is
                // changed.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // In metres mode only a zero or negative metre quantity asks for confirmation; in
                // any other mode the pieces are checked instead. A No answer moves focus to the
                // offending box and abandons the add.
                if(cmbPCSMtrs.Text.ToString().ToUpper()=="MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dr1 = MessageBox.Show("Do You want to allow Zero Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr1 == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr1 = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr1 == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                        else
                        {
                        }
                    }
                }

                // A zero or negative rate asks for confirmation whatever the mode.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                    else
                    {
                    }
                }

                int n1 = 1;
                string n = "";

                int checkiTmMatch = dataGridView1.Rows.Count;
                // Scans every item row except the one being edited (IntRow), so re-saving an
                // edited row does not count as matching itself.
                for (int i = 0; i < checkiTmMatch; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != this.IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            n = "T";
                        }
                    }
                }

                if (n.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // For a new row, n1 starts at 1 and counts one more for each "I" row, so the new
                // row goes right after the existing items. For example, with hidden row 0 and item
                // rows 1 and 2, n1 becomes 3 and the row is inserted at index 3.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            ++n1;
                        }
                    }
                    dataGridView1.Rows.Insert(n1, 1);
                }
                else
                {
                    // In edit mode the row at IntRow is overwritten in place and its serial number
                    // in column 0 is set to that index.
                    n1 = this.IntRow;
                }

                dataGridView1[0, n1].Value = n1;
                // Column 1 takes the supplier id here, while Fillgv puts the invoice id in the
                // same column.
                dataGridView1[1, n1].Value = alstCustomer.SelId;
                dataGridView1[2, n1].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, n1].Value = alstItem.SelGroup.ToString(); ;

                dataGridView1[4, n1].Value = alstItem.SelId.ToString();
                dataGridView1[5, n1].Value = alstItem.SelText.ToString();

                dataGridView1[6, n1].Value = alstDesign.SelId;
                dataGridView1[7, n1].Value = alstDesign.SelText;
                dataGridView1[10, n1].Value = "I";
                dataGridView1[28, n1].Value = txtPcs.Text.ToString();
                dataGridView1[29, n1].Value = txtMeterQty.Text.ToString();

                // Rate type "P" is stored only when the combo reads exactly "PCS"; any other text
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, n1].Value = ("P");
                }
                else
                {
                    dataGridView1[31, n1].Value = ("M");

                }
                Int64 UnitId = ((AmisysItem)cmbUnit.SelectedItem).Value;

                // Stock quantity follows the unit. When the chosen unit equals the configured
                // metres unit it takes the metre quantity; otherwise it takes the pieces.
                if (UnitId == Program.oGlobal.MtrsUnit)
                {
                    dataGridView1[32, n1].Value = (txtMeterQty.Text.ToString());
                }
                else
                {
                    dataGridView1[32, n1].Value = (txtPcs.Text.ToString());
                }
                // The invoice quantity in column 33 always takes the pieces, whatever the mode.
                dataGridView1[33, n1].Value = (txtPcs.Text.ToString());                
                dataGridView1[34, n1].Value = double.Parse(txtRate.Text.ToString());
 
                double x = 0;

                // The subtotal is quantity times rate, where quantity is pieces in "PCS" mode and
                // metres otherwise. For example, 12 pieces at 45.5 give 546, and 20.5 metres at
                // 100 give 2050.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    x = Convert.ToDouble(txtPcs.Text);

                    double amtrate = Convert.ToDouble(txtRate.Text);
                    double amt = x * amtrate;

                    dataGridView1[35, n1].Value = amt.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        x = Convert.ToDouble(txtMeterQty.Text);
                    }
                    

                    double amtrate = Convert.ToDouble(txtRate.Text);
                    double amt = x * amtrate;
                    dataGridView1[35, n1].Value = amt.ToString();

                }

                dataGridView1[21, n1].Value = (txtItemRemarks.Text);
                // Moves the current cell first to the last row and then to the row just written,
                // which leaves the written row as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, n1];

                // txtP and txtTotal are refreshed from the last row's pieces and subtotal cells
                // after the change.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode, so the next add inserts a new row unless an edit
                // sets Flag again.
                this.Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNewOld()
        {
            try
            {
                int i, n = 1;
                // check duplicate entry

                i = dataGridView1.Rows.Count;
                // Asks once for every existing item row with the same item id, so an item already
                // present twice produces two prompts; answering No to any prompt cancels the add.
                for (int j = 0; j < i; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No)
                            {
                                return;
                            }
                            else
                            {
                            }
                        }
                    }
                }

                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0.0";
                }
                // A single prompt covers zero or negative pieces and zero or negative rate
                // together.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                    }
                }

                // n counts the "I" rows starting from 1, so the new row is inserted right after
                // the existing items, below the hidden row 0.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ++n;
                    }
                }

                // The group comes from the group combo rather than from the chosen item, and the
                // add stops if no group is selected.
                AmisysItem objaItem = (AmisysItem)cmbGroup.SelectedItem;
                if (objaItem == null)
                {
                    MessageBox.Show("Please Select Group", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                dataGridView1.Rows.Insert(n, 1);
                dataGridView1[0, n].Value = n;
                dataGridView1[2, n].Value = (objaItem.Value).ToString();
                dataGridView1[3, n].Value = (objaItem.Text).ToString();
                dataGridView1[4, n].Value = alstItem.SelId.ToString();
                dataGridView1[5, n].Value = alstItem.SelText.ToString();

                dataGridView1[6, n].Value = alstDesign.SelId;
                dataGridView1[7, n].Value = alstDesign.SelText;
                dataGridView1[10, n].Value = "I";
                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, n].Value = double.Parse(txtPcs.Text.ToString());
                // This path always stores the lowercase rate type "p", and pieces fill both the
                // pieces and invoice quantity columns.
                dataGridView1[31, n].Value = "p".ToString();
                dataGridView1[33, n].Value = double.Parse(txtPcs.Text.ToString());


                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, n].Value = double.Parse(txtRate.Text);

                // The subtotal is pieces times rate; for example 5 pieces at 80 give 400, stored
                // as a double rather than as text.
                double hg = Convert.ToDouble(txtPcs.Text);
                double ss = Convert.ToDouble(txtRate.Text);

                double dd = hg * ss;

                dataGridView1[35, n].Value = dd;


                dataGridView1[21, n].Value = (txtItemRemarks.Text);
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
