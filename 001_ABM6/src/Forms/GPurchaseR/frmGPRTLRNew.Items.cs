/*
 * Runs the purchase entry screen: it loads a picked supplier's defaults, fills the pending-bills
 * grid, turns the item entry boxes into rows of the invoice grid, loads a saved purchase for
 * editing and resets the form. Picking a supplier clears the entry boxes, copies the account's
 * defaults in, checks the GST state code and credit limit, selects the rate list and fills pending
 * bills. Adding an item validates the boxes, writes them into a new or an existing grid row,
 * recalculates the grid and copies its last-row totals into txtP and txtTotal. Flag and IntRow
 * decide between inserting and overwriting a row, and blnGridChanged is false while code fills the
 * grid. The rate-list lookups only match after fill_comboRateList has filled cmbratelist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        /// <summary>
        /// Rebuilds DataGridView2 with the supplier's pending bills while a saved purchase is being
        /// edited, and ticks the bills that carry item details. Id is passed to the reference read
        /// together with the supplier id. When no supplier is selected, the grid is left as it was.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int AccId;
                // SelId is 0 or below while no supplier is picked, so the read and the grid
                // rebuild are skipped.
                AccId = alstcustomerNew.SelId;
                if (AccId > 0)
                {
                    List<ABM6_reference.referenceM> listPending = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM objref = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    listPending = objref.Read_Pending_references_RCPTPYMT_Edit_July_18(AccId, "P", Id, "", "PR");
                    int Count = listPending.Count;
                    // The grid is reset before any bill row is inserted, so rows from an earlier
                    // supplier do not stay.
                    Set_DataGridView();
                    // Row 1, column 11 gets the invoice total. Empty text gives 0, and text that
                    // is not a number throws and ends in the catch below.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < Count; i++)
                    {
                        // Each bill is inserted just above the grid's last row, so the last row
                        // stays at the bottom and the bills keep the order they were read in. For
                        // example, with 3 rows the first bill goes in at index 2 and the old last
                        // row moves to index 3.
                        int rowIndex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowIndex, 1);
                        DataGridView2[0, rowIndex].Value = "P";
                        // Column 1 is given a checkbox cell so that the tick set below shows as a
                        // checkbox.
                        DataGridViewCheckBoxCell Flag = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowIndex].Cells[1] = Flag;
                        DataGridView2[1, rowIndex].Value = false;
                        DataGridView2[2, rowIndex].Value = listPending[i].Id__R_Id;
                        DataGridView2[3, rowIndex].Value = listPending[i].Type__R_Type;
                        DataGridView2[4, rowIndex].Value = listPending[i].No__R_No;
                        DataGridView2[5, rowIndex].Value = "";
                        DataGridView2[6, rowIndex].Value = listPending[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowIndex].Value = "";
                        DataGridView2[8, rowIndex].Value = listPending[i].Amount__R_Amt;
                        DataGridView2[9, rowIndex].Value = listPending[i].TotalAmountRcvd;
                        DataGridView2[10, rowIndex].Value = listPending[i].AmountPending;
                        DataGridView2.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // A bill with item details is ticked. Each entry's amount goes back to the
                        // column its serial came from (serial 1 is column 11). A bill with no
                        // entries stays unticked, and its column 11 is not set.
                        int ItemPosition = 0;
                        for (; ItemPosition < listPending[i].ItemDetail.Count; ItemPosition++)
                        {
                            // A SrNo large enough to point past the grid's last column throws, and
                            // the whole fill stops in the catch.
                            DataGridView2[10 + Convert.ToInt32(listPending[i].ItemDetail[ItemPosition].SrNo__R_SrNo), rowIndex].Value = listPending[i].ItemDetail[ItemPosition].Amt__R_Amt;
                            DataGridView2[1, rowIndex].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: the form name, method name,
                // exception message and source are joined, shown in a message box and written to
                // the exception log. The method then returns normally, so its caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets e.Handled so that only a number can be typed. Once the box already holds a dot,
        /// only digits and backspace get through; before that, a dot is allowed too. For example,
        /// '.' typed into "12" is accepted, but a second '.' typed into "12.5" is rejected, as is
        /// '-'. The check looks at the whole text and not the selection, so a dot is still refused
        /// while the existing dot is selected for overwrite.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x0008)) // allow digits and backspace
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x0008) && (e.KeyChar != '.'))// allow digits , backspace and dot
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbratelist with a "------" entry of value 0 at index 0, followed by one entry
        /// per account in the rate-list group, and selects the placeholder. Because the
        /// placeholder's value is 0, a supplier or invoice with no rate list id falls back to it in
        /// the lookups below.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ListRates = new List<ABM6_Account.Account>();
                ListRates = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (ListRates.Count > 0)
                {
                    for (int i = 0; i < ListRates.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(ListRates[i].Name__AM_AccName.ToString(), ListRates[i].Id__AM_AccId));
                    }
                }
                // The placeholder is selected even when rate-list accounts exist, so no rate list
                // is preselected until a supplier or invoice sets one.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Logs the start, applies the theme, puts focus on the supplier list and logs the end. A
        /// failure in the theme or focus step skips the end log.
        /// </summary>
        private void frmGPRTLRNew_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Places the supplier popup at a fixed offset from gbWork and limits it to the supplier
        /// account group of company MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the picked supplier changes. It copies the account's credit days, agent,
        /// delivery place, commission, discount, cash or credit mode and GST type into the form,
        /// then gates entry on the GST state code, warns on the credit limit, selects the rate list
        /// and loads pending bills. It then refreshes the pending-bill total cells and the HSN
        /// details.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The selected supplier id is stored globally before anything else, so it is
                // updated even if a later step throws.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // This resets the item entry boxes and sets cmbRegisterd back to Registered. The
                // account's GST type read below then overwrites it.
                Clear_GridTextBoxes();
                // A cleared selection (SelId 0) skips the defaults and the pending bills, but
                // still refreshes column 11 and the HSN details below.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable DT = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref DT);
                    if (DT.Rows.Count > 0)
                    {
                        txtpymtdays.Text = DT.Rows[0]["AD_CreditDays"].ToString();
                        // DataRow returns DBNull rather than null for an empty column, and
                        // DBNull's ToString is "", so the empty-text test is what skips an agent
                        // that is not set.
                        if (DT.Rows[0]["AD_AgentId1"] != null && DT.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(DT.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = DT.Rows[0]["SubAgent"].ToString();
                        }
                        txtDeliveryAt.Text = DT.Rows[0]["AD_DeliveryAt"].ToString();
                        if (DT.Rows[0]["AD_Comm"] != null && DT.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = DT.Rows[0]["AD_Comm"].ToString();
                        }
                        if (DT.Rows[0]["AD_CreditDays"] != null && DT.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = DT.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // Each of these stays 0 when its column is empty. So a missing credit
                        // limit turns the limit check off, and a missing discount shows as "0".
                        double Discount = 0, Closing = 0, Limit = 0;

                        if (DT.Rows[0]["AD_Discount"] != null && DT.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(DT.Rows[0]["AD_Discount"].ToString());
                        }
                        if (DT.Rows[0]["AB_Closing"] != null && DT.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            Closing = Convert.ToDouble(DT.Rows[0]["AB_Closing"].ToString());
                        }
                        if (DT.Rows[0]["AD_CreditLimit"] != null && DT.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            Limit = Convert.ToDouble(DT.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // Any value other than "Cash" or "Credit" leaves cmbCashCredit as it was.
                        if (DT.Rows[0]["AD_CashCredit"].ToString() == "Cash")
                        {
                            cmbCashCredit.Text = "Cash Purchase";
                        }
                        else if (DT.Rows[0]["AD_CashCredit"].ToString() == "Credit")
                        {
                            cmbCashCredit.Text = "Credit Purchase";
                        }

                        cmbRegisterd.Text = DT.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();

                        string str = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = DT.Rows[0]["AD_GStateCode"].ToString();
                        // With no GST state code on the account, Add and Save are disabled and the
                        // method returns at once. That skips the credit-limit check, the rate-list
                        // selection, the pending bills, the column 11 totals and the HSN refresh.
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

                        // Only a positive limit is checked, and only a warning is shown. For
                        // example, with Limit 50000 and Closing 62000 the message appears, but the
                        // supplier stays selected.
                        if (Limit > 0)
                        {
                            if (Closing > Limit)
                            {
                                string strMsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + Limit + " " + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                                MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        int Id = 0;
                        if (DT.Rows[0]["AD_RatelistId"] != null && DT.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            Id = int.Parse(DT.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Every entry is compared and the last match wins. With Id 0, the "------"
                        // placeholder is matched.
                        int Pos = 0;
                        for (; Pos < cmbratelist.Items.Count; Pos++)
                        {
                            AmisysItem item = new AmisysItem();
                            item = (AmisysItem)cmbratelist.Items[Pos];
                            if (item.Value == Id)
                            {
                                cmbratelist.Text = item.Text;
                            }
                        }
                    }
                    Fill_PendingBill();
                }

                // An empty total counts as 0. Text that is not a number throws into the catch,
                // which also skips the HSN refresh.
                double TotAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                // The total is written as text into column 11 of rows 1 and 2, while
                // Fill_PendingBill_Edit writes it to row 1 as a double.
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = TotAmt.ToString();
                    DataGridView2[11, 2].Value = TotAmt.ToString();
                }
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
        /// Refills cmbGroup with a "--ALL--" entry of value 0 at index 0, followed by the item
        /// groups. Group i therefore sits at index i + 1, and the group whose id equals
        /// Program.oGlobal.ItemGroup is selected. A global group of 0 selects "--ALL--". When no
        /// groups are returned, only "--ALL--" is added and no text is set.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ListGroup = new List<ItemGroup>();
                ListGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (ListGroup.Count > 0)
                {
                    for (int i = 0; i < ListGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ListGroup[i].Name__IM_ItemName.ToString(), ListGroup[i].Id__IM_ItemId));
                        if (ListGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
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
        /// Rebuilds dataGridView1 from the "PurchaseGInvoiceNew" GST layout, with row 0 hidden and
        /// a ticked checkbox in column 0 of the second-to-last row. blnGridChanged is false while
        /// the grid is rebuilt and is set true only when every step succeeds.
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
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell Flag = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[(dataGridView1.Rows.Count - 2)].Cells[0] = Flag;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the item entry boxes into a grid row. It inserts a new row when Flag is "N", or
        /// otherwise overwrites row IntRow, then recalculates the grid and copies its totals back
        /// to the form. Each validation prompt that the user declines returns before the grid or
        /// blnGridChanged is touched.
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
                    DialogResult drr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drr == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                blnGridChanged = false;
                int RowIndex = 1;
                string Duplicate = "";

                int gridrow = dataGridView1.Rows.Count;
                // Only rows whose index is below Rows.Count - 34 are checked; with 40 rows that
                // means rows 0 to 5.
                for (int Pos = 0; Pos < gridrow - 34; Pos++)
                {
                    // Column 10 holds "I" on item rows and column 4 holds the item id, both
                    // written below. IntRow is excluded so that re-saving the row being edited
                    // does not count as its own duplicate.
                    if (dataGridView1[10, Pos].Value.ToString() == "I" && Pos != IntRow)
                    {
                        if (dataGridView1[4, Pos].Value.ToString() == alstItem.SelId.ToString())
                            Duplicate = "T";
                    }
                }
                if (Duplicate.ToString() == "T")
                {

                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A new row goes right after the existing item rows. RowIndex starts at 1, after
                // hidden row 0, and gains one for each "I" row. So with items on rows 1 to 3, the
                // new row is inserted at index 4.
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
                    RowIndex = IntRow;
                }

                // Column 0 gets the row index as its serial number.
                dataGridView1[0, RowIndex].Value = RowIndex;
                dataGridView1[1, RowIndex].Value = 0;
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
                // Column 16 records which radio button sets the price basis, as "R", "T", "N" or
                // "G". "G" is used when none of the first three is checked.
                if (rdRate.Checked)
                {
                    dataGridView1[16, RowIndex].Value = "R";
                }
                else if (rdTotal.Checked)
                {
                    dataGridView1[16, RowIndex].Value = "T";
                }
                else if (rdNetAmt.Checked)
                {
                    dataGridView1[16, RowIndex].Value = "N";
                }
                else
                {
                    dataGridView1[16, RowIndex].Value = "G";
                }

                dataGridView1[23, RowIndex].Value = txtColor.Text;
                dataGridView1[24, RowIndex].Value = txtOffer.Text;
                dataGridView1[28, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[31, RowIndex].Value = "P";
                dataGridView1[33, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[34, RowIndex].Value = txtRate.Text;
                dataGridView1[35, RowIndex].Value = txtTotal1.Text.ToString();

                // Column 40 keeps the discount exactly as typed. Column 41 gets it with "%" and
                // "=" removed and trimmed, so "5 %" becomes "5".
                string str1 = txtDiscper.Text.ToString();
                dataGridView1[40, RowIndex].Value = str1.ToString();
                str1 = str1.Replace("%", string.Empty);
                str1 = str1.Replace("=", string.Empty);
                dataGridView1[41, RowIndex].Value = str1.Trim();
                dataGridView1[42, RowIndex].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, RowIndex].Value = txtTaxableAmt.Text.ToString();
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

                blnGridChanged = true;
                // The recalculation uses the current GST type and reverse-charge setting.
                // Afterwards the grid's last row supplies column 28 for txtP and column 55 for
                // txtTotal.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                dataGridView1.CurrentCell = dataGridView1[0, RowIndex];
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns to add mode. Clear_GridTextBoxes sets IntRow to -1, empties the entry
                // boxes and sets cmbRegisterd back to Registered.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes the item id and the txtWRate and txtGRate values before calling SetAddItemNew,
        /// because that call clears alstItem and both boxes. Update_Rate_ByPurchase then runs with
        /// those saved values whether or not a row was added, followed by btnBarCode_Click and
        /// focus on the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                blnGridChanged = false;

                long ItemId = alstItem.SelId;
                // A fixed account id is passed to the rate update instead of the selected
                // supplier.
                long AccountId = 20501264;
                double Mrp = 0;
                double Qty = 0;
                // Empty boxes pass 0. Text that is not a number throws before SetAddItemNew runs,
                // and the catch leaves blnGridChanged false.
                if (txtWRate.Text != "")
                {
                    Mrp = Convert.ToDouble(txtWRate.Text.ToString());
                }
                if (txtGRate.Text != "")
                {
                    Qty = Convert.ToDouble(txtGRate.Text.ToString());
                }
                SetAddItemNew();

                Program.ObjItemDL.Update_Rate_ByPurchase(Qty, Mrp, ItemId, AccountId);
                btnBarCode_Click(sender, e);
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the item entry boxes and sets IntRow to -1, so no grid row is marked as being
        /// edited and the duplicate check compares every item row. It also refills cmbRegisterd and
        /// selects Registered, so every call overrides the GST type chosen before it.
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
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads purchase Id into ObjInvoice and copies its header fields into the controls. It
        /// then fills the grid, sets charges and totals, recalculates the grid and copies the
        /// last-row column 55 total into txtTotal.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when challan ids are present and not "0".
                // Otherwise it keeps whatever value it already had.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // The rate list is matched by id, and the last match wins. An id not in the combo
                // leaves its text unchanged.
                int Position = 0;
                for (; Position < cmbratelist.Items.Count; Position++)
                {
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbratelist.Items[Position];
                    if (item.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = item.Text;
                    }
                }

                // Every value other than "Cash" shows as Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") { cmbCashCredit.Text = "Cash Purchase"; } else { cmbCashCredit.Text = "Credit Purchase"; }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR date is set only when an LR number exists. Otherwise the picker keeps its
                // current value.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The GST type is restored from Remarks3 before the recalculation below, which
                // takes cmbRegisterd.Text and chkReverseCharge as inputs. Both must be set first.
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
                // 'Q' selects Qty. Any other flag selects Rate.
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q') { cmbComm.Text = "Qty"; } else { cmbComm.Text = "Rate"; }

                // blnGridChanged is turned off only after Fillgv, covering the charges fill and
                // the recalculation, and it is turned back on before the total is read.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new purchase. It clears the controls, starts a fresh ObjInvoice
        /// and refills the combos with their defaults: Credit Purchase, Rate commission and
        /// Registered GST type, plus tax types, item groups and rate lists. Because the rate-list
        /// combo is refilled here, the rate-list lookups in the other methods depend on this call
        /// having run.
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
                txtChallanNo.Text = "";
                txtRemarks.Text = "";

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
