/*
 * Loads and prepares the data behind a sales invoice form: header fields and item rows copied from
 * challans, pick lists for customer, agent, transport and delivery, and the tax, invoice type,
 * sales account and item group combos. The item grid shares one layout across these methods: row 0
 * is hidden, item rows follow it and are marked "I" in column 10, and the last row carries the
 * totals that are copied into txtP and txtTotal. AddColumns must build the grid before rows are
 * inserted, and Fill_CmbTaxType must run before Fill_CmbInvType, which reads the selected tax
 * type. Each method catches every exception itself, shows the message and writes it to the
 * exception log, so a failure never reaches the caller.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


using Weldano;
using ABM6_Item;
using ClassLibrary1;
using ObbeNix;
using ABM6_Account;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        /// <summary>
        /// Fills the invoice header and item grid from challans read by Id. The first challan
        /// supplies customer, agent, dates, transport, delivery and remarks, while invoice and bale
        /// numbers are gathered from every challan. If no challan comes back, lstChallan[0] throws
        /// and the catch block only reports the error, so nothing is filled.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                List<ABM6_Challan.Defination.Challan> lstChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();

                // The INI key defaults to "F" when absent; only "T" locks the customer list, so
                // the customer taken from the challan cannot be changed.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }

                lstChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                ObjChallan = lstChallan[0];

                string strInvoiceNo = "";
                string strBaleNo = "";
                // Each number is followed by a comma, and the trailing comma is cut off below; for
                // invoice numbers 12 and 15 the text becomes "12,15".
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    strInvoiceNo = strInvoiceNo + lstChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                txtChallanNo.Text = strInvoiceNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();
                // The customer id is turned into a string and parsed back into an int, so an id
                // beyond the int range throws here.
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();

                // The invoice date and the challan date both take the first challan's date.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();

                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;

                ItemGroup Grp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ChallanTransaction> lstTran = new List<ChallanTransaction>();
                lstTran = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                // Rows are inserted from index 1 because row 0 of the grid stays hidden, so the
                // line at list index i lands on grid row i+1.
                for (int i = 0; i < lstTran.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    int temp = System.Convert.ToInt32(lstTran[i].ItemId__IT_ItemId.ToString());

                    // Each line reads its item once more to get the item group number and name,
                    // which the challan line does not carry.
                    ObjItem = Program.ObjItemDL.ReadItem(temp);

                    int temp2 = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 of every row holds the currently selected customer id rather than a
                    // value from the line.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = temp2;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTran[i].ItemName.ToString(); //Item Name
                    // "I" in column 10 marks an item row; the duplicate check and the row count in
                    // SetAddItemNew look only at rows with this mark.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstTran[i].Desc2__IT_Desc2; //Design
                    dataGridView1[8, i + 1].Value = lstTran[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = lstTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = lstTran[i].Desc3__IT_Desc3.ToString(); //Item Remarks1
                    dataGridView1[22, i + 1].Value = lstTran[i].Desc4__IT_Desc4;

                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(lstTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = lstTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTran[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = lstTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTran[i].SubTotal__IT_SubTotal.ToString();
                }

                // Recalculation with "F" runs after all rows are in place; the last grid row then
                // holds the totals, read from column 28 for pieces and column 35 for the amount.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int rcols = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rcols - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rcols - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On load, writes a start entry to the form log, applies the theme, applies the user's
        /// rights to the form's controls, puts focus on the customer list and writes an end entry.
        /// </summary>
        private void frmNewInvoiceBELSAREX1_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                alstcustomerNew.Focus();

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
        /// Sets where the customer pick list opens, 30 pixels right of the control's left edge at
        /// the same height, and makes it 500 by 500.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is chosen with an id above zero, fills agent, transport, city, credit
        /// days and closing balance from the account, warns if the credit limit is passed, and can
        /// set the customer's discount in the grid. An id of zero or less leaves all fields as they
        /// are.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {

                string A = alstcustomerNew.SelText;
                Int64 B = alstcustomerNew.SelId;

                if (B > 0)
                {
                    ABM6_Account.Account Ac = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    Ac = Program.ObjAccountDL.ReadAccountNew(B);

                    // The agent id is set even when the agent name is null; the name is only
                    // written when present, so a stale name from the previous customer can stay.
                    alstAgent.SelId = int.Parse(Ac.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (Ac.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = Ac.AccDetails.AgentName1;
                    }

                    // Transport fills both the pick list text and the text box, each only when the
                    // account has a transport value.
                    if (Ac.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = Ac.AccDetails.Transport__AD_Transport;
                    }
                    if (Ac.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = Ac.AccDetails.Transport__AD_Transport.ToString();
                    }

                    if (Ac.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = Ac.AccDetails.City__AD_City;
                    }
                    txtpymtdays.Text = Ac.AccDetails.creditDays__AD_CreditDays.ToString();

                    DateTime vDate = dtpDate.Value;

                    double D = Ac.Closing__AM_Closing;
                    // The balance text joins the amount and its sign with a space, for example
                    // "62000 Dr" when the sign holds "Dr".
                    txtCustClosing.Text = D.ToString() + " " + Ac.ClosingSign__AM_ClosingSign.ToString();

                    double CreditLimit = Ac.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the check off. With a limit of 50000 and a
                    // closing of 62000 whose sign does not start with "C", the stop message is
                    // shown; it only warns and does not undo the selection.
                    if (CreditLimit > 0)
                    {
                        // Only a debit closing balance is compared; a credit balance owes nothing.
                        if (D > CreditLimit && !Ac.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string limitmsg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + D + " ";
                            MessageBox.Show(limitmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }

                    // Only when the INI key is "T" is the account's discount written, into column
                    // 34 of the row twenty rows above the end of the grid and only while that cell
                    // is visible.
                    string CustDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double Discount = Ac.AccDetails.Discount__AD_Discount;
                    if (CustDiscoutFlag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                        }
                    }

                    // The remarks box is overwritten with the customer name, replacing any remarks
                    // filled from a challan.
                    txtRemarks.Text = alstcustomerNew.SelText;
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
        /// Builds the delivery pick list from the keyword list, one entry per keyword holding its
        /// text and id, and replaces the list's items.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);    // FillList 2 for Delivery At, 1 for transport 
                List<Weldano.AmisysItem> LstItm = new List<Weldano.AmisysItem>();

                // An empty keyword list leaves the pick list with no entries.
                for (int i = 0; i <= lstKeyword.Count - 1; i++)
                {
                    LstItm.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }

                alstDelivery.Items = LstItm;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the tax type combo from all tax types and shows the first one; when there are
        /// none the combo is left empty and its text is not set.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {

                ABM6_Account.Defination.TaxType objtaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();

                List<ABM6_Account.Defination.TaxType> ObjTx = new List<ABM6_Account.Defination.TaxType>();


                ObjTx = objtaxType.ReadAllTaxType();
                if (ObjTx.Count > 0)
                {
                    for (int i = 0; i < ObjTx.Count; i++)
                    {
                        // Each entry keeps the tax type's id as its value; Fill_CmbInvType reads
                        // it back from the selected item.
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(ObjTx[i].TaxType__z_taxtype.ToString(), ObjTx[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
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
        /// Refills the invoice type combo with the types that belong to the selected tax type and
        /// shows the first one.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {

                // Needs a selected tax type entry; if none is selected, reading its value throws
                // and the catch block reports the error before the combo is cleared.
                int temp = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> ObjInvType = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();

                ObjInvType = objInvType.Read(temp);

                if (ObjInvType.Count > 0)
                {
                    for (int i = 0; i < ObjInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(ObjInvType[i].InvType__Z_InvType.ToString(), ObjInvType[i].Id__Z_Id));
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
        /// Fills the first tax account combo. The "TaxFree" tax type gets one placeholder "---"
        /// entry with id 0; any other type lists the accounts returned for the given tax type,
        /// percentage and VAT type.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {

                cmbTax1.Items.Clear();

                int Ind = 0;
                List<ABM6_Account.Account> ObjAc = new List<ABM6_Account.Account>();
                // The accounts are read before the tax type is checked, so the lookup runs even
                // for "TaxFree".
                ObjAc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (ObjAc.Count > 0)
                    {
                        for (int i = 0; i < ObjAc.Count; i++)
                        {
                            // Each entry carries the account name, its id, "0" and the account's
                            // tax percentage.
                            cmbTax1.Items.Add(new Weldano.AmisysItem(ObjAc[i].Name__AM_AccName.ToString(), ObjAc[i].Id__AM_AccId, "0", ObjAc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }

                // Ind stays 0, so the first entry is shown. When no entry was added, the second
                // tax combo is cleared as well.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[Ind].ToString();
                }
                else
                {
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
        /// Fills the second tax account combo. Only the "VAT" tax type lists accounts; every other
        /// type gets a single "---" entry with id 0. Under "VAT" with no matching accounts the
        /// combo stays empty and its text is not set.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {

                cmbTax2.Items.Clear();

                int Ind = 0;
                List<ABM6_Account.Account> ObjAc = new List<ABM6_Account.Account>();
                ObjAc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {
                    if (ObjAc.Count > 0)
                    {
                        for (int i = 0; i < ObjAc.Count; i++)
                        {
                            cmbTax2.Items.Add(new Weldano.AmisysItem(ObjAc[i].Name__AM_AccName.ToString(), ObjAc[i].Id__AM_AccId, "", ObjAc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[Ind].ToString();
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
        /// Refills the sales account combo with accounts from the sales group, filtered by the two
        /// ids passed in, and selects the default sales account when it is in the list.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {

                cmbSales.Items.Clear();

                int Ind = 0;
                List<ABM6_Account.Account> ObjAc = new List<ABM6_Account.Account>();
                ObjAc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (ObjAc.Count > 0)
                {
                    for (int i = 0; i < ObjAc.Count; i++)
                    {
                        // Each entry stores the account name, its id, the first contact person,
                        // the account's tax type id, "0" and its tax percentage.
                        cmbSales.Items.Add(new Weldano.AmisysItem(ObjAc[i].Name__AM_AccName.ToString(), ObjAc[i].Id__AM_AccId, ObjAc[i].AccDetails.ContactPerson1__AD_CtPerson1, ObjAc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ObjAc[i].AccDetails.TaxPer__AD_TaxPer));
                        // Ind records the position of the account whose id equals the global sales
                        // account; if none matches, it stays 0 and the first account is shown.
                        if (ObjAc[i].Id__AM_AccId == Program.oGlobal.SalesAcc)
                        {
                            Ind = i;
                        }
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    if (Ind >= cmbSales.Items.Count)
                    {
                        cmbSales.Text = cmbSales.Items[0].ToString();
                    }
                    else
                    {
                        cmbSales.Text = cmbSales.Items[Ind].ToString();
                    }
                }
                else
                {
                    // With no sales accounts, the first tax combo is also emptied.
                    cmbTax1.Items.Clear();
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
        /// Places the agent pick list relative to the gbWork group box, 650 pixels right and 68
        /// pixels down from its corner, sizes it to 300 by 350, and loads the accounts of the agent
        /// group into it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the transport pick list from the keyword list in the same way as the delivery
        /// list, one entry per keyword with its text and id.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);    // FillList 2 for Delivery At, 1 for transport 
                List<Weldano.AmisysItem> LstItm = new List<Weldano.AmisysItem>();

                for (int i = 0; i <= lstKeyword.Count - 1; i++)
                {
                    LstItm.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }

                alstTrasport.Items = LstItm;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the item group combo with "--ALL--" (id 0) first and then every item group, and
        /// selects the group stored as the global default.
        /// </summary>
        public void Fill_ComboItemGrp()
        {

            try
            {

                List<ItemGroup> ObjItemList = new List<ItemGroup>();
                ObjItemList = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));

                if (ObjItemList.Count > 0)
                {
                    for (int i = 0; i < ObjItemList.Count; i++)
                    {
                        // Because "--ALL--" sits at index 0, the group at list index i is at combo
                        // index i+1; a match at i = 2 selects combo index 3.
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItemList[i].Name__IM_ItemName.ToString(), ObjItemList[i].Id__IM_ItemId));
                        if (ObjItemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A default group of 0 selects "--ALL--". A nonzero default that matches no
                    // group leaves no entry chosen explicitly.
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
        /// Rebuilds the invoice grid from scratch: clears rows and columns, sets full-row
        /// selection, turns off the new-row line and lets SetGridViewInvoice create the columns and
        /// rows for the "SalesInvoiceNew" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                // blnGridChanged is false while the grid is rebuilt and true afterwards, so
                // handlers that check it can tell a rebuild from a user change.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 is hidden once the layout exists, which is why item rows in this form
                // start at index 1.
                dataGridView1.Rows[0].Visible = false;

                int row = dataGridView1.Rows.Count;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks whether a duplicate item should be allowed.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Ans = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Ans != DialogResult.No)
                {
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }


                DialogResult Ans;
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    Ans = MessageBox.Show("Do You want to allow Zero Pcs? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Ans != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtPcs.Focus();
                        return;
                    }
                }

                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    Ans = MessageBox.Show("Do You want to allow Zero Rate? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Ans != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int rIndex;
                rIndex = 1;

                string StrItem = "";
                int Cnt = dataGridView1.Rows.Count;
                for (int r = 0; r < Cnt; r++)
                {
                    // Only item rows are checked, and the row being edited (IntRow) is skipped so
                    // that editing an item does not count as a duplicate of itself.
                    if (dataGridView1[10, r].Value.ToString() == "I" && r != IntRow)
                    {
                        if (dataGridView1[4, r].Value.ToString() == alstItem.SelId.ToString()) // ItemId
                        {
                            StrItem = "T";
                        }
                    }
                }

                if (StrItem.ToString() == "T")
                {
                    Ans = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Ans != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Flag "N" means a new row. rIndex starts at 1 past the hidden row 0 and rises by
                // one for each item row, so with items on rows 1 and 2 the new row is inserted at
                // 3, just after the last item. Any other Flag writes over row IntRow.
                if (Flag == "N")
                {
                    for (int rr = 0; rr <= dataGridView1.Rows.Count - 1; rr++)
                    {
                        if (dataGridView1[10, rr].Value.ToString() == "I")
                        {
                            rIndex = rIndex + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(rIndex, 1);
                }
                else
                {
                    rIndex = IntRow;
                }

                // Column 0 takes the row's index as its serial number.
                dataGridView1[0, rIndex].Value = rIndex;
                dataGridView1[1, rIndex].Value = alstcustomerNew.SelId;
                dataGridView1[2, rIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, rIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, rIndex].Value = alstItem.SelId;
                dataGridView1[5, rIndex].Value = alstItem.SelText;
                dataGridView1[7, rIndex].Value = txtDesign.Text;
                dataGridView1[10, rIndex].Value = "I";
                dataGridView1[21, rIndex].Value = txtItemRemarks.Text;
                dataGridView1[22, rIndex].Value = txtItemRemarks2.Text;

                dataGridView1[28, rIndex].Value = double.Parse(txtPcs.Text.ToString());
                // "PCS" marks the rate type "P"; any other choice of the combo marks it "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, rIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, rIndex].Value = "M";
                }

                // Column 33 repeats the pieces from column 28, and column 34 holds the rate.
                dataGridView1[33, rIndex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rIndex].Value = double.Parse(txtRate.Text);


                // The subtotal is pieces times rate, for example 12 × 85.5 = 1026.
                double PCS = System.Convert.ToDouble(txtPcs.Text);
                double Rate = System.Convert.ToDouble(txtRate.Text);
                double subtotal = PCS * Rate;
                dataGridView1[35, rIndex].Value = subtotal;

                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, rIndex];

                // The totals are read from the last grid row as it stands; this method does not
                // recalculate the grid before reading them.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Sets the form back to adding new rows, restores the Add caption and clears the
                // entry boxes for the next item.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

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
