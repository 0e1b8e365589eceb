/*
 * Handles the line-entry side of an expense voucher form with GST. Choosing an account copies its
 * terms into the header fields, including credit days, agent, transport, delivery place,
 * commission, GST type and state code. It also checks the credit limit and rebuilds the grid when
 * the state code changes. SetAddItemNew validates the entry boxes, writes them into an item row of
 * dataGridView1, and lets AmiGridView.ExpenseIncomeGridCalculate_GST recompute the grid, whose
 * last row supplies the totals. Fill_ControlsWithData loads a saved voucher into the controls, and
 * Clear_Controls resets them for a new one. The methods share Flag, IntRow, blnGridChanged,
 * Discount, ClosingBal and CreaditLimit, and each catches its own exceptions, shows them and
 * writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Utilites;
using ClassLibrary1;
using ExpandableGridView;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        #region Methods
        /// <summary>
        /// Always clears the entry boxes first, then reads the account row only when an account is
        /// selected (SelId &gt; 0). With no selection or no row found, it goes straight to the HSN
        /// refresh at the end.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable DtAcData = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Convert.ToInt64(alstcustomerNew.SelId), ref DtAcData);
                    if (DtAcData.Rows.Count > 0)
                    {
                        txtpymtdays.Text = DtAcData.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is overwritten only when the account has an agent id, so an
                        // empty agent column leaves the agent already shown in place.
                        if (DtAcData.Rows[0]["AD_AgentId1"] != null && DtAcData.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(DtAcData.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = DtAcData.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = DtAcData.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = DtAcData.Rows[0]["AD_DeliveryAt"].ToString();
                        if (DtAcData.Rows[0]["AD_Comm"]!=null && DtAcData.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = DtAcData.Rows[0]["AD_Comm"].ToString();
                        }
                        if (DtAcData.Rows[0]["AD_CreditDays"] != null && DtAcData.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = DtAcData.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // Both values are reset before reading, so a previous account's balance or
                        // limit never carries over to this one.
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (DtAcData.Rows[0]["AB_Closing"] != null && DtAcData.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(DtAcData.Rows[0]["AB_Closing"].ToString());
                        }
                        if (DtAcData.Rows[0]["AD_CreditLimit"] != null && DtAcData.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(DtAcData.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        cmbRegisterd.Text = DtAcData.Rows[0]["AD_GSTType"].ToString();
                        // The discount box shows the form's Discount field, which Clear_Controls
                        // sets to 0, and not a value from the account row.
                        txtDiscper.Text = Discount.ToString();

                        // The old state code is kept before it is overwritten so that a change can
                        // be detected. AddColumns clears all rows, so switching to an account in
                        // another state discards the items already entered.
                        string StrLastCustStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = DtAcData.Rows[0]["AD_GStateCode"].ToString();
                        // An account without a GST state code blocks Add and Save and returns
                        // early, skipping the credit check and the HSN refresh. The buttons come
                        // back only when an account that has a state code is picked.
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
                        if (txtGStateCode.Text != StrLastCustStateCode)
                        {
                            AddColumns();
                        }
                        // A limit of zero or less means no limit is checked. ClosingBal and
                        // CreaditLimit are reset to 0 before reading, so an empty column counts
                        // as zero.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                // The message only warns and does not block entry. For example, a
                                // limit of 50000 with a closing balance of 62000 shows both
                                // numbers and then carries on.
                                string StrSpace = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(StrSpace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        int RatelistId = 0;
                        if (DtAcData.Rows[0]["AD_RatelistId"] != null && DtAcData.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RatelistId = int.Parse(DtAcData.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // Runs after a successful account load and also when nothing was selected, but not
                // after the missing-state-code return.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // Every catch in this class builds the same text from the form name, the method
                // name, the exception message and its source, shows it, and writes it to the
                // exception log. The method then ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the unit combo from the full unit list on each call and selects the first
        /// entry. An empty list leaves the combo empty with no selection. Clear_GridTextBoxes calls
        /// this each time, so every clear rereads the units.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ListUnit = new List<UnitMaster>();
                ListUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ListUnit.Count > 0)
                {
                    for (int iLoop = 0; iLoop < ListUnit.Count; iLoop++)
                    {
                        // Each entry pairs the unit's display text with its id, so the selection
                        // can be read back as an id.
                        cmbUnit.Items.Add(new AmisysItem(ListUnit[iLoop].Unit__UM_Unit.ToString(), ListUnit[iLoop].UnitID__UM_Id));
                    }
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

        /// <summary>
        /// Places the agent pick list 580 pixels right of and 130 pixels below the gbWork group
        /// box, with a size of 420 by 350. GrpNo is a comma-joined pair of the agent and
        /// supplier-agent group ids, so accounts from both groups are listed.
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
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only groups whose id equals Program.oGlobal.GSTChargesGroup are added, so the combo
        /// normally holds a single group. When none match, it stays empty and its text is left
        /// unset.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ListGrpCmb = new List<ItemGroup>();
                ListGrpCmb = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ListGrpCmb.Count > 0)
                {
                    for (int iLoop = 0; iLoop < ListGrpCmb.Count; iLoop++)
                    {
                        if (ListGrpCmb[iLoop].Id__IM_ItemId == Program.oGlobal.GSTChargesGroup)
                        {
                            cmbGroup.Items.Add(new AmisysItem(ListGrpCmb[iLoop].Name__IM_ItemName.ToString(), ListGrpCmb[iLoop].Id__IM_ItemId));
                            cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// <summary>
        /// Discards every row and column, then rebuilds the layout named "ExpenseGInvoiceNew". Row
        /// 0 is hidden, and the row at Count-2 gets a ticked checkbox in column 0. A layout with
        /// fewer than two rows makes these index lookups throw, and the catch below handles it.
        /// blnGridChanged stays false for the whole rebuild and is set to true only at the end. The
        /// TDS and TCS combos are refilled afterwards.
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
                AmiGridView.SetGridViewInvoice_GST("ExpenseGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chkChkbox = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkChkbox;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
                fill_comboTDS();
                fill_comboTCS();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
                // In metre mode, zero or empty metres are allowed only after the user confirms. In
                // piece mode, a zero or empty piece count silently becomes 1.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0))
                    {
                        DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else if (txtPcs.Text == "" || (Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                {
                    txtPcs.Text = "1";
                }
                if (txtRate.Text == "" || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Scans for another item row (column 10 = "I") with the same item id in column 4.
                // The row being edited (IntRow) is skipped so that it does not match itself. The
                // last 34 rows are never scanned; with 40 rows, only rows 0 to 5 are checked.
                int IntI = 1;
                string BlnAllow = "";
                int GridRows = dataGridView1.Rows.Count;
                for (int Loop = 0; Loop < GridRows - 34; Loop++)
                {
                    if (dataGridView1[10, Loop].Value.ToString() == "I")
                    {
                        if (Loop != IntRow)
                        {
                            if (dataGridView1[4, Loop].Value.ToString() == alstItem.SelId.ToString())
                            {
                                BlnAllow = "T";
                            }
                        }

                    }

                }

                // A duplicate only prompts, and answering Yes adds it anyway.
                if (BlnAllow.ToString() == "T")
                {

                    DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                blnGridChanged = false;
                if (Flag == "N")  //addition of new item
                {
                    // Counts the item rows starting from 1, so the new row goes right after the
                    // existing items. With two item rows IntI becomes 3, and the row is inserted
                    // at index 3, below hidden row 0 and items 1 and 2. This assumes the item rows
                    // sit together from index 1.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            IntI = IntI + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(IntI, 1);
                }
                else
                {
                    // In edit mode the selected row is overwritten in place instead of inserting a
                    // new one.
                    IntI = IntRow;
                }
                // The serial number written is the row index itself, so it matches the row's
                // position only while the items sit together from index 1.
                dataGridView1[0, IntI].Value = IntI;  //Sr No
                dataGridView1[1, IntI].Value = 0;   //ID
                dataGridView1[2, IntI].Value = alstItem.SelGroupId.ToString(); //GroupId
                dataGridView1[3, IntI].Value = alstItem.SelGroup.ToString(); //Group
                dataGridView1[4, IntI].Value = alstItem.SelId; //ItemId
                dataGridView1[5, IntI].Value = alstItem.SelText; //Item
                dataGridView1[7, IntI].Value = txtDesign.Text;//Design
                dataGridView1[21, IntI].Value = txtItemRemarks.Text; //Remarks2
                dataGridView1[23, IntI].Value = txtTrnasBaleNo.Text; //TBaleNo
                dataGridView1[10, IntI].Value = "I"; //flag
                dataGridView1[26, IntI].Value = txtMtrs.Text.ToString();//mtrs
                dataGridView1[28, IntI].Value = txtPcs.Text.ToString();//pcs
                dataGridView1[29, IntI].Value = txtMtrs.Text.ToString();//ActMtrs
                // The piece flag is "P" only when the text is exactly "PCS", because this test is
                // case-sensitive while the metre test above uppercases the text. Any other text
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, IntI].Value = "P"; //pcsfalg
                }
                else
                {
                    dataGridView1[31, IntI].Value = "M";//pcsfalg
                }
                dataGridView1[33, IntI].Value = txtPcs.Text.ToString(); //SalePcs
                dataGridView1[34, IntI].Value = txtRate.Text; //Rate
                dataGridView1[35, IntI].Value = txtTotal1.Text.ToString();//Amount
                dataGridView1[11, IntI].Value = alstHSNCode.SelText;//HSNCode
                dataGridView1[12, IntI].Value = alstHSNCode.SelId;//HSNCodeId

                // Column 40 keeps the discount text as typed, and column 41 gets it with "%" and
                // "=" removed and trimmed. For example, "5 %" is stored as "5 %" and "5".
                string StrDiscPer = txtDiscper.Text.ToString();
                dataGridView1[40, IntI].Value = StrDiscPer.ToString();//DiscPer
                StrDiscPer = StrDiscPer.Replace("%", string.Empty);
                StrDiscPer = StrDiscPer.Replace("=", string.Empty);
                dataGridView1[41, IntI].Value = StrDiscPer.Trim();//DiscPer
                dataGridView1[42, IntI].Value = txtDiscAmt.Text.ToString();//DiscAmt

                dataGridView1[45, IntI].Value = txtTaxableAmt.Text.ToString();//TaxableAmt
                dataGridView1[46, IntI].Value = txtcgstper.Text.ToString();//CgstPer
                dataGridView1[47, IntI].Value = txtcgstAmt.Text.ToString();//CgstAmt
                dataGridView1[48, IntI].Value = txtsgstper.Text.ToString();//SgstPer
                dataGridView1[49, IntI].Value = txtsgstAmt.Text.ToString();//SgstAmt
                dataGridView1[50, IntI].Value = txtIgstPer.Text.ToString();//IgstPer
                dataGridView1[51, IntI].Value = txtigstAmt.Text.ToString();//IgstAmt
                dataGridView1[52, IntI].Value = txtTotalGST.Text.ToString();//TotalGSTAmt
                dataGridView1[55, IntI].Value = txtNetAmt.Text.ToString();//Net_Amount

                // blnGridChanged is set back to true before the recalculation. The recalculation
                // gets the GST registration type, the reverse-charge flag and the TDS round-off
                // flag. Its last row then supplies the piece total (column 28) and the net amount
                // (column 55).
                dataGridView1.CurrentCell = dataGridView1[0, IntI];
                blnGridChanged = true;
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Returns the form to add mode. Clear_GridTextBoxes also sets IntRow to -1, so the
                // next Add inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Focus moves to the group combo whether or not SetAddItemNew added the row.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the entry boxes for the next line. The default item comes from
        /// Program.oGlobal.GSTExpItem, and an id of 0 leaves the item blank without a name lookup.
        /// IntRow = -1 marks that no grid row is being edited. Pieces default to 1, the discount
        /// box takes the Discount field, and "PCS" becomes the only unit mode offered.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                int IntItemId = int.Parse(Program.oGlobal.GSTExpItem.ToString());
                if (IntItemId == 0)
                {
                    alstItem.SelId = IntItemId;
                    alstItem.SelText = "";
                }
                else
                {
                    alstItem.SelId = IntItemId;
                    alstItem.SelText = Program.ObjItemDL.GetItemName(IntItemId);
                }
                IntRow = -1;
                txtPcs.Text = "1";
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the voucher with this id into ObjInvoice and copies it into the header controls,
        /// then fills the grid and the charges. The grid is recalculated only after both are in
        /// place, and the totals read at the end depend on that recalculation. TDSRoundOffFlag is
        /// kept for later recalculations made by SetAddItemNew.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                TDSRoundOffFlag = ObjInvoice.TDSRndFlag__IM_TDSRndFlag;
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag is set to "T" only when the voucher carries challan ids other
                // than empty or "0". Nothing here sets it back.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbVoucherType.Text = ObjInvoice.Note3__IM_Note3.ToString();
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // A stored "Cash" shows as "Cash Purchase", and any other value shows as "Credit
                // Purchase". The commission flag works the same way: 'Q' shows as "Qty", and
                // anything else shows as "Rate".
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
                txtOtherRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are loaded only when their numbers are present, so the
                // pickers otherwise keep their current dates.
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
                // The GST registration type is stored in the voucher's third remarks field and
                // shown through cmbRegisterd, which later feeds the GST recalculation.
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
                // Selects the TDS entry whose value equals the voucher's stored order id. With no
                // match, the combo keeps its current text.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.Items[i]).Value.ToString())
                    {
                        cmbTDS.Text = cmbTDS.Items[i].ToString();
                        break;
                    }
                }

                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                AmiGridView.ExpenseIncomeGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                // A received amount above zero shows the received box and locks the account
                // picker, so a voucher that already has a receipt keeps its account.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The generic control clear runs first so that the specific defaults below overwrite it.
        /// These defaults are prefix "E", "Credit Purchase", "Registered" and one bale.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtPrefix.Text = "E";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                txtNoOfBales.Text = "1";
                // Reads the number format from the company INI file, defaulting to "00000". Any M,
                // Y or D in either case turns on date-wise numbering. For example, "YY/00000"
                // turns it on, while "00000" leaves the flag as it was, because nothing here sets
                // it back to false.
                string StrfomratNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseGInvoiceNew", "NumberFormate", "00000");
                if (StrfomratNo.Contains("M") || StrfomratNo.Contains("m") || StrfomratNo.Contains("Y") || StrfomratNo.Contains("y") || StrfomratNo.Contains("D") || StrfomratNo.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                fill_comboTDS();
                fill_comboTCS();
                Fill_CmbTaxType1();
                Fill_cmbVchType();
                Fill_ComboItemGrp();
                // These three are zeroed before Clear_GridTextBoxes, so the discount box it fills
                // shows 0 and no earlier balance or limit survives.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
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
    }
}
