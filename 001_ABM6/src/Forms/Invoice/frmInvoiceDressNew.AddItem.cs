/*
 * Fills the combo boxes of a sales-invoice form, lays out its item grid, adds or edits one grid
 * row at a time, and loads a saved invoice back into the form. Clear_Controls resets the form and
 * fills the sales-account, item-group, rate-list, unit and godown lists. Fill_ControlsWithData
 * then picks entries in those lists by their stored id and fills the grid through Fillgv.
 * SetAddItemNew writes one item row, inserting a new row when Flag is "N" and overwriting row
 * IntRow otherwise; Clear_GridTextBoxes resets IntRow and the entry boxes afterwards. Each method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Web.Script.Serialization;

using Weldano;
using ObbeNix;
using SyncModels;
using ClassLibrary1;

using ABM6_Account;
using ABM6_Challan;
using ABM6_Complaint;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_Reports;
using ABM6_Voucher;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        #region Form Fill Controls

        /// <summary>
        /// Lists every account in the sales group and preselects the global sales account. If the
        /// account list is empty, the combo is left with no items and no text.
        /// </summary>
        public void fill_comboSales()
        {
            try 
            {
                cmbSales.Items.Clear();

                String SalesAccIdValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The id used for the preselection comes from Program.oGlobal.SalesAcc and is
                // parsed to long so it can be compared with each account's Id__AM_AccId.
                SalesAccIdValue = Program.oGlobal.SalesAcc.ToString();
                long SalesAccIdSelId = Convert.ToInt64(SalesAccIdValue.ToString());

                // Stays 0 when no account matches, so the first account is shown. If several
                // accounts match, the last one wins. For example, with account ids 5, 9 and 12 and
                // SalesAcc 9, the index becomes 1 and the second entry is shown.
                int SalesAccSelectedLocation = 0;
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (LstAccount.Count > 0)
                {
                    for (int i = 0; i < LstAccount.Count; i++)
                    {
                        if (SalesAccIdSelId == LstAccount[i].Id__AM_AccId)
                        {
                            SalesAccSelectedLocation = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(),
                                LstAccount[i].Id__AM_AccId, LstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Selection is made by setting the display text, not SelectedIndex, so it
                    // picks the item whose text matches the name at that index.
                    cmbSales.Text = cmbSales.Items[SalesAccSelectedLocation].ToString();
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
        /// Only configures the agent list control: it places it at an offset of 580 by 130 from
        /// gbWork's location, sizes it 420 by 350, and limits it to the agent group number held in
        /// Program.oGlobal.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                this.alstAgent.W_Width = 420;
                this.alstAgent.H_Height = 350;
                this.alstAgent.objCmp = Program.MyCmp2;
                this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                this.alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item-group combo. A "--ALL--" entry with value 0 always comes first, so group
        /// i from the list sits at combo index i + 1.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> LstItemGrp = new List<ItemGroup>();
                LstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (LstItemGrp.Count > 0)
                {
                    for (int i = 0; i < LstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(LstItemGrp[i].Name__IM_ItemName.ToString(), LstItemGrp[i].Id__IM_ItemId));
                        if (LstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The +1 skips the "--ALL--" entry. For example, with groups whose ids
                            // are 3 and 7 and ItemGroup 7, the match is at i = 1 and Items[2] is
                            // selected.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // An ItemGroup of 0 selects "--ALL--". This check only runs when at least one
                    // group exists, so with no groups the "--ALL--" entry is added but its text is
                    // not set.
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
        /// Rebuilds dataGridView1 from scratch using the "SalesInvoiceNew" layout, with full-row
        /// selection and no user-added rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while the rows and columns are rebuilt. It is set
                // true only after SetGridViewInvoice returns, so if that call throws, the flag
                // stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);                
                blnGridChanged = true;
                // Assumes the layout call produced at least one row. Row 0 is hidden, and the item
                // rows that SetAddItemNew counts start at index 1.
                dataGridView1.Rows[0].Visible = false;

                int n = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Grid Funtions

        /// <summary>
        /// Validates the entry boxes and then writes one item row. Every early return leaves Flag
        /// and IntRow untouched, so the user can correct the field and press Add again.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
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

                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                // The unit choice decides which quantity must be non-zero: meters check txtCut,
                // and pieces check txtPcs. The comparison ignores case here.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        DialogResult dlgps = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgps == DialogResult.No)
                        {
                            txtCut.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dlgps = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgps == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int Pos = 1;
                String BlnVal = "";
                int na = dataGridView1.Rows.Count;

                // Looks for the selected item in other rows. A row counts only when column 10
                // holds "I", and row IntRow is skipped so that an edited row is not reported as a
                // duplicate of itself.
                for (int i = 0; i < na - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            BlnVal = "T";
                        }
                    }

                }
                if (BlnVal.ToString() == "T")
                {
                    DialogResult dlg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Flag "N" means a new row. Pos starts at 1 because row 0 is hidden, and it is
                // incremented for each "I" row. If the item rows occupy indexes 1 to 3, Pos
                // becomes 4 and the new row is inserted directly after them.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Pos = Pos + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(Pos, 1);
                }
                else
                {
                    // Any other Flag value overwrites the row being edited in place, so IntRow
                    // must hold a valid row index here.
                    Pos = IntRow;
                }

                // Column 0 gets the row's grid index as its serial number, and column 4 holds the
                // item id that the duplicate scan compares against.
                dataGridView1[0, Pos].Value = Pos;
                dataGridView1[1, Pos].Value = 0;
                dataGridView1[2, Pos].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Pos].Value = alstItem.SelGroup.ToString();

                dataGridView1[4, Pos].Value = alstItem.SelId;
                dataGridView1[5, Pos].Value = alstItem.SelText;
                dataGridView1[7, Pos].Value = txtDesign.Text;
                dataGridView1[21, Pos].Value = txtItemRemarks.Text;
                dataGridView1[23, Pos].Value = txtTrnasBaleNo.Text;
                dataGridView1[24, Pos].Value = cmbGoDown.Text.ToString();
                // The "I" marker in column 10 is what both the duplicate scan and the position
                // count rely on. Without it, the row is ignored by later additions.
                dataGridView1[10, Pos].Value = "I";
                dataGridView1[26, Pos].Value = txtCut.Text.ToString();
                dataGridView1[28, Pos].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, Pos].Value = txtCut.Text.ToString();
                // This comparison is case-sensitive, so any text other than exactly "PCS" is
                // stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Pos].Value = "P";
                }
                else
                {
                    dataGridView1[31, Pos].Value = "M";
                }
                dataGridView1[33, Pos].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Pos].Value = double.Parse(txtRate.Text);
                
                double dblQty = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // The amount is the piece count times the rate, whatever unit is chosen. For
                // example, 10 pieces at 45.5 give 455.
                double dblAmount = dblQty * rate;
                dataGridView1[35, Pos].Value = dblAmount;

                dataGridView1[21, Pos].Value = txtItemRemarks.Text;

                dataGridView1.CurrentCell = dataGridView1[0, Pos];
                // txtP and txtTotal are read from the grid's last row, not from the row just
                // written, so they show whatever that last row holds after the insert.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode: the next call inserts a new row, and the button
                // caption goes back to "&Add" with its Alt+A mnemonic.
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
             

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // After the add attempt, focus moves according to the AddItemFocus setting, which
                // defaults to "Group". This happens whether or not a row was written, which
                // replaces any focus SetAddItemNew set on an invalid field.
                String TAB = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (TAB == "Item")
                {
                    alstItem.Focus();
                }
                else if (TAB == "Barcode")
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

        public void Clear_GridTextBoxes()
        {
            try
            {
                // Setting IntRow to -1 means no row is being edited, so the next duplicate scan
                // excludes no row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                // Refilling the unit and godown combos also resets their selections to the
                // defaults chosen in those methods.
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

        /// <summary>
        /// Loads all units and selects the first one. With no units, the combo stays empty and its
        /// text is not set.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> LstUnit = new List<UnitMaster>();
                LstUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                if (LstUnit.Count > 0)
                {
                    for (int i = 0; i < LstUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(LstUnit[i].Unit__UM_Unit.ToString(), LstUnit[i].UnitID__UM_Id));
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

        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> LstGodown = new List<GodownMaster>();

                LstGodown = Program.ObjItemDL.ComboItemGodown();

                cmbGoDown.Items.Clear();
                // A "----" placeholder with value 0 is always first, so index 0 is valid even when
                // no godowns are returned.
                cmbGoDown.Items.Add(new AmisysItem("----", 0));

                if (LstGodown.Count > 0)
                {
                    for (int i = 0; i < LstGodown.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(LstGodown[i].Name__GM_Name.ToString(), LstGodown[i].Id__GM_Id));
                    }
                }
                // A non-empty global godown name is selected by display text. Otherwise the
                // placeholder is shown.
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

        #region Form Load Functions

        /// <summary>
        /// Loads invoice Id (type "I") into the header controls and the grid. Entries are picked
        /// from cmbSales and cmbratelist by comparing item values, so those combos must already be
        /// filled, as Clear_Controls does.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                
                // The customer id goes through int.Parse, so an id outside the int range throws
                // and ends in the catch block.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Any challan id text other than null, empty or "0" marks the invoice as linked to
                // challans, and EditDirectFlag is set to "T".
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }

                // When no entry matches the stored id, the combo keeps its current text. When
                // several match, the last one is selected.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbSales.Items[i];
                    if (SelItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = SelItem.Text;
                    }
                }

                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbratelist.Items[i];
                    if (SelItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = SelItem.Text;
                    }
                }
                // Only the exact value "Cash" maps to "Cash Sale". Every other value, including
                // empty, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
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

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are only assigned when their numbers are present.
                // Otherwise the pickers keep their previous values.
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
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtPackedby.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // The grid is filled first, and the charges and totals are computed from it
                // afterwards. blnGridChanged is set only once both steps are done.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Replaces any total computed above with the bill amount stored on the invoice.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // Once any amount has been received, the customer can no longer be changed.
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
        /// Resets the form for a new invoice and fills every combo, so it has to run before
        /// Fill_ControlsWithData selects entries in them.
        /// </summary>
        public void Clear_Controls()
        {       
            try
            {
                // The generic clear runs first, and the specific defaults below are applied after
                // it so they are not wiped.
                Weldano.AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // "Credit Sale" is added first, so it is the default choice.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                // The DefaultUnit setting defaults to "P", which selects "PCS". Any other value
                // selects "MTRS".
                String DefaultUnitIs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (DefaultUnitIs == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                txtNoOfBales.Text = "1";

                // The combos are filled last, after the generic clear, so the default selections
                // made inside these methods are kept.
                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();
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
