/*
 * Fills the pharmacy invoice form's pick lists and combo boxes from the data-layer objects on
 * Program, and moves the item-entry fields into dataGridView1. Each fill method clears its
 * control, reads rows, wraps each row in an AmisysItem and preselects one entry; the two tax
 * combos fall back to a single "---" entry depending on cmbtaxtype.Text. btnAdd_Click checks the
 * entry fields for the current SaveFlag and calls AddItem, which chooses on Flag between inserting
 * a row (SetAddItemNew) and overwriting row IntRow (SetAddItemEdit); Clear_GridTextBoxes then
 * resets the entry fields. The grid layout comes from AddColumns, and the add methods write to
 * fixed column positions in that layout. Every method catches exceptions from its own body, shows
 * the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
        /// <summary>
        /// Fills alstDelivery from the keyword rows returned by FillList(2), with KeyValue as the
        /// shown text and Id as the value.
        /// </summary>
        void alstDelivery_ShowList()
        {
            try
            {
                //alstDelivery
                List<Keyword> objList = new List<Keyword>();
                objList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> eList = new List<AmisysItem>();

                for (int i = 0; i < objList.Count; i++)
                {
                    // Rows are converted into a local list first, so a failure partway through
                    // leaves alstDelivery with its previous Items.
                    eList.Add(new AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].Id__Z_Id));
                }
                alstDelivery.Items = eList;
            }
            catch (Exception ex)
            {
                // The message joins the form name, the running method's name found by reflection,
                // the exception message and its source; the same text is shown to the user and
                // then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbSales with the accounts that ReadAccountSales returns for the sales group and
        /// the two ids. It preselects the account whose id equals the SalesAccId value stored in
        /// the company INI file under section SalesPharmaInvoiceNew. If no account matches, Index
        /// stays 0 and the first account is selected; for example, a stored id that matches the
        /// account at position 3 selects item 3.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                // If the INI read gives an empty or non-numeric string, Convert.ToInt64 throws a
                // FormatException. The catch then reports it, and cmbSales stays empty because it
                // was already cleared.
                string Id = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                Int64 LedgerId = Convert.ToInt64(Id.ToString());
                int Index = 0;
                List<ABM6_Account.Account> objResult = new List<ABM6_Account.Account>();

                objResult = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if ((objResult.Count > 0))
                {
                    for (int i = 0; i < objResult.Count; i++)
                    {
                        // Index is overwritten on every match, so when several accounts share the
                        // stored id the last one is selected.
                        if (LedgerId == objResult[i].Id__AM_AccId)
                        {
                            Index = i;
                        }

                        // Each entry carries the account name and id, the account's tax type id
                        // converted to double, and its tax percentage from AccDetails.
                        cmbSales.Items.Add(new AmisysItem(objResult[i].Name__AM_AccName.ToString(), objResult[i].Id__AM_AccId, "0", Convert.ToDouble(objResult[i].AccDetails.TaxTypeId__AD_TaxTypeId), "0", objResult[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if ((cmbSales.Items.Count > 0))
                    {
                        // The entry is selected by setting Text to its display string, not by
                        // setting SelectedIndex.
                        cmbSales.Text = cmbSales.Items[Index].ToString();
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
        /// Reloads cmbTax1 with the accounts that ReadTax1Acc returns for the given tax type,
        /// percentage and VAT type. When cmbtaxtype shows "TaxFree", the only entry is "---" with
        /// value 0, although the accounts are still read first. Preselection uses the same INI
        /// SalesAccId as the sales combo and falls back to the first entry.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                string Id = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                Int64 LedgerId = Convert.ToInt64(Id.ToString());
                int Index = 0;
                List<ABM6_Account.Account> objResult = new List<ABM6_Account.Account>();
                objResult = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // The test reads cmbtaxtype's current text, so the tax type must be set before
                // this method is called for the list to match it.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if ((objResult.Count > 0))
                    {
                        for (int i = 0; i < objResult.Count; i++)
                        {
                            if (LedgerId == objResult[i].Id__AM_AccId)
                            {
                                Index = i;
                            }

                            cmbTax1.Items.Add(new AmisysItem(objResult[i].Name__AM_AccName.ToString(), objResult[i].Id__AM_AccId, "0", objResult[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // In the TaxFree case Index is still 0, so "---" is selected. An empty account
                // list leaves the combo empty with nothing selected.
                if ((cmbTax1.Items.Count > 0))
                {
                    cmbTax1.Text = cmbTax1.Items[Index].ToString();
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
        /// The test here is the opposite of Fill_CmbTax1's: accounts from ReadTax2Acc are listed
        /// only when cmbtaxtype.Text is exactly "VAT". Any other text, including "TaxFree" or an
        /// empty string, gives the single "---" entry. So "VAT" lists accounts in both combos,
        /// "TaxFree" shows "---" in both, and any other type lists accounts only in cmbTax1.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                string Id = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "");
                Int64 LedgerId = Convert.ToInt64(Id.ToString());
                int Index = 0;
                List<ABM6_Account.Account> objResult = new List<ABM6_Account.Account>();
                objResult = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {
                    if ((objResult.Count > 0))
                    {
                        for (int i = 0; i < objResult.Count; i++)
                        {
                            if (LedgerId == objResult[i].Id__AM_AccId)
                            {
                                Index = i;
                            }

                            // Unlike cmbTax1, the third constructor argument is an empty string
                            // rather than "0".
                            cmbTax2.Items.Add(new AmisysItem(objResult[i].Name__AM_AccName.ToString(), objResult[i].Id__AM_AccId, "", objResult[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                if ((cmbTax2.Items.Count > 0))
                {
                    cmbTax2.Text = cmbTax2.Items[Index].ToString();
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
        /// Agent List
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {
                // The popup position is worked out from gbContainer.Location on each call: 630 px
                // to the right and 30 px above. A container at (10, 100) puts the list at (640,
                // 70), with a fixed size of 375 by 350.
                alstAgent.X_Axis = gbContainer.Location.X + 630;
                alstAgent.Y_Axis = gbContainer.Location.Y - 30;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;

                // The agent accounts are read for the agent group number and assigned directly as
                // the list's items.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills alstTrasport from the keyword rows returned by FillList(1), using the same text
        /// and value mapping as the delivery list.
        /// </summary>
        void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> objList = new List<Keyword>();
                objList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> eList = new List<AmisysItem>();

                for (int i = 0; i < objList.Count; i++)
                {
                    eList.Add(new AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].Id__Z_Id));
                }
                // Items is assigned only after every row has been converted.
                alstTrasport.Items = eList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbbatch with the rows that comboItem returns for the given id with "P", and
        /// selects the first row. SetAddItemNew and SetAddItemEdit later read cmbbatch.SelectedItem
        /// for column 6, so a batch must be selected before a row is added.
        /// </summary>
        public void Fill_ComboBatch(Int64 Id)
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> objExpr = new List<ABM6_Item.Item>();
                objExpr = Program.ObjItemDL.comboItem(Id, "P");
                if ((objExpr.Count > 0))
                {
                    for (int i = 0; i < objExpr.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(objExpr[i].Name__IM_ItemName.ToString(), objExpr[i].Id__IM_ItemId));
                    }
                    // Item 0 is selected by its display text. An empty result leaves the combo
                    // cleared with nothing selected.
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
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
        /// Loads cmbGroup with the item groups that comboItemGrp("I", "") returns and selects the
        /// first. Both add methods cast cmbGroup.SelectedItem to AmisysItem to fill grid columns 2
        /// and 3.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> objExpr = new List<ItemGroup>();

                objExpr = Program.ObjItemDL.comboItemGrp("I", "");
                if ((objExpr.Count > 0))
                {
                    for (int i = 0; i < objExpr.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objExpr[i].Name__IM_ItemName.ToString(), objExpr[i].Id__IM_ItemId));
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
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is rebuilt and is set true only after
                // SetGridViewInvoice returns; if that call throws, the flag stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The column layout for "SalesPharmaInvoiceNew" comes from SetGridViewInvoice,
                // which works on the grid through a ref parameter. Every fixed column index used
                // in this file depends on that layout.
                AmiGridView.SetGridViewInvoice("SalesPharmaInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 must exist after the layout call; otherwise this indexer throws and the
                // catch reports it. The hidden row 0 stays at the top, which is why the insert
                // position in SetAddItemNew starts at 1.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void alstDesign_ShowList()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                // On No, focus moves to alstItem. The method returns nothing either way, so its
                // caller cannot see the answer.
                if ((MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                {
                    alstItem.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void SetAddItemNew()
        {
            try
            {
                // index becomes the insert position: it starts at 1 and grows by one for every row
                // whose column 10 is "I".
                Int32 index = 1;
                string finflag = "";
                Int32 nRows = dataGridView1.Rows.Count;
                int i = 0;
                for (; i < nRows; i++)
                {
                    // Value.ToString() throws a NullReferenceException on an empty cell, so every
                    // row needs a value in column 10, and every "I" row needs one in column 4.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The scan does not stop at the first match; finflag only records that
                            // a match exists, so the duplicate question is asked at most once.
                            finflag = "T";
                        }
                    }
                }

                if (finflag.ToString() == "T")
                {
                    if ((MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (txtQty.Text.ToString() == "")
                {
                    txtQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtNetAt.Text == "")
                {
                    txtNetAt.Text = "0";
                }
                // A quantity or net amount at or below zero needs confirmation, and Yes goes on
                // with the insert. btnAdd_Click already rejects a quantity at or below zero, so on
                // that path only a zero or negative net amount reaches this prompt.
                if ((Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0))
                {
                    if ((MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int index1 = 0;
                // Example: with hidden row 0 and two "I" rows, index ends at 3, so the new row
                // goes just after them and gets line number 3 in column 0.
                for (; index1 <= dataGridView1.Rows.Count - 1; index1++)
                {
                    if (dataGridView1[10, index1].Value.ToString() == "I")
                    {
                        index++;
                    }
                }
                // One empty row is inserted at index, and every later row moves down by one.
                dataGridView1.Rows.Insert(index, 1);
                dataGridView1[0, index].Value = index;
                // Column 1 takes the selected customer id, so the customer should be chosen before
                // items are added.
                dataGridView1[1, index].Value = alstCustomer.SelId;

                // The cells are filled one by one after the insert. If a selection below is null,
                // the cast or .Value throws, and the inserted row keeps only the cells set so far.
                AmisysItem nResult = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, index].Value = nResult.Value.ToString();
                dataGridView1[3, index].Value = nResult.Text.ToString();

                AmisysItem objExpr1 = alstItem.SelectedItem;
                dataGridView1[4, index].Value = objExpr1.Value.ToString();
                dataGridView1[5, index].Value = objExpr1.Text.ToString();
                dataGridView1[7, index].Value = cmbbatch.Text;
                // Column 7 holds the batch's shown text and column 6 its value.
                dataGridView1[6, index].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, index].Value = txtPacking.Text;
                // The expiry is stored as text: the full month name in the current culture, a
                // hyphen and a two-digit year.
                dataGridView1[9, index].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, index].Value = txtmrp.Text.ToString();
                dataGridView1[12, index].Value = txtpts.Text.ToString();
                dataGridView1[13, index].Value = txtptr.Text.ToString();
                // The "I" marker in column 10 is what both the duplicate scan and the
                // insert-position count look for.
                dataGridView1[10, index].Value = "I";
                //------------------
                dataGridView1[14, index].Value = txtQty.Text.ToString();
                dataGridView1[16, index].Value = txtFreeQty.Text.ToString();
                dataGridView1[17, index].Value = txtRate.Text.ToString();
                dataGridView1[22, index].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, index].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, index].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, index].Value = txtTotalRate2.Text.ToString();

                dataGridView1[26, index].Value = txtVatPer.Text.ToString();
                dataGridView1[27, index].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, index].Value = txtTotalRate3.Text.ToString();

                dataGridView1[30, index].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, index].Value = txtAddTaxAmt.Text.ToString();
                // Columns 28 and 33 both receive txtTotalRate3.
                dataGridView1[33, index].Value = txtTotalRate3.Text.ToString();

                dataGridView1[31, index].Value = "P";

                // Columns 38 to 40 hold parsed doubles of quantity, net amount and second total;
                // Double.Parse uses the current culture and throws on empty or non-numeric text.
                dataGridView1[38, index].Value = Double.Parse(txtQty.Text.ToString());
                dataGridView1[39, index].Value = Double.Parse(txtNetAt.Text);
                dataGridView1[40, index].Value = Double.Parse(txtTotalRate2.Text);

                // Making the first cell of the new row current selects that whole row, because of
                // full-row selection, and brings it into view.
                dataGridView1.CurrentCell = dataGridView1[0, index];

                // nRows was counted before the insert, so row nRows is the last row now. txtP and
                // txtTotal show that row's columns 14 and 40, which belong to the new row only
                // when it was inserted at the end; for example, with 3 rows before and index 3,
                // row 3 is the new row.
                txtP.Text = dataGridView1[14, nRows].Value.ToString();
                txtTotal.Text = dataGridView1[40, nRows].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts an item row at the same position as SetAddItemNew but writes a different column
        /// set. Quantity goes in 11, free quantity in 13, rate in 14, discount in 16 and 17,
        /// remarks in 21, parsed quantity in 28 and 33, "p" in 31, net in 34, and quantity times
        /// net in 35. No customer, batch or tax columns are written.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                Int32 index = 1;
                Int32 nRows = dataGridView1.Rows.Count;
                int i = 0;
                for (; i < nRows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The prompt is inside the scan, so two matching rows can ask twice,
                            // and a No at any match ends the method.
                            if ((MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                            {
                                alstItem.Focus();
                                return;
                            }
                        }

                    }
                }
                if ((Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0))
                {
                    if ((MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int index1 = 0;
                for (; index1 <= dataGridView1.Rows.Count - 1; index1++)
                {
                    if (dataGridView1[10, index1].Value.ToString() == "I")
                    {
                        index++;
                    }
                }
                dataGridView1.Rows.Insert(index, 1);
                dataGridView1[0, index].Value = index;

                AmisysItem nResult = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, index].Value = nResult.Value.ToString();
                dataGridView1[3, index].Value = nResult.Text.ToString();

                AmisysItem objExpr1 = alstItem.SelectedItem;
                dataGridView1[4, index].Value = objExpr1.Value.ToString();
                dataGridView1[5, index].Value = objExpr1.Text.ToString();
                dataGridView1[10, index].Value = "I";
                //------------------
                dataGridView1[11, index].Value = txtQty.Text.ToString();
                dataGridView1[13, index].Value = txtFreeQty.Text.ToString();
                dataGridView1[14, index].Value = txtRate.Text.ToString();
                dataGridView1[16, index].Value = TxtDiscPer.Text.ToString();
                dataGridView1[17, index].Value = txtDiscAmt.Text.ToString();
                if ((txtQty.Text != ""))
                {
                }
                else
                {
                    txtQty.Text = "0";
                }
                dataGridView1[28, index].Value = Double.Parse(txtQty.Text.ToString());
                dataGridView1[31, index].Value = "p".ToString();
                dataGridView1[33, index].Value = Double.Parse(txtQty.Text.ToString());
                //-----
                if ((txtNetAt.Text != ""))
                {
                }
                else
                {
                    txtNetAt.Text = "0.0";
                }
                dataGridView1[34, index].Value = Double.Parse(txtNetAt.Text);
                // Example: quantity 4 and net 12.5 give 50 in column 35.
                double amount = Convert.ToDouble(txtQty.Text);
                double rateamt = Convert.ToDouble(txtNetAt.Text);
                double netatamt = amount * rateamt;
                dataGridView1[35, index].Value = netatamt;
                dataGridView1[21, index].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        public void SetAddItemEdit()
        {
            try
            {
                // IntRow names the existing row to overwrite, so it must point at a valid grid row
                // when Flag is "E".
                Int32 index = IntRow;
                Int32 nRows = dataGridView1.Rows.Count;
                // Answering Yes does not allow a zero quantity, because the check below still
                // rejects it; Yes only lets a zero or negative net amount through.
                if ((Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0))
                {
                    if ((MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                    {
                        return;
                    }
                }
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // Column 0 is rewritten with IntRow, so the line number is IntRow itself.
                dataGridView1[0, index].Value = index;
                dataGridView1[1, index].Value = alstCustomer.SelId;
                AmisysItem nResult = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, index].Value = nResult.Value.ToString();
                dataGridView1[3, index].Value = nResult.Text.ToString();
                // The item id and name come from SelId and SelText here, while SetAddItemNew reads
                // them from SelectedItem.
                dataGridView1[4, index].Value = alstItem.SelId.ToString();
                dataGridView1[5, index].Value = alstItem.SelText.ToString();
                dataGridView1[7, index].Value = cmbbatch.Text;
                dataGridView1[6, index].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, index].Value = txtPacking.Text;
                dataGridView1[9, index].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, index].Value = txtmrp.Text.ToString();
                dataGridView1[12, index].Value = txtpts.Text.ToString();
                dataGridView1[13, index].Value = txtptr.Text.ToString();
                dataGridView1[10, index].Value = "I";
                //------------------
                dataGridView1[14, index].Value = txtQty.Text.ToString();
                dataGridView1[16, index].Value = txtFreeQty.Text.ToString();
                dataGridView1[17, index].Value = txtRate.Text.ToString();
                dataGridView1[22, index].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, index].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, index].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, index].Value = txtTotalRate2.Text.ToString();

                dataGridView1[26, index].Value = txtVatPer.Text.ToString();
                dataGridView1[27, index].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, index].Value = txtTotalRate3.Text.ToString();

                dataGridView1[30, index].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, index].Value = txtAddTaxAmt.Text.ToString();
                dataGridView1[33, index].Value = txtTotalRate3.Text.ToString();

                dataGridView1[31, index].Value = "P";

                dataGridView1[38, index].Value = Double.Parse(txtQty.Text.ToString());
                dataGridView1[39, index].Value = Double.Parse(txtNetAt.Text);
                dataGridView1[40, index].Value = Double.Parse(txtTotalRate2.Text);
                // No row is added here, so nRows - 1 is the last row. txtP and txtTotal show the
                // edited values only when IntRow is that last row.
                txtP.Text = dataGridView1[14, nRows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, nRows - 1].Value.ToString();
                // Flag "N" sends the next AddItem call to insert mode, and "&Add" makes Alt+A the
                // button's shortcut. Both are set only after every cell is written, so a cancelled
                // or failed edit keeps Flag "E".
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //-------------
        public void AddItem(Int64 Id)
        {
            try
            {
                // An empty item shows a message but does not stop the method; the routing below
                // still runs.
                if ((alstItem.SelText == ""))
                {
                    MessageBox.Show("Please Enter Item...");
                }
                // Only SaveFlag "New" or "Edit" together with Flag "N" or "E" leads to a grid
                // change; any other combination does nothing.
                if (((SaveFlag == "New") || (SaveFlag == "Edit")))
                {
                    if ((Flag == "N"))
                    {
                        SetAddItemNew();
                    }
                    else if ((Flag == "E"))
                    {
                        SetAddItemEdit();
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

        //----
        private void btnAdd_Click(object sender, EventArgs e)
        {

            try
            {

                // In the New branch the fields are checked in this order: item, batch, quantity,
                // rate, net amount, then quantity greater than zero. The first failure shows a
                // message, focuses the field and returns.
                if (SaveFlag == "New")
                {
                    if ((alstItem.SelText == ""))
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    if ((cmbbatch.Text == ""))
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cmbbatch.Focus();
                        return;
                    }
                    if ((txtQty.Text == ""))
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    if ((txtRate.Text == ""))
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtRate.Focus();
                        return;
                    }
                    if ((txtNetAt.Text == ""))
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtNetAt.Focus();
                        return;
                    }
                    if ((Convert.ToDouble(txtQty.Text.ToString()) <= 0))
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }


                    // Clear_GridTextBoxes runs whatever AddItem did, so after a No to the
                    // duplicate or zero-value prompt the entered values are cleared as well.
                    AddItem(0);
                    Clear_GridTextBoxes();
                    cmbGroup.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // The Edit branch makes the same checks, except that net amount is checked
                    // before rate.
                    if ((alstItem.SelText == ""))
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    if ((cmbbatch.Text == ""))
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cmbbatch.Focus();
                        return;
                    }
                    if ((txtQty.Text == ""))
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    if ((txtNetAt.Text == ""))
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtNetAt.Focus();
                        return;
                    }
                    if ((txtRate.Text == ""))
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtRate.Focus();
                        return;
                    }
                    if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 && txtQty.Text != "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    // txtid.Text is parsed into the ItemId field before any grid change; empty or
                    // non-numeric text throws a FormatException, and the catch reports it.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem result = alstItem.SelectedItem;
                    string ntext = result.Text;
                    Int64 nvalue = (result.Value);
                    AddItem(ItemId);

                    Clear_GridTextBoxes();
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
            // Empties every entry text box, clears alstItem and resets the expiry picker.
            // cmbGroup, cmbbatch and the tax combos keep their selections, so the next entry
            // starts with the same group and batch.
            try
            {
                txtQty.Text = "";
                alstItem.Clear();
                txtNetAt.Text = "";
                txtItemRemarks.Text = "";
                // Focus moves to cmbGroup here, and btnAdd_Click focuses it again after this
                // method returns.
                cmbGroup.Focus();
                txtRate.Text = "";
                //-------------
                txtFreeQty.Text = "";
                TxtDiscPer.Text = "";
                txtDiscAmt.Text = "";
                txtTotalRate1.Text = "";
                txtTotalRate2.Text = "";
                txtTotalRate3.Text = "";
                txtVatPer.Text = "";
                txtVatAmt.Text = "";
                txtAddTaxAmt.Text = "";
                txtAddTaxper.Text = "";
                txtpts.Text = "";
                txtptr.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";

                // DateTime.Now also carries the time of day, but the add methods store only the
                // month and year from this picker.
                dtpExpdate.Value = DateTime.Now;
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
