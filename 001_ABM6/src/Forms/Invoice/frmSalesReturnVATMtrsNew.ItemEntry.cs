/*
 * Fills this sales-return form's customer details, lookup lists, tax and sales combo boxes, and
 * the item grid dataGridView1. Picking a customer copies account details into the header fields,
 * can warn about the credit limit, and loads pending references into DataGridView2. Tax types must
 * be filled and selected before invoice types, because Fill_CmbInvType reads the selected tax type
 * item. Item entry shares form state: Flag "N" makes SetAddItemNew insert a new row, otherwise it
 * overwrites row IntRow, and Clear_GridTextBoxes then sets IntRow back to -1. AddColumns rebuilds
 * the grid and hides row 0, and Fill_TransactionINvoice calls it before inserting challan item
 * rows from index 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using ObbeNix;
using Weldano;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        #region New for Sales Pymt/Receipt Combo
        /// <summary>
        /// Runs only when the selected customer's SelId is positive, so a zero or negative id
        /// leaves every field and both grids untouched.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            String strMessage;

            try
            {
                String strName = alstCustomer.SelText;
                Int64 Id = alstCustomer.SelId;

                if (Id > 0)
                {

                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL oLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

                    oAccount = Program.ObjAccountDL.ReadAccountNew(Id);


                    // The agent id is parsed through its string form; if that parse throws, the
                    // catch below ends the method and none of the later fields or pending
                    // references are filled.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (oAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = oAccount.AccDetails.AgentName1;
                    }

                    if (oAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = oAccount.AccDetails.Transport__AD_Transport;
                    }

                    if (oAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = oAccount.AccDetails.Transport__AD_Transport.ToString();
                    }

                    if (oAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = oAccount.AccDetails.City__AD_City;

                    }

                    txtpymtdays.Text = oAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    DateTime dt = dtpDate.Value;

                    // The closing balance is shown with its sign, so a closing of 1500 with sign
                    // "D" displays as "1500 D".
                    double RefClosing = oAccount.Closing__AM_Closing;
                    txtCustClosing.Text = (RefClosing).ToString() + " " + oAccount.ClosingSign__AM_ClosingSign.ToString();

                    double closing = oAccount.AccDetails.Limit__AD_CreditLimit;


                    // A credit limit of zero or less turns the check off entirely.
                    if (closing > 0)
                    {
                        // Warns only when the outstanding closing is above the limit and the sign,
                        // once trimmed and upper-cased, does not start with "C": limit 10000,
                        // closing 12000, sign "Dr" warns, while sign "Cr" does not. The warning
                        // does not stop the rest of the method.
                        if (RefClosing > closing && !oAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            strMessage = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + closing + " " + Environment.NewLine + "Outstanding Amount : " + RefClosing + " ";

                            MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // Reads CustDiscoutFlag from the SalesInvoiceNew section of the company INI
                    // file with "F" as the default, and only the exact value "T" lets the customer
                    // discount reach the grid.
                    string CustDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");

                    double Disc = oAccount.AccDetails.Discount__AD_Discount;
                    if (CustDiscoutFlag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                        {
                            dataGridView1[34, (dataGridView1.Rows.Count - 20)].Value = Disc;
                        }

                    }
                    txtRemarks.Text = alstCustomer.SelText;

                    //ADD PENDING REF


                    List<ABM6_reference.referenceM> ListReference = new List<ABM6_reference.referenceM>();

                    ABM6_reference.referenceM Refer = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);


                    ListReference = Refer.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");

                    int refCount = ListReference.Count;

                    // Set_DataGridView runs before any insert. Each insert goes at Rows.Count - 1,
                    // so DataGridView2 must hold at least one row here, or the first insert gets
                    // index -1 and throws.
                    Set_DataGridView();

                    for (int i = 0; i < refCount; i++)
                    {
                        // Each reference goes just above the grid's last row, so references keep
                        // their list order: with one row present the first goes to index 0, the
                        // next to index 1, and the last row stays at the bottom.
                        int Rows = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(Rows, 1);
                        DataGridView2[0, Rows].Value = "I";

                        // Column 1 of each inserted row is replaced by a new checkbox cell that
                        // starts unchecked.
                        DataGridViewCheckBoxCell ChkNarra = new DataGridViewCheckBoxCell();

                        DataGridView2.Rows[Rows].Cells[1] = (DataGridViewCheckBoxCell)ChkNarra;

                        DataGridView2[1, Rows].Value = false;

                        // Columns 2 to 4 get the reference id, type and number, column 6 the short
                        // date, and columns 8 to 10 the amount, the amount received and the amount
                        // pending; columns 5 and 7 are left blank.
                        DataGridView2[2, Rows].Value = ListReference[i].Id__R_Id;
                        DataGridView2[3, Rows].Value = ListReference[i].Type__R_Type;
                        DataGridView2[4, Rows].Value = ListReference[i].No__R_No;

                        DataGridView2[5, Rows].Value = "";
                        DataGridView2[6, Rows].Value = ListReference[i].Date__R_Date.ToShortDateString();

                        DataGridView2[7, Rows].Value = "";
                        DataGridView2[8, Rows].Value = ListReference[i].Amount__R_Amt;
                        DataGridView2[9, Rows].Value = ListReference[i].TotalAmountRcvd;
                        DataGridView2[10, Rows].Value = ListReference[i].AmountPending;

                        // Pink back colour marks the rows loaded from pending references.
                        DataGridView2.Rows[Rows].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message is "Err ~ form name ~ method name() : message Source : source". It
                // is shown and then written to the exception log, and the exception is not
                // rethrown, so the caller carries on as if the call had worked.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion New for Sales Pymt/Receipt Combo
        #region COmbobox Fillings
        /// <summary>
        /// Builds the delivery list from keyword list 2, using each keyword's value as the text and
        /// its Id as the value; the transport list below does the same with list 1.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> oLstItemPopUp = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    oLstItemPopUp.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].Id__Z_Id));
                }

                this.alstDelivery.Items = oLstItemPopUp;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears and refills cmbtaxtype from every tax type, then selects the first by setting
        /// Text to its string form. An empty result leaves the combo empty with its Text unchanged.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType TaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> Lsttaxtype = new List<ABM6_Account.Defination.TaxType>();
                Lsttaxtype = TaxType.ReadAllTaxType();

                if (Lsttaxtype.Count > 0)
                {
                    for (int i = 0; i < Lsttaxtype.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(Lsttaxtype[i].TaxType__z_taxtype.ToString(), (Int64)(Lsttaxtype[i].Id__Z_Id)));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = (cmbtaxtype.Items[0]).ToString();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The selected tax type's Value is parsed before cmbInvType is cleared. If no tax type is
        /// selected, or its value is not an int, the exception leaves the old invoice types in
        /// place.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int taxtype = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType InvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> LstInvType = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();
                LstInvType = InvType.Read(taxtype);
                if (LstInvType.Count > 0)
                {
                    for (int i = 0; i < LstInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(LstInvType[i].InvType__Z_InvType.ToString(), (Int64)LstInvType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = (cmbInvType.Items[0]).ToString();
                    }
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The tax accounts are always read, but when cmbtaxtype shows "TaxFree" only a single
        /// "---" item with value 0 is added. Idx stays 0, so the first item is selected. If nothing
        /// was added, cmbTax2 is cleared as well.
        /// </summary>
        public void Fill_CmbTax1(Int64 TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                Int32 Idx = 0;

                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (LstAccount.Count > 0)
                    {
                        for (int i = 0; i < LstAccount.Count; i++)
                        {
                            cmbTax1.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), (LstAccount[i].Id__AM_AccId), "0", LstAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }


                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = (cmbTax1.Items[Idx]).ToString();
                }
                else
                {
                    cmbTax2.Items.Clear();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the "VAT" tax type lists the accounts returned for cmbTax2; every other tax type,
        /// "TaxFree" included, gets the single "---" item with value 0.
        /// </summary>
        public void Fill_CmbTax2(Int64 TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                Int32 Idx = 0;

                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {
                    if (LstAccount.Count > 0)
                    {
                        for (int i = 0; i < LstAccount.Count; i++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), (LstAccount[i].Id__AM_AccId), "", LstAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = (cmbTax2.Items[Idx]).ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the sales-group accounts returned for SalesId1 and SalesId2. Under "TaxFree" only
        /// the account whose id equals Program.oGlobal.GoodsReturnAcc is kept, so a missing setting
        /// leaves the combo empty and raises the warning below.
        /// </summary>
        public void fill_comboSales(Int64 SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();

                List<ABM6_Account.Account> LstAc = new List<ABM6_Account.Account>();
                LstAc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (LstAc.Count > 0)
                {
                    for (int i = 0; i < LstAc.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (LstAc[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                cmbSales.Items.Add(new AmisysItem(LstAc[i].Name__AM_AccName.ToString(), (LstAc[i].Id__AM_AccId), LstAc[i].AccDetails.ContactPerson1__AD_CtPerson1, LstAc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", LstAc[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbSales.Items.Add(new AmisysItem(LstAc[i].Name__AM_AccName.ToString(), (LstAc[i].Id__AM_AccId), LstAc[i].AccDetails.ContactPerson1__AD_CtPerson1, LstAc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", LstAc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }

                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = (cmbSales.Items[0]).ToString();
                }
                else
                {
                    // With no sales account, cmbTax1 is cleared too; the warning about the goods
                    // return account appears only under "TaxFree".
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region AlstSearch FillingsALstAgent ,AlstTransport
        /// <summary>
        /// Places the agent popup 650 pixels right of and 90 pixels below the gbWork group box, 350
        /// pixels high, and lists the accounts of the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = ((gbWork.Location.X) + 650);
                alstAgent.Y_Axis = ((gbWork.Location.Y) + 90);
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> oLstItemPopUp = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    oLstItemPopUp.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].Id__Z_Id));
                }

                this.alstTrasport.Items = oLstItemPopUp;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region [BarcodeEntry]
        /// <summary>
        /// "--ALL--" with value 0 is added first, so LstAc[i] sits at combo index i + 1, which is
        /// why the match uses Items[i + 1]. A non-zero Program.oGlobal.ItemGroup that matches no
        /// group leaves Text unchanged.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> LstAc = new List<ABM6_Item.ItemGroup>();
                LstAc = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (LstAc.Count > 0)
                {
                    for (int i = 0; i < LstAc.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(LstAc[i].Name__IM_ItemName.ToString(), (LstAc[i].Id__IM_ItemId)));
                        if (LstAc[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 selects "--ALL--". This runs only when at least one
                    // group was read, so with no groups nothing is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = (cmbGroup.Items[0]).ToString();
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #region Duplicate...
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgAction = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgAction == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region AddItem
        /// <summary>
        /// Validates the entry fields and then writes one item row. It appends when Flag is "N" and
        /// otherwise overwrites row IntRow, and it ends by resetting Flag, the button text and the
        /// entry fields.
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


                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // PCS mode needs pieces above zero, and any other unit needs metres (txtCut) above
                // zero; the other quantity is not checked.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Pcs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPcs.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Mtrs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCut.Focus();
                        return;
                    }
                }

                // A rate of zero or less is allowed only after the user confirms it.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult dlgAction = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgAction == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                //THIS CODE IS FOR CHECKING DUPLICTE ENTRY
                int rwCnt = 1;
                // Looks for another item row, marked "I" in column 10, whose item id in column 4
                // matches the selected item, comparing both as strings. Row IntRow is skipped so
                // that editing a row does not match itself. A null value in column 10 or 4 of a
                // scanned row makes ToString throw.
                string strOut = "";
                int Verfyrow = dataGridView1.Rows.Count;
                for (int k = 0; k < Verfyrow; k++)
                {
                    if ((dataGridView1[10, k].Value).ToString() == "I")
                    {
                        if ((k) != IntRow)
                        {
                            if ((dataGridView1[4, k].Value).ToString() == (alstItem.SelId).ToString())
                            {
                                strOut = "T";
                            }
                        }
                    }
                }
                if (strOut.ToString() == "T")
                {
                    DialogResult dlgAction = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgAction == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // In add mode rwCnt starts at 1 and grows by one for each "I" row, so the new row
                // goes right after the item rows that follow hidden row 0: with item rows at 1 and
                // 2, rwCnt becomes 3 and the row is inserted at index 3.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if ((dataGridView1[10, i].Value).ToString() == "I")
                        {
                            rwCnt = rwCnt + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(rwCnt, 1);
                }
                else
                {
                    // In edit mode the target is IntRow. After Clear_GridTextBoxes that is -1, so
                    // an edit needs IntRow set to a real row first, or the indexing below throws.
                    rwCnt = IntRow;
                }

                // Column 0 gets the row index as the serial number, and column 1 the selected
                // customer's id.
                dataGridView1[0, rwCnt].Value = rwCnt;
                dataGridView1[1, rwCnt].Value = alstCustomer.SelId;
                dataGridView1[2, rwCnt].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, rwCnt].Value = alstItem.SelGroup.ToString();

                dataGridView1[4, rwCnt].Value = alstItem.SelId;
                dataGridView1[5, rwCnt].Value = alstItem.SelText;
                dataGridView1[21, rwCnt].Value = txtItemRemarks.Text;

                dataGridView1[10, rwCnt].Value = "I";

                dataGridView1[28, rwCnt].Value = txtPcs.Text.ToString();
                dataGridView1[29, rwCnt].Value = txtCut.Text.ToString();


                double t;

                // The quantity used for the amount follows the unit: PCS uses pieces and marks
                // column 31 "P", and any other unit uses metres and marks it "M". Column 33 always
                // gets pieces, whatever the unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    t = Convert.ToDouble(txtPcs.Text);
                    dataGridView1[31, rwCnt].Value = "P";
                }
                else
                {
                    t = Convert.ToDouble(txtCut.Text);
                    dataGridView1[31, rwCnt].Value = "M";
                }

                dataGridView1[33, rwCnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rwCnt].Value = double.Parse(txtRate.Text);

                double Rate = Convert.ToDouble(txtRate.Text);
                // Amount equals quantity times rate: PCS with 4 pieces at rate 25 gives 100, and
                // metres 12.5 at rate 40 gives 500.
                double AmtVal = t * Rate;
                dataGridView1[35, rwCnt].Value = AmtVal;

                dataGridView1.CurrentCell = dataGridView1[0, ((dataGridView1.Rows.Count) - 1)];
                dataGridView1.CurrentCell = dataGridView1[0, rwCnt];

                // txtP and txtTotal are read from columns 28 and 35 of the grid's final row, not
                // from the row just written.
                txtP.Text = (dataGridView1[28, ((dataGridView1.Rows.Count) - 1)].Value).ToString();
                txtTotal.Text = (dataGridView1[35, ((dataGridView1.Rows.Count) - 1)].Value).ToString();

                // Setting Flag back to "N" puts the next click in add mode, and the "&" in the
                // button text keeps Alt+A as its shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Click handler that delegates to SetAddItemNew, which catches its own exceptions.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion AddItem
        #region Clear
        /// <summary>
        /// Setting IntRow to -1 means the next duplicate scan skips no row. Pieces and rate are
        /// left blank and SetAddItemNew turns them into "0", while cut is set to "0" directly.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtCut.Text = "0";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region AddColumns
        /// <summary>
        /// blnGridChanged is false while the rows and columns are rebuilt from the
        /// "SalesInvoiceNew" layout and true once the layout is applied. Users cannot add rows, and
        /// rows are selected whole.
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


                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                // Hides row 0, so the layout must create at least one row or this line throws.
                // Item rows are therefore placed from index 1 on.
                dataGridView1.Rows[0].Visible = false;

                int rwcnt = dataGridView1.Rows.Count;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion AddColumns
        #region FillTransactionInvoice
        /// <summary>
        /// Rebuilds the grid with AddColumns, then inserts one row per item detail of each challan
        /// at index j + 1, with serial j + 1 and column 1 set to "1".
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ABM6_Item.ItemGroup oItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();

                AddColumns();

                int Challancount = ObjlstChallanTran.Count;
                for (int n = 0; n < Challancount; n++)
                {
                    for (int j = 0; j < ObjlstChallanTran[n].ItemDetail.Count; j++)
                    {
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;

                        // Each detail's item is read to find its group number, and that group is
                        // read to get the group name for column 3, so every row costs two lookups.
                        int k = Convert.ToInt32(ObjlstChallanTran[n].ItemDetail[j].ItemId__IT_ItemId.ToString());

                        oItem = Program.ObjItemDL.ReadItem(k);
                        int ItemGr = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                        oItemGroup = Program.ObjItemDL.ReadGrpItem(ItemGr);


                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = ItemGr;
                        dataGridView1[3, j + 1].Value = oItemGroup.Name__IM_ItemName;

                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";


                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].Desc2__IT_Desc2;

                        // Stock quantity goes in column 32, invoice quantity in 33, pieces in 28
                        // and metres in 29, each converted to double through its string form.
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[j].StockQty__IT_StockQty.ToString()); ;
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[j].Pcs__IT_Pcs.ToString()); ;

                        dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[j].Mtrs__IT_Mtrs.ToString()); ;

                        // Rate and sub-total are stored as strings here, while SetAddItemNew
                        // stores them as doubles.
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[n].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FillTransactionInvoice
    }
}
