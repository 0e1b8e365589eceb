/*
 * Builds and fills a sales invoice form, keyed by item weight or measure, from the invoice grid
 * and lookup controls. Fill_DirectData_FromChallan copies a challan's header and item lines into
 * the form and grid, then recalculates totals. SetAddItemNew adds or updates one item row from the
 * entry boxes. The grid must first be built by AddColumns, which hides row 0, so item rows start
 * at index 1 and column 10 marks them with "I". The remaining handlers fill lookups and combo
 * boxes, with the tax and sales combos chained so that an empty list clears the next combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Item;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        #region MyFunctions
        /// <summary>
        /// Loads every header row for challan Id and takes party, transport, dates and remarks from
        /// the first one. Invoice and bale numbers are gathered from all header rows. Item lines
        /// are written to grid rows 1..n, each item's group being looked up by item id. If the
        /// header list is empty, ListHeader[0] throws, and the catch reports it with nothing filled
        /// past the customer-lock step.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ListHeader = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan BKHeader = new ABM6_Challan.Defination.Challan();
                // The company INI flag "custmoreFlag" set to "T" locks the customer lookup, so a
                // customer taken from the challan cannot be changed; any other value, including
                // the default "F", leaves it editable.
                string flag2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (flag2 == "T")
                {
                    alstcustomerNew.Enabled = false;                    
                }
                else
                    alstcustomerNew.Enabled = true;
                ListHeader = ObjChallanDL.Read_ChallanForInvoice(Id);
                BKHeader = ListHeader[0];
                string invoicenoTran = "";
                string baleNotran = "";
                // Each number is appended with a trailing comma, and the last comma is cut off
                // below; for example, challans 101 and 102 give "101,102," and then "101,102". The
                // length checks keep Substring from running on an empty string.
                for(int i=0;i<ListHeader.Count;i++)
                {
                    invoicenoTran = invoicenoTran + ListHeader[i].InvoiceNumber__IM_InvoiceNo + ",";
                    baleNotran = baleNotran + ListHeader[i].BaleNo__IM_BaleNo + ",";
                }
                if (invoicenoTran.Length > 0)
                {
                    invoicenoTran = invoicenoTran.Substring(0, invoicenoTran.Length - 1);
                }
                if (baleNotran.Length > 0)
                {
                    baleNotran = baleNotran.Substring(0, baleNotran.Length - 1);
                }
                txtChallanNo.Text = invoicenoTran.ToString();
                txtBaleNo.Text = baleNotran.ToString();
                // The customer, agent, transport and delivery lookups get both id and text set
                // directly, so no list has to be opened to show the challan's values.
                alstcustomerNew.SelId = int.Parse(BKHeader.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = BKHeader.CustName.ToString();
                txtLrNo.Text = BKHeader.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = BKHeader.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = BKHeader.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value=BKHeader.Date__IM_Date;
                dtpChallanDate.Value = BKHeader.Date__IM_Date;
                dtpLrDate.Value = BKHeader.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(BKHeader.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = BKHeader.AgentName.ToString();
                alstTrasport.SelText = BKHeader.TransportName__IM_Transport.ToString();
                txtTransport.Text = BKHeader.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = BKHeader.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = BKHeader.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = BKHeader.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = BKHeader.Remarks2__IM_Remarks2;
                ItemGroup SaleModeAdd = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> ListTran = new List<ABM6_Challan.ChallanTransaction>();
                ListTran = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId, ItemGroupId;
                for (int i = 0; i < ListTran.Count; i++)
                {
                    // Rows go in at i + 1 because row 0 is the hidden row left by AddColumns;
                    // column 0 holds the visible serial number starting at 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    ItemId = Convert.ToInt32(ListTran[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    ItemGroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Every row gets the currently selected customer id, which was set from the
                    // challan header just above.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = ItemGroupId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = ListTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListTran[i].ItemName.ToString();
                    // "I" in column 10 is what the duplicate check and row counting in
                    // SetAddItemNew look for to tell item rows from other grid rows.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ListTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ListTran[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ListTran[i].Desc3__IT_Desc3;
                    //--------------Add PCS OR METrS
                    dataGridView1[31, i + 1].Value = ListTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = ListTran[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[22, i + 1].Value = ListTran[i].Desc4__IT_Desc4;
                    // Column 33 is written twice in this loop; the later string value from the
                    // same Pcs field is the one that stays in the cell.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = ListTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ListTran[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ListTran[i].Rate__IT_Rate.ToString();//Rate
                    dataGridView1[35, i + 1].Value = ListTran[i].SubTotal__IT_SubTotal.ToString();//SubTotal
                }
                // The grid helper recalculates with the "F" option. The last grid row is then read
                // as the totals row: column 28 gives the piece total and column 35 the amount
                // total.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int DgRow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, DgRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, DgRow - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: form name, method name
                // found through reflection, message and source, shown in a box and written to the
                // exception log. The exception is not rethrown, so the caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Logs start and end, applies the theme and the current user's rights to the controls, and
        /// then puts focus on the customer lookup so entry starts there.
        /// </summary>
        private void frmInvoiceWGTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");                
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Multi Lookup Event
        
        /// <summary>
        /// Places the customer popup 30 pixels to the right of the lookup control at the same
        /// height, sized 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when a customer is picked; an id of 0 or less leaves the form unchanged. It fills
        /// agent, transport, city, credit days and closing balance from the account. Agent,
        /// transport and city text are overwritten only when the account value is non-null, so
        /// earlier text stays otherwise.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string AccName = alstcustomerNew.SelText;
                long AccId = alstcustomerNew.SelId;
                if (AccId > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL ObjReport = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(AccId);                
                    // The agent id is always replaced, even when the agent name is null and the
                    // agent text is kept.
                    alstAgent.SelId = int.Parse(ObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (ObjAcc.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = ObjAcc.AccDetails.AgentName1;
                    }
                    if (ObjAcc.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = ObjAcc.AccDetails.Transport__AD_Transport;
                    }
                    if (ObjAcc.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = ObjAcc.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (ObjAcc.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = ObjAcc.AccDetails.City__AD_City;
                    }
                    txtpymtdays.Text = ObjAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                    DateTime InvoiceDate = dtpDate.Value;

                    double CustAmt = ObjAcc.Closing__AM_Closing;
                    // The closing balance is shown with its sign, for example "62000 D".
                    txtCustClosing.Text = CustAmt.ToString() + " " + ObjAcc.ClosingSign__AM_ClosingSign.ToString();
                    double CreditLimit = ObjAcc.AccDetails.Limit__AD_CreditLimit;
                    string Message;
                    // A limit of 0 or less means no check. Otherwise a warning shows when the
                    // balance is above the limit and the trimmed, upper-cased sign does not start
                    // with "C". For example, a limit of 50000 with a closing of 62000 "Dr" warns,
                    // while 62000 "Cr" does not. The warning only informs and does not block the
                    // selection.
                    if (CreditLimit > 0)
                    {
                        if(CustAmt>CreditLimit && !ObjAcc.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        { 
                        Message = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : "
                            + CreditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + CustAmt + " ";
                        MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    //------------Discount For Customers
                    string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double CustDiscount = ObjAcc.AccDetails.Discount__AD_Discount;
                    // With the INI discount flag set to "T", the customer's discount goes into
                    // column 34 of the row 20th from the bottom, but only if that cell is visible.
                    // A grid with fewer than 20 rows gives a negative index, which throws and is
                    // reported by the catch.
                    if (flag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CustDiscount;
                        }
                    }
                    // The remarks box is overwritten with the customer name on each selection,
                    // replacing any remarks copied from a challan.
                    txtRemarks.Text = alstcustomerNew.SelText;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the delivery list from keyword list 2 each time the popup opens; transport uses
        /// list 1 in the same way. Each entry shows the keyword value with the keyword id as its
        /// value.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> KList = new List<Keyword>();
                KList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> MItems = new List<AmisysItem>();
                for (int i = 0; i < KList.Count; i++)
                {
                    MItems.Add(new AmisysItem(KList[i].KeyValue__Z_KeyValue, KList[i].Id__Z_Id));
                }
                alstDelivery.Items = MItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads every tax type into the combo and selects the first by setting Text. If there
        /// are none, the combo is left empty and nothing is selected.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType ObjTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> ListTaxTypes = new List<TaxType>();
                ListTaxTypes = ObjTaxType.ReadAllTaxType();
                if (ListTaxTypes.Count > 0)
                {                    
                    for (int i = 0; i < ListTaxTypes.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(ListTaxTypes[i].TaxType__z_taxtype.ToString(), ListTaxTypes[i].Id__Z_Id));                        
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the selected tax type's id to load only the invoice types for that tax type, then
        /// selects the first. With no tax type selected, SelectedItem is null, so the cast yields
        /// null, Value throws, and the catch reports it before the combo is cleared.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                InvoiceType ObjInvType = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> ListInvoiceTypes = new List<InvoiceType>();
                cmbInvType.Items.Clear();
                ListInvoiceTypes = ObjInvType.Read(TaxTypeId);
                if (ListInvoiceTypes.Count > 0)
                {
                    for (int i = 0; i < ListInvoiceTypes.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(ListInvoiceTypes[i].InvType__Z_InvType.ToString(), ListInvoiceTypes[i].Id__Z_Id));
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the first-tax accounts that match the tax type, percentage and VAT type, and
        /// selects index 0, since VatPos never changes. When the combo ends up empty, the
        /// second-tax combo is cleared too, so no second tax is left without a first.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per,string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int VatPos = 0;
                List<ABM6_Account.Account> ListAcc = new List<ABM6_Account.Account>();
                ListAcc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // The text "TaxFree" must match exactly. It replaces the account list with a
                // single "---" placeholder of id 0, even when accounts were returned.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (ListAcc.Count > 0)
                    {
                        for (int i = 0; i < ListAcc.Count; i++)
                        {
                            cmbTax1.Items.Add(new AmisysItem(ListAcc[i].Name__AM_AccName.ToString(), ListAcc[i].Id__AM_AccId, "0", ListAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[VatPos].ToString();
                }
                else
                {
                    cmbTax2.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int VatPos = 0;
                List<ABM6_Account.Account> ListAcc = new List<ABM6_Account.Account>();
                ListAcc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                // Only the exact text "VAT" lists second-tax accounts. Every other tax type gets
                // the single "---" placeholder, so the combo always has at least that entry unless
                // VAT returns no accounts.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (ListAcc.Count > 0)
                    {
                        for (int i = 0; i < ListAcc.Count; i++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(ListAcc[i].Name__AM_AccName.ToString(), ListAcc[i].Id__AM_AccId, "", ListAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {                    
                   cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[VatPos].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the sales accounts of the global sales group limited by the two ids, and
        /// preselects the one whose id equals the global default sales account. If no id matches,
        /// the first is selected; if several match, the last one wins. An empty list clears the
        /// first-tax combo, which is the next in the chain.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                int SalesPos = 0;
                List<ABM6_Account.Account> ListAcc = new List<ABM6_Account.Account>();
                ListAcc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (ListAcc.Count > 0)
                {
                    for (int i = 0; i < ListAcc.Count; i++)
                    {
                        // Each item carries the account's contact person, tax type id and tax
                        // percentage besides name and id, so later code can read them from the
                        // selected sales account.
                        cmbSales.Items.Add(new AmisysItem(ListAcc[i].Name__AM_AccName.ToString(), ListAcc[i].Id__AM_AccId, ListAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, ListAcc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ListAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        if (ListAcc[i].Id__AM_AccId == Program.oGlobal.SalesAcc)
                        {
                            SalesPos = i;
                        }
                    }
                }
				if (cmbSales.Items.Count > 0)
                {
                    if (SalesPos < cmbSales.Items.Count)
                    {
                        cmbSales.Text = cmbSales.Items[SalesPos].ToString();
                    }
                    else
                    {
                        cmbSales.Text = cmbSales.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the agent popup at a fixed offset inside the gbWork group box, 300 by 350. It
        /// reloads all accounts of the global agent group on every open, so accounts added
        /// meanwhile appear.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 68;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> KList = new List<Keyword>();
                KList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> MItems = new List<AmisysItem>();
                for (int i = 0; i < KList.Count; i++)
                {
                    MItems.Add(new AmisysItem(KList[i].KeyValue__Z_KeyValue, KList[i].Id__Z_Id));
                }
                alstTrasport.Items = MItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        #endregion
        /// <summary>
        /// Fills the item-group combo with "--ALL--" (id 0) first and then each group. When no
        /// groups are returned, only "--ALL--" is present and nothing is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ListItm = new List<ItemGroup>();
                ListItm = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ListItm.Count > 0)
                {                    
                    for (int i = 0; i < ListItm.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ListItm[i].Name__IM_ItemName.ToString(), ListItm[i].Id__IM_ItemId));

                        // Because "--ALL--" takes index 0, group i sits at index i + 1. For
                        // example, if the default group is the third returned (i = 2), Items[3] is
                        // selected.
                        if (ListItm[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A default group of 0 means no default, so "--ALL--" is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the "SalesInvoiceNew" layout, clearing all old rows and columns.
        /// blnGridChanged is held false during the rebuild and set true once the layout is in
        /// place.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, Rows.Count - 1 is a real row, which the code reads
                // as the totals row.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, so item rows are counted from 1; Fill_DirectData_FromChallan
                // inserts at i + 1 and SetAddItemNew starts its count at 1 for this reason.
                dataGridView1.Rows[0].Visible = false;
                int DgRow = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the duplicate-item question on its own. Either answer ends the method the same way,
        /// so the caller gets no result from it.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result;
                    result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates the entry boxes and then writes one item row. When Flag is "N", a new row goes
        /// after the existing item rows; otherwise row IntRow is overwritten. Afterwards Flag
        /// returns to "N", the button caption to "&amp;Add", and the entry boxes are cleared for
        /// the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
               
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // Empty Pcs and Rate boxes become "0" so the Convert and Parse calls below get a
                // number; text that is not numeric still throws and lands in the catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                
                int Rows;
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult result;
                    result = MessageBox.Show("Do You want to allow Zero Pcs? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result;
                    result = MessageBox.Show("Do You want to allow Zero Rate? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                Rows = 1;
                string varstOption = "";
                int dggrid = dataGridView1.Rows.Count; int i;
                // An item counts as a duplicate if any other "I" row holds the same item id. Row
                // IntRow is skipped so that editing a row does not match itself.
                for (i = 0; i < dggrid; i++)
                {
                    if ((dataGridView1[10, i].Value.ToString() == "I") && (i != IntRow))
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            varstOption = "T";
                        }
                    }
                }
                if (varstOption.ToString() == "T")
                {
                    DialogResult result;
                    result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Rows starts at 1 for the hidden row 0 and adds one per "I" row. For example,
                // with items in rows 1 and 2, Rows becomes 3 and a blank row is inserted at index
                // 3, just after them.
                if (Flag == "N")
                {
                    int noRows;
                    for (noRows = 0; noRows <= (dataGridView1.Rows.Count) - 1; noRows++)
                    {                        
                        if (dataGridView1[10, noRows].Value.ToString() == "I")
                        {
                            Rows++;
                        }
                    }
                    dataGridView1.Rows.Insert(Rows, 1);
                }
                else
                {
                    Rows = IntRow;
                }
                // The serial in column 0 equals the row index, which gives a 1-based number
                // because row 0 is hidden.
                dataGridView1[0, Rows].Value = Rows;                
                dataGridView1[1, Rows].Value = alstcustomerNew.SelId;
                dataGridView1[2, Rows].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Rows].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Rows].Value = alstItem.SelId;
                dataGridView1[5, Rows].Value = alstItem.SelText;
                dataGridView1[7, Rows].Value = txtDesign.Text;
                dataGridView1[10, Rows].Value = "I";
                dataGridView1[21, Rows].Value = txtItemRemarks.Text;
                dataGridView1[22, Rows].Value = txtItemRemarks2.Text;
                dataGridView1[28, Rows].Value = double.Parse(txtPcs.Text.ToString());
                // Any unit text other than exactly "PCS" is stored as "M", meaning metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Rows].Value = "P";
                }
                else
                {
                    dataGridView1[31, Rows].Value = "M";
                }
                dataGridView1[33, Rows].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Rows].Value = double.Parse(txtRate.Text);
                //-------------------QTY Calculation
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double IntQtyAmt = Pcs * Rate;
                dataGridView1[35, Rows].Value = IntQtyAmt;
                // The current cell is moved to the last row and then to the added or edited row,
                // so selection ends on the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Rows];
                // The footer boxes are read from the last grid row's columns 28 and 35, which are
                // the same columns Fill_DirectData_FromChallan treats as totals. They are not
                // recalculated here.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
