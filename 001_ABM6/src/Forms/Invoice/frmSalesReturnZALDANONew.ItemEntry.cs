/*
 * Handles item entry on a sales-return form. Picking a customer fills the agent, transport, city,
 * credit days, closing balance and a list of pending invoices. Other methods load lookup lists and
 * the combo boxes for tax type, invoice type, Tax1, Tax2 and sales account, several of which read
 * the current tax-type text. AddColumns builds the item grid from a saved layout, and AddItem or
 * btnAdd_Click write the entry boxes into it through SetAddItemNew (insert, or overwrite in edit
 * mode) or SetAddItemEdit (overwrite), steered by the form fields Flag ("N" or "E"), IntRow (row
 * being edited, -1 for none) and SaveFlag. Every method catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        #region Function & Procedure


        /// <summary>
        /// Runs when a customer is chosen in alstCustomer. It reads the account once, copies its
        /// details into the header controls, checks the credit limit, may copy the discount to the
        /// item grid, and rebuilds the pending-invoice list. A selected id of 0 or less does
        /// nothing, so clearing the customer leaves every field as it was. An exception stops the
        /// fill at that step: controls already set keep their new values and later ones keep the
        /// old ones.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string Text = alstCustomer.SelText;
                long Id = alstCustomer.SelId;
                if (Id > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    // Every value used below comes from this one account read, including its
                    // AccDetails part.
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(Id);
                    // An agent id that is not a whole number makes int.Parse throw, and the catch
                    // below then skips the rest of the customer fill.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    // Each of these fields is written only when the account value is not null, so
                    // a null agent name, transport or city keeps whatever the previously selected
                    // customer put there.
                    if (ObjAccount.AccDetails.AgentName1 != null) { alstAgent.SelText = ObjAccount.AccDetails.AgentName1; }
                    if (ObjAccount.AccDetails.Transport__AD_Transport != null) { alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport; }
                    if (ObjAccount.AccDetails.Transport__AD_Transport != null) { txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString(); }
                    if (ObjAccount.AccDetails.City__AD_City != null) { txtCity.Text = ObjAccount.AccDetails.City__AD_City; }
                    // Credit days is written without a null check, e.g. 30 becomes "30".
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    DateTime InvDate = dtpDate.Value;
                    double Closing = ObjAccount.Closing__AM_Closing;

                    // Shows the closing balance followed by its sign, e.g. "1500 Dr".
                    txtCustClosing.Text = Closing.ToString() + " " + ObjAccount.ClosingSign__AM_ClosingSign.ToString();


                    double CustLimit = ObjAccount.AccDetails.Limit__AD_CreditLimit;
                    // A credit limit of zero or less turns the check off; otherwise the message is
                    // shown only when the closing balance is above the limit.
                    if (CustLimit > 0)
                    {
                        // The sign is trimmed and upper-cased first, so " cr" also counts as
                        // credit. With a limit of 10000 and a closing of 12000, a "Dr" sign shows
                        // the message while a "Cr" sign does not.
                        if (Closing > CustLimit && !ObjAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CustLimit + " " + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            // The message only warns; after OK the method goes on to fill the rest
                            // of the form as usual.
                            MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }


                    // The flag is read from the SalesInvoiceNew section of the company INI, and
                    // the test below is case-sensitive, so only an upper-case "T" turns the copy
                    // on.
                    String CustDisFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double CustDis = ObjAccount.AccDetails.Discount__AD_Discount;

                    // The customer discount is copied to the grid only when the company INI sets
                    // CustDiscoutFlag to "T"; the default is "F".
                    if (CustDisFlag == "T")
                    {
                        // Reads the discount cell of the row 20 up from the bottom of
                        // dataGridView1; fewer than 20 rows throws, and the catch below reports it
                        // and skips the pending-invoice list.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                        {
                            // Column 34 is the column that SetAddItemNew and SetAddItemEdit fill
                            // with the rate from txtRate.
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CustDis;
                        }

                    }

                    // Remarks default to the customer name and replace any text typed earlier.
                    txtRemarks.Text = alstCustomer.SelText;


                    #region For Load Grid Data from refrence table



                    List<ABM6_reference.referenceM> list = new List<ABM6_reference.referenceM>();
                    // The reference reader is built from Program.MyCmp2 and Program.oGlobal, the
                    // same objects used elsewhere in this file for company data.
                    ABM6_reference.referenceM parent = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the customer's pending "I" references; each one becomes a pink row in
                    // DataGridView2.
                    list = parent.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");
                    // With no pending references the loop body never runs, and DataGridView2 stays
                    // as Set_DataGridView leaves it.
                    int totalCount = list.Count;


                    // Set_DataGridView is called before the loop so that each customer selection
                    // starts a fresh list of pending invoices.
                    Set_DataGridView();

                    for (var i = 0; i < totalCount; i++)
                    {
                        // Each row is inserted above the last row of DataGridView2, so the last
                        // row stays at the bottom and the invoices keep the order of the list.
                        var Row = DataGridView2.Rows.Count - 1;
                        // Inserting at Rows.Count - 1 needs at least one row already in
                        // DataGridView2; with none, Row would be -1 and the insert would throw
                        // into the catch below.
                        DataGridView2.Rows.Insert(Row, 1);
                        // Column 0 repeats the "I" reference type requested from the reader.
                        DataGridView2[0, Row].Value = "I";

                        // Cell 1 is replaced with a checkbox that starts unchecked.
                        DataGridViewCheckBoxCell ch1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[Row].Cells[1] = ch1;
                        DataGridView2[1, Row].Value = false;
                        // Columns 2 to 10 take the reference id, type, number, date, amount,
                        // amount received and amount pending, with columns 5 and 7 left as empty
                        // strings.
                        DataGridView2[2, Row].Value = list[i].Id__R_Id;
                        DataGridView2[3, Row].Value = list[i].Type__R_Type;
                        DataGridView2[4, Row].Value = list[i].No__R_No;
                        DataGridView2[5, Row].Value = "";
                        // The date is stored as text in the current culture's short format, not as
                        // a DateTime.
                        DataGridView2[6, Row].Value = list[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, Row].Value = "";
                        DataGridView2[8, Row].Value = list[i].Amount__R_Amt;
                        DataGridView2[9, Row].Value = list[i].TotalAmountRcvd;
                        DataGridView2[10, Row].Value = list[i].AmountPending;
                        DataGridView2.Rows[Row].DefaultCellStyle.BackColor = Color.Pink;


                    }

                    #endregion

                }
            }
            catch (Exception ex)
            {
                // Every catch in this file builds this same text from the form's Name, the name of
                // the running method, the exception message and its source. It stores the text in
                // the LogMessage field, shows it to the user and then passes it to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds alstDelivery's items on each call from keyword list 2, one entry per keyword;
        /// the new list replaces the earlier one instead of adding to it.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Each entry shows the keyword value and carries the keyword id as its value.
                    list1.Add(new Weldano.AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstDelivery.Items = list1;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbtaxtype from all tax types, showing the tax-type name and keeping its id as
        /// the item's value. When the read returns nothing, the combo stays empty and no tax type
        /// is selected, so a later Fill_CmbInvType call finds no SelectedItem.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> ListTaxType = new List<ABM6_Account.Defination.TaxType>();
                ListTaxType = ObjTaxType.ReadAllTaxType();
                if (ListTaxType.Count > 0)
                {
                    for (int i = 0; i < ListTaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(ListTaxType[i].TaxType__z_taxtype.ToString(), ListTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Selects the first tax type, which then drives the invoice-type, tax and
                        // sales-account lists.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Reloads cmbInvType with the invoice types of the tax type currently selected in
        /// cmbtaxtype, then picks the first one. The selected item's Value must parse as an int; a
        /// non-numeric value throws and is caught.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // Needs a selected tax type; when nothing is selected the cast throws and the
                // invoice-type list is left empty.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> ListInvType = new List<ABM6_Account.Defination.InvoiceType>();
                // The clear runs only after the tax-type id has been parsed, so a failed parse
                // keeps the previous invoice types in the combo.
                cmbInvType.Items.Clear();
                ListInvType = ObjInvType.Read(TaxTypeId);
                if (ListInvType.Count > 0)
                {
                    for (int i = 0; i < ListInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(ListInvType[i].InvType__Z_InvType.ToString(), ListInvType[i].Id__Z_Id));

                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Reloads cmbTax1 with the tax accounts that match TaxTypeId, Per and VatType, then
        /// selects the first entry. The account read also runs for TaxFree, but its result is then
        /// ignored.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // count is never changed, so the selection below is always the first item.
                int count = 0;
                List<ABM6_Account.Account> ListTax1 = new List<ABM6_Account.Account>();
                ListTax1 = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // For "TaxFree" only the "---" entry with id 0 is offered, whatever the account
                // list returns.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (ListTax1.Count > 0)
                    {
                        for (int i = 0; i < ListTax1.Count; i++)
                        {
                            // Each item keeps the account name, the account id, the fixed string
                            // "0" and the account's tax percentage from AccDetails.
                            cmbTax1.Items.Add(new Weldano.AmisysItem(ListTax1[i].Name__AM_AccName.ToString(), ListTax1[i].Id__AM_AccId, "0", ListTax1[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[count].ToString();
                }
                else
                {
                    // When there are no Tax1 accounts, the Tax2 list is cleared as well.
                    cmbTax2.Items.Clear();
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
        /// Reloads cmbTax2 from the accounts matching TaxTypeId and VatType, then selects the first
        /// entry. The read also runs for non-VAT tax types, whose result is not used.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int count = 0;
                List<ABM6_Account.Account> ListTax2 = new List<ABM6_Account.Account>();
                ListTax2 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                // Tax2 accounts are listed only for "VAT"; any other tax type gets the single
                // "---" entry.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (ListTax2.Count > 0)
                    {
                        for (int i = 0; i < ListTax2.Count; i++)
                        {
                            // Items carry the account name, the id, an empty string in the third
                            // slot and the account's tax percentage.
                            cmbTax2.Items.Add(new Weldano.AmisysItem(ListTax2[i].Name__AM_AccName.ToString(), ListTax2[i].Id__AM_AccId, "", ListTax2[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                // For VAT with no matching accounts, the combo stays empty and nothing is
                // selected; unlike Fill_CmbTax1, no other combo is cleared.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[count].ToString();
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
        /// Reloads cmbSales with accounts of the sales group in Program.oGlobal.GrpSales, filtered
        /// by SalesId1 and SalesId2, and selects the first one. Items keep the account name, id,
        /// first contact person, tax-type id, "0" and tax percentage.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> ListSales = new List<ABM6_Account.Account>();
                ListSales = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (ListSales.Count > 0)
                {
                    for (int i = 0; i < ListSales.Count; i++)
                    {
                        // Under "TaxFree" only the configured goods-return account may be picked
                        // as the sales account.
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            // Under TaxFree, a list in which no account id equals GoodsReturnAcc
                            // leaves the combo empty and leads to the warning below.
                            if (ListSales[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                cmbSales.Items.Add(new Weldano.AmisysItem(ListSales[i].Name__AM_AccName.ToString(), ListSales[i].Id__AM_AccId, ListSales[i].AccDetails.ContactPerson1__AD_CtPerson1, ListSales[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ListSales[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbSales.Items.Add(new Weldano.AmisysItem(ListSales[i].Name__AM_AccName.ToString(), ListSales[i].Id__AM_AccId, ListSales[i].AccDetails.ContactPerson1__AD_CtPerson1, ListSales[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ListSales[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    // When no sales account is found the Tax1 list is cleared. Under TaxFree the
                    // user is told to set the goods-return account variable.
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
        /// Sets the agent list's position to 650 right of and 90 below gbWork's location, its width
        /// to the control's own width and its height to 350. It then fills the list with the
        /// accounts of the agent group in Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 90;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like alstDelivery_ShowList but for keyword list 1: alstTrasport gets one text/id
        /// entry per keyword, replacing any earlier items.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {

                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    list1.Add(new Weldano.AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstTrasport.Items = list1;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbGroup with "--ALL--" followed by every item group, then selects the group
        /// whose id equals Program.oGlobal.ItemGroup. For example, if that id belongs to the third
        /// group in the list (i = 2), Items[3] is selected. When the read returns no groups, only
        /// "--ALL--" is added and nothing is selected, because the id-0 check sits inside the count
        /// test.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ABM6_Item.ItemGroup> list = new List<ABM6_Item.ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" takes index 0, so group i in the list is Items[i + 1].
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The display text and value come from the group's name and id fields.
                        cmbGroup.Items.Add(new Weldano.AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                        if (list[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();

                        }
                    }
                    // The default group id 0 selects "--ALL--".
                    if (Program.oGlobal.ItemGroup == 0)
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
        /// Rebuilds dataGridView1 from scratch, then lets the saved SalesInvoiceNew layout supply
        /// the columns. Because AllowUserToAddRows is off, Rows.Count counts only real rows, which
        /// the loops and last-row reads in SetAddItemNew rely on. The layout must leave at least
        /// one row, since row 0 is indexed right after; with no rows that line throws after
        /// blnGridChanged is already back to true.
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

                // blnGridChanged stays false while the columns are rebuilt, so handlers that check
                // it can skip this work.
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Hides the first row of the new layout; SetAddItemNew inserts items from index 1
                // onward.
                dataGridView1.Rows[0].Visible = false;

                var count1 = dataGridView1.Rows.Count;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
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
        /// Validates the entry boxes and warns about duplicates. It then writes the item into
        /// dataGridView1, inserting a new row when Flag is "N" and overwriting row IntRow
        /// otherwise, and finally refreshes the totals boxes and clears the entry fields. Each No
        /// answer to a prompt returns before the grid is touched and moves focus to the field in
        /// question.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                // Blank pieces or rate become "0" so the conversions below do not fail on an empty
                // string; text that is not a number still throws a FormatException, which the
                // catch reports.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // Any count of zero or less, negatives included, asks for confirmation; answering
                // Yes carries on with that value.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int Row = 1;


                String dup = "";

                // The count is taken once, before any insert, so the loop covers exactly the rows
                // present when the check starts.
                int count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // Only rows marked "I" in column 10 are item rows; the row being edited
                    // (IntRow) is skipped so an item is not counted as a duplicate of itself. A
                    // null in column 10 or 4 of any row throws here.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != (IntRow))
                    {
                        // The comparison is on strings, so it matches both the long ids that
                        // SetAddItemNew stores and the string ids that SetAddItemEdit stores.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            dup = "T";
                        }
                    }
                }

                // The prompt appears at most once, however many matching rows there are.
                if (dup.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // In "N" mode the new row goes just after the existing "I" rows: Row starts at 1,
                // so with three item rows it is inserted at index 4.
                if (Flag == "N")
                {
                    // This counting loop also reads column 10 of every row, so each row needs a
                    // non-null value there.
                    for (var i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Row = Row + 1;
                        }
                    }
                    // The new row starts with empty cells, which the assignments below fill.
                    dataGridView1.Rows.Insert(Row, 1);
                }
                else
                {
                    // In edit mode the row chosen in the grid is overwritten instead of a new one
                    // being inserted.
                    Row = IntRow;
                }


                // Column 0 gets the row's grid index as its serial, e.g. the first item inserted
                // at index 1 gets 1. Cells not written here, such as 6 and 8, keep whatever the
                // row held before.
                dataGridView1[0, Row].Value = Row;
                // Every item row also carries the selected customer id.
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId;
                dataGridView1[5, Row].Value = alstItem.SelText;
                dataGridView1[7, Row].Value = txtDesign.Text;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[9, Row].Value = txtBarCode.Text.ToString();
                // The "I" mark is what the duplicate check and the row count above look for, so a
                // row without it is not treated as an item.
                dataGridView1[10, Row].Value = "I";

                // New rows store pieces and rate as doubles; SetAddItemEdit stores them as
                // strings, so code that reads these cells has to handle both types.
                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());
                // Only the exact text "PCS" gives "P"; any other unit text, including an empty
                // one, is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Row].Value = "P";
                }
                else
                {
                    dataGridView1[31, Row].Value = "M";
                }
                // Column 33 receives the same piece count as column 28.
                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);

                double pcs1 = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                // The line amount is pieces times rate, e.g. 12 pcs at 45.5 gives 546.
                double Amt = pcs1 * Rate;

                dataGridView1[35, Row].Value = Amt;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                // Moving the current cell to the last row and then to Row makes the grid select
                // and scroll to the new row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Row];
                // The totals boxes read the last grid row, which is the totals row when the new
                // item is inserted above it.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag to "N" sends the next add back to insert mode. The button caption
                // returns to "&Add", where the ampersand makes A the keyboard shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
                // The entry boxes are cleared only after a complete write; every early return
                // above leaves them as typed.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites row IntRow with the entry boxes and is reached through AddItem when Flag is
        /// "E". Unlike SetAddItemNew, it does not check for an empty item or duplicates, does not
        /// refresh txtP and txtTotal, and does not clear the entry boxes or IntRow.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {

                // IntRow must point at an existing row; at -1, as left by Clear_GridTextBoxes, the
                // first cell write throws and the catch reports it.
                int Row = IntRow;
                var count1 = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // In edit mode one prompt covers both zero pieces and zero rate; answering No
                // leaves the row and Flag unchanged.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
              
                // In edit mode column 0 (the serial) and column 9 (the barcode) are left as they
                // are.
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                // Unlike SetAddItemNew, this stores the item id as a string; the duplicate check
                // compares strings, so either form matches.
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();
                dataGridView1[7, Row].Value = txtDesign.Text;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[10, Row].Value = "I";

                dataGridView1[28, Row].Value = txtPcs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Row].Value = "P";
                }
                else
                {
                    dataGridView1[31, Row].Value = "M";
                }
                dataGridView1[33, Row].Value = txtPcs.Text.ToString(); 
                dataGridView1[34, Row].Value = txtRate.Text;
                double pcs1 = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                // The amount is recomputed from the text, e.g. 3 pieces at 120 give 360, and is
                // stored as a double even though pieces and rate are stored as strings here.
                double Amt = pcs1 * Rate;
                dataGridView1[35, Row].Value = Amt;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                // After an overwrite the form returns to insert mode, but IntRow keeps its value
                // until Clear_GridTextBoxes runs.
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
        /// Routes an add request by SaveFlag and Flag. When SaveFlag is neither "New" nor "Edit",
        /// or Flag is neither "N" nor "E", nothing is written to the grid.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The empty-item message does not stop the method; SetAddItemNew checks again and
                // returns.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");

                }
                // Items can be added only while the form is in New or Edit mode; Flag then chooses
                // between insert and overwrite.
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
        /// Calls SetAddItemNew whatever SaveFlag is, so Flag and IntRow alone decide between insert
        /// and overwrite here. The focus step then runs even when SetAddItemNew returned early,
        /// replacing the focus it had set on the field that failed.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            try
            {
                SetAddItemNew();
                // After an add, focus goes to the control named by AddItemFocus in the INI
                // ("Item", "Barcode", or the group box by default).
                string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "AddItemFocus", "Group");
                if (str == "Item")
                {
                    alstItem.Focus();
                }
                else if (str == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Empties the item entry boxes and the item list selection and moves focus to cmbGroup;
        /// grid rows are not touched. SetAddItemNew calls it after a complete write.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtBarCode.Text = "";
                // Setting IntRow to -1 ends edit mode, so the duplicate check in SetAddItemNew
                // compares against every item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
