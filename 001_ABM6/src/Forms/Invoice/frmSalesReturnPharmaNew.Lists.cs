/*
 * Loads the combo boxes and pop-up lists of a pharma sales-return form from data-layer reads,
 * builds the item grid, and appends item lines to it from the entry controls. Setup runs once, on
 * the first activation: theme, user rights, grid columns, cleared controls and default values.
 * Some lists depend on others, so order matters: Fill_CmbInvType reads the tax type selected in
 * cmbtaxtype, and the Tax1/Tax2 fillers branch on cmbtaxtype's text. Picking a customer copies its
 * account details into the form and lists its pending references in DataGridView2. SetAddItemNew
 * writes one row into dataGridView1, where "I" in column 10 marks item rows and row 0 stays
 * hidden. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using Weldano;
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using LorraTor;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reports;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_reference;
using ABM6_Account.Defination;
using ClassLibrary1; // For INIAccess.INIRead

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {
        /// <summary>
        /// Loads every tax type into cmbtaxtype as an AmisysItem, with the tax type name as text
        /// and its Id as value, then selects the first one. If the read returns no rows, the combo
        /// is left cleared with nothing selected, and a later Fill_CmbInvType call then fails when
        /// it reads SelectedItem.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType objtaxtype = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> lsttax = new List<TaxType>();
                lsttax = objtaxtype.ReadAllTaxType();
                if (lsttax.Count > 0)
                {
                    for (int i = 0; i < lsttax.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(lsttax[i].TaxType__z_taxtype.ToString(), lsttax[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to an item's own string selects that item by matching text,
                        // so the first tax type becomes SelectedItem.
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
        /// Loads the invoice types for the tax type currently selected in cmbtaxtype, so
        /// Fill_CmbTaxType (or a selection) must come first, then selects the first invoice type.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // This runs before cmbInvType is cleared. If no tax type is selected, the cast
                // yields null and reading Value throws, so the catch runs and the old invoice
                // types stay in the combo. int.Parse also throws when the stored Id is outside the
                // int range.
                int result1 = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                InvoiceType objinvType = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> invtype = new List<InvoiceType>();
                cmbInvType.Items.Clear();

                invtype = objinvType.Read(result1);
                if (invtype.Count > 0)
                {
                    for (int i = 0; i < invtype.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(invtype[i].InvType__Z_InvType.ToString(), invtype[i].Id__Z_Id));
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
        /// Makes the Activated handler do its setup only on the first activation.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// This runs only the first time the form is activated. Later activations leave the grid
        /// and the controls as they are.
        /// </summary>
        private void frmSalesReturnPharmaNew_Activated(object sender, EventArgs e)
        {
            if (blnActivatedOnce)
            {
                return;
            }
            // The flag is set before the try block, so a setup that throws is not run again on the
            // next activation.
            blnActivatedOnce = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme is applied and user rights are set before the grid and the lists are
                // filled.
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Items.Add("Credit Sale");
                // Index 1 is "Credit Sale", so credit is the default payment mode.
                cmbCashCredit.Text = cmbCashCredit.Items[1].ToString();

                Fill_PrintPreview_CheckBox();
                txtSuffix.Text = "SR";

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
        /// Places the customer pop-up list at an offset of (125, 90) from gbContainer's position
        /// and passes it the company object and the customer group number as a string.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 125;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked, and only when SelId is above 0. It reads the customer's
        /// account and copies its agent, transport and city into the form. It then selects the tax
        /// type and invoice type whose combo Value matches the account, and lists the customer's
        /// pending references.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string alstCustomerText = alstCustomer.SelText;
                long alstCustomerId = alstCustomer.SelId;

                if (alstCustomerId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomerId);
                    // The agent id is parsed to int. A value that doesn't parse or fit throws, and
                    // the catch then skips the combo matching and the reference list below.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    txtTransport.Text = (objAccount.AccDetails.Transport__AD_Transport.ToString());
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                    AmisysItem comboitem;
                    // Each item is compared with the account's tax type id, and the loop does not
                    // stop at a match. If several items match, the last one wins. If none matches,
                    // cmbtaxtype keeps its current text.
                    for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                    {
                        comboitem = new AmisysItem();
                        comboitem = (AmisysItem)cmbtaxtype.Items[i];
                        if (comboitem.Value == objAccount.AccDetails.TaxTypeId__AD_TaxTypeId)
                        {
                            cmbtaxtype.Text = comboitem.Text;
                        }
                    }
                    // Same matching for the invoice type. This method does not call
                    // Fill_CmbInvType, so the items searched are the ones already in cmbInvType.
                    for (int i = 0; i < cmbInvType.Items.Count; i++)
                    {
                        comboitem = new AmisysItem();
                        comboitem = (AmisysItem)cmbInvType.Items[i];
                        if (comboitem.Value == objAccount.AccDetails.InvTypeId__AD_InvTypeId)
                        {
                            cmbInvType.Text = comboitem.Text;
                        }
                    }


                    List<referenceM> lstadj = new List<referenceM>();
                    referenceM objAdj = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the customer's pending references, passing "I" and two empty strings.
                    // Set_DataGridView is then called before any row is inserted.
                    lstadj = objAdj.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");
                    int nAdjLstCount = lstadj.Count;
                    Set_DataGridView();
                    for (int i = 0; i < nAdjLstCount; i++)
                    {
                        // Each reference goes in just above the grid's last row, so that row stays
                        // at the bottom. Example: with one row in the grid, reference 1 goes to
                        // index 0 and the old row moves to 1, then reference 2 goes to index 1.
                        // The references thus keep list order. If the grid has no rows, RwIndx is
                        // -1 and Insert throws.
                        int RwIndx = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RwIndx, 1);
                        DataGridView2[0, RwIndx].Value = "I";
                        // Column 1 holds a 1-based serial and column 2 the reference's Id. Columns
                        // 5 and 7 are left as empty strings.
                        DataGridView2[1, RwIndx].Value = i + 1;
                        DataGridView2[2, RwIndx].Value = lstadj[i].Id__R_Id;
                        DataGridView2[3, RwIndx].Value = lstadj[i].Type__R_Type;
                        DataGridView2[4, RwIndx].Value = lstadj[i].No__R_No;
                        DataGridView2[5, RwIndx].Value = "";
                        DataGridView2[6, RwIndx].Value = lstadj[i].Date__R_Date;
                        DataGridView2[7, RwIndx].Value = "";
                        DataGridView2[8, RwIndx].Value = lstadj[i].Amount__R_Amt;
                        DataGridView2[9, RwIndx].Value = lstadj[i].TotalAmountRcvd;
                        DataGridView2[10, RwIndx].Value = lstadj[i].AmountPending;
                        // Each reference row gets a pink background.
                        DataGridView2.Rows[RwIndx].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Fills the delivery pop-up from keyword list 2, using the keyword text and its Id.
        /// alstTrasport_ShowList uses the same pattern with list 1.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> data = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    data.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                alstDelivery.Items = data;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales-group accounts read for SalesId1 and SalesId2 into cmbSales. Each
        /// AmisysItem carries the account name, the account id, "0", the tax type id as a double,
        /// "0" and the tax percentage.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                string strAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                // The account preselected in cmbSales is the one whose id equals GoodsReturnAcc.
                long AccId = Program.oGlobal.GoodsReturnAcc;
                int m = 0;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                lstAcc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (lstAcc.Count > 0)
                {
                    for (int i = 0; i < lstAcc.Count; i++)
                    {
                        // m ends at the index of the last account whose id matches. If no account
                        // matches, m stays 0 and the first account is selected.
                        if (AccId == lstAcc[i].Id__AM_AccId)
                        {
                            m = i;
                        }

                        cmbSales.Items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName.ToString(), lstAcc[i].Id__AM_AccId, "0", (double)lstAcc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lstAcc[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[m].ToString();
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
        /// Fills cmbTax1 from the Tax1 accounts for the given tax type, percentage and VAT type,
        /// and preselects the account whose id matches the INI setting
        /// SalesPharmaInvoiceNew/SalesAccId.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                string strAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                // An empty INI value gives 0. Convert.ToInt64 throws if the value is not numeric. The
                // catch then shows and logs the error, and cmbTax1 stays empty because it was cleared above.
                long AccId = strAccId == "" ? 0 : Convert.ToInt64(strAccId.ToString());
                int m = 0;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                // The accounts are read before the TaxFree test, so a read that throws leaves
                // cmbTax1 empty even for TaxFree.
                lstAcc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // When the tax type text is exactly "TaxFree", the combo gets one placeholder
                // "---" item with value 0 and the accounts read above are not listed.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", (long)0));
                }
                else
                {
                    if (lstAcc.Count > 0)
                    {
                        for (int i = 0; i < lstAcc.Count; i++)
                        {
                            if (AccId == lstAcc[i].Id__AM_AccId)
                            {
                                m = i;
                            }
                            cmbTax1.Items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName.ToString(), lstAcc[i].Id__AM_AccId, "0", (double)lstAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                if (cmbTax1.Items.Count > 0)
                {
                    // In the TaxFree branch m is 0, so the placeholder is selected. Example: an
                    // empty INI value gives AccId 0; if no account has id 0, m stays 0 and the
                    // first account is selected.
                    cmbTax1.Text = cmbTax1.Items[m].ToString();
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
        /// Fills cmbTax2 the other way round from cmbTax1: accounts are listed only when the tax
        /// type text is exactly "VAT", and any other type gets the single "---" placeholder with
        /// value 0.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                string strAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                // As in Fill_CmbTax1, an empty INI value gives 0, and a non-numeric value throws
                // before the list is read, which leaves cmbTax2 empty.
                long AccId = strAccId == "" ? 0 : Convert.ToInt64(strAccId.ToString());
                int m = 0;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                lstAcc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (lstAcc.Count > 0)
                    {
                        for (int i = 0; i < lstAcc.Count; i++)
                        {
                            if (AccId == lstAcc[i].Id__AM_AccId)
                            {
                                m = i;
                            }
                            cmbTax2.Items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName.ToString(), lstAcc[i].Id__AM_AccId, "", (double)lstAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", (long)0));
                }
                // With "VAT" and no accounts returned, the combo stays empty and nothing is
                // selected.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[m].ToString();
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
        /// Places the agent pop-up at an offset of (630, -30) from gbContainer, sizes it 375 by
        /// 350, and loads the accounts of the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbContainer.Location.X + 630;
                alstAgent.Y_Axis = gbContainer.Location.Y - 30;
                alstAgent.W_Width = 375;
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

        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> data = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    data.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                alstTrasport.Items = data;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the batch entries that comboItem returns for the given item Id with "P" and
        /// selects the first one. With no entries, cmbbatch stays empty, and SetAddItemNew then
        /// throws when it reads cmbbatch.SelectedItem.
        /// </summary>
        public void Fill_ComboBatch(long Id)
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> lstitem = new List<ABM6_Item.Item>();
                lstitem = Program.ObjItemDL.comboItem(Id, "P");
                if (lstitem.Count > 0)
                {
                    for (int i = 0; i < lstitem.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(lstitem[i].Name__IM_ItemName.ToString(), lstitem[i].Id__IM_ItemId));
                    }
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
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
        /// Loads the item groups that comboItemGrp returns for "I" and an empty string and selects
        /// the first group. SetAddItemNew reads this selection for grid columns 2 and 3.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> lstitem = new List<ItemGroup>();
                lstitem = Program.ObjItemDL.comboItemGrp("I", "");
                if (lstitem.Count > 0)
                {
                    for (int i = 0; i < lstitem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstitem[i].Name__IM_ItemName.ToString(), lstitem[i].Id__IM_ItemId));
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
        /// Rebuilds dataGridView1 from the "SalesReturnPharmaNew" layout. blnGridChanged is false
        /// while the rows and columns are cleared and rebuilt and true afterwards. If
        /// SetGridViewInvoice throws, the flag stays false.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Rows are not added by the user here; they are added only in code, through
                // SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesReturnPharmaNew", ref this.dataGridView1);
                blnGridChanged = true;

                // This needs SetGridViewInvoice to have added at least one row, or it throws after
                // blnGridChanged is already true. The hidden row 0 is also why SetAddItemNew
                // starts counting at 1.
                dataGridView1.Rows[0].Visible = false; // First Empty Row Not Visible

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDesign_ShowList()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only asks whether a duplicate item is allowed. On No, focus goes back to alstItem. The
        /// method returns nothing, and the answer only decides where focus goes.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Msg;
                Msg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Msg == DialogResult.No)
                {
                    alstItem.Focus();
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
        /// Appends the item in the entry controls as a new row of dataGridView1. It checks first
        /// for duplicate items and for a zero quantity or net amount, and asks about each. It then
        /// finds the insert position from the count of item rows, fills the row's columns from the
        /// controls, and shows the final row's quantity and total in txtP and txtTotal.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int n = 1;
                string DuplicatePassbit = "";
                int OldCount = dataGridView1.Rows.Count;

                int j, lastrow;

                // Every row, including the hidden row 0, must have a non-null value in column 10,
                // or ToString throws and the catch ends the add. A row is a duplicate when it is
                // an item row and its column 4 holds the same id as alstItem.SelId.
                for (j = 0; j < OldCount; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicatePassbit = "T";
                        }
                    }
                }

                // The flag makes the question appear at most once, however many rows hold the
                // item. SetAddItemNewOld asks once for each matching row instead.
                if (DuplicatePassbit.ToString() == "T")
                {
                    DialogResult Msg;
                    Msg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Msg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (txtQty.Text.ToString() == "")
                {
                    txtQty.Text = "0";
                }


                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }


                if (txtNetAt.Text == "")
                {
                    txtNetAt.Text = "0";
                }

                // A quantity or a net amount of 0 or less asks for confirmation. On No, focus goes
                // to txtRate and no row is added.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult Msg;
                    Msg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Msg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // n becomes 1 plus the number of item rows, and it is both the insert index and
                // the serial in column 0. Example: hidden row 0 with no "I", plus item rows 1 and
                // 2, gives n = 3. The new row then goes at index 3 with serial 3.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        n = n + 1;
                    }
                }
                dataGridView1.Rows.Insert(n, 1);
                dataGridView1[0, n].Value = n;
                // Column 1 holds the customer id, so each line records the customer selected when
                // it was added.
                dataGridView1[1, n].Value = alstCustomer.SelId;
                AmisysItem comboitem4;
                comboitem4 = (AmisysItem)cmbGroup.SelectedItem;
                // A null cmbGroup or alstItem selection throws here, after the empty row has
                // already been inserted at n.
                dataGridView1[2, n].Value = comboitem4.Value.ToString();
                dataGridView1[3, n].Value = comboitem4.Text.ToString();
                AmisysItem comboitem3;
                comboitem3 = alstItem.SelectedItem;
                dataGridView1[4, n].Value = comboitem3.Value.ToString();
                dataGridView1[5, n].Value = comboitem3.Text.ToString();
                // The batch name goes to column 7 and its id to column 6. The id comes from
                // cmbbatch.SelectedItem, so a typed batch text with no selection throws.
                dataGridView1[7, n].Value = cmbbatch.Text;
                dataGridView1[6, n].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, n].Value = txtPacking.Text;
                // The expiry is stored as text in "MMMM-yy" form, the full month name and a
                // two-digit year, not as a date value.
                dataGridView1[9, n].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, n].Value = txtmrp.Text.ToString(); // transfer mrp
                dataGridView1[12, n].Value = txtpts.Text.ToString();
                dataGridView1[13, n].Value = txtptr.Text.ToString();
                // Marking column 10 as "I" is what later duplicate checks and the item-row count
                // look for.
                dataGridView1[10, n].Value = "I";
                dataGridView1[14, n].Value = txtQty.Text.ToString();
                dataGridView1[16, n].Value = txtFreeQty.Text.ToString();
                dataGridView1[17, n].Value = txtRate.Text.ToString();
                dataGridView1[22, n].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, n].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, n].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, n].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, n].Value = txtVatPer.Text.ToString();
                dataGridView1[27, n].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, n].Value = txtTotalRate3.Text.ToString();
                dataGridView1[30, n].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, n].Value = txtAddTaxAmt.Text.ToString();
                // Column 33 gets txtTotalRate3, the same value as column 28.
                dataGridView1[33, n].Value = txtTotalRate3.Text.ToString();
                dataGridView1[31, n].Value = "P".ToString();
                // Columns 38 to 40 hold numbers, not text: the quantity in 38 and the net amount
                // in both 39 and 40. These parses can't fail on blank input, because blank fields
                // were set to "0" above.
                dataGridView1[38, n].Value = double.Parse(txtQty.Text.ToString());
                dataGridView1[39, n].Value = double.Parse(txtNetAt.Text);
                dataGridView1[40, n].Value = double.Parse(txtNetAt.Text);
                // Moves the grid's current cell to the new row.
                dataGridView1.CurrentCell = dataGridView1[0, n];

                // After one insert the grid has OldCount + 1 rows, so index OldCount is the final
                // row. That is the new row when n equals OldCount. Example: OldCount 3 with rows 1
                // and 2 as items gives n = 3, so txtP and txtTotal show the new row's quantity and
                // net total.
                lastrow = OldCount;
                txtP.Text = dataGridView1[14, lastrow].Value.ToString();
                txtTotal.Text = dataGridView1[40, lastrow].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends an item row in an older column layout: quantity in 11, free quantity in 13, rate
        /// in 14, discounts in 16 and 17, remarks in 21, "p" in 31, the parsed quantity in 28 and
        /// 33, the net amount in 34, and quantity times net amount in 35. It doesn't fill columns 1
        /// or 6 to 9.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int n = 1;

                int OldCount = dataGridView1.Rows.Count;

                int j;

                // The question is asked for each matching row, so an item that is already in the
                // grid twice can prompt twice. Only a No answer stops the add.
                for (j = 0; j < OldCount; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult Msg;
                            Msg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Msg == DialogResult.No)
                            {
                                alstItem.Focus();
                                return;
                            }
                        }
                    }
                }
                // Blank fields count as "0" only for this test. The text boxes aren't changed
                // until the lines below.
                if (Convert.ToDouble(txtQty.Text == "" ? "0" : txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text == "" ? "0" : txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult Msg;
                    Msg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Msg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        n = n + 1;
                    }
                }
                // The insert position and serial come from the same count as in SetAddItemNew: 1
                // plus the number of rows marked "I".
                dataGridView1.Rows.Insert(n, 1);
                dataGridView1[0, n].Value = n;
                AmisysItem comboitem4;
                comboitem4 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, n].Value = comboitem4.Value.ToString();
                dataGridView1[3, n].Value = comboitem4.Text.ToString();
                AmisysItem comboitem3;
                comboitem3 = alstItem.SelectedItem;
                dataGridView1[4, n].Value = comboitem3.Value.ToString();
                dataGridView1[5, n].Value = comboitem3.Text.ToString();
                dataGridView1[10, n].Value = "I";
                dataGridView1[11, n].Value = txtQty.Text.ToString();
                dataGridView1[13, n].Value = txtFreeQty.Text.ToString();
                dataGridView1[14, n].Value = txtRate.Text.ToString();
                dataGridView1[16, n].Value = TxtDiscPer.Text.ToString();
                dataGridView1[17, n].Value = txtDiscAmt.Text.ToString();
                if (txtQty.Text != "")
                {
                }
                else
                {
                    // A blank quantity becomes "0" here, so the double.Parse calls below don't
                    // throw on an empty string.
                    txtQty.Text = "0";
                }
                dataGridView1[28, n].Value = double.Parse(txtQty.Text.ToString());
                dataGridView1[31, n].Value = "p".ToString();
                dataGridView1[33, n].Value = double.Parse(txtQty.Text.ToString());
                if (txtNetAt.Text != "")
                {
                }
                else
                {
                    // A blank net amount becomes "0.0" before it is parsed into column 34.
                    txtNetAt.Text = "0.0";
                }
                dataGridView1[34, n].Value = double.Parse(txtNetAt.Text);
                // Column 35 is the line amount. Example: quantity 4 and net amount 12.5 give 50.
                double i1 = System.Convert.ToDouble(txtQty.Text);
                double i2 = System.Convert.ToDouble(txtNetAt.Text);
                double mul = i1 * i2;
                dataGridView1[35, n].Value = mul;
                dataGridView1[21, n].Value = txtItemRemarks.Text;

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
