/*
 * Loads, edits and totals the item rows of a purchase invoice grid and fills the supplier,
 * rate-list and item-group pickers that feed it. Saved lines come in through Fillgv. New lines
 * come from the entry text boxes through btnAdd_Click, which calls SetAddItemNew and then
 * Clear_GridTextBoxes. Choosing a supplier pulls its account row and sets credit, agent, GST, TCS
 * and rate-list fields. Grid writes share the blnGridChanged flag, which is false while cells are
 * written, and the edit-row index IntRow, which is -1 when a new row is being added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Net.NetworkInformation;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using IxveRix;
using MySql;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        #region Fill_Grid_Value

        /// <summary>
        /// Inserts one grid row per saved line of purchase Id, starting at row 1 so the hidden row
        /// 0 stays first. Quantities InvQty, Pcs and Mtrs are stored as doubles and most other
        /// amounts as strings. Column 16 takes Desc4, the same R/T/N/G flag SetAddItemNew writes,
        /// which picks the GST routine for the row.
        /// </summary>
        public void Fillgv(long Id, Purchase objI)
        {
            try
            {                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~    Start.");
                List<PurchaseTransaction> PI = new List<PurchaseTransaction>();

                PI = ObjPurchaseDL.Read_TransactionNew_BELLEVIO(Id);
                // Held false while rows are inserted and set back to true only after the loop. If
                // any line throws, for example because ItemName is null, the catch leaves the flag
                // false and keeps the rows already inserted.
                blnGridChanged = false;
                // Row i of the result lands in grid row i + 1. For three lines, rows 1, 2 and 3
                // are filled and column 0 shows 1, 2, 3.
                for (int i = 0; i < PI.Count; i++)
                {
                    // Rows.Insert pushes every later row down, so rows already below the insert
                    // point stay after the new item rows.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = (PI[i].GroupNo);
                    dataGridView1[3, i + 1].Value = (PI[i].Desc1__IT_Desc1);
                    dataGridView1[4, i + 1].Value = (PI[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = PI[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = (PI[i].Remark2__IT_Remark2);
                    dataGridView1[9, i + 1].Value = (PI[i].MRP__IT_MRP);
                    dataGridView1[8, i + 1].Value = (PI[i].Desc2__IT_Desc2);
                    dataGridView1[16, i + 1].Value = (PI[i].Desc4__IT_Desc4);

                    dataGridView1[13, i + 1].Value = (PI[i].PTR__IT_PTR);
                    dataGridView1[14, i + 1].Value = (PI[i].PTS__IT_PTS);
                    dataGridView1[15, i + 1].Value = (PI[i].CessCalculateOn__IT_CessCalculateOn);

                    dataGridView1[11, i + 1].Value = (PI[i].HSNCode);
                    dataGridView1[12, i + 1].Value = (PI[i].HSNId__IT_HSNId);
                    dataGridView1[23, i + 1].Value = (PI[i].Color__IT_Color);

                    dataGridView1[24, i + 1].Value = (PI[i].Remark3__IT_Remark3);
                    dataGridView1[31, i + 1].Value = (PI[i].RateType__IT_RateType.ToString());

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(PI[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(PI[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(PI[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = PI[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = PI[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = PI[i].Total1__IT_Total1.ToString();


                    dataGridView1[40, i + 1].Value = PI[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = PI[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = PI[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = PI[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = PI[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = PI[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = PI[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = PI[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = PI[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = PI[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = PI[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[53, i + 1].Value = PI[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = PI[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = PI[i].SubTotal__IT_SubTotal.ToString();
                    // A null Desc4 becomes "", which falls to the last branch together with "G"
                    // and any other value.
                    string tmpFlag = "";
                    if (PI[i].Desc4__IT_Desc4 != null) { tmpFlag = PI[i].Desc4__IT_Desc4; }
                    if (tmpFlag == "R")
                    {
                        GST_Function1_Gridview(i + 1);
                    }
                    else if (tmpFlag == "T")
                    {
                        GST_Function3_Gridview(i + 1);
                    }
                    else if (tmpFlag == "N")
                    {
                        GST_Function4_Gridview(i + 1);
                    }
                    else
                    {
                        GST_Function2_Gridview(i + 1);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~    End.");
                blnGridChanged = true;
                // The last grid row supplies the Pcs column (28) and SubTotal column (55) shown in
                // txtP and txtTotal. This throws and goes to the catch if the grid has no rows.
                int j = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, j - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, j - 1].Value.ToString();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region validation Keypress
        /// <summary>
        /// Allows only digits (48–57), backspace (8) and a single decimal point. Once the text
        /// holds a '.', a second '.' is rejected. For example, "12.5" refuses '.', while "12"
        /// accepts it.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    // Setting Handled to true drops the key, so the character never reaches the
                    // TextBox.
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillCombo
        /// <summary>
        /// Rebuilds cmbratelist from the accounts in the rate-list group. A "------" entry with
        /// value 0 is put first. The supplier handler later matches AD_RatelistId against these
        /// values, so a blank id of 0 selects this placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(Lst[i].Name__AM_AccName.ToString(), Lst[i].Id__AM_AccId));
                    }
                }
                // Always selects the placeholder, even when accounts were added after it.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        #endregion

        #region For Load
        /// <summary>
        /// Applies the form theme and puts focus on the supplier list, so a supplier is chosen
        /// before items are entered.
        /// </summary>
        private void frmGPurchaseBELLEVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);               
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region For Customer
        /// <summary>
        /// Sets up the supplier pop-up before it opens. It sits 125 and 90 pixels right of and
        /// below gbWork's corner, uses company Program.MyCmp2 and is limited to the supplier group
        /// number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.ShownAll = "Y";
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked. It records the supplier globally, clears the item entry
        /// fields, then reads that supplier's account row and copies its credit, agent, delivery,
        /// discount, GST and TCS settings and rate list into the form. At the end it refreshes the
        /// HSN selection.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Defaults TCS to the combo's second item. This stays only when no account row is
                // found, since the AD_TCSFlag branch overwrites it.
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                // Runs before the account fields are applied because it also resets cmbRegisterd
                // to "Registered" and IntRow to -1. If this ran after the fields were copied, it
                // would overwrite the supplier's GST type with the default.
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {

                    DataTable Dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref Dt, "P");
                    if (Dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = Dt.Rows[0]["AD_CreditDays"].ToString();

                        // A DBNull column is never null, but its ToString is an empty string, so
                        // the "" test is what actually skips blank database values. The same
                        // pattern guards the fields below.
                        if (Dt.Rows[0]["AD_AgentId1"] != null && Dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(Dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = Dt.Rows[0]["SubAgent"].ToString();
                        }

                        txtDeliveryAt.Text = Dt.Rows[0]["AD_DeliveryAt"].ToString();

                        if (Dt.Rows[0]["AD_Comm"] != null && Dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = Dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (Dt.Rows[0]["AD_CreditDays"] != null && Dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            // The credit days were already copied above without a check. This
                            // repeats the copy only when the value is not blank.
                            txtpymtdays.Text = Dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        double discper = 0, balance = 0, creditLimit = 0;
                        if (Dt.Rows[0]["AD_Discount"] != null && Dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            discper = Convert.ToDouble(Dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (Dt.Rows[0]["AB_Closing"] != null && Dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            balance = Convert.ToDouble(Dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (Dt.Rows[0]["AD_CreditLimit"] != null && Dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            creditLimit = Convert.ToDouble(Dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // Any value other than "Cash" or "Credit" leaves cmbCashCredit as it was.
                        if (Dt.Rows[0]["AD_CashCredit"].ToString() == "Cash") { cmbCashCredit.Text = "Cash Purchase"; }
                        else if (Dt.Rows[0]["AD_CashCredit"].ToString() == "Credit") { cmbCashCredit.Text = "Credit Purchase"; }

                        cmbRegisterd.Text = Dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = discper.ToString();

                        txtGStateCode.Text = Dt.Rows[0]["AD_GStateCode"].ToString();
                        // Without a GST state code, Add and Save are disabled and the method
                        // returns early. That return skips the credit check, TCS, turnover, rate
                        // list and the closing alstHSNCode_SelIndexChanged call.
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

                        string message;
                        // The check runs only for a positive limit and only warns, without
                        // blocking. For example, a limit of 100000 with a closing balance of
                        // 120000 shows the stop message, and entry then continues.
                        if (creditLimit > 0)
                        {
                            if (balance > creditLimit)
                            {
                                message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + creditLimit + " " + Environment.NewLine + "Outstanding Amount : " + balance + " ";
                                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                        // A supplier TCS percent of 0, or a blank one, falls back to the global
                        // TcsPer.
                        TcsPer = Dt.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(Dt.Rows[0]["AD_TCSPer"].ToString());
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }

                        double SaleAmt = Convert.ToDouble(Dt.Rows[0]["salesamt"].ToString());

                        if (Dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }

                        // A turnover at or above 5000000 shows in red and anything lower in blue.
                        if (SaleAmt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text = SaleAmt.ToString();

                        // Runs after TcsPer and cmbtcs hold this supplier's values.
                        set_tcsper();

                        int i = 0;
                        if (Dt.Rows[0]["AD_RatelistId"] != null && Dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            i = int.Parse(Dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Compares each rate-list item's Value with the supplier's id without
                        // stopping at a match, so the last match wins. If nothing matches,
                        // cmbratelist keeps its current text.
                        for (int j = 0; j < cmbratelist.Items.Count; j++)
                        {
                            AmisysItem Ar = new AmisysItem();
                            Ar = (AmisysItem)cmbratelist.Items[j];
                            if (Ar.Value == i)
                            {
                                cmbratelist.Text = Ar.Text;
                            }
                        }
                    }
                }
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region For Item Category
        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry of value 0 followed by every item group. It
        /// selects the group equal to Program.oGlobal.ItemGroup, or "--ALL--" when that setting is
        /// 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> Lst = new List<ItemGroup>();
                Lst = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Lst[i].Name__IM_ItemName.ToString(), Lst[i].Id__IM_ItemId));
                        if (Lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Group i sits at combo index i + 1 because "--ALL--" takes index 0.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // With an empty group list this block is skipped, so nothing is selected. With
                    // a nonzero setting that matches no group, the text is left unset.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region For AddRows

        /// <summary>
        /// Rebuilds the grid from scratch using the "PurchaseGInvoiceNew" layout, then hides row 0
        /// and makes column 0 of the second-to-last row a checked checkbox. Fillgv and
        /// SetAddItemNew insert item rows after the hidden row 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, every row in the grid comes from the layout call or
                // from an explicit Insert.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);
                // Needs at least two rows from the layout. With fewer, the index throws, the catch
                // shows the error and blnGridChanged stays false.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell Checkcell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = Checkcell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddItem

        /// <summary>
        /// Validates the entry fields, then either inserts a new row after the existing item rows
        /// (Flag "N") or overwrites row IntRow. It copies the entry text boxes into the row's
        /// columns and recalculates GST and totals across the grid. Finally it resets the entry
        /// area for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                #region Check
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text == "" || (Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }

                if (txtRate.Text == "" || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                #endregion

                blnGridChanged = false;
                int RowIndex = 1;
          
                string Itemflag = "", ptstypeflag;
                int gridRow = dataGridView1.Rows.Count;
                // Scans for the same item id in rows marked "I", skipping IntRow so that the row
                // being edited does not count as its own duplicate. Only the first Rows.Count - 34
                // rows are checked.
                for (int i = 0; i < gridRow - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                       
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString() )
                            {
                                Itemflag = "T";
                            }
                        
                    }
                }
                if (Itemflag.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }             

                // In new mode RowIndex starts at 1 and gains one for each "I" row. With three item
                // rows and a hidden row 0 not marked "I", RowIndex becomes 4, the slot right after
                // them.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            RowIndex = RowIndex + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(RowIndex, 1);

                }
                else
                {
                    // In edit mode nothing is inserted, and the values below overwrite the row
                    // picked for editing.
                    RowIndex = IntRow;
                }

                dataGridView1[0, RowIndex].Value = RowIndex;
                // A new line gets Id 0 in column 1, while Fillgv puts the purchase Id there.
                dataGridView1[1, RowIndex].Value = 0;  //ID                    
                dataGridView1[3, RowIndex].Value = txtBarCode.Text.ToString();
                dataGridView1[4, RowIndex].Value = alstItem.SelId;
                dataGridView1[5, RowIndex].Value = alstItem.SelText;
                dataGridView1[6, RowIndex].Value = txtSrNo.Text;
                dataGridView1[7, RowIndex].Value = txtGodown.Text;
                dataGridView1[8, RowIndex].Value = txtIPacking.Text;
                dataGridView1[9, RowIndex].Value = txtMrp.Text;
                dataGridView1[10, RowIndex].Value = "I";

                dataGridView1[11, RowIndex].Value = alstHSNCode.SelText;
                dataGridView1[12, RowIndex].Value = alstHSNCode.SelId;
                dataGridView1[13, RowIndex].Value = txtRateNetAmt.Text;
                dataGridView1[14, RowIndex].Value = txtGstRate.Text;

                dataGridView1[15, RowIndex].Value = txtCessType.Text;
                // Column 16 records which figure drives the GST calculation: R for rate, T for
                // total, N for net amount and G when no radio button is checked. Fillgv reads this
                // flag back to choose a GST routine.
                if (rdRate.Checked == true)
                {
                    dataGridView1[16, RowIndex].Value = "R";
                }
                else if (rdTotal.Checked == true)
                {
                    dataGridView1[16, RowIndex].Value = "T";
                }
                else if (rdNetAmt.Checked == true)
                {
                    dataGridView1[16, RowIndex].Value = "N";
                }
                else
                {
                    dataGridView1[16, RowIndex].Value = "G";
                }

                dataGridView1[23, RowIndex].Value = txtColor.Text;
                dataGridView1[24, RowIndex].Value = txtOffer.Text;

                // Pcs goes to both column 28 and column 33, and column 31 is fixed to "P".
                dataGridView1[28, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[31, RowIndex].Value = "P";
                dataGridView1[33, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[34, RowIndex].Value = txtRate.Text;
                dataGridView1[35, RowIndex].Value = txtTotal1.Text.ToString();

                // Column 40 keeps the discount text exactly as typed. Column 41 gets it with "%"
                // and "=" removed and trimmed, so "5 %" becomes "5".
                ptstypeflag = txtDiscper.Text.ToString();

                dataGridView1[40, RowIndex].Value = ptstypeflag.ToString();

                ptstypeflag = ptstypeflag.Replace("%", string.Empty);
                ptstypeflag = ptstypeflag.Replace("=", string.Empty);
                dataGridView1[41, RowIndex].Value = ptstypeflag.Trim();

                dataGridView1[42, RowIndex].Value = txtDiscAmt.Text.ToString();

                // The taxable amount in column 45 takes the same txtTotal1 value as the total in
                // column 35.
                dataGridView1[45, RowIndex].Value = txtTotal1.Text.ToString();
                dataGridView1[46, RowIndex].Value = txtcgstper.Text.ToString();
                dataGridView1[47, RowIndex].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, RowIndex].Value = txtsgstper.Text.ToString();
                dataGridView1[49, RowIndex].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, RowIndex].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, RowIndex].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, RowIndex].Value = txtTotalGST.Text.ToString();

                dataGridView1[53, RowIndex].Value = txtCessPer.Text.ToString();
                dataGridView1[54, RowIndex].Value = txtCessAmt.Text.ToString();
                dataGridView1[55, RowIndex].Value = txtNetAmt.Text.ToString();

                // Turned back on before the grid-wide recalculation, which uses the supplier's GST
                // type from cmbRegisterd and the reverse-charge checkbox.
                blnGridChanged = true;
              
                AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                dataGridView1.CurrentCell = dataGridView1[0, RowIndex];

                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode, and Clear_GridTextBoxes then sets IntRow to -1, so
                // the next click inserts rather than overwrites.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                blnGridChanged = true;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnAdd_Click
        /// <summary>
        /// Adds or updates the grid line, then stores the item's rates and carton count through
        /// Update_Rate_ByPurchase, then runs the barcode button's handler. Focus moves to cmbGroup
        /// for the next item.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The item id, rates and carton count are read before SetAddItemNew because that
                // method ends by calling Clear_GridTextBoxes. That call empties alstItem,
                // txtWRate, txtGRate and txtCartoon.
                long ITId = alstItem.SelId;
                // Passed as the last argument of Update_Rate_ByPurchase for every item.
                long RLId = 20501264;

                double Wrate = 0, PackRate = 0;
                if (txtWRate.Text != "") { Wrate = Convert.ToDouble(txtWRate.Text.ToString()); }
                if (txtGRate.Text != "") { PackRate = Convert.ToDouble(txtGRate.Text.ToString()); }

                int cartoon = 0;
                // Convert.ToInt32 throws on a decimal carton count such as "2.5", which reaches
                // the catch before any row is added.
                if (txtCartoon.Text != "") { cartoon = Convert.ToInt32(txtCartoon.Text.ToString()); }

                SetAddItemNew();
                // SetAddItemNew gives no result, so this update and the barcode call run even when
                // validation stopped the add.
                Program.ObjItemDL.Update_Rate_ByPurchase(PackRate, Wrate, cartoon, ITId, RLId);
                btnBarCode_Click(sender, e);

                cmbGroup.Focus();

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
      
        #region Clear_GridTextBoxes
        /// <summary>
        /// Resets the item-entry area. It sets IntRow to -1 so SetAddItemNew's duplicate scan skips
        /// no row, clears the item, quantity, rate, HSN and GST entry fields, and rebuilds the GST
        /// type list with "Registered" selected.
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

                // The discount text is cleared here too, so the supplier's default discount must
                // be applied after this call, as alstcustomerNew_SelIndexChanged does.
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

                // Rebuilding the GST type list puts the three types back in a fixed order and
                // resets the choice. Any supplier-specific type has to be set again after this
                // call.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                txtCartoon.Text = "";
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
