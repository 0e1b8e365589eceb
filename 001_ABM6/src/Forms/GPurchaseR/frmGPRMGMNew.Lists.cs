/*
 * Runs a GST goods-invoice entry form on the purchase side: it fills lookup combos (rate lists,
 * tax types, invoice types, purchase accounts, item groups, units), loads a supplier's ledger
 * defaults and pending references when one is picked, and turns the entry controls into item lines
 * in dataGridView1. The combos depend on each other: Fill_CmbTaxType1 must run before
 * Fill_CmbInvType1, and both before fill_comboSales1, because each reads the SelectedValue of the
 * ones before it. Supplier selection clears the entry controls and may rebuild the item grid
 * through AddColumns. btnAdd_Click validates the entry and then hands off to SetAddItemNew or
 * SetAddItemEdit, chosen by the shared SaveFlag and Flag fields. Most methods catch exceptions
 * into the shared LogMessage field, show it and write it to the exception log; the three account
 * and type fill methods discard errors silently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_reference;
using ObbeNix;
using ABM6_Voucher;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew : Form
    {
        /// <summary>
        /// Sets the print preview box from the PrintPreview key of the PurchaseGInvoiceNew section
        /// in the company INI, defaulting to "T"; only "T" or "F" change the box, and any other
        /// value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintPreview", "T");

                string Des = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DesignVisible", "");


                if (str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (str == "F")
                {
                    chkPrintPreview.Checked = false;

                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the running method name taken by reflection,
                // the exception message and its source; it is shown to the user and then written
                // to the exception log, the same pattern used by the other handlers below.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the rate list combo from the accounts under group Program.oGlobal.RateListAcc,
        /// with each entry carrying the account name as text and the account id as value.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();

                List<ABM6_Account.Account> RatelistAcc = new List<ABM6_Account.Account>();
                RatelistAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(),"","","");
                // The "------" placeholder has value 0, so a supplier whose ledger has no rate
                // list (intratelist stays 0) matches it in alstcustomerNew_SelIndexChanged.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (RatelistAcc.Count > 0)
                {
                    for (int intI = 0; intI < RatelistAcc.Count; intI++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(RatelistAcc[intI].Name__AM_AccName.ToString(), RatelistAcc[intI].Id__AM_AccId));
                    }
                }
                // Index 0 always exists because the placeholder is added before the accounts, so
                // this selects the placeholder even when no accounts are returned.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On load the theme is applied and focus goes to the supplier list; the start entry goes
        /// to the form log and the end entry to the general log.
        /// </summary>
        private void frmGInvoiceVALRALINNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                this.alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the supplier popup 30 pixels to the right of the control at the same top,
                // with a fixed 500 by 500 size.
                alstcustomerNew.X_Axis=alstcustomerNew.Location.X+30;
                alstcustomerNew.Y_Axis=alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width=500;
                alstcustomerNew.H_Height=500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a supplier pick: it copies the ledger defaults into the header controls, checks
        /// the GST state code and credit limit, selects the rate list, and fills DataGridView2 with
        /// the supplier's pending references.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The selected id is stored globally before any check, so a cleared selection (0)
                // is stored too.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Clearing runs before the ledger is read, so txtDiscper is reset from Discount
                // while it still holds the previous supplier's value; it is set again once the new
                // discount is read.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {

                    DataTable dtblLedger = new DataTable();

                    // Only row 0 of the returned ledger table is used.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtblLedger);
                    if (dtblLedger.Rows.Count > 0)
                    {
                        // The agent is set only when AD_AgentId1 is non-empty; otherwise the agent
                        // list keeps its previous selection, and a non-numeric id makes int.Parse
                        // throw into the catch, skipping the rest of the method.
                        if (dtblLedger.Rows[0]["AD_AgentId1"] != null && dtblLedger.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtblLedger.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtblLedger.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dtblLedger.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtblLedger.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtblLedger.Rows[0]["AD_Comm"] != null && dtblLedger.Rows[0]["AD_Comm"].ToString() != "")
                        {

                            txtAgentComPer.Text = dtblLedger.Rows[0]["AD_Comm"].ToString();
                        }

                        // When AD_Discount, AB_Closing or AD_CreditLimit come back empty,
                        // Discount, ClosingBal and CreaditLimit keep whatever they held before
                        // this selection.
                        if (dtblLedger.Rows[0]["AD_Discount"] != null && dtblLedger.Rows[0]["AD_Discount"].ToString() != "")
                        {

                            Discount = Convert.ToDouble(dtblLedger.Rows[0]["AD_Discount"].ToString());

                        }
                        if (dtblLedger.Rows[0]["AB_Closing"] != null && dtblLedger.Rows[0]["AB_Closing"].ToString() != "")
                        {

                            ClosingBal = Convert.ToDouble(dtblLedger.Rows[0]["AB_Closing"].ToString());

                        }

                        if (dtblLedger.Rows[0]["AD_CreditLimit"] != null && dtblLedger.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {

                            CreaditLimit = Convert.ToDouble(dtblLedger.Rows[0]["AD_CreditLimit"].ToString());

                        }


                        cmbRegisterd.Text = dtblLedger.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();
                        // The old state code is captured before it is overwritten, so the item
                        // grid is rebuilt only when the state actually changes.
                        string OldStateCode = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = dtblLedger.Rows[0]["AD_GStateCode"].ToString();

                        // A ledger with no GST state code disables Add and Save and returns here,
                        // before the pending references and the HSN handler run, so DataGridView2
                        // is not refilled.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                        // AddColumns clears every row of dataGridView1, so moving from a supplier
                        // with state code 24 to one with 27 drops any lines already entered, while
                        // 24 to 24 keeps them.
                        if (txtGStateCode.Text != OldStateCode)
                        {
                            AddColumns();
                        }

                        // The check runs only when a positive limit is set; for example, a limit
                        // of 50000 with a closing balance of 62000 shows the error, but it is only
                        // a message and the selection goes on.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string b = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(b, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }

                        int intratelist = 0;
                        // An empty AD_RatelistId leaves intratelist at 0, which matches the
                        // "------" placeholder.
                        if (dtblLedger.Rows[0]["AD_RatelistId"] != null && dtblLedger.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            intratelist = int.Parse(dtblLedger.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // The loop does not stop at the first match, so the last item with a
                        // matching value wins; if none matches, the combo keeps its current text.
                        for (int intI = 0; intI < cmbratelist.Items.Count; intI++)
                        {
                            AmisysItem item = new AmisysItem();
                            item = (AmisysItem)cmbratelist.Items[intI];
                            if (item.Value == intratelist)
                            {
                                cmbratelist.Text = item.Text;
                            }
                        }
                    
                    }
                    List<referenceM>PendingInvoiceList = new List<referenceM>();
                    referenceM objReference1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references are read for the selected supplier with the type argument
                    // "P", the same letter written into column 0 of each row below.
                    PendingInvoiceList = objReference1.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "P", "", "");
                    int vartotalrows = PendingInvoiceList.Count;


                    Set_DataGridView();

                    for (int z = 0; z < vartotalrows; z++)
                    {
                        // Each reference is inserted just above the grid's last row, so the list
                        // keeps its order. For example, with one row present, r is 0 and the first
                        // reference goes to index 0; the count becomes 2, so the next one goes to
                        // index 1.
                        int r = (DataGridView2.Rows.Count - 1);
                        DataGridView2.Rows.Insert(r, 1);
                        DataGridView2[0, r].Value = "P";
                        DataGridViewCheckBoxCell chkbox = new DataGridViewCheckBoxCell();
                        // Column 1 gets a fresh check box cell that starts unchecked. Columns 5
                        // and 7 are left blank, and columns 8 to 10 take the reference amount, the
                        // amount received and the amount pending.
                        DataGridView2.Rows[r].Cells[1] = chkbox;
                        DataGridView2[1, r].Value = false;
                        DataGridView2[2, r].Value = PendingInvoiceList[z].Id__R_Id;
                        DataGridView2[3, r].Value = PendingInvoiceList[z].Type__R_Type;
                        DataGridView2[4, r].Value = PendingInvoiceList[z].No__R_No;
                        DataGridView2[5, r].Value = "";
                        DataGridView2[6, r].Value = PendingInvoiceList[z].Date__R_Date;
                        DataGridView2[7, r].Value = "";
                        DataGridView2[8, r].Value = PendingInvoiceList[z].Amount__R_Amt;
                        DataGridView2[9, r].Value = PendingInvoiceList[z].TotalAmountRcvd;



                        DataGridView2[10, r].Value = PendingInvoiceList[z].AmountPending;
                        DataGridView2.Rows[r].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }

                double totpending = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    totpending = Convert.ToDouble(txtTotal.Text.ToString());
                }

                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = totpending.ToString();
                    DataGridView2[11, 2].Value = totpending.ToString();
                }

                // Runs the HSN selection handler at the end of every supplier pick, including a
                // cleared one with SelId 0, but not after the missing-state-code return.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        /// <summary>
        /// Binds the tax type combo to the table read with the argument 10, showing z_taxtype and
        /// using Z_Id as value, and preselects id 10. An empty table leaves the combo unbound, and
        /// errors are discarded without logging.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtblTax = new DataTable();
                objTax.ReadAllTaxType_DataTable(ref dtblTax, 10);
                if (dtblTax.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtblTax;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Depends on cmbtaxtype already having a selected value; if it is null, the ToString call
        /// throws, the empty catch swallows it, and the invoice type combo is left as it was. When
        /// rows come back, id 2 is preselected.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {

                DataTable dtblInvType = new DataTable();

                int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(TaxId, ref dtblInvType);
                if (dtblInvType.Rows.Count > 0)
                {

                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtblInvType;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reads purchase accounts filtered by the purchase group, the selected tax and invoice
        /// types, the GST purchase return account and the fixed arguments "G" and "0", so both
        /// combos above must be filled first.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {

                int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvoiceId = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtbl = new DataTable();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), TaxId, InvoiceId, Program.oGlobal.GSTPurchaseReturnAcc.ToString(), "G", "0", ref dtbl);

                if (dtbl.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtbl;
                }
                // The return account is selected even when no rows came back, in which case the
                // assignment has no bound list to match against.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseReturnAcc;

            }
            catch (Exception)
            { }
        }




        private void alstAgent_ShowList()
        {
            try
            {
                // The agent popup is placed relative to the gbWork group box (offset 580 by 130)
                // rather than to the control, with a 420 by 350 size.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                // Agent candidates come from two groups, passed as one comma-joined string of the
                // agent and supplier-agent group numbers.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the item group combo with a "--ALL--" entry of value 0 at index 0, followed by
        /// the groups from the item data layer.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> Group = new List<ItemGroup>();

                Group = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (Group.Count > 0)
                {
                    // Because of the placeholder, group intI sits at combo index intI + 1, which
                    // is why that offset is used when matching Program.oGlobal.ItemGroup.
                    for (int intI = 0; intI < Group.Count; intI++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Group[intI].Name__IM_ItemName.ToString(), Group[intI].Id__IM_ItemId));
                        if (Group[intI].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[intI + 1].ToString();
                        }
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds dataGridView1 from scratch from the PurchaseGInvoiceNew grid settings. Any
        /// exception leaves blnGridChanged false, because it is set back to true only after the
        /// whole rebuild succeeds.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows turned off, every row in the grid is one created by
                // SetGridViewInvoice or inserted by the add methods.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden, which lets item lines start at index 1 and matches the 1-based
                // serial written by SetAddItemNew.
                dataGridView1.Rows[0].Visible = false;


                DataGridViewCheckBoxCell Check = new DataGridViewCheckBoxCell();
                // The second-to-last row gets a check box in column 0, ticked. This needs at least
                // two rows from the grid setup; with fewer, the index is invalid and the rebuild
                // ends in the catch.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = Check;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult d = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a new item line built from the entry controls, asking first when the same item id
        /// already appears on an item line.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int j;
                int r = 1;

                string strDup = "";

                int intrcc = dataGridView1.Rows.Count;
                // The duplicate scan covers only rows 0 to intrcc - 35, and it compares column 4
                // (item id) on rows whose column 10 is "I".
                for (int a = 0; a < intrcc - 34; a++)
                {
                    if (dataGridView1[10, a].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, a].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDup = "T";
                        }
                    }
                }

                if (strDup.ToString() == "T")
                {
                    // Answering No refocuses the item list and returns without adding anything.
                    DialogResult d = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // r starts at 1 and counts the item rows, so the new line goes directly after
                // them. For example, with hidden row 0 and items at rows 1 and 2, r becomes 3 and
                // the line is inserted at index 3.
                for (j = 0; j <= (dataGridView1.Rows.Count - 1); j++)
                {

                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        r++;
                    }
                }

                dataGridView1.Rows.Insert(r, 1);

                // Column 0 takes r as the line's serial number, and column 1 takes the selected
                // supplier id.
                dataGridView1[0, r].Value = r;
                dataGridView1[1, r].Value = alstcustomerNew.SelId;

                // When "--ALL--" is selected, the line records group id 0 with that text.
                AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, r].Value = item.Value;
                dataGridView1[3, r].Value = item.Text;

                dataGridView1[4, r].Value = alstItem.SelId;
                dataGridView1[5, r].Value = alstItem.SelText;
                dataGridView1[6, r].Value = txtCategory.Text;
                dataGridView1[7, r].Value = cmbGodwon.Text;
                dataGridView1[8, r].Value = txtRollNo.Text;
                dataGridView1[9, r].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
                dataGridView1[12, r].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text2.ToString();
                dataGridView1[11, r].Value = txtBox.Text;
                // Columns 9, 12 and 20 take the Text, Text2 and Value of the selected case-number
                // entry; lstCaseNo must have a selected AmisysItem or the cast throws and the
                // whole add is logged as an error.
                dataGridView1[20, r].Value = ((AmisysItem)lstCaseNo.SelectedItem).Value.ToString();
                dataGridView1[21, r].Value = txtPenQty.Text.ToString();
                // Column 22 compares the two quantity strings exactly, so "10" against "10" gives
                // "T" but "10" against "10.00" gives "F".
                if (txtPenQty.Text.ToString() == txtMeterQty.Text.ToString())
                {
                    dataGridView1[22, r].Value = "T";
                }
                else
                {
                    dataGridView1[22, r].Value = "F";
                }
                // cmbUnit must have a selected unit; with an empty unit list, SelectedItem is null
                // and reading Value throws into the catch after the row was already inserted.
                dataGridView1[13, r].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, r].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                // The "I" marker in column 10 is what both the duplicate scan and the position
                // count above look for.
                dataGridView1[10, r].Value = "I";

                dataGridView1[29, r].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, r].Value = "M";

                dataGridView1[34, r].Value = txtRate.Text;
                dataGridView1[35, r].Value = txtTotal1.Text.ToString();

                dataGridView1[36, r].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, r].Value = alstHSNCode.SelId.ToString();

                // Column 40 keeps the discount text as typed, while column 41 stores it with "%"
                // and "=" removed and trimmed, so "=5 %" becomes "5".
                string str = txtDiscper.Text.ToString();
                dataGridView1[40, r].Value = str.ToString();
                str = str.Replace("%", string.Empty);
                str = str.Replace("=", string.Empty);
                dataGridView1[41, r].Value = str.Trim();
                dataGridView1[42, r].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, r].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, r].Value = txtcgstper.Text.ToString();
                dataGridView1[47, r].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, r].Value = txtsgstper.Text.ToString();
                dataGridView1[49, r].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, r].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, r].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, r].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, r].Value = txtNetAmt.Text.ToString();

                // The current cell is moved to the last row and then to the new line, so the new
                // line ends up as the current cell.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, r];
                // intrcc is the row count before the insert, so after the insert it indexes the
                // grid's last row. For example, with 40 rows before, index 40 is the last of 41;
                // txtP and txtTotal take that row's columns 29 and 55.
                txtP.Text = dataGridView1[29, intrcc].Value.ToString();
                txtTotal.Text = dataGridView1[55, intrcc].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Overwrites row IntRow in place with the same column layout as SetAddItemNew. There is no
        /// duplicate check, and column 0 (the serial) is left untouched.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {

                int rowIndex = IntRow;

                int j = dataGridView1.Rows.Count;

                dataGridView1[1, rowIndex].Value = alstcustomerNew.SelId;
                AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, rowIndex].Value = item.Value;
                dataGridView1[3, rowIndex].Value = item.Text;
                // Here the item id is stored as a string, while SetAddItemNew stores it as the
                // number itself.
                dataGridView1[4, rowIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, rowIndex].Value = alstItem.SelText.ToString();
                dataGridView1[6, rowIndex].Value = txtCategory.Text;
                dataGridView1[7, rowIndex].Value = cmbGodwon.Text;
                dataGridView1[8, rowIndex].Value = txtRollNo.Text;
               dataGridView1[11, rowIndex].Value = txtBox.Text;
                dataGridView1[9, rowIndex].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
                dataGridView1[12, rowIndex].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text2.ToString();
                dataGridView1[20, rowIndex].Value = ((AmisysItem)lstCaseNo.SelectedItem).Value.ToString();
                dataGridView1[21, rowIndex].Value = txtPenQty.Text.ToString();
                if (txtPenQty.Text.ToString() == txtMeterQty.Text.ToString())
                {
                    dataGridView1[22, rowIndex].Value = "T";
                }
                else
                {
                    dataGridView1[22, rowIndex].Value = "F";
                }
                dataGridView1[13, rowIndex].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, rowIndex].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, rowIndex].Value = "I";


                dataGridView1[29, rowIndex].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, rowIndex].Value = "M";

                dataGridView1[34, rowIndex].Value = txtRate.Text;
                dataGridView1[35, rowIndex].Value = txtTotal1.Text.ToString();

                dataGridView1[36, rowIndex].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, rowIndex].Value = alstHSNCode.SelId.ToString();

                string str = txtDiscper.Text.ToString();
                dataGridView1[40, rowIndex].Value = str.ToString();
                str = str.Replace("%", string.Empty);
                str = str.Replace("=", string.Empty);
                dataGridView1[41, rowIndex].Value = str.Trim();
                dataGridView1[42, rowIndex].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, rowIndex].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, rowIndex].Value = txtcgstper.Text.ToString();
                dataGridView1[47, rowIndex].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, rowIndex].Value = txtsgstper.Text.ToString();
                dataGridView1[49, rowIndex].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, rowIndex].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, rowIndex].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, rowIndex].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, rowIndex].Value = txtNetAmt.Text.ToString();

                // Resetting Flag to "N" and the button caption returns the form to adding mode
                // after one edit.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// A blank item shows a message and stops the add; lines are written only in
        /// New or Edit mode, with Flag "N" adding a line and "E" overwriting one.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Validates the entry in a fixed order (item, txtRollNo, txtCategory, meter quantity,
        /// rate), stopping at the first failure and focusing that control.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item","Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCategory.Focus();
                    return;
                }
                // "" and "0" are rejected as text before parsing; the numeric check below then
                // catches values like "0.00" or negatives, and non-numeric text throws into the
                // catch.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString()=="0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMeterQty.Focus();
                    return;
                }
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Meters. Must be greater then zero");
                    txtMeterQty.Focus();
                    return;
                }

                // An empty rate becomes "0", which then always raises the zero-rate question
                // below.
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult d = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }

                }



            
                // Uses the same SaveFlag and Flag dispatch as AddItem; with any other SaveFlag
                // nothing is written, but the controls are still cleared.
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
                // Clearing also runs when SetAddItemNew returned early after a No on the duplicate
                // question, so the entry is lost and the focus it set on alstItem is replaced by
                // the cmbGroup focus below.
                Clear_GridTextBoxes();

                cmbGroup.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the line-entry controls for the next item; txtDiscper is reset to the current
        /// supplier Discount rather than blank, and the discount, taxable, tax and net amount boxes
        /// are not cleared here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";

                txtIgstPer.Text = "";

                // The HSN selection is cleared by setting both the id and the text directly.
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                 // The unit combo is rebuilt on every clear, which puts its selection back on the
                 // first unit.
                 Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the unit combo from the unit master with no placeholder, so the first unit is
        /// selected; an empty list leaves the combo with no selection.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> Unit = new List<UnitMaster>();

                Unit = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();


                if (Unit.Count > 0)
                {
                    for (int intI = 0; intI < Unit.Count; intI++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(Unit[intI].Unit__UM_Unit.ToString(), Unit[intI].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
    }
}
