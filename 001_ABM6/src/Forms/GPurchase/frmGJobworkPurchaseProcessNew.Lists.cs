/*
 * Supports a jobwork purchase entry form. It fills the invoice grid from stored transactions,
 * loads the TDS, unit and item-group combo boxes, sets up the customer and agent pop-up lists, and
 * adds or edits item lines. Picking a customer reads its account row and copies credit days,
 * agent, transport, discount and GST type into the header, and it rebuilds the grid through
 * AddColumns when the GST state code changes. AddColumns lays the grid out from a saved layout,
 * hides row 0 and refreshes the TDS combo, so item rows start at index 1 and carry "I" in column
 * 10. SetAddItemNew checks the entry boxes, writes them into a new or edited row, recalculates GST
 * and totals, then resets the boxes through Clear_GridTextBoxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
       #region Function to fill DataGridView

        /// <summary>
        /// Loads the saved lines of purchase Id into the grid, one grid row per transaction, after
        /// the layout from AddColumns. The objI argument is not read here.
        /// </summary>
        public void Fillgv(long Id, Purchase objI)
        {
            try
            {
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                // The list built on the line above is replaced at once by the data-layer result,
                // so only what Read_TransactionNew returns is shown.
                list = ObjPurchaseDL.Read_TransactionNew(Id);
                // The flag is cleared before the bulk cell writes, the same way AddColumns and
                // SetAddItemNew clear it around their own writes.
                blnGridChanged = false;
                for (int i = 0; i < list.Count; i++)
                {
                    // Rows go in at i + 1 because row 0 is the hidden row left by AddColumns. The
                    // first transaction lands at index 1, the second at 2, and so on, and column 0
                    // gets the same 1-based serial.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 holds the purchase id for loaded rows. SetAddItemNew writes 0 there
                    // for rows typed in on the form.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = list[i].GroupNo;
                    dataGridView1[3, i + 1].Value = list[i].GrpName;
                    dataGridView1[4, i + 1].Value = list[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = list[i].ItemName.ToString();

                    dataGridView1[6, i + 1].Value = list[i].ChallanId__IT_ChallanId.ToString();
                    // "I" in column 10 marks an item row. SetAddItemNew counts these marks to find
                    // the next free position and to look for duplicate items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = list[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = list[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = list[i].Desc4__IT_Desc4;

                    dataGridView1[31, i + 1].Value = list[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(list[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(list[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(list[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = list[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = list[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = list[i].Total1__IT_Total1.ToString();

                    dataGridView1[11, i + 1].Value = list[i].HSNCode;
                    dataGridView1[12, i + 1].Value = list[i].HSNId__IT_HSNId;

                    dataGridView1[40, i + 1].Value = list[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = list[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = list[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = list[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = list[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = list[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = list[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = list[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = list[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = list[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = list[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = list[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every catch block in this class builds the same text: form name, current method
                // name, exception message and source. It shows the text in a message box and
                // writes it to the exception log, so a failure in one method does not reach the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

       #region Function to allow Numeric keyPressValidation for textbox

        /// <summary>
        /// Filters a key press for a numeric text box by setting e.Handled, which stops the
        /// character from being entered when it is true.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a decimal point, a second one is refused. With
                // "12.5", typing '.' is blocked. With "12" it is accepted.
                if (t.Text.Contains('.'))
                {
                    // 48 to 57 are the character codes of '0' to '9', and 8 is backspace. Every
                    // other character, letters and a minus sign included, is marked handled.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    // Same test as above, except a single '.' is still allowed.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Events 

        /// <summary>
        /// On load the theme is applied first and the customer list gets focus, so entry starts
        /// with picking the party.
        /// </summary>
        private void frmGJobworkPurchaseProcessNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and end of the load are traced through the form log, and errors go to the
                // exception log in the catch.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                this.alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 

        #region  Function to fill TDS COmbobox

        /// <summary>
        /// Fills the TDS combo with the accounts of the configured TDS group and selects the
        /// configured TDS account.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                // The "0" start value is overwritten by the configured group number on the next
                // line.
                string strWHERE = "0";
                strWHERE = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                list = Program.ObjAccountDL.ReadAllAccountByGroupNo(strWHERE.ToString(), "", "", "");
                // intIndex stays 0 when no account matches TDSAcc, so the first account is
                // selected. When several match, the last one wins.
                int intIndex = 0;
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        this.cmbTDS.Items.Add(new AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId, list[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        if (list[i].Id__AM_AccId == Program.oGlobal.TDSAcc)
                            intIndex = i;
                    }
                    // Runs only when the list is not empty. With no accounts the combo is left
                    // cleared and no text is set.
                    cmbTDS.Text = cmbTDS.Items[intIndex].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function Show List
     
        /// <summary>
        /// Prepares the customer pop-up list before it opens by placing it relative to the work
        /// group box and giving it the company object.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {   
                this.alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                this.alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2 ;

                // The list is limited to two account groups, worker and agent, joined as a
                // comma-separated group number string.
                this.alstcustomerNew.GrpNo = Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpAgent.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function SelIndexChanged

        /// <summary>
        /// Runs when a customer is picked. It copies the account's settings into the header boxes
        /// and the fields Discount, ClosingBal and CreaditLimit.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The chosen supplier id is published globally before anything else, so it is set
                // even when the account row cannot be read.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                // A SelId of 0 or less skips all account reading, and only the HSN handler at the
                // end runs.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId,ref  dt);

                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // The agent list is set only when the account has an agent id, so an
                        // account without one leaves the earlier agent selected.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            // int.Parse throws on non-numeric text, which ends this handler
                            // through the catch below.
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();

                        }

                        txtTransport.Text = (dt.Rows[0]["AD_Transport"].ToString());
                        txtDeliveryAt.Text = (dt.Rows[0]["AD_DeliveryAt"].ToString());

                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = (dt.Rows[0]["AD_Comm"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = (dt.Rows[0]["AD_CreditDays"].ToString());
                        }

                        // Discount, ClosingBal and CreaditLimit are reset to 0 first, so an empty
                        // field in the new account does not keep the earlier value.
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

                        txtDiscper.Text = Discount.ToString();

                        string gStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // An account without a GST state code disables Add and Save and returns
                        // early. That skips the grid rebuild, the credit check, fill_TDSPer and
                        // the HSN handler.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        // AddColumns clears every grid row, so switching to a party with another
                        // state code drops lines already entered. For example, "24" followed by
                        // "27" rebuilds the grid, while two parties both in "24" keep it.
                        if (txtGStateCode.Text != gStateCode)
                            AddColumns();

                        // The limit is checked only when it is positive, so 0 or an empty value
                        // means no limit. With limit 50000 and closing 62000 a warning is shown,
                        // but the selection still goes ahead.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string PopUpMsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine
                                     + "Outstanding Amount : " + ClosingBal + " ";

                                MessageBox.Show(PopUpMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        int intRetId = 0;

                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            intRetId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }

                    // TDS percentages are refreshed only for a real account, after the header
                    // fields are set.
                    fill_TDSPer();
                }

                // Runs for every selection, including a cleared one, so the HSN-dependent fields
                // follow the current party.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function Fill Unit Combobox

        /// <summary>
        /// Loads every unit into cmbUnit and selects the first one. Clear_GridTextBoxes calls it,
        /// so the units are read again after each cleared entry.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> lstUnitMaster = new List<UnitMaster>();

                lstUnitMaster = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnitMaster[i].Unit__UM_Unit.ToString(), lstUnitMaster[i].UnitID__UM_Id));
                    }

                    // Runs only when at least one unit exists. With none the combo stays empty and
                    // has no text.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

#endregion

        #region

        /// <summary>
        /// Prepares the agent pop-up list with a fixed position offset from the work group box and
        /// a 420 by 350 size.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;

                this.alstAgent.W_Width = 420;
                this.alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;

                // Agents are drawn from two groups, agent and supplier agent, joined with a comma
                // as for the customer list.
                this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();

                // Passes a section name to the list control, which uses it by name.
                this.alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function to fill ItemGroup Combobox

        /// <summary>
        /// Fills the item-group combo with an "--ALL--" entry of id 0 followed by the groups, and
        /// selects the configured group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();

                lstItemGroup = Program.ObjItemDL.ComboItemGroup();


                cmbGroup.Items.Clear();

                // "--ALL--" sits at index 0, so a group at list index i is at combo index i + 1.
                // If the configured group is third in the list (i = 2), Items[3] is selected.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                // With no groups the combo holds only "--ALL--", and no text is set.
                if (lstItemGroup.Count > 0)
                {
                    // "--ALL--" is selected first, so the configured group found in the loop
                    // replaces it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function to Format  Columns

        /// <summary>
        /// Rebuilds the item grid from the saved "PurchaseJobworkGNew" layout. Rows and columns are
        /// both cleared first, so any entered or loaded lines are dropped.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Users cannot add rows directly. Lines come only through Fillgv and
                // SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("PurchaseJobworkGNew", ref dataGridView1);

                // Row 0 of the layout is hidden, and item rows are inserted from index 1 onward.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                // The first cell of the second-to-last layout row becomes a checkbox set to true.
                // This needs at least two rows from the layout.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;

                // Each rebuild reloads the TDS combo and reselects the configured TDS account.
                fill_comboTDS();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function to Add Item

        /// <summary>
        /// Adds the entry-box values as a new grid line or writes them over the line being edited,
        /// then recalculates the grid and clears the boxes.
        /// </summary>
        public void SetAddItemNew()
        {

            try
            {
                int i;

                // An item must be chosen before anything else is checked, and focus returns to the
                // item list.
                if (alstItem.SelId == 0)
                { MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstItem.Focus(); return; }

                // Only the quantity that matches the chosen unit, metres or pieces, is checked for
                // zero. The user may accept a zero value.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ddl == DialogResult.No)
                        {
                            txtMtrs.Focus(); return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ddl == DialogResult.No)
                        {
                            txtPcs.Focus(); return;
                        }
                    }
                }

                // A zero or empty rate needs confirmation in the same way.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ddl == DialogResult.No)
                    {
                        txtRate.Focus(); return;
                    }
                }

                int j = 1;
                string dup = "";
                int dgvCount = dataGridView1.Rows.Count;
                // Looks for the same item id in other item rows. The row being edited (IntRow) is
                // skipped so it does not match itself. The loop stops 34 rows before the grid's
                // row count.
                for (int k = 0; k < dgvCount - 34; k++)
                {
                    // Reads column 10 of each scanned row with ToString, so a row with an empty
                    // cell there throws into the catch.
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != this.IntRow)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                            dup = "T";
                    }
                }
                // A duplicate only asks for confirmation. Answering Yes adds it anyway.
                if (dup.ToString() == "T")
                {
                    DialogResult ddl = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ddl == DialogResult.No)
                    {
                        alstItem.Focus(); return;
                    }
                }

                blnGridChanged = false;
                // Flag "N" means a new line. Any other value edits the row in IntRow.
                if (Flag == "N")
                {
                    // j starts at 1 and gains one per item row, so it points just after the last
                    // item. With three items in rows 1 to 3, the new row goes in at 4.
                    for (i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            j = j + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(j, 1);
                }
                else
                {
                    j = IntRow;
                }

                // Column 0 is renumbered with the row index, which matches the 1-based serial used
                // by Fillgv.
                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = 0;
                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, j].Value = alstItem.SelId;
                dataGridView1[5, j].Value = alstItem.SelText;
                dataGridView1[7, j].Value = txtDesign.Text;

                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[23, j].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, j].Value = "I";
                // The metres text goes to both columns 26 and 29, and the pieces text to both 28
                // and 33.
                dataGridView1[26, j].Value = txtMtrs.Text.ToString();
                dataGridView1[28, j].Value = txtPcs.Text.ToString();
                dataGridView1[29, j].Value = txtMtrs.Text.ToString();

                // Column 31 holds the rate type, "P" for pieces and "M" for anything else.
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, j].Value = "P";
                else
                    dataGridView1[31, j].Value = "M";

                dataGridView1[33, j].Value = txtPcs.Text.ToString();
                dataGridView1[34, j].Value = txtRate.Text;
                dataGridView1[35, j].Value = txtTotal1.Text.ToString();

                dataGridView1[11, j].Value = alstHSNCode.SelText;
                dataGridView1[12, j].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount as typed, and column 41 gets it without "%" or "="
                // and trimmed. "5 %" becomes "5".
                string stDisPer = txtDiscper.Text.ToString();
                dataGridView1[40, j].Value = stDisPer.ToString();
                stDisPer = stDisPer.Replace("%", string.Empty);
                stDisPer = stDisPer.Replace("=", string.Empty);
                dataGridView1[41, j].Value = stDisPer.Trim();

                dataGridView1[42, j].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, j].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, j].Value = txtcgstper.Text.ToString();
                dataGridView1[47, j].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, j].Value = txtsgstper.Text.ToString();
                dataGridView1[49, j].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, j].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, j].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, j].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, j].Value =txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, j];
                blnGridChanged = true;

                // Recalculates GST and totals for the whole grid from the GST type, the
                // reverse-charge box and the TDS round-off setting, before the totals are read
                // back.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1,cmbRegisterd.Text,chkReverseCharge.Checked, TDSRoundOffFlag);
                
                // After the calculation, pieces and net amount are read from the grid's last row
                // into the footer boxes.
                txtP.Text =dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text =dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resets to add mode. The "&" in the caption makes Alt+A the access key.
                Flag = "N";
                btnAdd.Text = "&Add";

                // Clearing also sets IntRow to -1, so the next duplicate check skips no row.
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function to add item Buttons

        /// <summary>
        /// Adds the line, then moves focus as set by the company INI key Invoice/AddItemFocus,
        /// which defaults to "Group".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetAddItemNew();
                string Setvalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");

                // "Item" focuses the item list, "Barcode" leaves focus where it is, and any other
                // value focuses the group combo.
                if (Setvalue == "Item")
                {
                    alstItem.Focus();
                }
                else if (Setvalue == "Barcode")
                {
                }
                else
                {
                   cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region

        /// <summary>
        /// Resets the entry boxes for the next line and leaves the grid untouched.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // -1 means no row is being edited, so the duplicate check in SetAddItemNew
                // compares against every item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box is reset to the account discount rather than emptied, so each
                // new line starts with the party's discount.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The unit choices are rebuilt on every clear, so PCS is always index 0 and MTRS
                // index 1.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string ss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "DefaultUnit", "P");
                // The INI key PurchaseJobworkGNew/DefaultUnit picks the default. "P" selects PCS,
                // and any other value selects MTRS.
                if (ss == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
