/*
 * Collects a jobwork purchase entry in a Windows form and turns it into a Purchase object. Item
 * rows go into dataGridView1 below a hidden first row, either one at a time from the item entry
 * controls or in bulk from stored transactions, and every item row is tagged "I" in column 10.
 * Set_DataObject copies the header controls onto ObjInvoice and rebuilds its item list from the
 * tagged rows, so the grid is the only source of line items. AddColumns is expected to run before
 * any row is added, because it rebuilds the columns and hides row 0. Each method past the
 * constructor catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice.DataLayer;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {
        #region Variables

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to "N" here; nothing in the methods shown here reads it.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// While this is "New", Set_DataObject stamps EntryDate with the current time; any other
        /// value keeps the stored entry date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns and Fillgv rebuild or fill the grid, then set back to true
        /// once they finish.
        /// </summary>
        private bool blnGridChanged = false;

        public string strJobworkId = "";
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        public string Suffix = "";

        baseAccount ObjAccount = new baseAccount();

        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Both data-layer objects are built when the form's fields initialise, so Program.MyCmp2
        /// and Program.oGlobal must already be set before the form is constructed.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Appended to with += and never reset in the methods shown here, so each call to
        /// Set_DataObject adds to the text already logged by earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each grid pass in Set_DataObject, then grown row by row.
        /// </summary>
        public string TransactionLogString = "";

        #endregion

        public frmJobworkPurchaseJobNew()
        {
            InitializeComponent();
        }

        #region "Functions"

        #region "Set Object Functions"

        /// <summary>
        /// Copies every header control onto ObjInvoice, runs SetChargesAndTotal, decides the
        /// Cleared flag, then replaces ObjInvoice.InvoiceItemDetail with one PurchaseTransaction
        /// per grid row tagged "I". A parse or cast failure anywhere stops the method at that
        /// point, so ObjInvoice may keep some new and some old values.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account AccountMast = new ABM6_Account.Account();

                MasterLogString += "Master Set_DataObject Start : ";

                // SelId of the customer and supplier lists is stored directly as the invoice's
                // customer and supplier ids.
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on blank or non-numeric text, and that jumps straight to the
                // catch block.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part of the value drops the time of day.
                ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + this.dtpLrDate.Value.ToString() + " ,";

                // The customer account is re-read here only to take its printing address for
                // CustomerAdd.
                AccountMast = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                // The cast needs the selected item to be an AmisysItem; with nothing selected,
                // reading Value throws.
                ObjInvoice.TDSAccId = ((Weldano.AmisysItem)this.cmbTDS.SelectedItem).Value;
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)this.cmbTDS.SelectedItem).Value;
                ObjInvoice.CustomerAdd__IM_CustAdd = AccountMast.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else { 
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The account id is read from the selected sales item's Value and parsed as an
                // int.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)this.cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount as it stands at this point, which is before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                // A blank bale count leaves NoOFBale at whatever value ObjInvoice already held.
                if (txtNoOfBale.Text != null && txtNoOfBale.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBale.Text.ToString());
                }


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs before the Cleared test, so whatever it sets on ObjInvoice is in place when
                // BillAmt is compared.
                SetChargesAndTotal();

                // For example, a bill of 1000 with 400 received gives "F". A bill of 1000 with
                // 1000 received gives "T", as does any overpayment.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                int count = ObjInvoice.InvoiceItemDetail.Count;

                if (count > 0)
                {
                    // Removing from the last index down keeps the remaining indices valid. With 3
                    // items it removes index 2, then 1, then 0.
                    for (int i = (count - 1); !(i < 0); i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                TransactionLogString = "frmJobworkPurchaseJobNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, but only rows tagged "I" in column 10 become
                // transactions; the hidden first row and any untagged rows are skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjTransaction = new PurchaseTransaction();

                        // Column 0 holds the serial number and column 1 the id, parsed as Int32
                        // and Int64 respectively.
                        ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        ObjTransaction.Remark1__IT_Remark1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        ObjTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjTransaction.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        ObjTransaction.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        // Pcs and StockQty both come from column 28, and Mtrs and InvQty both come
                        // from column 33.
                        ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string is written after each row without being cleared, so each
                        // write repeats the text of all earlier rows in this pass.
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

        #endregion

        #region "Fill Controls"

        /// <summary>
        /// Loads the stored transactions for Id and writes each one into a new grid row. It then
        /// runs the grid calculation once over all rows.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<PurchaseTransaction> ListIT = new List<PurchaseTransaction>();
                ListIT = ObjPurchaseDL.Read_TransactionNew(Id);
                // Cleared while rows are inserted and set back to true only after
                // InvoiceGridCalculate has run.
                blnGridChanged = false;

               
                for (int i = 0; i < ListIT.Count; i++)
                {
                    // Rows go in at i + 1 so that index 0, the hidden row, stays first. The first
                    // transaction lands at index 1 with serial number 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 takes the Id passed in, not a value read from the transaction.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ListIT[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ListIT[i].GrpName;
                    dataGridView1[4, i + 1].Value = ListIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListIT[i].ItemName.ToString();
                    // The "I" tag is what Set_DataObject and the add-item methods use to recognise
                    // item rows.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ListIT[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[7, i + 1].Value = ListIT[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ListIT[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = ListIT[i].Desc4__IT_Desc4;
                    // Quantity goes to column 33, pieces to 28 and metres to 29. Column 32 keeps
                    // the quantity again as text, and column 31 is set to "P".
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListIT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListIT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[32, i + 1].Value = ListIT[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = ListIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListIT[i].SubTotal__IT_SubTotal.ToString();

                    // After each row, txtP and txtTotal show the pieces and subtotal of whatever
                    // row is last in the grid, so they end up reflecting the final row only.
                    int j = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, j - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                }

                // The grid calculation runs once, after all rows are in, with the "F" argument.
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

        #endregion
        #endregion
        #region "Event's"

        /// <summary>
        /// Lets a numeric text box take digits (48 to 57), backspace (8) and a single decimal point
        /// (46). Any other key press is marked handled, so it is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // For example, with "12.5" already typed another "." is blocked, while with "125"
                // a "." is let through.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        /// Sets the print-preview checkbox from the PrintPreview key of the
        /// PurchaseJobworkNewProcess section in the company INI file, using "T" when the key is
        /// absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Confiquration = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "PrintPreview", "T");

                // Only "T" or "F" change the checkbox; any other stored value leaves it as it was.
                if (Confiquration == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Confiquration == "F")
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
        /// Fills the sales account combo in one of two modes chosen by the SingleSalesAcc INI key,
        /// which defaults to "T". Either mode selects the first entry when it adds any.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing first keeps repeated calls from stacking up duplicate entries.
                cmbsales.Items.Clear();
                String AccId1 = "0";
                AccId1 = Program.oGlobal.jobworkpurchaseAcc.ToString();
                List<ABM6_Account.Account> ListSA = new List<ABM6_Account.Account>();

                string Confiquration = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "SingleSalesAcc", "T");

                if (Confiquration == "T")
                {

                    // Single-account mode reads accounts using the configured jobwork purchase
                    // account id.
                    ListSA = Program.ObjAccountDL.ReadAccountAll(AccId1.ToString());

                    if (ListSA.Count > 0)
                    {
                        for (int i = 0; i < ListSA.Count; i++)
                        {
                            // Accounts with an id of 0 or less are skipped without a warning.
                            if (ListSA[i].Id__AM_AccId > 0)
                            {
                                // A matching account is added and the first combo entry is
                                // selected. The first positive id that does not match shows the
                                // warning and ends the method, leaving any entries added before it
                                // in place.
                                if (ListSA[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                                {
                                    cmbsales.Items.Add(new Weldano.AmisysItem(ListSA[i].Name__AM_AccName.ToString(), ListSA[i].Id__AM_AccId));
                                    cmbsales.Text = cmbsales.Items[0].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("Set Variable - Jobwork Purchase A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                else {

                    // Multi-account mode lists the accounts under the direct-expense group, each
                    // added with its first contact person and 0 as extra item values.
                    ListSA = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp.ToString(),"", "J", "");

                    if (ListSA.Count > 0)
                    {
                        for (int i = 0; i < ListSA.Count; i++)
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(ListSA[i].Name__AM_AccName.ToString(), ListSA[i].Id__AM_AccId,
                                                                              ListSA[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                    else 
                    {
                        // An empty direct-expense list shows this warning and leaves the combo
                        // empty. An empty list in single-account mode gives no warning at all.
                        MessageBox.Show("Add New Account In Direct Expense", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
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
        /// Fills the item group combo with an "--ALL--" entry of value 0 followed by every item
        /// group the data layer returns.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ListGrpName = new List<ItemGroup>();
                ListGrpName = Program.ObjItemDL.ComboItemGroup();

                // "--ALL--" is added even when no groups come back, but it is only selected when
                // at least one group exists.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));

                if (ListGrpName.Count > 0)
                {
                    for (int i = 0; i < ListGrpName.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ListGrpName[i].Name__IM_ItemName.ToString(), ListGrpName[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from scratch, clearing all rows and columns, then lays out its columns
        /// from the PurchaseJobworkNewProcess settings.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows turned off, rows only appear through the code's own Insert
                // calls.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 must exist after SetGridViewInvoice, otherwise this line throws into the
                // catch block. Hiding it is why item rows are inserted from index 1 onwards.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if(dlresult == DialogResult.No) 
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
        /// Adds the item chosen in alstItem as a new grid row built from the item entry boxes. It
        /// asks once when the item is already in the grid, and once when pieces or rate are zero or
        /// less. Answering No at either prompt puts focus back on alstItem and adds nothing.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                DialogResult result;

                        int j;
                        int k = 1;
                        string dupFlag = "";

                        j = dataGridView1.Rows.Count;
                
                        // The whole grid is scanned and only a flag is kept, so several matching
                        // rows still lead to a single prompt.
                        for (int i = 0; i < j; i++)                       
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            {
                                if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                {                                                                
                                    dupFlag = "T";   
                                }
                            }
                        }

                    if (dupFlag.ToString() == "T")
                    {
                        result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                    // Blank pieces or rate are written back as "0" before the zero check, so a
                    // blank field triggers the zero-value prompt.
                    if (txtPcs.Text.ToString() == "")
                    {
                        txtPcs.Text = "0";
                    }
                    if (txtRate.Text == "")
                    {
                        txtRate.Text = "0";
                    }

                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                    // k starts at 1 for the hidden row and grows by one for each "I" row. With the
                    // hidden row and 2 items, k becomes 3, so the new row goes in at index 3 with
                    // serial number 3, just after the existing items.
                    for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            
                            k++;
                        }
                    }
                    dataGridView1.Rows.Insert(k, 1);

                    dataGridView1[0, k].Value = k;
                    // In this method, column 1 holds the selected customer id.
                    dataGridView1[1, k].Value = alstCustomer.SelId;
                    dataGridView1[2, k].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, k].Value = alstItem.SelGroup.ToString() ;
                    dataGridView1[4, k].Value = alstItem.SelId;
                    dataGridView1[5, k].Value = alstItem.SelText;
                    dataGridView1[6, k].Value = txtItemRemarks.Text.ToString();
                    // Columns 7 to 9 take the pieces, damaged-pieces and faint text as typed.
                    dataGridView1[7, k].Value = txtPcs.Text.ToString();
                    dataGridView1[8, k].Value = txtDamagedPcs.Text.ToString();
                    dataGridView1[9, k].Value = txtFaint.Text.ToString();
                    dataGridView1[10, k].Value = "I";
                    dataGridView1[28, k].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[31, k].Value = "P";
                    dataGridView1[33, k].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[34, k].Value = double.Parse(txtRate.Text);

                    double pcs, rate, Total;
                    pcs = Convert.ToDouble(txtPcs.Text);
                    rate = Convert.ToDouble(txtRate.Text);
                    // For example, 10 pieces at a rate of 25.5 give 255, which is stored in column
                    // 35 as text.
                    Total = pcs * rate;

                    dataGridView1[35, k].Value = Total.ToString();

                    // Moving to the last row and then to the new one leaves the new row as the
                    // current row.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                    dataGridView1.CurrentCell = dataGridView1[0, k];

                    // j is the row count from before the insert, so after one row is added, index
                    // j is the last row. With 3 rows before, index 3 is the last of 4.
                    txtP.Text = dataGridView1[28, j].Value.ToString();
                    txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the chosen item as a grid row, taking the group from cmbGroup and the design from
        /// alstDesign. Its prompts and columns differ from SetAddItemNew.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {

                DialogResult result;

                int j;
                int k = 1;

                j = dataGridView1.Rows.Count ;

                // Here the duplicate prompt comes up once for each matching row, so answering Yes
                // with two matching rows means being asked twice. It returns without moving focus.
                for (int i = 0; i < j; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }

                // The zero-value check runs before blank pieces or rate are replaced with
                // defaults.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                Weldano.AmisysItem abc;
                {
                    for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            
                            k++;
                        }
                    }
                    dataGridView1.Rows.Insert(k, 1);

                    dataGridView1[0, k].Value = k;
                    // The group id and name come from the selected cmbGroup entry; the cast throws
                    // when nothing is selected.
                    abc = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                    dataGridView1[2, k].Value = abc.Value.ToString();
                    dataGridView1[3, k].Value = abc.Text.ToString();
                    dataGridView1[4, k].Value = alstItem.SelId;
                    dataGridView1[5, k].Value = alstItem.SelText;
                    // Columns 6 and 7 take the design id and name, not the remark and pieces text
                    // used by SetAddItemNew.
                    dataGridView1[6, k].Value = alstDesign.SelId;
                    dataGridView1[7, k].Value = alstDesign.SelText;
                    dataGridView1[10, k].Value = "I";

                    if (txtPcs.Text != "")
                    {
                        
                    }
                    else
                        txtPcs.Text = "0";

                    dataGridView1[28, k].Value = double.Parse(txtPcs.Text.ToString());
                    // Column 31 gets a lowercase "p" here, where SetAddItemNew and Fillgv write
                    // "P".
                    dataGridView1[31, k].Value = "p";
                    dataGridView1[33, k].Value = double.Parse(txtPcs.Text.ToString());

                    if (txtRate.Text != "")
                    {
                        
                    }
                    else
                        txtRate.Text = "0.0";

                    dataGridView1[34, k].Value = double.Parse(txtRate.Text);
                    double pcs, rate, Total;
                    pcs = Convert.ToDouble(txtPcs.Text);
                    rate = Convert.ToDouble(txtRate.Text);
                    Total = pcs * rate;
                    // The total is stored as a double, not as text, and the item remarks go to
                    // column 21.
                    dataGridView1[35, k].Value = Total;
                    dataGridView1[21, k].Value = txtItemRemarks.Text;
                }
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
