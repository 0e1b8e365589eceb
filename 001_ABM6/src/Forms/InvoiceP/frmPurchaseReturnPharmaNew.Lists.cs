/*
 * Fills the purchase-return form's grids, combo boxes and pick lists from the data layer and the
 * company INI file. On every activation the item grid is rebuilt from a saved layout with row 0
 * hidden. Fillgv then loads a stored invoice's lines from row 1 onward and, for a selected
 * supplier, lists its pending references in DataGridView2 and carries the totals into txtP and
 * txtTotal. Combos are chained through their current selections: Fill_CmbInvType reads
 * cmbtaxtype's selected item, Fill_CmbTax1 and Fill_CmbTax2 branch on cmbtaxtype's text, and a
 * supplier choice reselects both tax type and invoice type. Every method catches its own
 * exceptions, stores the message in the shared LogMessage field, shows it and writes it to the
 * exception log instead of passing it to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;

using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        /// <summary>
        /// Loads the saved lines of invoice Id into dataGridView1, one row per PurchaseTransaction,
        /// then lists the selected supplier's pending references in DataGridView2. Rows are
        /// inserted from index 1 because AddColumns hides row 0, so AddColumns must have run first;
        /// transaction i goes to row i + 1. Columns 15, 19, 20, 24, 25, 29 and 34 to 37 are not
        /// written here.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                int ItemId, BrandId;

                ItemGroup _ItemGroup = new ItemGroup();
                ABM6_Item.Item _Item = new ABM6_Item.Item();

                List<PurchaseTransaction> ObjPurchaseTransactionList = new List<PurchaseTransaction>();
                ObjPurchaseTransactionList = ObjPurchaseDL.ReadInvoiceItem(Id, 0);
                int i = 0;

                for (i = 0; i < ObjPurchaseTransactionList.Count; i++)
                {

                    // With three transactions the rows land at 1, 2 and 3, after the hidden row 0.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;

                    // The item is read by its id to find its brand, and that brand id is then used
                    // to read the group whose name fills column 3, so column 2 holds the brand id
                    // rather than a group id.
                    ItemId = Convert.ToInt32(ObjPurchaseTransactionList[i].ItemId__IT_ItemId.ToString());
                    _Item = Program.ObjItemDL.ReadItem(ItemId, "P");
                    BrandId = Convert.ToInt32(_Item.BrandId__IM_BrandId.ToString());
                    _ItemGroup = Program.ObjItemDL.ReadGrpItem(BrandId);
                    // Column 1 gets the invoice Id on every loaded row.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = BrandId;
                    dataGridView1[3, i + 1].Value = _ItemGroup.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = _Item.GroupNo__IM_GrpNo.ToString();
                    dataGridView1[5, i + 1].Value = _Item.GroupName.ToString();
                    dataGridView1[6, i + 1].Value = ObjPurchaseTransactionList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, i + 1].Value = ObjPurchaseTransactionList[i].ItemName.ToString();
                    dataGridView1[8, i + 1].Value = ObjPurchaseTransactionList[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[9, i + 1].Value = ObjPurchaseTransactionList[i].MfgDate__IT_MfgDate.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = ObjPurchaseTransactionList[i].MRP__IT_MRP.ToString();
                    dataGridView1[12, i + 1].Value = ObjPurchaseTransactionList[i].PTS__IT_PTS.ToString();
                    dataGridView1[13, i + 1].Value = ObjPurchaseTransactionList[i].PTR__IT_PTR.ToString();
                    // Quantities, rates, discounts and tax figures are stored as double, while
                    // ids, names, dates, the rate type and the MRP, PTS and PTR prices are stored
                    // as strings.
                    dataGridView1[14, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].FreeQty__IT_FreeQty.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].Rate__IT_Rate.ToString());
                    dataGridView1[22, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].ToatalRare1__IT_ToatalRare1.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].DiscPer__IT_DisPer.ToString());
                    dataGridView1[21, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].DisAmt__IT_DisAmt.ToString());
                    dataGridView1[23, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].ToatalRare2__IT_ToatalRare2.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].VatPer__IT_VatPer.ToString());
                    dataGridView1[27, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].VatAmt__IT_VatAmt.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].ToatalRare3__IT_ToatalRare3.ToString());
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].AddTaxPer__IT_AddTaxPer.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].AddtaxAmt__IT_AddtaxAmt.ToString());

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[i].SubTotal__IT_SubTotal.ToString());
                    dataGridView1[31, i + 1].Value = ObjPurchaseTransactionList[i].RateType__IT_RateType.ToString();

                    // Columns 38 to 40 keep string copies of the loaded quantity and subtotal,
                    // separate from the numeric cells 14 and 33; column 40 is read back into
                    // txtTotal at the end of this method.
                    dataGridView1[38, i + 1].Value = ObjPurchaseTransactionList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[39, i + 1].Value = ObjPurchaseTransactionList[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[40, i + 1].Value = ObjPurchaseTransactionList[i].SubTotal__IT_SubTotal.ToString();
                }

                long CustId = 0;
                CustId = alstCustomer.SelId;



                // References are loaded only for a selected supplier; a SelId of 0 or less leaves
                // DataGridView2 untouched.
                if (CustId > 0)
                {
                    List<ABM6_reference.referenceM> AllRef = new List<ABM6_reference.referenceM>();

                    ABM6_reference.referenceM AccRef = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // This call passes the invoice Id and the "PR" suffix, unlike the call in
                    // alstCustomer_SelIndexChanged, which passes no invoice id.
                    AllRef = AccRef.Read_Pending_references_RCPTPYMT_Edit_July_18((long)CustId, "P", Id, "", "PR");
                    int rows = AllRef.Count;
                    Set_DataGridView();
                    // Column 11 of row 1 takes txtTotal as it stands before this method overwrites
                    // txtTotal at its end; empty text gives 0.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (i = 0; i < rows; i++)
                    {
                        // j is the index of the last row, so each reference is inserted just above
                        // it and the last row stays at the bottom. Starting from 2 rows, the first
                        // reference goes to index 1 and the second to index 2, and the row whose
                        // column 11 was just set shifts down each time.
                        int j = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(j, 1);
                        DataGridView2[0, j].Value = "P";
                        DataGridView2[1, j].Value = i + 1;
                        DataGridView2[2, j].Value = AllRef[i].Id__R_Id;
                        DataGridView2[3, j].Value = AllRef[i].Type__R_Type;
                        DataGridView2[4, j].Value = AllRef[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        // The date is stored as a short date string here, whereas
                        // alstCustomer_SelIndexChanged stores the DateTime value itself.
                        DataGridView2[6, j].Value = AllRef[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, j].Value = "";
                        DataGridView2[8, j].Value = AllRef[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = AllRef[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = AllRef[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;
                        // Each ItemDetail amount overwrites column 11 in turn, so the cell ends
                        // with the last entry's amount; a reference with no ItemDetail entries
                        // leaves that cell unset.
                        for (int k = 0; k < AllRef[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, j].Value = AllRef[i].ItemDetail[k].Amt__R_Amt;
                        }
                    }
                }
                // l - 1 is the last row of the grid, which is the last loaded item only when no
                // other row follows the inserted ones.
                int l = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[14, l-1].Value.ToString();
                txtTotal.Text = dataGridView1[40, l - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The message is built into the shared LogMessage field, shown and written to the
                // exception log, and nothing is rethrown, so rows inserted before the failure stay
                // in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters a KeyPress for a decimal number box. Digits (ASCII 48 to 57) and backspace (8)
        /// are always accepted, and the period (46) only while t.Text has no period yet; setting
        /// Handled to true drops the key. With "12" a '.' is accepted and gives "12.", with "12.5"
        /// a second '.' is rejected, and letters are rejected in both cases.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets chkPrintView from the PrintPreview key in the SalesPharmaPurchaseReturnNew section
        /// of the company INI file, which reads as "T" when the key is missing.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreviewBill;
                string DesignVisible;
                PrintPreviewBill = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaPurchaseReturnNew", "PrintPreview", "T");
                DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "DesignVisible" , "");

                // Only the exact values "T" and "F" change the checkbox; any other text leaves it
                // as it was.
                switch (PrintPreviewBill)
                {
                    case "T":
                        chkPrintView.Checked = true;
                        break;
                    case "F":
                        chkPrintView.Checked = false;
                        break;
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
        /// Applies the theme and the current user's rights when the form loads, writing a start
        /// entry with WriteFormLog and an end entry with WriteLog.
        /// </summary>
        private void frmPurchaseReturnPharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds cmbtaxtype from the tax types read from the data layer, each item pairing the
        /// type name as text with its id as value. It then shows the first item, which is how this
        /// class selects items, by setting Text to an item's text. An empty result leaves the combo
        /// empty.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType _TaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> list = new List<ABM6_Account.Defination.TaxType>();
                list = _TaxType.ReadAllTaxType();
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(list[i].TaxType__z_taxtype.ToString(), list[i].Id__Z_Id));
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
        /// Fills cmbInvType with the invoice types of the tax type selected in cmbtaxtype, so
        /// Fill_CmbTaxType and a selection must come first. With nothing selected the cast yields
        /// null, reading Value throws, and the catch reports it before cmbInvType is cleared.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // The selected Value is turned into a string and parsed, so it must be a whole
                // number within int range.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType _InvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> list2 = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();



                list2 = _InvoiceType.Read(TaxTypeId);
                if (list2.Count > 0)
                {


                    for (int i = 0; i < list2.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(list2[i].InvType__Z_InvType.ToString(), list2[i].Id__Z_Id));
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
        /// Runs each time the form becomes the active window, not only once. So every activation
        /// rebuilds the item grid through AddColumns, calls Clear_Controls and resets the cash or
        /// credit choice, the suffix and the total boxes.
        /// </summary>
        private void frmPurchaseReturnPharmaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;


                AddColumns();


                Clear_Controls();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");

                // The first entry, Credit Purchase, is the default.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Fill_PrintPreview_CheckBox();
                txtSuffix.Text = "PR";

                // txtTotal and txtP are made editable and shown in bold maroon Calibri; Fillgv
                // later writes the loaded quantity and total into them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the supplier pick list before it opens. It is placed at an offset of 120, 90
        /// from gbContainer's location, bound to the company object and limited to the supplier
        /// group number from the global settings.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbContainer.Location.X + 120;
                alstCustomer.Y_Axis = this.gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;

                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles a supplier choice by copying the supplier's agent, transport and city from its
        /// account details, selecting the matching tax type and invoice type, and listing its
        /// pending references in DataGridView2. The total from txtTotal is written into
        /// DataGridView2 even when no supplier is selected.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string stritemg = alstCustomer.SelText;
                long intitemg = alstCustomer.SelId;
                if (intitemg > 0)
                {
                    ABM6_Account.Account _Account = new ABM6_Account.Account();
                    _Account = Program.ObjAccountDL.ReadAccountNew(intitemg);

                    // The agent id is parsed from its string form, so it must be a whole number
                    // within int range.
                    alstAgent.SelId = int.Parse(_Account.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = _Account.AccDetails.AgentName1;

                    alstTrasport.SelText = _Account.AccDetails.Transport__AD_Transport;

                    txtCity.Text = _Account.AccDetails.City__AD_City;


                    // Fill  cmbtaxtype--------------------
                    for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                    {
                        AmisysItem _WeldanoItem = new AmisysItem();
                        _WeldanoItem = (AmisysItem)cmbtaxtype.Items[i];
                        // The loop does not stop at a match, so if several items share the
                        // account's tax type id the last one is selected; with no match the
                        // current selection stays.
                        if (_WeldanoItem.Value == _Account.AccDetails.TaxTypeId__AD_TaxTypeId)
                        {
                            cmbtaxtype.Text = _WeldanoItem.Text;
                        }
                    }
                    //--------------------------------
                    // Fill  cmbInvType----------------------
                    for (int i = 0; i < cmbInvType.Items.Count; i++)
                    {
                        AmisysItem _WeldanoItem = new AmisysItem();
                        _WeldanoItem = (AmisysItem)cmbInvType.Items[i];
                        // The same last-match rule applies to the invoice type.
                        if (_WeldanoItem.Value == _Account.AccDetails.InvTypeId__AD_InvTypeId)
                        {
                            cmbInvType.Text = _WeldanoItem.Text;
                        }
                    }
                    //--------------------------------
                    List<ABM6_reference.referenceM> AllRef = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM AccRef = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Unlike Fillgv, no invoice id is passed here.
                    AllRef = AccRef.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "P", "", "");
                    int rows = AllRef.Count;
                    Set_DataGridView();

                    for (int i = 0; i < rows; i++)
                    {
                        // Each reference is inserted above the last row, as in Fillgv. Here,
                        // however, the date cell gets the DateTime value rather than a short date
                        // string, and no ItemDetail amounts are copied.
                        int j = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(j, 1);
                        DataGridView2[0, j].Value = "P";
                        DataGridView2[1, j].Value = i + 1;
                        DataGridView2[2, j].Value = AllRef[i].Id__R_Id;
                        DataGridView2[3, j].Value = AllRef[i].Type__R_Type;
                        DataGridView2[4, j].Value = AllRef[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        DataGridView2[6, j].Value = AllRef[i].Date__R_Date;
                        DataGridView2[7, j].Value = "";
                        DataGridView2[8, j].Value = AllRef[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = AllRef[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = AllRef[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
                double ItemAmt  = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    ItemAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                // With more than one row, the same total goes as text into column 11 of rows 1 and
                // 2. For example, txtTotal "250.50" is parsed to 250.5, and both cells get
                // "250.5".
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = ItemAmt.ToString();
                    DataGridView2[11, 2].Value = ItemAmt.ToString();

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
        /// Fills the delivery pick list from keyword list 2, each entry pairing KeyValue as text
        /// with its id.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> alst = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    alst.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstDelivery.Items = alst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds cmbSales with the accounts of the global purchase group, read with the two ids
        /// passed in, and preselects the global purchase-returned account. MyIndex keeps the index
        /// of the last account whose id equals that default and stays 0 when none does. For
        /// accounts with ids 5, 9 and 12 and a default of 9, MyIndex is 1 and the second entry is
        /// shown.
        /// </summary>
        public void fill_comboSales(Int64 SalesId1 , int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                string DefaultPurchaseReturnAccId;
                DefaultPurchaseReturnAccId = Program.oGlobal.PurchaseReturnedAcc.ToString();

                // The global setting goes through a string to Int64, so it must print as a whole
                // number.
                Int64 DefaultPurchaseReturnAccId1 = Convert.ToInt64(DefaultPurchaseReturnAccId.ToString());
                int MyIndex = 0;


                List<ABM6_Account.Account> MyAccList = new List<ABM6_Account.Account>();
                MyAccList = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (MyAccList.Count > 0)
                {
                    for (int i = 0; i < MyAccList.Count; i++)
                    {
                        if (DefaultPurchaseReturnAccId1 == MyAccList[i].Id__AM_AccId)
                        {
                            MyIndex = i;
                        }
                        // Each item carries the account name and id plus its tax type id and tax
                        // percentage, with the literal "0" in the third and fifth arguments.
                        cmbSales.Items.Add(new Weldano.AmisysItem(MyAccList[i].Name__AM_AccName.ToString(), MyAccList[i].Id__AM_AccId, "0", MyAccList[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", MyAccList[i].AccDetails.TaxPer__AD_TaxPer));

                    }

                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[MyIndex].ToString();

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
        /// Rebuilds cmbTax1 with the tax accounts read for the given tax type, percentage and VAT
        /// type. The preselected account is the one whose id matches SalesAccId in the
        /// SalesPharmaInvoiceNew INI section; the last match wins, and with no match the first item
        /// is shown.
        /// </summary>
        public void Fill_CmbTax1(Int64 TaxTypeId, double Per , string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                string DefaultTax1Str;
                DefaultTax1Str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                // The INI value must parse as Int64; if it does not, Convert throws before any
                // account is read, and cmbTax1 stays empty after the Clear above.
                Int64 DefaultTax1 = Convert.ToInt64(DefaultTax1Str.ToString());
                int MyIndex = 0;

                List<ABM6_Account.Account> MyTax1List = new List<ABM6_Account.Account>();
                MyTax1List = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // When cmbtaxtype shows "TaxFree", the accounts just read are ignored and the only
                // entry is "---" with value 0; MyIndex is still 0, so that entry is selected.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (MyTax1List.Count > 0)
                    {
                        for (int i = 0; i < MyTax1List.Count; i++)
                        {
                            if (DefaultTax1 == MyTax1List[i].Id__AM_AccId)
                            {
                                MyIndex = i;
                            }
                            cmbTax1.Items.Add(new Weldano.AmisysItem(MyTax1List[i].Name__AM_AccName.ToString(), MyTax1List[i].Id__AM_AccId, "0", MyTax1List[i].AccDetails.TaxPer__AD_TaxPer));

                        }
                    }
                }
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[MyIndex].ToString();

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
        /// Works like Fill_CmbTax1 for cmbTax2 and takes its default from the same INI key, but the
        /// gate is the other way round. Accounts are listed only when cmbtaxtype shows "VAT", and
        /// any other tax type gets the single "---" entry with value 0.
        /// </summary>
        public void Fill_CmbTax2(Int64 TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                string DefaultTax2Str;
                DefaultTax2Str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");

                Int64 DefaultTax2 = Convert.ToInt64(DefaultTax2Str.ToString());
                int MyIndex = 0;


                List<ABM6_Account.Account> MyTax2List = new List<ABM6_Account.Account>();
                MyTax2List = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (MyTax2List.Count > 0)
                    {
                        for (int i = 0; i < MyTax2List.Count; i++)
                        {
                            if (DefaultTax2 == MyTax2List[i].Id__AM_AccId)
                            {
                                MyIndex = i;
                            }
                            // Items here pass an empty string, not "0", as the third argument.
                            cmbTax2.Items.Add(new Weldano.AmisysItem(MyTax2List[i].Name__AM_AccName.ToString(), MyTax2List[i].Id__AM_AccId, "", MyTax2List[i].AccDetails.TaxPer__AD_TaxPer));

                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[MyIndex].ToString();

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
        /// Opens the agent pick list at 300 by 350, at an offset of 640, -33 from gbContainer's
        /// location, loaded with the accounts of the supplier-agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbContainer.Location.X + 640;
                alstAgent.Y_Axis = this.gbContainer.Location.Y - 33;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the transport pick list from keyword list 1, each entry pairing KeyValue as text
        /// with its id.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> alst = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    alst.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
                alstTrasport.Items = alst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbbatch with the items returned for Id with the "P" flag, using the item name
        /// as text and the item id as value, and shows the first item; no items leaves it empty.
        /// </summary>
        public void Fill_ComboBatch(Int64 Id)
        {
            try
            {
                cmbbatch.Items.Clear();

                List<ABM6_Item.Item> ObjItemList = new List<ABM6_Item.Item>();
        
                ObjItemList = Program.ObjItemDL.comboItem(Id , "P");
        
                if (ObjItemList.Count > 0)
                {
                    for (int i = 0; i < ObjItemList.Count; i++)
                    {
                        cmbbatch.Items.Add(new Weldano.AmisysItem(ObjItemList[i].Name__IM_ItemName.ToString(), ObjItemList[i].Id__IM_ItemId));
                    }
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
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
        /// Rebuilds cmbGroup in the same way from the item groups read with "I" and an empty second
        /// argument.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();

                List<ItemGroup> ObjItemGrpList = new List<ItemGroup>();

                ObjItemGrpList = Program.ObjItemDL.comboItemGrp("I", "");

                if (ObjItemGrpList.Count > 0)
                {
                    for (int i = 0; i < ObjItemGrpList.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItemGrpList[i].Name__IM_ItemName.ToString(), ObjItemGrpList[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Functions


        /// <summary>
        /// Rebuilds dataGridView1 from the invoice layout named SalesPharmaPurchaseReturnNew.
        /// blnGridChanged is false while the grid is cleared and rebuilt and becomes true only
        /// after SetGridViewInvoice returns; if that call throws, the catch leaves it false.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows turned off, every row must come from SetGridViewInvoice or
                // from inserts such as those in Fillgv.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesPharmaPurchaseReturnNew", ref this.dataGridView1);


                blnGridChanged = true;
                // Row 0 must exist once the layout is applied, or this line throws. It is hidden,
                // and Fillgv inserts loaded items from index 1 so they come after it.
                dataGridView1.Rows[0].Visible = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void alstDesign_ShowList()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks whether a duplicate item may be entered; answering No moves focus back to alstItem,
        /// and answering Yes leaves focus unchanged.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            {
                try
                {
                    DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item "," ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        alstItem.Focus();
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
        }
    }
}
