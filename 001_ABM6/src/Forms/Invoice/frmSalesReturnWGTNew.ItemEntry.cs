/*
 * Fills the sales-return form's pickers and combo boxes from the account, keyword, tax and item
 * data layers, and moves item lines between the entry text boxes and dataGridView1. Choosing a
 * customer loads its agent, transport, city, credit days and closing balance, warns when that
 * balance is over the credit limit, and lists the customer's pending references in DataGridView2.
 * The tax-type combo feeds the invoice-type, tax-account and sales-account lists, because each of
 * those methods reads cmbtaxtype's selected item or text, so cmbtaxtype must be filled first. Item
 * lines reach the grid through AddItem or btnAdd_Click, which call SetAddItemNew or
 * SetAddItemEdit; these share the Flag and IntRow fields, and SetAddItemNew ends by calling
 * Clear_GridTextBoxes, which sets IntRow back to -1. Every method catches its own exceptions,
 * shows the message and writes it to the exception log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using System.Collections.Generic;
using ABM6_Account.Defination;
using ABM6_Item;
using Weldano;
using IxveRix;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_reference;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form
    {
        /// <summary>
        /// Runs when a customer is chosen. It does nothing when SelId is 0 or less. Otherwise it
        /// reads the account, copies its details into the agent, transport, city and payment-days
        /// controls, runs the credit check, and then rebuilds the pending-reference list.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string CustomerName;
                int CustomerId;

                CustomerName = alstCustomer.SelText;
                CustomerId = alstCustomer.SelId;


                if (CustomerId > 0)
                {
                    ABM6_Account.baseAccount aBaseAccount = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL LedgerDl = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    aBaseAccount = Program.ObjAccountDL.ReadAccountNew(CustomerId);
                    // The agent id is turned into text and parsed back to int. A value that does
                    // not parse throws, and the rest of the method is skipped into the catch.
                    alstAgent.SelId = int.Parse(aBaseAccount.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (aBaseAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = aBaseAccount.AccDetails.AgentName1;
                    }
                    // The transport text goes to both alstTrasport and txtTransport. Each copy is
                    // skipped when the account has no transport, so the controls keep their
                    // earlier values.
                    if (aBaseAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = aBaseAccount.AccDetails.Transport__AD_Transport;

                    }
                    if (aBaseAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = aBaseAccount.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (aBaseAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = aBaseAccount.AccDetails.City__AD_City;
                    }
                    // Credit days are written without a null check, unlike the fields above.
                    txtpymtdays.Text = aBaseAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    DateTime dt = dtpDate.Value;
                    double Balance = aBaseAccount.Closing__AM_Closing;
                    // Shows the closing amount followed by its sign, for example "1500 D".
                    txtCustClosing.Text = Balance.ToString() + " " + aBaseAccount.ClosingSign__AM_ClosingSign.ToString();

                    double CreditLimit = aBaseAccount.AccDetails.Limit__AD_CreditLimit;
                    string Msg;

                    // The check runs only when a positive limit is set; a limit of 0 means no
                    // check. For example, with a limit of 10000 and a balance of 12000 with sign
                    // "D", the message appears. The same balance with sign " cr" gives no message,
                    // because the sign is trimmed, upper-cased and tested for a leading "C". The
                    // message is only a warning, and the method carries on.
                    if (CreditLimit > 0)
                    {
                        if (Balance > CreditLimit && !aBaseAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            Msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + Balance + " ";
                            MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }


                    // Reads CustDiscoutFlag from the SalesInvoiceNew section of the company INI,
                    // with "F" as the default. Only the exact value "T" copies the account
                    // discount into column 34 of the row the index expression picks, and only when
                    // that cell is visible.
                    string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");

                    double Disc = aBaseAccount.AccDetails.Discount__AD_Discount;
                    if (str == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Disc;
                        }
                    }

                    // The remarks box is overwritten with the customer name on every selection.
                    txtRemarks.Text = alstCustomer.SelText;

                    List<referenceM> obj_Reference = new List<referenceM>();
                    referenceM obj_referenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Reads the customer's pending references, passing "I" and two empty strings
                    // as the remaining filters.
                    obj_Reference = obj_referenceM.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");

                    int obj_ReferenceRef = obj_Reference.Count;
                    int j;

                    // Set_DataGridView runs before any reference row is added. Each reference is
                    // then inserted at Rows.Count - 1, just above the grid's last row. The bottom
                    // row therefore stays last, and the references keep their list order. At least
                    // one row must already exist, or the insert index becomes -1.
                    Set_DataGridView();

                    for (j = 0; j <= obj_ReferenceRef - 1; j++)
                    {
                        int nRowIndex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(nRowIndex, 1);
                        DataGridView2[0, nRowIndex].Value = "I";

                        // Column 1 of each new row gets a fresh checkbox cell, left unticked. The
                        // other columns hold: 0 the marker "I", 2 the reference id, 3 the type, 4
                        // the number, 6 the short date, 8 the amount, 9 the amount received and 10
                        // the amount pending. Columns 5 and 7 are left empty, and the row is
                        // coloured pink.
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[nRowIndex].Cells[1] = cell;
                        DataGridView2[1, nRowIndex].Value = false;

                        DataGridView2[2, nRowIndex].Value = obj_Reference[j].Id__R_Id;
                        DataGridView2[3, nRowIndex].Value = obj_Reference[j].Type__R_Type;
                        DataGridView2[4, nRowIndex].Value = obj_Reference[j].No__R_No;
                        DataGridView2[5, nRowIndex].Value = "";
                        DataGridView2[6, nRowIndex].Value = obj_Reference[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, nRowIndex].Value = "";
                        DataGridView2[8, nRowIndex].Value = obj_Reference[j].Amount__R_Amt;
                        DataGridView2[9, nRowIndex].Value = obj_Reference[j].TotalAmountRcvd;
                        DataGridView2[10, nRowIndex].Value = obj_Reference[j].AmountPending;
                        DataGridView2.Rows[nRowIndex].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        /// <summary>
        /// Builds the delivery picker from keyword list 2. Each keyword becomes an AmisysItem
        /// holding its text and id.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> obj = new List<Keyword>();
                obj = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> objkwd = new List<AmisysItem>();
                for (int i = 0; i < obj.Count; i++)
                {

                    objkwd.Add(new AmisysItem(obj[i].KeyValue__Z_KeyValue, obj[i].Id__Z_Id));
                }
                alstDelivery.Items = objkwd;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Clears the tax-type combo, adds every tax type as text plus id, and selects the first.
        /// An empty read leaves the combo empty. Fill_CmbInvType then finds no selected item and
        /// falls into its catch.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();

                List<TaxType> objInv = new List<TaxType>();
                objInv = objTaxType.ReadAllTaxType();

                if (objInv.Count > 0)
                {
                    for (int i = 0; i < objInv.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(objInv[i].TaxType__z_taxtype.ToString(), objInv[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Needs a selected item in cmbtaxtype whose Value parses as an int; a null selection or a
        /// non-numeric value throws into the catch. It lists the invoice types for that tax-type id
        /// and selects the first one.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                InvoiceType objInv = new InvoiceType(Program.MyCmp2);

                List<InvoiceType> objInvoiceType = new List<InvoiceType>();
                cmbInvType.Items.Clear();
                objInvoiceType = objInv.Read(TaxTypeId);

                int i;

                if (objInvoiceType.Count > 0)
                {
                    for (i = 0; i < objInvoiceType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(objInvoiceType[i].InvType__Z_InvType.ToString(), objInvoiceType[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// The tax accounts are always read. When the tax-type text is exactly "TaxFree", the read
        /// result is ignored and only "---" with id 0 is listed. Otherwise each account is added
        /// with "0" and its tax percent. Count stays 0, so the first entry is always the one
        /// selected.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();

                int Count = 0;

                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                objAccount = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (objAccount.Count > 0)
                    {
                        for (int i = 0; i < objAccount.Count; i++)
                        {
                            cmbTax1.Items.Add(new AmisysItem(objAccount[i].Name__AM_AccName.ToString(), objAccount[i].Id__AM_AccId, "0", objAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // When nothing was listed, cmbTax2 is emptied as well, so neither tax combo keeps
                // items from an earlier tax type.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[Count].ToString();
                }
                else
                {
                    cmbTax2.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Only the tax-type text "VAT" lists the second-tax accounts. Any other text gets the
        /// single "---" entry with id 0. Under VAT with no accounts the combo stays empty and
        /// nothing is selected.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int Count = 0;

                List<ABM6_Account.Account> objAccount1 = new List<ABM6_Account.Account>();
                objAccount1 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {
                    if (objAccount1.Count > 0)
                    {
                        for (int i = 0; i < objAccount1.Count; i++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(objAccount1[i].Name__AM_AccName.ToString(), objAccount1[i].Id__AM_AccId, "", objAccount1[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[Count].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        /// <summary>
        /// Reads the accounts of the sales group for the two given ids. Under "TaxFree" only the
        /// account whose id equals GoodsReturnAcc is kept, with "0" in the fifth slot. Under any
        /// other tax type every account is added, with ContactPerson1 repeated in the fifth slot.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();

                List<ABM6_Account.Account> objAccount2 = new List<ABM6_Account.Account>();
                objAccount2 = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (objAccount2.Count > 0)
                {
                    for (int i = 0; i < objAccount2.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (objAccount2[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                cmbSales.Items.Add(new AmisysItem(objAccount2[i].Name__AM_AccName.ToString(), objAccount2[i].Id__AM_AccId, objAccount2[i].AccDetails.ContactPerson1__AD_CtPerson1, objAccount2[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", objAccount2[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }

                        else
                        {
                            cmbSales.Items.Add(new AmisysItem(objAccount2[i].Name__AM_AccName.ToString(), objAccount2[i].Id__AM_AccId, objAccount2[i].AccDetails.ContactPerson1__AD_CtPerson1, objAccount2[i].AccDetails.TaxTypeId__AD_TaxTypeId, objAccount2[i].AccDetails.ContactPerson1__AD_CtPerson1, objAccount2[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }

                // For example, under TaxFree with GoodsReturnAcc not among the accounts read, the
                // combo stays empty. cmbTax1 is then cleared and the user is told to set the goods
                // return account. Under other tax types an empty list only clears cmbTax1.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Places the agent picker 650 right of and 90 below gbWork's location, with a height of
        /// 350. It then loads the accounts of the agent group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Same pattern as the delivery picker, but from keyword list 1.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> obj = new List<Keyword>();
                obj = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> objkwd = new List<AmisysItem>();
                for (int i = 0; i < obj.Count; i++)
                {

                    objkwd.Add(new AmisysItem(obj[i].KeyValue__Z_KeyValue, obj[i].Id__Z_Id));
                }
                alstTrasport.Items = objkwd;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// "--ALL--" with id 0 sits at combo index 0, so the group read at list index i sits at
        /// combo index i + 1. For example, when the configured ItemGroup matches the third group (i
        /// = 2), Items[3] is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> objItemGroup = new List<ItemGroup>();
                objItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (objItemGroup.Count > 0)
                {
                    for (int i = 0; i < objItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objItemGroup[i].Name__IM_ItemName.ToString(), objItemGroup[i].Id__IM_ItemId));

                        if (objItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // An ItemGroup of 0 selects "--ALL--". A non-zero id that matches no group
                    // leaves the text as it was. When the read returns no groups, nothing is
                    // selected, even for an ItemGroup of 0.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// blnGridChanged is false while the grid is rebuilt and true again once the layout is in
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
                dataGridView1.AllowUserToAddRows = false;
                // The columns and any starting rows come from the "SalesInvoiceNew" layout,
                // applied by reference to dataGridView1.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                // Hides row 0. This needs the layout to have created at least one row; otherwise
                // the indexer throws into the catch. Because row 0 is kept, SetAddItemNew starts
                // its serial count at 1.
                dataGridView1.Rows[0].Visible = false;

                int rowCount = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
   
        /// <summary>
        /// Only asks the duplicate-item question. Either answer ends the method without changing
        /// any state.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgresult1;
                dlgresult1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgresult1 == DialogResult.No)
                {
                    return;
                }
        
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Checks the entry boxes, then writes one item line. The line is inserted as a new row
        /// when Flag is "N"; otherwise it overwrites row IntRow. An empty item name stops here, and
        /// empty pcs or rate boxes become "0". Non-numeric text makes Convert throw into the catch.
        /// </summary>
        public void SetAddItemNew()
        {
            DialogResult dlgresult;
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

              
                int j;
                // A zero or negative quantity or rate is kept only after the user confirms it.
                // Answering No puts focus back on that box and nothing is written.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    dlgresult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    };
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dlgresult = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    };
                }

                // The duplicate scan looks at rows whose column 10 is "I", skipping row IntRow,
                // and compares column 4 with the item id as text. Every row must have a non-null
                // column 10, and every "I" row a non-null column 4, or ToString throws.
                int Sno;
                Sno = 1;
                string DuplicateFlag = "";
                int maxcount = dataGridView1.Rows.Count;
                for (j = 0; j < maxcount; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicateFlag = "T";
                        }
                    }
                }

                if (DuplicateFlag.ToString() == "T")
                {
                    dlgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    };
                }

                // In add mode Sno becomes 1 plus the number of "I" rows. For example, with hidden
                // row 0 and item rows 1 to 3, Sno is 4 and the new row is inserted at index 4,
                // moving any later rows down. In any other mode the line overwrites row IntRow,
                // which must then be a valid row index.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Sno++;
                        }
                    }

                    dataGridView1.Rows.Insert(Sno, 1);
                }
                else
                {
                    Sno = IntRow;
                }

                // Column map: 0 serial, 1 customer id, 2 and 3 group id and name, 4 item id, 5
                // item name, 7 design, 21 remarks, 10 the line marker "I", 28 and 33 pcs, 31 unit,
                // 34 rate, 35 amount. Here pcs and rate are stored as doubles.
                dataGridView1[0, Sno].Value = Sno;
                dataGridView1[1, Sno].Value = alstCustomer.SelId;
                dataGridView1[2, Sno].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Sno].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Sno].Value = alstItem.SelId;
                dataGridView1[5, Sno].Value = alstItem.SelText;
                dataGridView1[7, Sno].Value = txtDesign.Text;
                dataGridView1[21, Sno].Value = txtItemRemarks.Text;
                dataGridView1[10, Sno].Value = "I";

                dataGridView1[28, Sno].Value = double.Parse(txtPcs.Text.ToString());

                // Any unit text other than exactly "PCS" is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Sno].Value = "P";
                }
                else
                {
                    dataGridView1[31, Sno].Value = "M";
                }

                dataGridView1[33, Sno].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Sno].Value = double.Parse(txtRate.Text);
                double pcs, rate, amount;

                pcs = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                // For example, 12 pcs at a rate of 45.5 gives an amount of 546.
                amount = pcs * rate;

                dataGridView1[35, Sno].Value = amount;

                dataGridView1[21, Sno].Value = txtItemRemarks.Text;

                // The current cell moves to the last row and then to the written row, so the
                // written row ends up current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Sno];

                // txtP and txtTotal take columns 28 and 35 of the grid's last row. That row must
                // hold non-null values there, and it is the row just written only when no row
                // follows it.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode. "&Add" makes Alt+A the button's access key, and
                // clearing the boxes sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Overwrites row IntRow with the entry boxes. It has no item-name or duplicate check, and
        /// it asks one question when either pcs or rate is zero or less. Column 0 is not touched,
        /// so the serial number stays. Pcs and rate are stored as text here, and the boxes and
        /// IntRow are left as they are.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int Row;
                Row = IntRow;
                int intRowCount;
                intRowCount = dataGridView1.Rows.Count;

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

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgresult;
                    dlgresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        return;
                    };
                }

                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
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
                double pcs, rate, amount;

                pcs = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                amount = pcs * rate;

                dataGridView1[35, Row].Value = amount;

                dataGridView1[21, Row].Value = txtItemRemarks.Text;

                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        /// <summary>
        /// Acts only when SaveFlag is "New" or "Edit". Flag "N" adds a line, "E" edits row IntRow,
        /// and any other Flag does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Always calls SetAddItemNew. That method still checks Flag itself, so after an edit
        /// selection the click overwrites row IntRow instead of appending.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Setting IntRow to -1 means the next duplicate scan skips no row. Focus returns to the
        /// group combo for the next entry.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        /// <summary>
        /// Copies the current grid row back into the entry boxes. It needs a current row with
        /// non-null design, pcs and rate cells.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // For a new document the item and group controls are left as they are, and the
                // remarks are also copied from column 21.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objChallanTrans = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string ItemName, GroupName;

                    ItemName = alstItem.SelText; GroupName = cmbGroup.Text;


                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan objPChallan = new PChallan();
                    ChallanTransaction objChallanTrans = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // For other save modes the item is read by ItemId and the group by the Id
                    // parameter, to fill the picker and group text. Remarks are not copied back in
                    // this branch.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);


                    ItemGroup objInvGrp = new ItemGroup();
                    objInvGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objInvGrp.Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
