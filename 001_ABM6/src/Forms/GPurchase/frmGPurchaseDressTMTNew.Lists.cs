/*
 * Fills and maintains the item grid and the lookup controls of a purchase entry form, including
 * the supplier, agent, TDS, godown, unit and item group pickers. Choosing a supplier loads that
 * account's defaults: credit days, agent, discount, GST type and state, and TCS settings. A change
 * of GST state rebuilds the grid through AddColumns, which clears every row. SetAddItemNew checks
 * the entry fields and writes them into a new or existing grid row, has AmiGridView recompute the
 * GST totals into the last row, and then calls Clear_GridTextBoxes. The methods share Flag ("N"
 * for a new row, anything else for editing the row at IntRow), IntRow (-1 when no row is being
 * edited) and the supplier's Discount. Each method catches its own exceptions, so a failure stops
 * only that method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using System.Drawing;
using System.Reflection;
using ClassLibrary1;
using System.Text.RegularExpressions;


using IxveRix.DataLayer;

using Microsoft.VisualBasic;
using Weldano;
using ObbeNix;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        #region FillDetailedGrid
        /// <summary>
        /// Loads the saved transactions of purchase Id into the grid, one inserted row per
        /// transaction, and copies each field into its fixed column index. The objI argument is not
        /// read here.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstPurchaseTransaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The list created on the line above is replaced by this result, so only the data
                // layer's list is used.
                lstPurchaseTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                // The flag is turned off before the cells are written and is not turned back on in
                // this method.
                blnGridChanged = false;
                for (int i = 0; i < lstPurchaseTransaction.Count; i++)
                {
                    // Inserts after index i so that row 0 stays where it is. For example, three
                    // transactions land in rows 1, 2 and 3, with serial numbers 1, 2 and 3 in
                    // column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstPurchaseTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstPurchaseTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstPurchaseTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstPurchaseTransaction[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstPurchaseTransaction[i].ChallanId__IT_ChallanId.ToString();

                    dataGridView1[8, i + 1].Value = lstPurchaseTransaction[i].UnitId__IT_UnitId.ToString();
                    // Column 10 set to "I" marks an item row. SetAddItemNew counts these markers
                    // to place new rows and scans them to find duplicate items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstPurchaseTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstPurchaseTransaction[i].Desc3__IT_Desc3;

                    dataGridView1[23, i + 1].Value = lstPurchaseTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = lstPurchaseTransaction[i].Godown__IT_Godown;

                    dataGridView1[31, i + 1].Value = lstPurchaseTransaction[i].RateType__IT_RateType.ToString();
                    // The quantity columns 33, 28 and 29 are stored as doubles, while the other
                    // numeric fields go into the grid as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstPurchaseTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstPurchaseTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstPurchaseTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstPurchaseTransaction[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = lstPurchaseTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstPurchaseTransaction[i].Total1__IT_Total1.ToString();

                    dataGridView1[11, i + 1].Value = lstPurchaseTransaction[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstPurchaseTransaction[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = lstPurchaseTransaction[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstPurchaseTransaction[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstPurchaseTransaction[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = lstPurchaseTransaction[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstPurchaseTransaction[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstPurchaseTransaction[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstPurchaseTransaction[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstPurchaseTransaction[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstPurchaseTransaction[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstPurchaseTransaction[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstPurchaseTransaction[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = lstPurchaseTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message holds the form name, method name, exception text and source. It is
                // shown and written to the exception log, and the exception is not rethrown, so
                // the caller carries on as if the call had returned. The same pattern ends every
                // method here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation
        /// <summary>
        /// Restricts a TextBox to an unsigned decimal number by setting e.Handled, which stops the
        /// key press from reaching the box. Digits and Backspace always pass, and '.' passes only
        /// while the text has no '.' yet. For example, in "12.5" a second '.' is rejected. Minus
        /// signs and other keys are blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {

                    // The box already has its decimal point, so only digits and Backspace may
                    // follow.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                    { e.Handled = true; }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                    { e.Handled = true; }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Load

        /// <summary>
        /// On load the form logs the start, applies the theme, puts focus on the supplier list so
        /// entry begins there, and then logs the end.
        /// </summary>
        private void frmGPurchaseDressTMTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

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
        #endregion

        #region fill_comboTDS

        /// <summary>
        /// Fills the TDS combo with accounts from the configured TDS group and preselects the
        /// account whose id equals Program.oGlobal.TDSAccPurchase.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string lstrGrpno = "0";
                lstrGrpno = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> lst_Acclist = new List<ABM6_Account.Account>();
                lst_Acclist = Program.ObjAccountDL.ReadAllAccountByGroupNo(lstrGrpno.ToString(), "", "", "");
                int selectedIndex = 0;
                // The placeholder takes index 0, so account i sits at index i + 1. If no account
                // matches, selectedIndex stays 0 and the placeholder is shown.
                cmbTDS.Items.Add(new AmisysItem("------", 0, "0", 0));
                if (lst_Acclist.Count > 0)
                {
                    for (int i = 0; i < lst_Acclist.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(lst_Acclist[i].Name__AM_AccName.ToString(), lst_Acclist[i].Id__AM_AccId, lst_Acclist[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        // When several accounts match, the last one wins, because the loop keeps
                        // overwriting selectedIndex.
                        if (lst_Acclist[i].Id__AM_AccId == Program.oGlobal.TDSAccPurchase)
                        { selectedIndex = i + 1; }
                    }
                }
                // The combo is selected by setting Text to the item's display string, not by
                // SelectedIndex.
                cmbTDS.Text = cmbTDS.Items[selectedIndex].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstcustomerNew_ShowList
        /// <summary>
        /// Sets where the supplier list pops up, relative to the gbWork group box, and which
        /// account groups it lists.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;


                alstcustomerNew.objCmp = Program.MyCmp2;
                // The INI key ShowAllAccount defaults to "F". Only "T" widens the list to a
                // comma-separated pair of the supplier and customer groups.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ShowAllAccount", "F") == "T")
                    alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpCustomer.ToString();
                else
                    alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstcustomerNew_SelIndexChanged
        /// <summary>
        /// Runs when a supplier is chosen. It loads that account's defaults into the form and turns
        /// Add and Save on or off depending on whether the account has a GST state code.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Puts the TCS combo on its second item before any account data is read. This
                // value stays when no supplier or no account row is found.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                // Clearing at this point resets txtDiscper to the previous supplier's Discount.
                // Once the new account has been read, txtDiscper is set again from the new value.
                Clear_GridTextBoxes();
                // A SelId of 0 or less skips all account loading and goes straight to the HSN
                // refresh at the end.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt, "P");


                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is set only when AD_AgentId1 is non-empty. Otherwise the
                        // previously selected agent stays in place.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // Discount, ClosingBal and CreaditLimit are reset to 0 first, so an empty
                        // field of the new supplier does not keep the previous supplier's value.
                        Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        // The account's discount becomes the default discount for new rows, and
                        // Clear_GridTextBoxes restores it after each added row.
                        txtDiscper.Text = Discount.ToString();

                        var oldStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // Without a GST state the method disables Add and Save and returns before
                        // the HSN refresh. The state box is then blank, so the next supplier that
                        // has a state counts as a change and rebuilds the grid.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        // A different state code rebuilds the grid through AddColumns, which
                        // clears every row already entered. Switching to a supplier in the same
                        // state keeps the rows.
                        if (txtGStateCode.Text != oldStateCode)
                        {
                            AddColumns();
                        }
                        String message;
                        // A credit limit of 0 means no check. With a limit of 100000 and an
                        // outstanding balance of 120000, the message appears, but only as a
                        // warning: the supplier stays selected.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                        }

                        // A blank AD_TCSPer counts as 0.
                        TcsPer = dt.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());
                        // A blank or zero TCS rate on the account falls back to the global rate in
                        // Program.oGlobal.TcsPer.
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }
                        double SalesAmount = Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                        if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }
                        // A turnover of 5000000 or more is shown in red and anything lower in
                        // blue.
                        if (SalesAmount >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text = SalesAmount.ToString();
                        // Called after cmbtcs and TcsPer are set for the new supplier, so
                        // set_tcsper sees the current values.
                        set_tcsper();
                        int ratelist = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            ratelist = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // This runs for every selection, including a cleared one, except when the
                // state-code check returned early.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboGodown
        /// <summary>
        /// Reloads the godown combo from the item data layer on each call, with a "----"
        /// placeholder at index 0 and id 0.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<ABM6_Item.GodownMaster> lstGodowns = new List<ABM6_Item.GodownMaster>();
                lstGodowns = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (lstGodowns.Count > 0)
                {
                    for (int i = 0; i < lstGodowns.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(lstGodowns[i].Name__GM_Name.ToString(), lstGodowns[i].Id__GM_Id));
                    }
                }
                // A configured default godown is selected by its name as text. Otherwise the
                // placeholder is selected.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboUnit
        /// <summary>
        /// Reloads the unit combo on each call. There is no placeholder, so item index i matches
        /// lstUnit[i].
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstUnit = new List<ABM6_Item.UnitMaster>();
                lstUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (lstUnit.Count > 0)
                {
                    for (int i = 0; i < lstUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnit[i].Unit__UM_Unit.ToString(), lstUnit[i].UnitID__UM_Id));
                        if (Program.oGlobal.PcsUnit == lstUnit[i].UnitID__UM_Id)
                        {
                            // Preselects the unit whose id equals Program.oGlobal.PcsUnit.
                            cmbUnit.Text = cmbUnit.Items[i].ToString();
                        }
                    }
                    // A PcsUnit of 0 selects the first unit. A nonzero PcsUnit with no matching
                    // unit sets no Text here.
                    if (Program.oGlobal.PcsUnit == 0)
                    {
                        cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        #endregion

        #region alstAgent_ShowList
        /// <summary>
        /// Sets the agent list's popup position and its 420 by 350 size relative to gbWork, its
        /// company object, and the INI section name the list is given.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;
                // The agent list covers two groups, joined with a comma like the supplier list:
                // agents and supplier agents.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboItemGrp
        /// <summary>
        /// Reloads the item group combo with "--ALL--" (id 0) at index 0, so group i sits at index
        /// i + 1. The group matching Program.oGlobal.ItemGroup is preselected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGroup = new List<ABM6_Item.ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                // With no groups returned, the combo holds only "--ALL--" and its Text is not set
                // here.
                if (lstItemGroup.Count > 0)
                {
                    // This runs before the loop, so "--ALL--" stays selected only when no group
                    // matches the configured default.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));
                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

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
        #endregion

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid from scratch: all rows and columns are dropped and the layout comes
        /// from AmiGridView for the "PurchaseGInvoiceNew" section. Any rows already entered or
        /// loaded are lost.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                #region Grid

                // The flag is off while the grid is rebuilt and is set back to true once the
                // layout is in place.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                // With no new-row line, Rows.Count counts only the rows that the layout call
                // created. This makes Count - 1 and Count - 2 fixed positions.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden. Fillgv and SetAddItemNew place item rows from index 1 onward.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell Col1 = new DataGridViewCheckBoxCell();
                // Puts a checkbox cell, checked, in column 0 of the second-to-last row. This needs
                // the layout to leave at least two rows; with fewer, the index is out of range and
                // the catch handles it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = Col1;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;


                blnGridChanged = true;
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetAddItemNew
        /// <summary>
        /// Checks the entry fields, writes them into a grid row, recalculates the GST totals, and
        /// clears the fields. Each validation failure returns early and leaves the grid unchanged.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item is required. The quantity checks that follow depend on the unit mode.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                else if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // A blank or non-positive metres value asks for confirmation, and "No" returns
                    // with focus on the metres box.
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No) { txtMtrs.Focus(); return; }
                    }
                }
                else
                {
                    // This branch covers both PCS and K.G., so K.G. rows are checked against the
                    // pieces box.
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No) { txtPcs.Focus(); return; }
                    }
                }
                // The rate check applies to every unit mode.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult res = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No) { txtRate.Focus(); return; }
                }

                string AddItemJjs = "";
                int k2 = dataGridView1.Rows.Count;
                // Scans only the rows before the last 34 for item rows holding the same item id.
                // The row being edited (IntRow) is skipped, so editing a row does not flag that
                // row as its own duplicate.
                for (int k = 0; k < k2 - 34; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != IntRow)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            AddItemJjs = "T";
                        }
                    }
                }
                // A duplicate is allowed only after the user confirms.
                if (AddItemJjs.ToString() == "T")
                {
                    DialogResult res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No) { alstItem.Focus(); return; }

                }

                // FlagIn starts at 1 for the hidden row 0. For example, with two item rows it
                // becomes 3, and the new row is inserted at index 3 with serial number 3.
                int FlagIn = 1;
                blnGridChanged = false;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            FlagIn = FlagIn + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(FlagIn, 1);
                }
                else
                {
                    // When not in new mode, the row at IntRow is overwritten in place and no row
                    // is inserted.
                    FlagIn = IntRow;
                }

                dataGridView1[0, FlagIn].Value = FlagIn;


                // New or edited rows get 0 here, where Fillgv stores the purchase Id.
                dataGridView1[1, FlagIn].Value = 0;



                dataGridView1[2, FlagIn].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, FlagIn].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, FlagIn].Value = alstItem.SelId;
                dataGridView1[5, FlagIn].Value = alstItem.SelText;
                dataGridView1[7, FlagIn].Value = txtDesign.Text;

                dataGridView1[21, FlagIn].Value = txtItemRemarks.Text;
                dataGridView1[23, FlagIn].Value = txtTrnasBaleNo.Text;
                dataGridView1[24, FlagIn].Value = cmbGoDown.Text.ToString();



                dataGridView1[10, FlagIn].Value = "I";
                // The metres text is written to both column 26 and column 29. The pieces text goes
                // to columns 28 and 33 below.
                dataGridView1[26, FlagIn].Value = txtMtrs.Text.ToString();
                dataGridView1[28, FlagIn].Value = txtPcs.Text.ToString();
                dataGridView1[29, FlagIn].Value = txtMtrs.Text.ToString();

                // The rate type is "P" for PCS and "K" for K.G. Any other text, including MTRS,
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, FlagIn].Value = "P";
                }
                else if (cmbPCSMtrs.Text == "K.G.")
                {
                    dataGridView1[31, FlagIn].Value = "K";
                }
                else
                {
                    dataGridView1[31, FlagIn].Value = "M";
                }
                // The unit's id and display text come from the selected AmisysItem. If no unit is
                // selected, the cast fails and the catch handles it.
                dataGridView1[8, FlagIn].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, FlagIn].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[33, FlagIn].Value = txtPcs.Text.ToString();
                dataGridView1[34, FlagIn].Value = txtRate.Text;
                dataGridView1[35, FlagIn].Value = txtTotal1.Text.ToString();

                dataGridView1[11, FlagIn].Value = alstHSNCode.SelText;
                dataGridView1[12, FlagIn].Value = alstHSNCode.SelId;
                // Column 40 keeps the discount text as typed. Column 41 gets it without "%" or "="
                // and trimmed, so "=5 %" becomes "5".
                string s = txtDiscper.Text.ToString();
                dataGridView1[40, FlagIn].Value = s.ToString();
                s = s.Replace("%", string.Empty);
                s = s.Replace("=", string.Empty);
                dataGridView1[41, FlagIn].Value = s.Trim();
                dataGridView1[42, FlagIn].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, FlagIn].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, FlagIn].Value = txtcgstper.Text.ToString();
                dataGridView1[47, FlagIn].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, FlagIn].Value = txtsgstper.Text.ToString();
                dataGridView1[49, FlagIn].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, FlagIn].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, FlagIn].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, FlagIn].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, FlagIn].Value = txtNetAmt.Text.ToString();


                // The flag is turned back on after the cells are written and before the
                // recalculation runs.
                dataGridView1.CurrentCell = dataGridView1[0, FlagIn];
                blnGridChanged = true;
                // Recalculates the grid for the registration type, reverse-charge setting and TDS
                // round-off. The totals are then read from the last row.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                // The last row's pieces column (28) and net amount column (55) feed the txtP and
                // txtTotal boxes.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Returns the form to new-row mode after an add or an edit.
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
        #endregion

        #region btnAdd_Click
        /// <summary>
        /// Adds the entered item, then moves focus according to the AddItemFocus INI setting.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                SetAddItemNew();

                // "Item" focuses the item list and "Barcode" leaves focus where it is. Any other
                // value, including the default "Group", focuses the group combo.
                string strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");

                if (strFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (strFocus == "Barcode")
                {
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

        #endregion

        #region Clear_GridTextBoxes

        /// <summary>
        /// Resets the item entry fields for the next row and ends any edit in progress. It also
        /// reloads the unit and godown combos, which queries the data layer each time.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                // An IntRow of -1 means no row is being edited, so the duplicate scan in
                // SetAddItemNew skips no row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";

                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount goes back to the current supplier's default rather than to blank.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The three unit modes are rebuilt on each call, in a fixed order: PCS, MTRS and
                // K.G.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Items.Add("K.G.");



                // A DefaultUnit of "P" selects PCS, and any other value selects MTRS. K.G. is
                // never the default.
                string Unit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (Unit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // These reloads put the unit and godown back to their configured defaults.
                Fill_ComboUnit();

                Fill_ComboGodown();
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
