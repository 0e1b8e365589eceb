/*
 * Holds the working logic of a goods purchase-invoice form: entering line items into a grid,
 * loading supplier defaults, and loading or clearing a whole invoice. Choosing a supplier reads
 * its account row and fills credit days, agent, transport, discount, GST type, state code and TCS
 * settings. It rebuilds the grid only when the GST state code changes, and blocks Add and Save
 * while that code is blank. Each added or edited line is copied from the entry boxes into fixed
 * grid columns, and then AmiGridView recalculates GST across the grid. Clear_Controls fills the
 * combo item lists that later code selects by index, so it must run before a supplier is chosen or
 * a line is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ObbeNix;
using Newtonsoft.Json;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew
    {
        #region KeyPressValidation :
        /// <summary>
        /// Lets a key through only if it is a digit (codes 48 to 57) or backspace (8); the decimal
        /// point (46) is also allowed, but only while the text has no '.' yet. For example, with
        /// "12.5" already typed, pressing '.' is blocked, while with "12" it is accepted.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // Every method in this form handles errors the same way: it builds one message
                // from the form name, the method name and the exception text, shows it to the user
                // and writes it to the exception log, so the error never leaves the method.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion KeyPressValidation

        #region Form Load :

        /// <summary>
        /// Applies the form theme and puts the first focus on the supplier picker, with start and
        /// end entries written to the form log around the work.
        /// </summary>
        private void frmGPurchaseGroceryNew_Load(object sender, EventArgs e)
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
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Form Load:

        #region alstcustomerNew Event :

        /// <summary>
        /// Sets where the supplier pick-list pops up, relative to the gbWork group box, and limits
        /// the list to the supplier account group of the company in Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked. It loads that supplier's defaults into the header,
        /// resets the line-entry boxes, and finishes by refreshing the HSN selection; the refresh
        /// is skipped when the supplier has no GST state code.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                #region Fill Customer price list

                // The selected id is published globally first, so it is set even when the id is 0
                // and nothing else is loaded.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Items[1] is "No" only after Clear_Controls has filled cmbtcs with "Yes" then
                // "No", so TCS starts off for each new supplier until the account row says
                // otherwise.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                // Clearing the entry boxes here also resets IntRow to -1, which leaves edit mode
                // for any line being changed.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtCustomer = new DataTable();
                    // The "P" argument is passed to the account read along with the supplier id;
                    // only the first returned row is used below, and an empty result leaves the
                    // header fields as they were.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId,ref dtCustomer,"P");
                    if (dtCustomer.Rows.Count > 0)
                    {                        
                        txtpymtdays.Text = dtCustomer.Rows[0]["AD_CreditDays"].ToString();

                        // Agent and commission are only overwritten when the account has a value,
                        // so a blank agent keeps whatever agent was already shown.
                        if (dtCustomer.Rows[0]["AD_AgentId1"] != null && dtCustomer.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse (dtCustomer.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtCustomer.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dtCustomer.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtCustomer.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtCustomer.Rows[0]["AD_Comm"] != null && dtCustomer.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtCustomer.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtCustomer.Rows[0]["AD_CreditDays"] != null && dtCustomer.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtCustomer.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, closing balance and credit limit are reset to zero before each
                        // read, so a blank column gives 0 rather than the previous supplier's
                        // value.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dtCustomer.Rows[0]["AD_Discount"] != null && dtCustomer.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtCustomer.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dtCustomer.Rows[0]["AB_Closing"] != null && dtCustomer.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtCustomer.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtCustomer.Rows[0]["AD_CreditLimit"] != null && dtCustomer.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtCustomer.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dtCustomer.Rows[0]["AD_GSTType"].ToString();
                        // Discount is kept in a field because Clear_GridTextBoxes writes it back
                        // into txtDiscper after each added line, making it the default discount of
                        // every new line for this supplier.
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is kept so the grid is rebuilt only when the new
                        // supplier is in a different GST state.
                        string previousState = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtCustomer.Rows[0]["AD_GStateCode"].ToString();
                        // A supplier without a GST state code cannot be invoiced: Add and Save are
                        // disabled and the method returns before the TCS, turnover and HSN steps.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            this.btnAdd.Enabled = false;
                            this.btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            this.btnAdd.Enabled = true;
                            this.btnSave.Enabled = true;
                        }
                        if (txtGStateCode.Text != previousState)
                        {
                            // AddColumns clears all grid rows, so switching to a supplier in
                            // another state discards lines already entered.
                            AddColumns();
                        }
                        string message;
                        // The warning appears only when a positive limit is set and the
                        // outstanding balance is strictly above it; for example, a limit of 100000
                        // with a closing balance of 120000 shows it, while a balance of exactly
                        // 100000 does not.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // A supplier TCS rate of zero falls back to the company-wide rate. A
                        // blank value is treated as zero.
                        TcsPer = dtCustomer.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtCustomer.Rows[0]["AD_TCSPer"].ToString());
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }
                        // The salesamt column is converted without a blank check, so an empty
                        // value throws and is caught by the handler below.
                        double salesAmount = Convert.ToDouble(dtCustomer.Rows[0]["salesamt"].ToString());
                        if (dtCustomer.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }
                        // Turnover of 5000000 or more is shown in red, anything lower in blue.
                        if (salesAmount >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text = salesAmount.ToString();
                        // Runs after TcsPer and the Yes/No choice are both set, since the TCS rate
                        // shown depends on them.
                        set_tcsper();
                        int ratelistId = 0;
                        if (dtCustomer.Rows[0]["AD_RatelistId"] != null && dtCustomer.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            ratelistId= int.Parse(dtCustomer.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                alstHSNCode_SelIndexChanged();
                #endregion Fill Customer price list
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstcustomerNew Event:

        #region ItemCmbUnit :

        /// <summary>
        /// Reloads the unit list from the unit master, keeping each unit's name as display text and
        /// its id as value, and selects the first unit. An empty master leaves the combo with no
        /// items and no selection.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> units = new List<ABM6_Item.UnitMaster>();
                units = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (units.Count > 0)
                {
                    for (int i = 0; i < units.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(units[i].Unit__UM_Unit.ToString(), units[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ItemCmbUnit:

        #region alstAgent Event :

        /// <summary>
        /// Positions and sizes the agent pick-list and lets it show accounts from both the agent
        /// group and the supplier-agent group, passed as one comma-separated list.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 580;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString()+","+ Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstAgent Event:

        #region Fill_ComboItemGrp :

        /// <summary>
        /// Fills the item-group combo with a "--ALL--" entry of id 0, followed by each item group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ItemGroup = new List<ABM6_Item.ItemGroup>();
                ItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ItemGroup.Count > 0)
                {
                    for (int i = 0; i < ItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ItemGroup[i].Name__IM_ItemName.ToString(), ItemGroup[i].Id__IM_ItemId));
                        // The "--ALL--" entry at index 0 shifts every group down by one, so group
                        // i is found at Items[i + 1].
                        if (ItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fill_ComboItemGrp:

        #region AddColumns :

        /// <summary>
        /// Rebuilds the item grid from the "PurchaseGInvoiceNew" GST layout, with full-row
        /// selection and no user-added rows. blnGridChanged stays false while rows are being
        /// created, and becomes true again only if the rebuild finishes without an exception.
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

                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);

                // Assumes the layout call leaves at least two rows: the first is hidden, and a
                // checked checkbox cell is put in column 0 of the second-to-last row.
                dataGridView1.Rows[0].Visible = false;
                //Add CheckBox Columns
                DataGridViewCheckBoxCell dchk = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = dchk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            { LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion AddColumns:

        #region SetAddItemNew :

        /// <summary>
        /// Adds a new line or overwrites the line being edited, using the entry boxes. It validates
        /// the quantity and rate, offers to stop on a duplicate item, writes the values into fixed
        /// grid columns, recalculates GST for the whole grid, copies totals back to the form and
        /// clears the entry boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstItem.Focus();
                    return;
                }

                #region check text box is blank or not
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {
                        }
                        else { txtMtrs.Focus(); return; }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {
                        }
                        else { txtPcs.Focus(); return; }
                    }
                }
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else { txtRate.Focus(); return; }
                }
                #endregion

                #region Duplicate Item
                int RowCount1 = 1;
                string blnSpeak = "";
                int RowCount = dataGridView1.Rows.Count;

                // Column 10 set to "I" marks an item line and column 4 holds the item id. The scan
                // stops 34 rows before the end and skips IntRow, so a line being edited is not
                // reported as a duplicate of itself.
                for (int i = 0; i < RowCount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            blnSpeak = "T";
                        }
                    }
                }

                if (blnSpeak.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else { this.alstItem.Focus(); return; }
                }
                #endregion

                blnGridChanged = false;
                // Flag "N" means a new line. The insert position starts at 1 and grows by one for
                // each row already marked "I", so with two item lines the new row is inserted at
                // index 3. Any other Flag overwrites row IntRow in place.
                if (Flag == "N")
                {
                    int i;
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            RowCount1 = RowCount1 + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(RowCount1, 1);
                }
                else
                {
                    RowCount1 = IntRow;
                }

                //->> Sr No
                dataGridView1[0, RowCount1].Value = RowCount1;
                dataGridView1[1, RowCount1].Value = 0;
                dataGridView1[2, RowCount1].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowCount1].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowCount1].Value = alstItem.SelId;
                dataGridView1[5, RowCount1].Value = alstItem.SelText;
                dataGridView1[7, RowCount1].Value = txtDesign.Text;
                dataGridView1[21, RowCount1].Value = txtItemRemarks.Text;
                dataGridView1[23, RowCount1].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, RowCount1].Value = "I";
                dataGridView1[26, RowCount1].Value = txtRateNetAmt.Text.ToString();
                dataGridView1[28, RowCount1].Value = txtPcs.Text.ToString();
                dataGridView1[29, RowCount1].Value = txtMtrs.Text.ToString();
                // Column 31 stores "P" only when the combo text is exactly "PCS"; any other text
                // is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RowCount1].Value = "P";
                }
                else
                {
                    dataGridView1[31, RowCount1].Value = "M";
                }
                // Columns 8 and 9 take the selected unit's id and name; with no unit selected the
                // cast fails and the add stops in the error handler.
                dataGridView1[8, RowCount1].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, RowCount1].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[33, RowCount1].Value = txtPcs.Text.ToString();
                dataGridView1[34, RowCount1].Value = txtRate.Text;
                dataGridView1[35, RowCount1].Value = txtTotal1.Text.ToString();
                dataGridView1[11, RowCount1].Value = alstHSNCode.SelText;
                dataGridView1[12, RowCount1].Value = alstHSNCode.SelId;

                string strDisc;
                // Column 40 keeps the discount text as typed, and column 41 keeps it with "%" and
                // "=" removed and trimmed, so "5%" becomes "5".
                strDisc= txtDiscper.Text.ToString();
                dataGridView1[40, RowCount1].Value = strDisc.ToString();
                strDisc = strDisc.Replace("%", string.Empty);
                strDisc = strDisc.Replace("=", string.Empty);
                dataGridView1[41, RowCount1].Value = strDisc.Trim();

                dataGridView1[42, RowCount1].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, RowCount1].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, RowCount1].Value = txtcgstper.Text.ToString();
                dataGridView1[47, RowCount1].Value = txtcgstAmt.Text.ToString();

                dataGridView1[48, RowCount1].Value = txtsgstper.Text.ToString();
                dataGridView1[49, RowCount1].Value = txtsgstAmt.Text.ToString();
                
                dataGridView1[50, RowCount1].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, RowCount1].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, RowCount1].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, RowCount1].Value = txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, RowCount1];
                blnGridChanged = true;

                // Recalculation uses the registered/unregistered/composition choice and the
                // reverse-charge box, so changing either needs another recalculation to refresh
                // the taxes.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");

                blnGridChanged = true;
                // After recalculation the last grid row is read: its column 28 goes to txtP and
                // its column 55 to txtTotal.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to new-line mode and restores the Add caption before the entry
                // boxes are cleared.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion SetAddItemNew:

        #region btnAdd_Click :

        /// <summary>
        /// Adds the line, then moves focus according to the company INI key AddItemFocus: "Item"
        /// focuses the item picker, "Barcode" leaves focus where it is, and any other value,
        /// including the default "Group", focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

                string cursorpos = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");

                if (cursorpos == "Item")
                {
                    this.alstItem.Focus();
                }
                else if (cursorpos == "Barcode")
                {
                }
                else
                {
                    this.cmbGroup.Focus();
                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnAdd_Click:

        #region Clear_GridTextBoxes :

        /// <summary>
        /// Resets the line-entry area for the next item. IntRow -1 means no line is being edited,
        /// and the discount box returns to the supplier's discount rather than to blank.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtTrnasBaleNo.Text = "";
                this.txtRateNetAmt.Text = "";
                this.txtRate.Text = "";                
                this.txtItemRemarks.Text = "";                
                this.txtDesign.Text = "";                
                this.txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                this.txtcgstper.Text = "";
                this.txtsgstper.Text = "";
                this.txtIgstPer.Text = "";
                this.alstHSNCode.SelId = 0;
                this.alstHSNCode.SelText = "";
                // The PCS/MTRS list is rebuilt in a fixed order, so index 0 is PCS and index 1 is
                // MTRS. The company INI key DefaultUnit picks PCS only for "P"; any other value
                // picks MTRS.
                this.cmbPCSMtrs.Items.Clear();

                cmbPCSMtrs.Items.Add("PCS");

                cmbPCSMtrs.Items.Add("MTRS");
                string strDefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (strDefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else // mtrs
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Clear_GridTextBoxes:

        #region Fill_ControlsWithData :

        /// <summary>
        /// Loads a saved invoice by id into the header controls and the grid. The order matters:
        /// the grid is filled first, then the TCS rate, then charges and totals, and the GST
        /// recalculation comes last so that totals reflect the loaded lines.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);

                alstcustomerNew.SelId =int.Parse( ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    // A non-empty challan id list other than "0" marks the invoice as made from
                    // challans; otherwise EditDirectFlag keeps its current value.
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;

                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the stored value "Cash" maps to "Cash Purchase"; every other value shows as
                // "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                
                // LR and order dates are copied only when their numbers are present, so blank
                // numbers leave the pickers at their current dates.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                dtpCustRefDate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
                alstAgent.SelId =int.Parse( ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // The registration type that drives the GST calculation is read back from the
                // invoice's third remarks field.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                blnGridChanged = true;
                // Once any amount has been received against the invoice, the received amount is
                // shown and the supplier picker is disabled, so the party cannot be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text =dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fill_ControlsWithData:

        #region Clear_Controls:

        /// <summary>
        /// Puts the form into a blank new-invoice state: a fresh Purchase object, cleared header
        /// fields, refilled fixed combo lists, tax types and item groups, company TCS rate, zeroed
        /// supplier figures and cleared entry boxes.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);

                ObjInvoice = new Purchase();

                this.alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstHaste.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "";
                // These item lists are filled in a fixed order because other code selects by
                // index, such as cmbtcs.Items[1] meaning "No".
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Purchase");
                this.cmbCashCredit.Items.Add("Cash Purchase");
                this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                this.cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                this.cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // A number format from the company INI that contains M, Y or D in either case
                // switches on date-wise invoice numbering; the flag is only ever set to true here,
                // never cleared.
                string strnumberformate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                if (strnumberformate.Contains("M") || strnumberformate.Contains("m") || strnumberformate.Contains("Y") || strnumberformate.Contains("y") || strnumberformate.Contains("D") || strnumberformate.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }                

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                lblCustomerTurnover.Text = "0";
                // Zeroing Discount before Clear_GridTextBoxes makes the cleared discount box show
                // 0.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();                
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source); MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Clear_Controls:

    }
}
