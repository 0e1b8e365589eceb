/*
 * Fills a sales-return form from stored data: it copies a challan's header fields and item lines
 * into the form and its invoice grid, loads a chosen customer's agent, transport, balance and
 * pending references, and fills the popup lists and combo boxes for delivery, transport, agent,
 * tax type, invoice type, tax accounts, sales accounts and item groups. The text of cmbtaxtype
 * ("TaxFree" or "VAT") decides what Fill_CmbTax1, Fill_CmbTax2 and fill_comboSales list, and
 * Fill_CmbInvType reads the tax type's selected item, so the tax-type combo has to be filled and
 * selected first. AddColumns lays out dataGridView1 with a hidden row 0, and
 * Fill_DirectData_FromChallan inserts its item rows from index 1 onward. Every method catches its
 * own exceptions, shows the message and writes it to the exception log, so a failure partway
 * leaves the controls set so far as they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_reference;
using ABM6_Item;
using ABM6_Reports.DataLayer;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Copies the challans returned for Id into the form: header fields come from the first
        /// challan, the invoice and bale numbers of all of them are joined into one text each, and
        /// each transaction line becomes a grid row before the grid is recalculated and its totals
        /// are copied to txtP and txtTotal.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)

        {
            try
            {
                // Fill the Details From Chllan into Bill for converting into Direct Bill

                List<ABM6_Challan.Defination.Challan> challanList = new List<ABM6_Challan.Defination.Challan>();

                ABM6_Challan.Defination.Challan ChallanData = new ABM6_Challan.Defination.Challan();
                // The company INI key SalesInvoiceNew/custmoreFlag, default "F", locks the
                // customer list when it is "T", so the customer taken from the challan cannot be
                // changed; any other value leaves the list editable.
                string strCustomebtFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strCustomebtFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }


                // An empty list makes the index on the next line throw, and the catch at the end
                // reports it, so no field is filled.
                challanList = ObjChallanDL.Read_ChallanForInvoice(Id);
                ChallanData = challanList[0];

                // CONCATINATE THE INVOCIENUMBER & BALE NO COLUMN.
                string InvNo = "";
                string BaleNo = "";
                // Each number is followed by a comma, so invoices "12" and "15" build "12,15," and
                // the trim below turns that into "12,15".
                for (int l = 0; l < challanList.Count; l++)
                {
                    InvNo = InvNo + challanList[l].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + challanList[l].BaleNo__IM_BaleNo + ",";
                }
                // The length check keeps Substring from being called with a negative length when
                // the text is empty.
                if (InvNo.Length > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }


                txtChallanNo.Text = InvNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();


                // The id is turned into text and parsed back to int, so a value that is not a
                // valid int throws here and the rest of the header is skipped.
                alstCustomer.SelId = int.Parse((ChallanData.CustomerId__IM_CustId).ToString());
                alstCustomer.SelText = ChallanData.CustName.ToString();
                txtLrNo.Text = ChallanData.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ChallanData.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ChallanData.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value = ChallanData.Date__IM_Date;
                // The challan date fills both the document date and the challan date pickers.
                dtpChallanDate.Value = ChallanData.Date__IM_Date;
                dtpLrDate.Value = ChallanData.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse((ChallanData.AgentId__IM_AgentId).ToString());
                alstAgent.SelText = (ChallanData.AgentName).ToString();

                // Transport and delivery are each written to the popup's selected text and to a
                // plain text box, so both show the challan's value.
                alstTrasport.SelText = ChallanData.TransportName__IM_Transport.ToString();
                txtTransport.Text = ChallanData.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = ChallanData.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ChallanData.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ChallanData.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ChallanData.Remarks2__IM_Remarks2;

                ItemGroup itemGroup = new ItemGroup();
                ABM6_Item.Item Itemdata = new ABM6_Item.Item();
                List<ChallanTransaction> challanTransactionList = new List<ChallanTransaction>();

                // Lines are read with strChallanId, a form field, not with the Id parameter used
                // for the header above.
                challanTransactionList = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int itemid;
                int itemGrpNo;
                for (int i = 0; i < challanTransactionList.Count; i++)
                {
                    // Each line is inserted at index i + 1 so that row 0, which AddColumns hides,
                    // stays the first row; line i = 0 lands in row 1, i = 1 in row 2, and so on,
                    // and column 0 gets the same number as a serial.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // The item is read from the item master to get its group number and group
                    // name, which the challan line does not carry.
                    itemid = Convert.ToInt32(challanTransactionList[i].ItemId__IT_ItemId.ToString());
                    Itemdata = Program.ObjItemDL.ReadItem(itemid);

                    itemGrpNo = Convert.ToInt32((Itemdata.GroupNo__IM_GrpNo).ToString());
                    // Column 1 gets the selected customer id, so the customer set from the challan
                    // above must already be in alstCustomer.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = itemGrpNo;
                    dataGridView1[3, i + 1].Value = Itemdata.GroupName;

                    dataGridView1[4, i + 1].Value = (challanTransactionList[i].ItemId__IT_ItemId).ToString();
                    dataGridView1[5, i + 1].Value = (challanTransactionList[i].ItemName).ToString();
                    // Every row copied from a challan gets "I" in column 10.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = challanTransactionList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = challanTransactionList[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = challanTransactionList[i].Desc3__IT_Desc3;

                    dataGridView1[31, i + 1].Value = (challanTransactionList[i].RateType__IT_RateType).ToString();

                    dataGridView1[21, i + 1].Value = challanTransactionList[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = challanTransactionList[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = challanTransactionList[i].Remark2__IT_Remark2.ToString();
                    // Pieces are written to columns 33 and 28 as doubles and cut to column 29;
                    // stock quantity, rate and sub total go in as text.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(challanTransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(challanTransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(challanTransactionList[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = challanTransactionList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = challanTransactionList[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = challanTransactionList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = challanTransactionList[i].SubTotal__IT_SubTotal.ToString();

                }
                // The recalculation runs once after all rows are in, with "F" as its second
                // argument, so the values read below come from the recalculated grid.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // txtP and txtTotal take columns 28 and 35 of the grid's last row; a null value in
                // either cell throws on ToString and is caught below.
                int row = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, row - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, row - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Every catch in this file builds the same text, "Err ~ form name ~ method name()
                // : message Source : source", shows it to the user and writes it to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region FormLoad

        /// <summary>
        /// On load the form writes a start entry, applies the theme, applies the current user's
        /// rights through UserStatus and writes an end entry; a failure in the theme or rights step
        /// skips the end entry.
        /// </summary>
        private void frmSalesReturnBELSAREXNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion FormLoad


        #region ObbeNixPopUp

        #region alstcustomerNew

        /// <summary>
        /// Places the customer popup 30 pixels right of the control's left edge, level with its
        /// top, with a fixed 500 by 500 size; it does not load items.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = alstCustomer.Location.X + 30;
                alstCustomer.Y_Axis = alstCustomer.Location.Y;

                alstCustomer.W_Width = 500;
                alstCustomer.H_Height = 500;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer with an id above zero is chosen, reads the account and copies its agent,
        /// transport, city, credit days and closing balance to the form, warns about the credit
        /// limit, may copy its discount into the grid, and fills DataGridView2 with its pending
        /// references.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {

                string ctext = alstCustomer.SelText;
                long cId = alstCustomer.SelId;
                if (cId > 0)
                {
                    ABM6_Account.Account Account = new ABM6_Account.Account();
                    LedgerDL LedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
                    Account = Program.ObjAccountDL.ReadAccountNew(cId);
                    // The agent id is always overwritten, but agent name, transport and city are
                    // only written when not null, so a null keeps what the previous customer left
                    // there.
                    alstAgent.SelId = int.Parse(Account.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (Account.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = Account.AccDetails.AgentName1;
                    }

                    if (Account.AccDetails.Transport__AD_Transport != null)
                    { alstTrasport.SelText = Account.AccDetails.Transport__AD_Transport; }

                    if (Account.AccDetails.Transport__AD_Transport != null)
                    { txtTransport.Text = Account.AccDetails.Transport__AD_Transport.ToString(); }
                    if (Account.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = Account.AccDetails.City__AD_City;
                    }

                    txtpymtdays.Text = Account.AccDetails.creditDays__AD_CreditDays.ToString();
                    DateTime dt = dtpDate.Value;
                    double closing = Account.Closing__AM_Closing;
                    // The balance is shown with its sign, for example "60000 Dr".
                    txtCustClosing.Text = closing.ToString() + " " + Account.ClosingSign__AM_ClosingSign.ToString();

                    double dCreditLimit = Account.AccDetails.Limit__AD_CreditLimit;
                    // A credit limit of zero or less means no limit, so no warning is shown. Only
                    // a debit closing balance strictly above the limit triggers the message.
                    if (dCreditLimit > 0)
                    {
                        // The sign is trimmed and uppercased before the test, so "Cr", " cr" and
                        // "CR" all count as credit; with a limit of 50000, a closing of 60000
                        // warns when the sign is "Dr" and stays silent when it is "Cr".
                        if (closing > dCreditLimit && !Account.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string tmpMsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + closing + " ";
                            MessageBox.Show(tmpMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The INI key SalesInvoiceNew/CustDiscoutFlag, default "F", decides whether
                    // the customer's discount is written into the grid.
                    string tmpDisFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double custdisc = Account.AccDetails.Discount__AD_Discount;
                    if (tmpDisFlag == "T")
                    {

                        // The discount goes into column 34 of the row 20 places above the grid's
                        // last row, and only when that cell is visible; a grid with fewer than 20
                        // rows makes the index negative and the exception is caught below.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = custdisc;
                        }
                    }
                    // The customer's name is also copied into the remarks box, replacing whatever
                    // was there.
                    txtRemarks.Text = alstCustomer.SelText;

                    List<referenceM> referenceList = new List<referenceM>();
                    referenceM references = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references of type "I" are read for the selected customer, and
                    // Set_DataGridView runs before the loop so the rows are added to that grid's
                    // layout.
                    referenceList = references.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");

                    int k = referenceList.Count;

                    Set_DataGridView();

                    for (int i = 0; i < k; i++)
                    {
                        // Each reference is inserted just above the current last row, so that row
                        // stays at the bottom: with one row, the first reference goes in at index
                        // 0 and the old row moves to index 1.
                        int rctcell = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rctcell, 1);
                        DataGridView2[0, rctcell].Value = "I";

                        // A new checkbox cell replaces column 1 and starts unchecked, so the user
                        // picks which references to use; every inserted row is coloured pink.
                        DataGridViewCheckBoxCell dgcCheckAll1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rctcell].Cells[1] = dgcCheckAll1;
                        DataGridView2[1, rctcell].Value = false;

                        DataGridView2[2, rctcell].Value = referenceList[i].Id__R_Id;
                        DataGridView2[3, rctcell].Value = referenceList[i].Type__R_Type;
                        DataGridView2[4, rctcell].Value = referenceList[i].No__R_No;
                        // Columns 5 and 7 are left empty; the date is shown in the short date
                        // format of the current culture.
                        DataGridView2[5, rctcell].Value = "";
                        DataGridView2[6, rctcell].Value = referenceList[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rctcell].Value = "";
                        DataGridView2[8, rctcell].Value = referenceList[i].Amount__R_Amt;
                        DataGridView2[9, rctcell].Value = referenceList[i].TotalAmountRcvd;
                        DataGridView2[10, rctcell].Value = referenceList[i].AmountPending;
                        DataGridView2.Rows[rctcell].DefaultCellStyle.BackColor = Color.Pink;

                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delivery

        /// <summary>
        /// Builds the delivery popup from keyword list 2, each entry showing the keyword text with
        /// its id as value; the previous items are replaced as a whole.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> KwordList = new List<Keyword>();
                KwordList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> DeliveryList = new List<AmisysItem>();
                for (int i = 0; i < KwordList.Count; i++)
                {
                    DeliveryList.Add(new AmisysItem(KwordList[i].KeyValue__Z_KeyValue, KwordList[i].Id__Z_Id));
                }
                alstDelivery.Items = DeliveryList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Tax Type

        /// <summary>
        /// Reloads the tax-type combo from all tax types and shows the first one; with none
        /// returned the combo stays empty, which makes Fill_CmbInvType fail on its cast.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType Account = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> lstAccObj = new List<TaxType>();
                lstAccObj = Account.ReadAllTaxType();
                if (lstAccObj.Count > 0)
                {
                    for (int i = 0; i < lstAccObj.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(lstAccObj[i].TaxType__z_taxtype.ToString(),lstAccObj[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first item's text makes that entry the shown choice,
                        // which Fill_CmbInvType then reads as the selected item.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Invoice Type

        public void Fill_CmbInvType()
        {
            try
            {
                // The selected tax type's Value is its id; with no selection the cast gives null,
                // reading Value throws, and the catch leaves the invoice-type combo as it was.
                int tax_type = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                InvoiceType Account = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> lstAccObj = new List<InvoiceType>();
                cmbInvType.Items.Clear();
                // Only invoice types of the selected tax type are listed, and the first one is
                // shown.
                lstAccObj = Account.Read(tax_type);
                if (lstAccObj.Count > 0)
                {
                    for (int i = 0; i < lstAccObj.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstAccObj[i].InvType__Z_InvType.ToString(), lstAccObj[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_CmbTax1

        /// <summary>
        /// Lists the first tax accounts for a tax type, percentage and VAT type; the accounts are
        /// always read, but for "TaxFree" the combo gets a single "---" entry with id 0 instead of
        /// them.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int init_tax = 0;

                List<ABM6_Account.Account> lstAccObj = new List<ABM6_Account.Account>();
                lstAccObj = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (cmbtaxtype.Text == "TaxFree")
                { cmbTax1.Items.Add(new AmisysItem("---", 0)); }
                else
                {

                    if (lstAccObj.Count > 0)
                    {
                        for (int i = 0; i < lstAccObj.Count; i++)
                        {
                            // Each entry carries the account name, its id, "0" and the account's
                            // tax percentage.
                            cmbTax1.Items.Add(new AmisysItem(lstAccObj[i].Name__AM_AccName.ToString(), lstAccObj[i].Id__AM_AccId, "0", lstAccObj[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }


                // init_tax is 0, so the first entry is shown; when no entry exists the second tax
                // combo is cleared as well, since it depends on the first.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[init_tax].ToString();
                }
                else
                {
                    cmbTax2.Items.Clear();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_CmbTax2

        /// <summary>
        /// Lists the second tax accounts only when the tax type text is "VAT"; every other tax
        /// type, "TaxFree" included, gets a single "---" entry with id 0, and the first entry is
        /// shown.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int init_tax = 0;
                List<ABM6_Account.Account> lstAccObj = new List<ABM6_Account.Account>();
                lstAccObj = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                // With "VAT" and no accounts returned the combo stays empty and nothing is shown.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (lstAccObj.Count > 0)
                    {
                        for (int i = 0; i < lstAccObj.Count; i++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(lstAccObj[i].Name__AM_AccName.ToString(), lstAccObj[i].Id__AM_AccId, "", lstAccObj[i].AccDetails.TaxPer__AD_TaxPer));
                        }

                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[init_tax].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fill_comboSales

        /// <summary>
        /// Lists the accounts of the sales group that ReadAccountSales returns for the two ids;
        /// under "TaxFree" only the goods-return account is kept and gets "0" in the slot that
        /// otherwise holds the contact person a second time.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> lstAccObj = new List<ABM6_Account.Account>();
                lstAccObj = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (lstAccObj.Count > 0)
                {
                    for (int i = 0; i < lstAccObj.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (lstAccObj[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                cmbSales.Items.Add(new AmisysItem(lstAccObj[i].Name__AM_AccName.ToString(), lstAccObj[i].Id__AM_AccId, lstAccObj[i].AccDetails.ContactPerson1__AD_CtPerson1, (double)lstAccObj[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lstAccObj[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbSales.Items.Add(new AmisysItem(lstAccObj[i].Name__AM_AccName.ToString(), lstAccObj[i].Id__AM_AccId, lstAccObj[i].AccDetails.ContactPerson1__AD_CtPerson1, (double)lstAccObj[i].AccDetails.TaxTypeId__AD_TaxTypeId, lstAccObj[i].AccDetails.ContactPerson1__AD_CtPerson1, lstAccObj[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // When no account is listed, the first tax combo is cleared, and under "TaxFree"
                // the user is told to set the goods-return account variable, since that account is
                // the only one allowed there.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Agent

        /// <summary>
        /// Places the agent popup at fixed offsets from the gbWork group box, keeps the control's
        /// own width with a height of 350, and loads every account of the agent group as its items.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Builds the transport popup from keyword list 1 in the same way as the delivery list.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> KwordList = new List<Keyword>();
                KwordList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> TransportList = new List<AmisysItem>();
                for (int i = 0; i < KwordList.Count; i++)
                {
                    TransportList.Add(new AmisysItem(KwordList[i].KeyValue__Z_KeyValue, KwordList[i].Id__Z_Id));
                }
                alstTrasport.Items = TransportList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ObbeNixPopUp

        #region Fill_ComboItemGrp

        /// <summary>
        /// Fills the item-group combo with "--ALL--" (id 0) first and then every group, and shows
        /// the group whose id equals the global ItemGroup setting.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemObj = new List<ItemGroup>();
                lstItemObj = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemObj.Count > 0)
                {
                    for (int i = 0; i < lstItemObj.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemObj[i].Name__IM_ItemName.ToString(), lstItemObj[i].Id__IM_ItemId));
                        // Because "--ALL--" takes index 0, a group at list index i sits at combo
                        // index i + 1: the group at list index 2 is combo item 3.
                        if (lstItemObj[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 shows "--ALL--"; a non-zero id that matches no group
                    // leaves the combo without a shown choice after the Clear above.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AddColumns

        /// <summary>
        /// Rebuilds dataGridView1 from the SalesInvoiceNew grid layout, with rows selected whole
        /// and no new-row line for the user, so rows only come from code.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is cleared and laid out and becomes true
                // only after the layout is in place; an exception in between leaves it false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, which is why Fill_DirectData_FromChallan inserts item rows from
                // index 1; a layout with no rows makes this index throw and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                int ch = dataGridView1.Rows.Count;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dResult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
