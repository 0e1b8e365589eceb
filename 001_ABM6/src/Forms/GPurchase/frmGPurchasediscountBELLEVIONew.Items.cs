/*
 * Runs the item-entry and loading side of a goods purchase form. Picking a supplier fills terms,
 * GST type, TCS and rate list from its account. Entry boxes feed one line at a time into a grid,
 * whose totals AmiGridView.PurchaseGridCalculate_GST_BELLEVIO recomputes and the form reads back
 * from the last row. Fill_ControlsWithData loads a saved purchase into the header and grid, and
 * Clear_Controls resets the form and refills the combos that other methods index by position.
 * Shared state includes IntRow (row being edited, -1 for none), Flag ("N" for a new line),
 * blnGridChanged (false while the grid is rebuilt or recalculated) and TcsPer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using System.Reflection;

using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reference;


using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using Weldano;
using ObbeNix;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : System.Windows.Forms.Form
    {
        #region "New Area"

        
        /// <summary>
        /// Runs when the supplier selection changes: it publishes the id globally and resets the
        /// entry boxes; for an id above zero it copies the purchase defaults from the first row of
        /// the "P" account read into the header controls, then refreshes the HSN selection.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Index 1 is "No" in the list Clear_Controls builds, so TCS starts off until the
                // account's AD_TCSFlag sets it further down.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                // Clear_GridTextBoxes also resets cmbRegisterd to "Registered", so it must run
                // before the account's AD_GSTType is written below, or that value would be
                // overwritten.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt1 = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt1, "P");

                    if (dt1.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt1.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is taken only when the account has one; otherwise the current
                        // agent selection stays as it was.
                        if (dt1.Rows[0]["AD_AgentId1"] != null && dt1.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = Convert.ToInt32(dt1.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt1.Rows[0]["SubAgent"].ToString();
                        }

                        txtDeliveryAt.Text = dt1.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt1.Rows[0]["AD_Comm"] != null && dt1.Rows[0]["AD_Comm"].ToString() != "") txtAgentComPer.Text = dt1.Rows[0]["AD_Comm"].ToString();
                        if (dt1.Rows[0]["AD_CreditDays"] != null && dt1.Rows[0]["AD_CreditDays"].ToString() != "") txtpymtdays.Text = dt1.Rows[0]["AD_CreditDays"].ToString();

                        double disc_per = 0; double Outstanding_amt = 0; double creditLimit = 0;
                        // Blank discount, closing balance or credit limit fields count as zero,
                        // and a zero credit limit turns the limit check below off.
                        if (dt1.Rows[0]["AD_Discount"] != null && dt1.Rows[0]["AD_Discount"].ToString() != "") disc_per = Convert.ToDouble(dt1.Rows[0]["AD_Discount"].ToString());
                        if (dt1.Rows[0]["AB_Closing"] != null && dt1.Rows[0]["AB_Closing"].ToString() != "") Outstanding_amt = Convert.ToDouble(dt1.Rows[0]["AB_Closing"].ToString());
                        if (dt1.Rows[0]["AD_CreditLimit"] != null && dt1.Rows[0]["AD_CreditLimit"].ToString() != "") creditLimit = Convert.ToDouble(dt1.Rows[0]["AD_CreditLimit"].ToString());

                        // Any other AD_CashCredit value leaves the Cash/Credit combo unchanged.
                        if (dt1.Rows[0]["AD_CashCredit"].ToString() == "Cash") cmbCashCredit.Text = "Cash Purchase";
                        else if (dt1.Rows[0]["AD_CashCredit"].ToString() == "Credit") cmbCashCredit.Text = "Credit Purchase";


                        cmbRegisterd.Text = dt1.Rows[0]["AD_GSTType"].ToString();


                        txtDiscper.Text = disc_per.ToString();
                        string str = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt1.Rows[0]["AD_GStateCode"].ToString();

                        // With no GST state code, Add and Save are disabled and the method returns
                        // at once, skipping the HSN refresh at the end; choosing a supplier that
                        // has a state code enables them again.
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

                        string strMessage;
                        // The check only warns and the supplier stays selected; with limit 100000,
                        // a closing balance of 125000 shows the message and 90000 shows nothing.
                        if (creditLimit > 0)
                        {
                            if (Outstanding_amt > creditLimit)
                            {
                                strMessage = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + creditLimit + " " + Environment.NewLine + "Outstanding Amount : " + Outstanding_amt + " ";
                                MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        TcsPer = dt1.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dt1.Rows[0]["AD_TCSPer"].ToString());
                        // A zero or blank rate on the account falls back to the global rate, so an
                        // account cannot hold 0% apart from the default.
                        if (TcsPer == 0) TcsPer = Program.oGlobal.TcsPer;
                        // The turnover label turns red at 5000000 or more and blue below, so
                        // 4999999 is blue and 5000000 is red; set_tcsper runs only after cmbtcs
                        // and TcsPer are both set.
                        double sales_amt = Convert.ToDouble(dt1.Rows[0]["salesamt"].ToString());
                        if (dt1.Rows[0]["AD_TCSFlag"].ToString() == "Y") cmbtcs.Text = "Yes"; else cmbtcs.Text = "No";

                        if (sales_amt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Blue;
                        }

                        lblCustomerTurnover.Text = sales_amt.ToString();
                        set_tcsper();

                        // A missing rate list id stays 0; the loop picks the entry whose Value
                        // matches, the last match wins, and the combo text is left alone when
                        // nothing matches.
                        int ratelist = 0;
                        if (dt1.Rows[0]["AD_RatelistId"] != null && dt1.Rows[0]["AD_RatelistId"].ToString() != "")
                            ratelist = int.Parse(dt1.Rows[0]["AD_RatelistId"].ToString());

                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            Weldano.AmisysItem aa = new Weldano.AmisysItem();
                            aa = (Weldano.AmisysItem)cmbratelist.Items[i];
                            if (aa.Value == ratelist)
                                cmbratelist.Text = aa.Text;
                        }
                    }

                }
                // Also runs when no supplier is selected, so the HSN-dependent fields refresh
                // after every change except the early return above.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                // Every method here handles errors the same way: the message, form name and method
                // name are shown and written to the exception log, and the method stops without
                // rethrowing, so callers carry on with whatever was set before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Group Area"


        /// <summary>
        /// Rebuilds the item group combo with "--ALL--" (value 0) first, then each group from
        /// ComboItemGroup, and selects the group matching Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemGrp = new List<ABM6_Item.ItemGroup>();
                ObjItemGrp = Program.ObjItemDL.ComboItemGroup();           

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjItemGrp.Count > 0)
                {
                    for (int r = 0; r < ObjItemGrp.Count; r++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItemGrp[r].Name__IM_ItemName.ToString(), ObjItemGrp[r].Id__IM_ItemId));
                        // The leading "--ALL--" entry shifts every group one place, so list index
                        // r sits at combo index r + 1; the third group (r = 2) is combo item 3.
                        if (ObjItemGrp[r].Id__IM_ItemId == Program.oGlobal.ItemGroup) cmbGroup.Text = cmbGroup.Items[r + 1].ToString();
                    }

                    // A global group of 0 selects "--ALL--", and a group id not in the list leaves
                    // the text as it was; when the list is empty only "--ALL--" is added and no
                    // text is chosen.
                    if (Program.oGlobal.ItemGroup == 0) cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Grid Area"

        /// <summary>
        /// Resets the grid to the "PurchaseGInvoiceNew" layout from
        /// AmiGridView.SetGridViewInvoice_GST, with blnGridChanged held false until the layout and
        /// the check box cell are in place.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                // Rows are cleared before columns, and user-added rows are turned off, so the only
                // rows are those the layout call creates.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);

                // Relies on the layout call creating rows: row 0 is hidden, and the row second
                // from the end gets a new check box cell set to true in place of its previous
                // cell.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell ch = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = ch;

                (((dataGridView1[0, (dataGridView1.Rows.Count - 2)] as DataGridViewCheckBoxCell))).Value = true;

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Validates the entry boxes, then writes them into a grid row (a new one when Flag is "N",
        /// row IntRow when editing), recalculates the grid and resets the boxes.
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

                if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    var result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result != DialogResult.No) { } else { txtPcs.Focus(); return; }
                }

                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    var result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No) { } else { txtRate.Focus(); return; }
                }

        

                blnGridChanged = false;
                int Count;
                int K = 1;
                string intflagentry;
                int intcount;
                int m;
                string strRate;

                //Check Item Exist in Grid
                intflagentry = "";
                // Scans all but the last 34 rows for item rows (column 10 = "I") with the same
                // item id in column 4, skipping IntRow so an edited line does not match itself;
                // with 40 rows, rows 0 to 5 are checked.
                intcount = dataGridView1.Rows.Count;
                for (m = 0; m < (intcount - 34); m++)
                {
                    if (dataGridView1[10, m].Value.ToString() == "I" && m != IntRow) // check empty & Duplicate row
                    {
                        if (dataGridView1[4, m].Value.ToString() == alstItem.SelId.ToString())
                        {
                            intflagentry = "T";
                        }
                    }
                }

                if (intflagentry.ToString() == "T")
                {
                    var result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No) { } else { alstItem.Focus(); return; }
                }

                // For a new line K starts at 1 and rises by one per item row, so with three item
                // rows K is 4 and the new row is inserted at index 4; in edit mode the row at
                // IntRow is overwritten in place.
                if (Flag == "N")
                {
                    for (Count = 0; Count <= (dataGridView1.Rows.Count - 1); Count++)
                    {
                        if (dataGridView1[10, Count].Value.ToString() == "I")
                        {
                            K = K + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(K, 1);
                }
                else
                {
                    K = IntRow;
                }

                // Column 0 holds the row index, and column 10 holds the "I" marker that the
                // duplicate scan and the K count look for.
                dataGridView1[0, K].Value = K;
                dataGridView1[1, K].Value = 0;
                dataGridView1[3, K].Value = txtBarCode.Text.ToString();
                dataGridView1[4, K].Value = alstItem.SelId;
                dataGridView1[5, K].Value = alstItem.SelText;
                dataGridView1[6, K].Value = txtSrNo.Text;
                dataGridView1[7, K].Value = txtGodown.Text;
                dataGridView1[8, K].Value = txtIPacking.Text;
                dataGridView1[9, K].Value = txtMrp.Text;
                dataGridView1[10, K].Value = "I";
                dataGridView1[11, K].Value = alstHSNCode.SelText;
                dataGridView1[12, K].Value = alstHSNCode.SelId;
                dataGridView1[13, K].Value = txtRateNetAmt.Text;
                dataGridView1[14, K].Value = txtGstRate.Text;

                // Column 16 records which radio button chose the calculation basis: R, T or N, or
                // G when none of those three is checked.
                if (rdRate.Checked)
                {
                    dataGridView1[16, K].Value = "R";
                }
                else if (rdTotal.Checked)
                {
                    dataGridView1[16, K].Value = "T";
                }
                else if (rdNetAmt.Checked)
                {
                    dataGridView1[16, K].Value = "N";
                }
                else
                {
                    dataGridView1[16, K].Value = "G"; ;
                }

                dataGridView1[23, K].Value = txtColor.Text;
                dataGridView1[24, K].Value = txtOffer.Text;
                dataGridView1[28, K].Value = txtPcs.Text.ToString();
                dataGridView1[31, K].Value = "P";
                dataGridView1[33, K].Value = txtPcs.Text.ToString();
                dataGridView1[34, K].Value = txtRate.Text;
                dataGridView1[35, K].Value = txtTotal1.Text.ToString();

                // Column 40 keeps the discount text as typed, and column 41 the same text without
                // "%" or "=" signs, so "=5%" becomes "5".
                strRate = txtDiscper.Text.ToString();
                dataGridView1[40, K].Value = strRate.ToString();
                strRate = strRate.Replace("%", string.Empty);
                strRate = strRate.Replace("=", string.Empty);
                dataGridView1[41, K].Value = strRate.Trim();
                dataGridView1[42, K].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, K].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, K].Value = txtcgstper.Text.ToString();
                dataGridView1[47, K].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, K].Value = txtsgstper.Text.ToString();
                dataGridView1[49, K].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, K].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, K].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, K].Value = txtTotalGST.Text.ToString();
                dataGridView1[53, K].Value = txtCessPer.Text.ToString();
                dataGridView1[54, K].Value = txtCessAmt.Text.ToString();
                dataGridView1[55, K].Value = txtNetAmt.Text.ToString();

                blnGridChanged = true;
                
                // The recalculation uses the current GST type and reverse charge flag and leaves
                // the totals in the last row, from which PCS (column 28) and net amount (column
                // 55) are copied to txtP and txtTotal.
                AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
           
                dataGridView1.CurrentCell = dataGridView1[0, K];
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resetting Flag and the button caption returns the entry area to new-line mode;
                // Clear_GridTextBoxes then sets IntRow back to -1.
                Flag = "N";

                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Adds the line, then stores the entered G and W rates on the item through
        /// Update_Rate_ByPurchase, runs the barcode step and moves focus to the group combo.
        /// </summary>
        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The item id and both rates are read before SetAddItemNew because that call
                // clears alstItem, txtGRate and txtWRate; blank rate boxes pass 0.
                long ItemId_valid = alstItem.SelId;
                long plIgnoreId = 20501264;

                double _wRate = 0.0;
                double _gRate = 0.0;
                if (txtWRate.Text != "")
                    _wRate = Convert.ToDouble(txtWRate.Text.ToString());
                if (txtGRate.Text != "")
                    _gRate = Convert.ToDouble(txtGRate.Text.ToString());

                // SetAddItemNew returns no status, so the rate update, barcode step and focus move
                // follow whether or not a row was added.
                SetAddItemNew();
                Program.ObjItemDL.Update_Rate_ByPurchase(_gRate, _wRate, ItemId_valid, plIgnoreId);
                btnBarCode_Click(sender, e);
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the line entry boxes and sets IntRow to -1, meaning no grid row is being edited,
        /// so the next duplicate scan skips none.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                txtGodown.Text = "";
                txtSrNo.Text = "";
                txtMrp.Text = "";
                txtIPacking.Text = "";
                txtDiscper.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtRateNetAmt.Text = "";
                txtIPacking.Text = "";
                txtGodown.Text = "";
                txtMrp.Text = "";
                txtBarCode.Text = "";
                txtSrNo.Text = "";
                txtColor.Text = "";
                txtGRate.Text = "";
                txtWRate.Text = "";

                // The GST type list is rebuilt each time and reset to "Registered", so callers
                // that need the account's type must set cmbRegisterd after this call.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "Ctrl with Data Area"

        /// <summary>
        /// Loads purchase Id through ObjPurchaseDL.Read_Purchase into ObjInvoice, fills the header
        /// controls, has Fillgv fill the grid, then recomputes TCS, charges and GST totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
 
                    
                alstcustomerNew.SelId = int.Parse( ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;



                // A challan id list that is non-empty and not "0" sets EditDirectFlag to "T";
                // otherwise the flag keeps its earlier value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    EditDirectFlag = "T";


                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Same last-match-wins lookup as in the supplier handler, here using the stored
                // rate list id.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    Weldano.AmisysItem aa = new Weldano.AmisysItem();
                    aa = (Weldano.AmisysItem)cmbratelist.Items[i];
                    if (aa.Value == ObjInvoice.RateListId__IM_RateListId)
                        cmbratelist.Text = aa.Text;
                }

                // Anything other than "Cash" loads as a credit purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") cmbCashCredit.Text = "Cash Purchase"; else cmbCashCredit.Text = "Credit Purchase";
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR date is read only when an LR number exists; otherwise the picker keeps
                // its current value.
                if (txtLrNo.Text != "") dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse( ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The GST type is stored in Remarks3 and must be set before the recalculation
                // below, which reads cmbRegisterd.Text.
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
                // Only 'Q' means commission by quantity; any other flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q') cmbComm.Text = "Qty"; else cmbComm.Text = "Rate";

                Fillgv(Id, ObjInvoice);

                // Fillgv runs first so the grid rows exist; blnGridChanged stays false while TCS,
                // charges and GST totals are recalculated, and the totals are then read from the
                // last row.
                blnGridChanged = false;
                set_tcsper();
                FillSetChargesAndTotal();

               
                AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;


                // Any received amount shows the received box and, further down, locks the supplier
                // list, so the supplier of a purchase with a received amount cannot be changed
                // here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text =ObjInvoice.ReceivedAmount.ToString();
                }

                int count = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                    alstcustomerNew.Enabled = false;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Clear Area"
        /// <summary>
        /// ////////////////////////////////////// CLEAR CONTROLS ///////////////////////////////////////////
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Resets all controls through AmiTheme.ClearFormControls and starts a new empty
                // Purchase object, then refills each combo with fixed entries and first-item
                // defaults.
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = ""; ;
                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                cmbCashCredit.Items.Clear();
                // Item order matters here: index 0, "Credit Purchase", is the default.
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();



                //////////////////////////////////////////// AMOUNT AREA //////////////////////////

                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                // TcsPer returns to the global rate; cmbtcs gets "Yes" then "No", and index 1
                // ("No") is the default that alstcustomerNew_SelIndexChanged also relies on.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";

                // Same GST type list as Clear_GridTextBoxes, defaulting to "Registered".
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
    
}
