/*
 * Builds a GST income voucher on a Windows form. A customer is picked from a popup list, item
 * lines are typed into entry boxes and written into a grid, and a shared grid helper recomputes
 * taxes and totals. Picking a customer reads its account row to fill credit days, agent,
 * transport, GST type and state code, and the grid is rebuilt when the state code changes.
 * SetAddItemNew either inserts a new item row or overwrites the row being edited, steered by the
 * Flag and IntRow fields, which are reset after each line. Fill_ControlsWithData loads a saved
 * invoice into the controls, and Clear_Controls resets them for a new one; every method catches
 * its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Voucher.DataLayer;
using Weldano;
using LorraTor;
using ObbeNix;
using ABM6_Voucher.Defination;
using ABM6_Account;
using ABM6_Item.Defination;
using ABM6_Reference.Defination;
using IxveRix.DataLayer;
using IxveRix.Defination;
using System.Data;
using ABM6_Reports;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGIncomeVoucherNew : Form
    {
        #region Class Method


        /// <summary>
        /// Writes a start entry to the form log, applies the theme and puts focus on the customer
        /// list so entry begins there; the end entry goes to the general log rather than the form
        /// log.
        /// </summary>
        private void frmGIncomeVoucherNew_Load(object sender, EventArgs e)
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
                // The message is built once so the box and the exception log show the same text:
                // form name, method name, error message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region FillCombo
        /// <summary>
        /// Refills the TDS combo from the accounts of the configured TDS group, with a dashed
        /// placeholder of value 0 as the first entry.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string grpNo = "0";
                grpNo = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ol = new List<ABM6_Account.Account>();
                ol = Program.ObjAccountDL.ReadAllAccountByGroupNo(grpNo.ToString(), "", "", "");
                cmbTDS.Items.Add(new AmisysItem("--------------", 0, "", 0));
                if (ol.Count > 0)
                {
                    for (int i = 0; i < ol.Count; i++)
                    {
                        // Each entry carries the account name as text, the account id as value and
                        // the first contact person as a third field.
                        cmbTDS.Items.Add(new AmisysItem(ol[i].Name__AM_AccName.ToString(), ol[i].Id__AM_AccId, ol[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                }
                // Selects the placeholder, which exists even when the group has no accounts; any
                // earlier TDS choice is dropped each time the combo is refilled.
                cmbTDS.Text = cmbTDS.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Data List & Combo
        /// <summary>
        /// Places the customer popup at a fixed offset from the gbWork group box, binds it to
        /// Program.MyCmp2 and sets an empty group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {

            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = ""; 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after a customer is picked and copies that customer's account defaults into the
        /// voucher header.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Item entry boxes are cleared first, so a half-typed line from the previous
                // customer is not carried into the new one.
                Clear_GridTextBoxes();
                #region here Textbox Data
                // A SelId of 0 or less skips the account lookup entirely; only the HSN refresh at
                // the end still runs.
                if (alstcustomerNew.SelId > 0)
                {
                    System.Data.DataTable dtbl = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtbl);
                    if (dtbl.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dtbl.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is copied only when AD_AgentId1 holds text; int.Parse throws
                        // on non-numeric text, which lands in the catch below and stops the
                        // remaining fields from being filled.
                        if (dtbl.Rows[0]["AD_AgentId1"] != null && dtbl.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtbl.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtbl.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dtbl.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtbl.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtbl.Rows[0]["AD_Comm"] != null && dtbl.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtbl.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtbl.Rows[0]["AD_CreditDays"] != null && dtbl.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtbl.Rows[0]["AD_CreditDays"].ToString();
                        }                        
                        // ClosingBal and CreaditLimit are set back to zero first, so an empty
                        // column counts as zero rather than as the previous account's figure.
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dtbl.Rows[0]["AB_Closing"] != null && dtbl.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = System.Convert.ToDouble(dtbl.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtbl.Rows[0]["AD_CreditLimit"] != null && dtbl.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = System.Convert.ToDouble(dtbl.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // The GST registration type taken from the account is later passed to
                        // ExpenseIncomeGridCalculate_GST, so it affects how every line's tax is
                        // worked out.
                        cmbRegisterd.Text = dtbl.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = this.Discount.ToString();
                        // Keeps the state code of the previous customer so the check below can
                        // tell whether the new customer is in a different state.
                        string Comparegstatecode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtbl.Rows[0]["AD_GStateCode"].ToString();
                        // With no state code on the account, Add and Save are disabled and the
                        // method returns early, which also skips the HSN refresh at the end;
                        // picking a customer that has a state code enables both buttons again.
                        if(txtGStateCode.Text=="")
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
                        // clears every item row entered so far and resets the TDS choice. For
                        // example, a previous code of 24 and a new code of 27 rebuild the grid;
                        // the same code keeps the lines.
                        if(txtGStateCode.Text != Comparegstatecode)
                        {
                          AddColumns();
                        }
                        


                        string Msg;

                        // The credit check runs only when a limit is set. With a limit of 50000
                        // and a closing balance of 62000 the warning is shown; a limit of 0 skips
                        // the check. It is a warning only, and entry goes on.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                Msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        int RateListId = 0;
                        if (dtbl.Rows[0]["AD_RatelistId"] != null && dtbl.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RateListId = int.Parse(dtbl.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                #endregion
                // Refreshes the HSN-based entry after every pick, including when no account was
                // selected.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the unit combo; the first unit is selected only when the list is not empty,
        /// otherwise the combo is left with no items.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> ol = new List<ABM6_Item.UnitMaster>();
                ol = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ol.Count > 0)
                {
                    for (int i = 0; i < ol.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(ol[i].Unit__UM_Unit.ToString(), ol[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Places the agent popup at a fixed offset with a 420 by 350 size; its group filter is the
        /// agent group and the supplier-agent group joined with a comma, and it uses its own
        /// section name.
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
        /// <summary>
        /// Reloads the item group combo from the item layer and selects the first group when there
        /// is at least one.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ol = new List<ABM6_Item.ItemGroup>();
                ol = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ol.Count > 0)
                {
                    for (int i = 0; i < ol.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ol[i].Name__IM_ItemName.ToString(), ol[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        #region Static Functions
        /// <summary>
        /// Rebuilds the invoice grid from scratch using the "IncomeGInvoiceNew" layout.
        /// blnGridChanged is held false while rows and columns are replaced and set true
        /// afterwards; with AllowUserToAddRows off, rows come only from the layout and from
        /// SetAddItemNew.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("IncomeGInvoiceNew", ref this.dataGridView1);
                // Row 0 is hidden, which is why SetAddItemNew starts counting item rows at index
                // 1.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                // Replaces the first cell of the second-last row with a checkbox cell and ticks
                // it; this needs the layout to supply at least two rows, otherwise the index is
                // negative and the call throws into the catch.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                this.blnGridChanged = true;

                // Refilling TDS here means every grid rebuild, including one caused by a state
                // code change, resets the TDS choice to the placeholder.
                this.fill_comboTDS();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry boxes, writes one item line into the grid and recalculates the totals.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is chosen; Clear_GridTextBoxes leaves it at 0 when no
                // default service item is configured.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                DialogResult dialogResult;
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        dialogResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        txtPcs.Text = "1";
                    }
                }
                
                
                // A zero or empty rate is accepted only if the user answers Yes.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dialogResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                
                
                // Starts at 1 because row 0 of the grid is hidden.
                int intRow = 1;
                string IsDuplicate = "";
                int NoOfRows = dataGridView1.Rows.Count;
                // Item rows carry "I" in column 10 and the item id in column 4. The row under edit
                // (IntRow) is skipped so re-saving a line does not flag itself; IntRow is -1 when
                // adding, which matches no row. The last 34 rows are left out of the scan, and
                // with 34 rows or fewer the loop does not run.
                for (int intCount = 0; intCount < NoOfRows - 34; intCount++)
                {
                    if (dataGridView1[10, intCount].Value.ToString() == "I")
                    {
                        if (intCount != IntRow)
                        {
                            if (dataGridView1[4, intCount].Value.ToString() == alstItem.SelId.ToString())
                            {
                                IsDuplicate = "T";
                            }
                        }
                    }
                }

                // A duplicate item is still added when the user answers Yes.
                if (IsDuplicate.ToString() == "T")
                {
                    dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // blnGridChanged stays false while the cells are written and is set true again
                // just before the totals are recalculated.
                this.blnGridChanged = false;
                
                
                
                // Flag "N" means a new line: every "I" row is counted and the new row is inserted
                // right after them. For example, items in rows 1 and 2 give intRow 3, so the new
                // row goes in at index 3. Any other Flag overwrites the row held in IntRow.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow = intRow + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intRow, 1);
                }
                else
                {
                    intRow = IntRow;
                }
                // Column 0 gets the row index as the serial number, for example 3 in the case
                // above.
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = 0;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId;
                dataGridView1[5, intRow].Value = alstItem.SelText;
                dataGridView1[7, intRow].Value = txtDesign.Text;
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;
                dataGridView1[23, intRow].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, intRow].Value = "I";
                // Metres are written to columns 26 and 29 and pieces to columns 28 and 33.
                dataGridView1[26, intRow].Value = txtMtrs.Text.ToString();
                dataGridView1[28, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = txtMtrs.Text.ToString();
                // Column 31 gets "P" only when the combo text is exactly "PCS"; any other text
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }
                dataGridView1[33, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text;
                dataGridView1[35, intRow].Value = txtTotal1.Text.ToString();
                
                dataGridView1[11, intRow].Value = alstHSNCode.SelText;
                dataGridView1[12, intRow].Value = alstHSNCode.SelId;
                string str;
                // The discount is kept twice: the raw text goes in column 40, and the same text
                // with "%" and "=" removed and trimmed goes in column 41, so "5 %" becomes "5".
                str = txtDiscper.Text.ToString();
                dataGridView1[40, intRow].Value = str.ToString();
                str = str.Replace("%", string.Empty);
                str = str.Replace("=", string.Empty);
                dataGridView1[41, intRow].Value = str.Trim();
                dataGridView1[42, intRow].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, intRow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, intRow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, intRow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, intRow].Value = txtsgstper.Text.ToString();
                dataGridView1[49, intRow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, intRow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, intRow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, intRow].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, intRow].Value = txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                this.blnGridChanged = true;
                // Recomputes the whole grid using the GST type, reverse charge and TDS round-off
                // flag; pieces and net amount are then read from columns 28 and 55 of the last
                // row.
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text,chkReverseCharge.Checked, TDSRoundOffFlag);
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Returns to add mode: Flag goes back to "N", the button caption goes back to
                // "&Add", and clearing the boxes sets IntRow to -1.
                this.Flag = "N";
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
        #region Button Events
        
        /// <summary>
        /// SetAddItemNew catches its own errors, so even a rejected line still ends with focus on
        /// the group combo, ready for the next line; this overrides the focus the validation step
        /// set.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #region Validation
        #endregion
        #region ClearControls

        /// <summary>
        /// Resets the item entry boxes for the next line and ends any row edit by setting IntRow to
        /// -1.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // The default item comes from GSTExpItem: 0 leaves no item chosen, and any other
                // id is preselected with its name looked up. Non-numeric text makes int.Parse
                // throw, which skips the rest of the reset.
                int ServItem = int.Parse(Program.oGlobal.GSTExpItem.ToString());
                if (ServItem == 0)
                {
                    alstItem.SelId = ServItem;
                    alstItem.SelText = "";
                }
                else
                {
                    alstItem.SelId = ServItem;
                    alstItem.SelText = Program.ObjItemDL.GetItemName(ServItem);                    
                }                 
                IntRow = -1;
                txtPcs.Text = "1";
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";               
                // The discount box is refilled from the Discount field, so callers must set
                // Discount before calling this method.
                txtDiscper.Text = this.Discount.ToString();
                txtcgstper.Text=""  ;
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                // The pieces/metres combo is rebuilt with "PCS" as its only entry, so after each
                // reset the line starts in pieces mode.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Data Functions

        /// <summary>
        /// Loads invoice type "I" with the given id into the header controls and the grid.
        /// TDSRoundOffFlag is set first because the grid calculation below uses it, and cmbTDS must
        /// already be filled so the TDS entry can be matched.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjInvoiceDL.Read_Invoice(Id, "I");
                TDSRoundOffFlag = ObjInvoice.TDSRndFlag__IM_TDSRndFlag;
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the invoice has challan ids other than
                // empty or "0"; otherwise it keeps its current value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        this.EditDirectFlag = "T";
                    }
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbVoucherType.Text = ObjInvoice.Note3__IM_Note3.ToString();

                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // A stored "Cash" is shown as "Cash Sale"; any other value is shown as "Credit
                // Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // A stored 'Q' is shown as "Qty"; any other flag is shown as "Rate".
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
                this.txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                this.txtOtherRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are loaded only when their numbers are present, so blank
                // numbers leave those pickers as they were.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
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
                // The TDS account id is read from the invoice's OrderId field and the combo entry
                // with the same value is selected; if none matches, the current selection stays,
                // for example the placeholder.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.Items[i]).Value.ToString())
                    {
                        cmbTDS.Text = cmbTDS.Items[i].ToString();
                        break;
                    }
                }

                // Item rows and charges are loaded first, then the whole grid is recalculated
                // before blnGridChanged is turned on.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                this.blnGridChanged = true;

                // Once any amount has been received, that amount is shown, and the customer list
                // is locked further down so the customer cannot be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the whole form for a new voucher. The order matters: Discount is set to 0 before
        /// Clear_GridTextBoxes runs, because that method copies Discount into the discount box.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {

                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                // New vouchers start with the prefix "I", the same letter Fill_ControlsWithData
                // passes when reading an invoice.
                txtPrefix.Text = "I";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit combo is rebuilt with "Credit Sale" as the default, matching the
                // mapping used when an invoice is loaded.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The registration combo is rebuilt with "Registered" as the default; this text is
                // later passed to the GST grid calculation.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // Sets the bale count to "1", replacing the blank set a few lines earlier.
                txtNoOfBales.Text = "1";                
                // Refills the TDS, tax type and item group combos, so Fill_ControlsWithData can
                // match saved values against fresh lists.
                fill_comboTDS();                
                this.Fill_CmbTaxType1();
                this.Fill_ComboItemGrp();
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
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
        #endregion
    }
}
