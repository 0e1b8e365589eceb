/*
 * Handles customer selection, lookup lists and item-line entry for the sales-return form. Picking
 * a customer loads the account's agent, transport, city, credit days and closing balance into the
 * form, warns when a debit closing passes the credit limit, and lists that customer's pending
 * references in DataGridView2. Some combo fillers feed each other: the invoice types depend on the
 * selected tax type's id, and the Tax1, Tax2 and sales lists change with the tax type text. Item
 * lines go into dataGridView1 at fixed column indexes, driven by the shared fields Flag ("N" add,
 * "E" edit), IntRow (the row being edited, -1 for none) and SaveFlag. Each method catches its own
 * exceptions, shows the message and writes it to the exception log, so no error reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_reference;
using ABM6_Reports.DataLayer;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Account;
using IxveRix;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew : Form
    {
        //Fill RecPymt pending References on Customer Select change ,SelectedIndexChanged
        private void alstcustomerNew_SelIndexChanged()
        {
            // Everything below runs only when a real account is selected; an id of zero or less
            // leaves every field and both grids as they were.
            try
            {
                string filterstring = alstCustomer.SelText;
                long ID = alstCustomer.SelId;
                if (ID > 0)
                {

                    ABM6_Account.Account Account = new ABM6_Account.Account();
                    LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);


                    // The account is read again by id so its details, closing balance and credit
                    // limit are current.
                    Account = Program.ObjAccountDL.ReadAccountNew(ID);

                    // The agent id goes through ToString and int.Parse, so an agent id outside the
                    // int range throws and lands in the catch below.
                    alstAgent.SelId = int.Parse(Account.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (Account.AccDetails.AgentName1 != null)
                        alstAgent.SelText = Account.AccDetails.AgentName1;
                    // Transport and city fields are copied only when non-null, so an account
                    // without them keeps whatever the previous customer left in those boxes.
                    if (Account.AccDetails.Transport__AD_Transport!=null)
                    alstTrasport.SelText =Account.AccDetails.Transport__AD_Transport ;
                    if (Account.AccDetails.Transport__AD_Transport != null)
                    txtTransport.Text = Account.AccDetails.Transport__AD_Transport.ToString();
                    if (Account.AccDetails.City__AD_City != null)
                        txtCity.Text = Account.AccDetails.City__AD_City;
                    txtpymtdays.Text = Account.AccDetails.creditDays__AD_CreditDays.ToString();
                    DateTime dtTempDate = dtpDate.Value;
                    double AccountClosing = Account.Closing__AM_Closing;
                    // The closing is shown with its sign as text, for example "62000 D".
                    txtCustClosing.Text = AccountClosing + " " + Account.ClosingSign__AM_ClosingSign;
                    double dblaccountLimit = Account.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the credit check off.
                    if (dblaccountLimit > 0)
                    {
                        // Only a debit closing is compared with the limit: with a limit of 50000, a
                        // debit closing of 62000 warns and a credit one does not.
                        if (AccountClosing > dblaccountLimit && !Account.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {

                            string msg = "Credit Limit exceeds...!!!" + Environment.NewLine
                                         + "Credit Limit : " + dblaccountLimit + " " + Environment.NewLine
                                         + "Outstanding Amount : " + AccountClosing + " ";
                            MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // This flag is read from the company INI file on every customer change. A
                    // missing key gives "F", which leaves the grid's discount cell unchanged.
                    string strCustDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double dblCustDisc = Account.AccDetails.Discount__AD_Discount;

                    if (strCustDiscoutFlag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dblCustDisc;
                        }
                    }

                    // The remarks box is overwritten with the customer name, replacing any remark
                    // typed earlier.
                    txtRemarks.Text = alstCustomer.SelText;
                    //Fill Pending references
                    List<ABM6_reference.referenceM> tmpReferences = new List<referenceM>();
                    referenceM objreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // The pending references are fetched with type "I" for the selected customer.
                    // Each one becomes a row tagged "I" in column 0.
                    tmpReferences = objreferenceM.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "I", "", "");
                    
                    int i = tmpReferences.Count;

                    // Set_DataGridView is called before any reference rows are inserted, so the
                    // inserts below work on the grid it leaves behind.
                    Set_DataGridView();

                    for (int j = 0; j < i; j++)
                    {
                        // Each reference goes in just above the grid's last row, so the list keeps
                        // its order. With one row present, the first reference goes in at index 0,
                        // the count becomes 2, and the second goes in at index 1.
                        int k = ( DataGridView2.Rows.Count - 1);
                        this.DataGridView2.Rows.Insert(k, 1);

                        this.DataGridView2[0, k].Value = "I";
                        DataGridViewCheckBoxCell ck = new DataGridViewCheckBoxCell();
                        // Column 1 is given a fresh checkbox cell set to false, so every reference
                        // starts unselected.
                        DataGridView2.Rows[k].Cells[1] = ck;
                        DataGridView2[1, k].Value = false;
                        DataGridView2[2, k].Value = tmpReferences[j].Id__R_Id;
                        DataGridView2[3, k].Value = tmpReferences[j].Type__R_Type;
                        DataGridView2[4, k].Value = tmpReferences[j].No__R_No;
                        DataGridView2[5, k].Value = "";
                        // The date is stored as short-date text, not as a DateTime value.
                        DataGridView2[6, k].Value = tmpReferences[j].Date__R_Date.ToShortDateString(); ;
                        DataGridView2[7, k].Value = "";
                        DataGridView2[8, k].Value = tmpReferences[j].Amount__R_Amt;
                        DataGridView2[9, k].Value = tmpReferences[j].TotalAmountRcvd;
                        // Columns 8 to 10 hold the reference amount, the amount already received
                        // and the amount still pending, in that order.
                        DataGridView2[10, k].Value = tmpReferences[j].AmountPending;
                        DataGridView2.Rows[k].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ formName ~ methodName() : message Source :
                // source". The same line is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
#region "Delivery ReadKeyword"
        private void alstDelivery_ShowList()
        {
            try
            {
                // Keyword list 2 holds the delivery values. Each keyword becomes a list item of
                // its text and id.
                List<Keyword> k = new List<Keyword>();
                //2 ==>Delivery;
                k = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> aItem = new List<AmisysItem>();
                for (int i = 0; i < k.Count; i++)
                {
                    aItem.Add(new AmisysItem(k[i].KeyValue__Z_KeyValue, k[i].Id__Z_Id));
                }

                // The delivery list's items are replaced as a whole on each call.
                alstDelivery.Items = aItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Fill Comboboxes in GridView"

        #region"Fill Tax type combo"
        public void Fill_CmbTaxType()
        {
            try
            {

                // Tax types are read from the company database. The first one is preselected so
                // that later fills keyed on the tax type have a value to work with.
                TaxType Obj_TaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> li_taxtype = new List<TaxType>();
                li_taxtype = Obj_TaxType.ReadAllTaxType();
                if (li_taxtype.Count > 0)
                {
                    int cnt = li_taxtype.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(li_taxtype[i].TaxType__z_taxtype.ToString(), li_taxtype[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to an item's string makes the ComboBox select that item, so
                        // SelectedItem is set for Fill_CmbInvType.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fill Invoice type combo"
        public void Fill_CmbInvType()
        {
            try
            {
                // The selected tax type's item value is the tax type id. If nothing is selected,
                // the cast or ToString fails and the catch logs it, leaving the invoice type combo
                // as it was.
                int taxTyPe_id = int.Parse(((AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());

                InvoiceType Obj_InvoiceType = new InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> li_acctype = new List<InvoiceType>();
                // The invoice type combo is cleared before the read, so a failed read leaves it
                // empty.
                cmbInvType.Items.Clear();

                li_acctype = Obj_InvoiceType.Read(taxTyPe_id);
                if (li_acctype.Count > 0)
                {
                    for (int i = 0; i < li_acctype.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(li_acctype[i].InvType__Z_InvType.ToString(), li_acctype[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fil Tax1 Combo"
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                // The accounts are read before the tax type is checked, but for "TaxFree" they are
                // ignored and only a "---" item with id 0 is offered.
                cmbTax1.Items.Clear();
                int mtr = 0;
                List<ABM6_Account.Account> li_acc = new List<ABM6_Account.Account>();
                li_acc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (li_acc.Count > 0)
                    {
                        for (int i = 0; i < li_acc.Count; i++)
                        {
                            // Each Tax1 item carries the account name, the account id, "0" and the
                            // account's tax percent.
                            cmbTax1.Items.Add(new AmisysItem(li_acc[i].Name__AM_AccName.ToString(), li_acc[i].Id__AM_AccId, "0", li_acc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                    // mtr stays 0, so the first item is always preselected. When no Tax1 account
                    // exists, cmbTax2 is emptied as well.
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[mtr].ToString();
                    }
                    else
                    {
                        cmbTax2.Items.Clear();
                    }
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fill Tax2 Combo"
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int mtr = 0;
                List<ABM6_Account.Account> li_acc = new List<ABM6_Account.Account>();
               
                // Only the "VAT" tax type lists real Tax2 accounts. Every other tax type gets a
                // single "---" item with id 0.
                li_acc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (li_acc.Count > 0)
                    {
                        for (int i = 0; i < li_acc.Count; i++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(li_acc[i].Name__AM_AccName.ToString(), li_acc[i].Id__AM_AccId, "", li_acc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                // Under "VAT" with no matching accounts, cmbTax2 stays empty and nothing is
                // selected.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[mtr].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region"Sales Combo"
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> li_acc = new List<ABM6_Account.Account>();
               
                // The sales accounts come from the global sales group and are filtered by the two
                // ids passed in.
                li_acc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (li_acc.Count > 0)
                {
                    for (int i = 0; i < li_acc.Count; i++)
                    {
                        // Under "TaxFree", only the account whose id equals the configured goods
                        // return account is listed. Any other tax type lists every account
                        // returned.
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (li_acc[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                cmbSales.Items.Add(new AmisysItem(li_acc[i].Name__AM_AccName.ToString(), li_acc[i].Id__AM_AccId, li_acc[i].AccDetails.ContactPerson1__AD_CtPerson1, li_acc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", li_acc[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbSales.Items.Add(new AmisysItem(li_acc[i].Name__AM_AccName.ToString(), li_acc[i].Id__AM_AccId, li_acc[i].AccDetails.ContactPerson1__AD_CtPerson1, li_acc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", li_acc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // The first sales account is preselected. If none is found, cmbTax1 is cleared,
                // and under "TaxFree" the user is told to set the goods return account.
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

        #region "ReadAgentList"

        private void alstAgent_ShowList()
        {
            try
            {
                // The agent dropdown opens 650 pixels right and 90 pixels down from the work group
                // box, with a fixed height of 350 and the width of the agent control.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 90;
                alstAgent.W_Width = this.alstAgent.Width;
                alstAgent.H_Height = 350;

                // The agents are all accounts in the global agent group.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Trasport ReadKeyword"
        private void alstTrasport_ShowList()
        {
            try
            {
                // Keyword list 1 holds the transport values, built the same way as the delivery
                // list.
                List<Keyword> k = new List<Keyword>();
                //1 ==>Trasport;
                k = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> aItem = new List<AmisysItem>();
                for (int i = 0; i < k.Count; i++)
                {
                    aItem.Add(new AmisysItem(k[i].KeyValue__Z_KeyValue, k[i].Id__Z_Id));
                }

                alstTrasport.Items = aItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Fill Group Combo"
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> li_accType = new List<ABM6_Item.ItemGroup>();
                li_accType = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with id 0 always takes index 0, so the group at list index i sits at
                // combo index i+1. For example, if the configured group is the third one read (i =
                // 2), Items[3] is selected.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (li_accType.Count > 0)
                {
                    int cnt = li_accType.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(li_accType[i].Name__IM_ItemName.ToString(), li_accType[i].Id__IM_ItemId));
                        if (li_accType[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i+1].ToString();
                        }
                    }
                    // A configured group of 0 selects "--ALL--". A non-zero group that matches no
                    // entry leaves the text unset.
                    if (Program.oGlobal.ItemGroup==0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Grid Settings"

        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is cleared and rebuilt, and becomes true
                // only after the layout is applied.
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;

                // The columns and starting rows come from the "SalesInvoiceNew" layout. The item
                // code below relies on its fixed column positions, such as 4 for the item id, 10
                // for the row tag, 28 for pcs, 34 for rate and 35 for total.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref this.dataGridView1);

                blnGridChanged = true;

                // Row 0 is hidden, so the layout must create at least one row; otherwise this line
                // throws and is logged. Item rows then start at index 1.
                this.dataGridView1.Rows[0].Visible = false;

                int i = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Duplicate Item Message"

        public void Duplicate_ItemEntry()
        {

            try
            {

                // The answer only decides whether to return early, and nothing follows the
                // question either way.
                DialogResult dlg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    #endregion

        #region "Add Item New"

        public void SetAddItemNew()
        {
            try
            {
                // An empty item name stops the add before any grid change.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // A blank stock quantity counts as 0. With stock validation on, that blocks a new
                // line.
                if (txtStockQty.Text.ToString().Trim() == "")
                {
                    txtStockQty.Text = "0";
                }

                string strValidateStkFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemStockValidate", "F");

                // The stock check applies only to new lines (Flag "N"), and only when
                // ItemStockValidate is "T" in the company INI. A stock of zero or less then
                // refuses the item.
                if (Flag == "N")
                {
                    if (strValidateStkFlag == "T")
                    {
                        if (Convert.ToDouble(txtStockQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Stock is Less Than Zero." + "You can not Add this Item.", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") {  txtRate.Text = "0"; }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }

                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                
                int i = 1;
                string varduprow = "";
                int j = dataGridView1.Rows.Count;
                // Each row tagged "I" in column 10 is checked, except the row being edited
                // (IntRow), for the same item id in column 4. With IntRow at -1, every item row is
                // checked.
                for (int t = 0; t < j; t++)
                {
                    if (dataGridView1[10, t].Value.ToString() == "I" && t != IntRow)
                    {
                        if (dataGridView1[4, t].Value.ToString() == alstItem.SelId.ToString())
                        {
                            varduprow = "T";

                        }
                    }
                }
                if (varduprow.ToString() == "T")
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // For a new line, i starts at 1 and is raised once for each "I" row. The new row
                // therefore goes straight after the existing item rows. For example, with items at
                // rows 1 and 2, i becomes 3 and the new row is inserted at index 3.
                if (Flag == "N")
                {
                    for (int q = 0; q <= dataGridView1.Rows.Count - 1;q++ )
                    {
                        if (dataGridView1[10, q].Value.ToString() == "I")
                        {
                             i++;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    // Otherwise the row at IntRow is overwritten in place, so btnAdd_Click covers
                    // both adding and editing.
                    i = IntRow;
                }

                // Column 0 gets the row index i as the line's serial number.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = this.alstCustomer.SelId;
                dataGridView1[2, i].Value = this.alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = this.alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = this.alstItem.SelId;
                dataGridView1[5, i].Value = this.alstItem.SelText;
                dataGridView1[7, i].Value = this.txtDesign.Text;
                dataGridView1[21, i].Value = this.txtItemRemarks.Text;
                dataGridView1[10, i].Value = "I";
                // Pcs is written to both column 28 and column 33 as a double.
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                //For PCS MTRS 3
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                double varpcs = Convert.ToDouble(txtPcs.Text);
                double varrate = Convert.ToDouble(txtRate.Text);
                // The line total is pcs times rate. For example, 12 pcs at 45.5 gives 546 in
                // column 35.
                double vartotal = varpcs * varrate;
                dataGridView1[35, i].Value = vartotal;
                dataGridView1[21, i].Value = this.txtItemRemarks.Text;
                // The current cell is moved to the last row and then to row i, so row i ends up
                // selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, i];
                // txtP and txtTotal are filled from the grid's last row, not from row i.
                this.txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag, the button caption and IntRow (reset by Clear_GridTextBoxes) go back to
                // add mode after each successful add or edit.
                this.Flag = "N";
                this.btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Add Item Edit"
        public void SetAddItemEdit()
        {
            try
            {
                // The row being edited is always IntRow. The caller must point it at a valid row,
                // or the writes throw and are logged.
                int i = IntRow;
                int c = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "") { this.txtPcs.Text = "0"; }
                if (txtRate.Text == ""){this.txtRate.Text = "0";}
                if (txtPcs.Text == ""){ this.txtPcs.Text = "0"; }
                if (txtRate.Text == ""){ this.txtRate.Text = "0"; }

                // If either pcs or rate is zero or less, one question covers both. A no leaves the
                // row unchanged and edit mode still active.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        return;
                    }
                }
                c = IntRow;
                dataGridView1[1, c].Value = this.alstCustomer.SelId;
                dataGridView1[2, c].Value = this.alstItem.SelGroupId.ToString();
                dataGridView1[3, c].Value = this.alstItem.SelGroup.ToString();
                // This method stores the item id, pcs and rate as strings, while SetAddItemNew
                // stores them as numbers. Code that reads these cells should not depend on their
                // type.
                dataGridView1[4, c].Value = this.alstItem.SelId.ToString();
                dataGridView1[5, c].Value = this.alstItem.SelText.ToString(); ;
                dataGridView1[7, c].Value = this.txtDesign.Text;
                dataGridView1[21, c].Value = this.txtItemRemarks.Text;
                dataGridView1[10, c].Value = "I";
                dataGridView1[28, c].Value = txtPcs.Text.ToString();
                //For PCS MTRS 3
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, c].Value = "P";
                }
                else
                {
                    dataGridView1[31, c].Value = "M";
                }

                dataGridView1[33, c].Value = txtPcs.Text.ToString();
                dataGridView1[34, c].Value = this.txtRate.Text;
                double varpcs = Convert.ToDouble(txtPcs.Text);
                double varrate = Convert.ToDouble(txtRate.Text);
                double vartotal = varpcs * varrate;
                // The total is recomputed from the parsed values, for example "10" × "20" gives
                // 200.
                dataGridView1[35, c].Value = vartotal;
                dataGridView1[21, c].Value = this.txtItemRemarks.Text;

                // Edit mode ends here, but unlike SetAddItemNew, the entry boxes and IntRow are
                // left as they are.
                this.Flag = "N";
                this.btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "AddItem"
        public void AddItem(long Id)
        {
            try
            {
                // The empty-item message does not stop the call; SetAddItemNew shows its own
                // warning and returns.
                if (alstItem.SelText == "") { MessageBox.Show("Please Enter Item..."); }
                // Both SaveFlag values route the same way: Flag "N" goes to SetAddItemNew and "E"
                // to SetAddItemEdit. Any other SaveFlag or Flag value does nothing.
                if (SaveFlag == "New")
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
                else if (SaveFlag == "Edit")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Add btnClick"
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The button always calls SetAddItemNew, which checks Flag itself to add a new row
                // or overwrite IntRow.
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Set Focus"
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow -1 marks that no row is being edited, so the next duplicate check scans
                // every item row.
                IntRow = -1;
                txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                // Focus returns to the group combo for the next entry. Stock quantity and unit are
                // not cleared.
                this.cmbGroup.Focus();
                this.txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Show Transaction Data On Datagrid"
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // Fill_Trandata copies the selected grid row back into the entry boxes. It needs a
                // current row in dataGridView1, or it throws and logs.
                ABM6_Challan.Defination.Challan Challan;
                ChallanTransaction ch;
                ABM6_Item.Item item;
                // For a new document, the item and group selections are kept as they are, and
                // design, pcs, rate and remarks come from columns 7, 28, 34 and 21 of the current
                // row.
                if (SaveFlag == "New")
                {
                    Challan = new ABM6_Challan.Defination.Challan();
                    ch = new ChallanTransaction();
                    item = new ABM6_Item.Item();
                    string ItemText = alstItem.SelText;
                    string Grp = this.cmbGroup.Text;
                    this.txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan PChallan = new ABM6_Challan.Defination.PChallan();
                    ch = new ChallanTransaction();
                    item = new ABM6_Item.Item();
                    // For a saved document, the item is read again by ItemId and the group by the
                    // Id argument, so the item list and group combo show their stored names.
                    item = Program.ObjItemDL.ReadItem(ItemId);
                    this.alstItem.SelText = item.Name__IM_ItemName;
                    this.alstItem.SelId = Convert.ToInt32(item.Id__IM_ItemId);
                    ABM6_Item.ItemGroup IGid = new ABM6_Item.ItemGroup();
                    IGid = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = IGid.Name__IM_ItemName.ToString();
                    // This branch refills design, pcs and rate but not the item remarks.
                    this.txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
