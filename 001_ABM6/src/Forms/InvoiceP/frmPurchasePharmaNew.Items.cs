/*
 * Fills the purchase form's combo boxes and pick lists from the account, item and keyword data
 * layers, builds the line-item grid, and copies the entry fields into that grid as a new row or
 * over an edited row. btnAdd_Click checks the entry fields, notes the row count and the Flag
 * value, and calls AddItem. While SaveFlag is "New" or "Edit", AddItem hands off to SetAddItemNew
 * when Flag is "N" or to SetAddItemEdit when Flag is "E". Afterwards btnAdd_Click clears the
 * fields through Clear_GridTextBoxes, but only if a row was added or Flag changed. Item rows are
 * marked "I" in column 10, and that marker drives both the duplicate check and the position of
 * each new row. Every method catches its own exceptions, shows the message and writes it to the
 * exception log, so no failure reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Invoice;
using IxveRix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        #region User-Defined Function

        #region Fill Combobox List

        /// <summary>
        /// Reloads cmbSales with the accounts that ReadAccountSales returns for the purchase group
        /// and the two ids. Each entry is built from the account's name, id, tax type id and tax
        /// percentage. The entry whose id equals the purchase group id is preselected. When no
        /// account matches, Index stays 0 and the first entry is shown.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {

            try
            {
                // The list is cleared before anything can fail, so an exception in a later step
                // leaves the combo empty rather than holding stale accounts.
                cmbSales.Items.Clear();
                string Find = Program.oGlobal.GrpPurchase.ToString();
                // The group setting is turned into a long so it can be compared with each account
                // id. Text that does not parse throws here and goes to the catch block.
                long PurchaseAccId = Convert.ToInt64(Find.ToString());
                int Index = 0;
                List<ABM6_Account.Account> sdl = new List<ABM6_Account.Account>();
                sdl = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1,SalesId2);
                if (sdl.Count > 0)
                {
                    for (int i = 0; i < sdl.Count; i++)
                    {
                        // Index is overwritten on each match, so when several accounts match, the
                        // last one in the list is the one preselected.
                        if (PurchaseAccId == sdl[i].Id__AM_AccId)
                        {
                            Index = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(sdl[i].Name__AM_AccName.ToString(), sdl[i].Id__AM_AccId, "0", sdl[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", sdl[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    // Index only ever takes a position inside sdl, and one entry is added per
                    // account, so Items[Index] is in range whenever this check passes.
                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[Index].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // The log line joins the form name, the method name read by reflection, the
                // exception message and its source. It is shown to the user first and then
                // appended to the exception log. Every catch block in this part of the class
                // follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads cmbTax1 with the tax accounts that ReadTax1Acc returns for the tax type,
        /// percentage and VAT type. When the tax-type combo reads "TaxFree", the list is replaced
        /// by a single "---" entry with value 0, although the data call has already run. Otherwise
        /// the entry whose id matches the SalesAccId value read from the company INI file is
        /// preselected, or the first entry if none matches.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // The INI text is converted to a long for the comparison below. A value that does
                // not parse throws, and cmbTax1 is then left cleared with no entries.
                string Find = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", ""); long PurchaseAccId = Convert.ToInt64(Find.ToString());
                int Index = 0;
                List<ABM6_Account.Account> taxlist = new List<ABM6_Account.Account>();
                taxlist = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // The comparison is exact and case-sensitive, so only the text "TaxFree" switches
                // to the placeholder entry.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (taxlist.Count > 0)
                    {
                        for (int i = 0; i < taxlist.Count; i++)
                        {
                            if (PurchaseAccId == taxlist[i].Id__AM_AccId)
                            {
                                Index = i;
                            }
                            cmbTax1.Items.Add(new AmisysItem(taxlist[i].Name__AM_AccName.ToString(), taxlist[i].Id__AM_AccId, "0", taxlist[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // In the TaxFree case Index is still 0, so the single "---" entry is the one
                // shown. If ReadTax1Acc returns nothing in the other case, the combo stays empty
                // and this check skips the selection.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[Index].ToString();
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
        /// Works like Fill_CmbTax1 with the test turned around: the accounts from ReadTax2Acc are
        /// listed only when the tax-type combo reads exactly "VAT". Any other text, including
        /// "TaxFree" or an empty text, gives the single "---" entry with value 0. The preselection
        /// again uses the SalesAccId value from the company INI file. Entries here are built with
        /// an empty string in the third argument, where Fill_CmbTax1 passes "0".
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                string Find = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", ""); long PurchaseAccId = Convert.ToInt64(Find.ToString());
                int Index = 0;
                List<ABM6_Account.Account> taxlist = new List<ABM6_Account.Account>();
                taxlist = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (taxlist.Count > 0)
                    {
                        for (int i = 0; i < taxlist.Count; i++)
                        {
                            if (PurchaseAccId == taxlist[i].Id__AM_AccId)
                            {
                                Index = i;
                            }
                            cmbTax2.Items.Add(new AmisysItem(taxlist[i].Name__AM_AccName.ToString(), taxlist[i].Id__AM_AccId, "", taxlist[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                // If the VAT branch finds no accounts, no entry is added and no selection is made.
                // The "---" branch always adds one entry, so Index 0 is valid there.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[Index].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fill Combobox List

        #region Fill ObbeNix

        /// <summary>
        /// Places the agent pick list relative to the container group box, 642 pixels to the right
        /// of its X position and 33 pixels above its Y position. It gives the list a fixed 300 by
        /// 350 size and loads it with the accounts of the supplier-agent group. Position and size
        /// are set before Items, so they are in place when the list is filled.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = (gbContainer.Location.X + 642);
                alstAgent.Y_Axis = (this.gbContainer.Location.Y - 33);
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the transport pick list from the keywords that FillList returns for 1. Each
        /// keyword becomes an AmisysItem made from its value text and its id, in the order they are
        /// returned. The pick list's Items is then set to this new list, which is empty when no
        /// keywords come back.
        /// </summary>
        private void alstTrasport_ShowList()
        {

            try
            {
                List<ABM6_Item.Keyword> taxlist = new List<ABM6_Item.Keyword>();
                taxlist = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> name = new List<AmisysItem>();
                for (int i = 0; i < taxlist.Count; i++)
                {
                    name.Add(new Weldano.AmisysItem(taxlist[i].KeyValue__Z_KeyValue, taxlist[i].Id__Z_Id));
                }
                alstTrasport.Items = name;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Fill ObbeNix

        #region Fill ComboBox Item Grp
        /// <summary>
        /// Reloads cmbbatch with the entries comboItem returns for the given id and "P", and shows
        /// the first entry by its text. With no entries, the combo is left with no items.
        /// SetAddItemNew and SetAddItemEdit later cast its SelectedItem to read the batch id, so
        /// they need an entry to be selected.
        /// </summary>
        public void Fill_ComboBatch(long Id)
        {

            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> Mlist = new List<ABM6_Item.Item>();
                Mlist = Program.ObjItemDL.comboItem(Id, "P");
                if (Mlist.Count > 0)
                {
                    for (int i = 0; i < Mlist.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(Mlist[i].Name__IM_ItemName.ToString(), Mlist[i].Id__IM_ItemId));
                    }
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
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
        /// Reloads cmbGroup with the item groups from comboItemGrp("I", "") and shows the first
        /// one. Both row-writing methods cast cmbGroup.SelectedItem to AmisysItem to copy the group
        /// id and name into columns 2 and 3, so an empty group list makes them throw when adding a
        /// row.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> Mlist = new List<ItemGroup>();
                Mlist = Program.ObjItemDL.comboItemGrp("I", "");
                if (Mlist.Count > 0)
                {
                    for (int i = 0; i < Mlist.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Mlist[i].Name__IM_ItemName.ToString(), Mlist[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fill ComboBox Item Grp

        #region DataGridViewSetting


        /// <summary>
        /// Rebuilds the grid from scratch. Rows and columns are removed, full-row selection is set
        /// and the user's new-row line is turned off, then SetGridViewInvoice lays out the columns
        /// for the "SalesPharmaPurchaseNew" key. blnGridChanged is held false while the grid is
        /// rebuilt and set back to true once the layout is in place.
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
                AmiGridView.SetGridViewInvoice("SalesPharmaPurchaseNew", ref dataGridView1);
                blnGridChanged = true;
                // This assumes the layout call leaves at least one row. The first row is hidden
                // but still counts in Rows.Count. If no row exists, indexing throws and the catch
                // block reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion DataGridViewSetting

        #region Fig Allstdesign

        private void alstDesign_ShowList()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fig Allstdesign

        #region Dubplicate_Show_Message

        /// <summary>
        /// Asks whether a duplicate item should be allowed. On No, focus moves back to the item
        /// pick list. The answer is not passed back to the caller.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.No)
                {
                    alstItem.Focus();
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Dubplicate_Show_Message

        #region SetAddItemNew
        /// <summary>
        /// Adds one item row built from the entry fields. It first looks through the rows marked
        /// "I" in column 10 for the selected item id in column 4. If the item is found, it asks
        /// once whether to allow the duplicate, and No returns with focus on the item list. Blank
        /// quantity, rate and net amount are set to "0". A quantity or net amount at or below zero
        /// needs a Yes to go on. The row is then inserted after the counted item rows and filled
        /// from the entry boxes, combos and expiry picker.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int j;
                int intRow = 1;
                string findduplitem = "";
                //\\ For ItemId Duplicate check
                int i = dataGridView1.Rows.Count;


                // Every row needs values in columns 10 and 4. A null there throws on ToString, and
                // the catch block reports it before any row is inserted.
                for (int icol = 0; icol < i; icol++)
                {
                    if (dataGridView1[10, icol].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, icol].Value.ToString() == alstItem.SelId.ToString())
                        {
                            findduplitem = "T";
                        }
                    }
                }
                // findduplitem only records that a match was found, so the question is asked once
                // no matter how many rows hold the same item.
                if (findduplitem.ToString() == "T")
                {

                    DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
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
                // Example: quantity 5 with net amount 0 triggers the question. Answering No leaves
                // the grid unchanged and puts focus on the rate box.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // Example: if the grid holds one unmarked row followed by three rows marked "I",
                // intRow goes from 1 to 4, which equals Rows.Count, so the new row is appended.
                // Insert throws if intRow is greater than Rows.Count.
                for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        intRow = intRow + 1;
                    }
                }


                dataGridView1.Rows.Insert(intRow, 1);
                // The serial number is the row's own index, so it matches the position where the
                // row was inserted.
                dataGridView1[0, intRow].Value = intRow;//sale no
                dataGridView1[1, intRow].Value = alstCustomer.SelId;//Account Id
                // cmbGroup needs a selected entry here. With no selection the cast gives null, and
                // reading Value throws.
                AmisysItem sItem2 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intRow].Value = sItem2.Value.ToString();//Item group Id
                dataGridView1[3, intRow].Value = sItem2.Text.ToString();//Item group Name
                AmisysItem sItem1 = alstItem.SelectedItem;
                dataGridView1[4, intRow].Value = sItem1.Value.ToString();//Item Id
                dataGridView1[5, intRow].Value = sItem1.Text.ToString();//Item Name


                // Column 7 takes the batch text and column 6 takes the selected batch entry's id,
                // so cmbbatch needs both text and a selected AmisysItem.
                dataGridView1[7, intRow].Value = cmbbatch.Text;//Item Batch
                dataGridView1[6, intRow].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, intRow].Value = txtPacking.Text;//Qty in Each Item
                // The expiry is stored as text: the full month name, a hyphen and a two-digit
                // year, formatted with the current culture.
                dataGridView1[9, intRow].Value = dtpExpdate.Value.ToString("MMMM-yy");//Expire Date
                dataGridView1[11, intRow].Value = txtmrp.Text.ToString();//MRP
                dataGridView1[12, intRow].Value = txtpts.Text.ToString();//PTS
                dataGridView1[13, intRow].Value = txtptr.Text.ToString();//PTR
                // This marker is what the duplicate scan and the row count above look for when
                // later items are added.
                dataGridView1[10, intRow].Value = "I";//temp flag Item Wise
                //Transaction Field
                dataGridView1[14, intRow].Value = txtQty.Text.ToString();//Qty
                dataGridView1[16, intRow].Value = txtFreeQty.Text.ToString();//Free Qty
                dataGridView1[17, intRow].Value = txtRate.Text.ToString();
                dataGridView1[22, intRow].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, intRow].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, intRow].Value = txtDiscAmt.Text.ToString();//Extra Discount Amt
                dataGridView1[23, intRow].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, intRow].Value = txtVatPer.Text.ToString();//VAt
                dataGridView1[27, intRow].Value = txtVatAmt.Text.ToString();//VAt
                dataGridView1[28, intRow].Value = txtTotalRate3.Text.ToString();//TotalRate after tax
                dataGridView1[30, intRow].Value = txtAddTaxper.Text.ToString();//Add Tax
                dataGridView1[32, intRow].Value = txtAddTaxAmt.Text.ToString();//Add Tax
                // Column 33 receives the same txtTotalRate3 value as column 28. No separate total
                // after the additional tax is read here.
                dataGridView1[33, intRow].Value = txtTotalRate3.Text.ToString();//TotalRate after Add tax
                dataGridView1[31, intRow].Value = "P";//Tax Type
                // Columns 38 to 40 receive parsed numbers rather than text. Columns 39 and 40 both
                // take the net amount.
                dataGridView1[38, intRow].Value = double.Parse(txtQty.Text.ToString());//Add Qty Qty for All Item qty wise
                dataGridView1[39, intRow].Value = double.Parse(txtNetAt.Text);//Add Qty Amt for All Item amt wize
                dataGridView1[40, intRow].Value = double.Parse(txtNetAt.Text);


                // i still holds the row count from before the insert. When the new row was
                // appended, its index equals that count, so these reads pick up the new row's
                // quantity and amount.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                txtP.Text = dataGridView1[14, i].Value.ToString();
                txtTotal.Text = dataGridView1[40, i].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A variant of SetAddItemNew that AddItem does not call. It uses a different column
        /// layout: quantity in 11, free quantity in 13, rate in 14, discount in 16 and 17, and
        /// remarks in 21. It stores the parsed quantity in 28 and 33, the net amount in 34, and
        /// quantity times net amount in 35. It does not copy the account, batch, expiry or price
        /// fields.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int j;
                int intRow = 1;
                //\\ For ItemId Duplicate check
                int i = dataGridView1.Rows.Count;

                for (int icol = 0; icol < i; icol++)
                {
                    if (dataGridView1[10, icol].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, icol].Value.ToString() == alstItem.SelId.ToString())
                        {

                            // Unlike SetAddItemNew, the question is asked inside the loop, once
                            // for each matching row. Example: two earlier rows of the same item
                            // produce two questions, and No at either one stops the addition.
                            DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result1 == DialogResult.No)
                            {
                                alstItem.Focus();
                                return;
                            }
                        }
                    }
                }


                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
            for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
            {
                if (dataGridView1[10, j].Value.ToString() == "I")
                {
                    intRow = intRow + 1;
                }
            }


            dataGridView1.Rows.Insert(intRow, 1);
            dataGridView1[0, intRow].Value = intRow;//sale no
            AmisysItem sItem = (AmisysItem)cmbGroup.SelectedItem;
            dataGridView1[2, intRow].Value = sItem.Value.ToString();
            dataGridView1[3, intRow].Value = sItem.Text.ToString();
            AmisysItem sItem1 = alstItem.SelectedItem;
            dataGridView1[4, intRow].Value = sItem1.Value.ToString();
            dataGridView1[5, intRow].Value = sItem1.Text.ToString();
            dataGridView1[10, intRow].Value = "I";
            dataGridView1[11, intRow].Value = txtQty.Text.ToString();
            dataGridView1[13, intRow].Value = txtFreeQty.Text.ToString();
            dataGridView1[14, intRow].Value = txtRate.Text.ToString();
            dataGridView1[16, intRow].Value = TxtDiscPer.Text.ToString();
            dataGridView1[17, intRow].Value = txtDiscAmt.Text.ToString();
            // A blank quantity is set to "0" here, before it is parsed for columns 28 and 33.
            if (txtQty.Text != "")
            {
            }
            else
            {
                txtQty.Text = "0";
            }
            dataGridView1[28, intRow].Value = double.Parse(txtQty.Text.ToString());
            dataGridView1[31, intRow].Value = "p".ToString();
            dataGridView1[33, intRow].Value = double.Parse(txtQty.Text.ToString());
            if (txtNetAt.Text != "")
            {
            }
            else
            {
                txtNetAt.Text = "0.0";
            }
            dataGridView1[34, intRow].Value = double.Parse(txtNetAt.Text);
            // Example: quantity 4 and net amount 12.5 store 50 in column 35.
            double xz = Convert.ToDouble(txtQty.Text);
            double yz = Convert.ToDouble(txtNetAt.Text);
            double az = xz * yz;
            dataGridView1[35, intRow].Value = az;
            dataGridView1[21, intRow].Value = txtItemRemarks.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the row at index IntRow with the entry fields, using the same column layout
        /// as SetAddItemNew. The item id and name come from alstItem.SelId and SelText rather than
        /// its SelectedItem. A quantity or net amount at or below zero first asks for confirmation.
        /// Even after Yes, a quantity at or below zero is refused with a message. On success, Flag
        /// returns to "N" and the button caption to "&amp;Add", so the next press adds a new row.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must hold a valid row index, or the first write below throws.
                int intSRow = IntRow;
                int a = dataGridView1.Rows.Count;
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        return;
                    }
                }
                // Example: quantity 0 with net amount 100 raises the question first. Yes leads to
                // this check, which shows the message and returns without changing the row or
                // Flag.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, intSRow].Value = intSRow;
                dataGridView1[1, intSRow].Value = alstCustomer.SelId;//Customer

                AmisysItem sItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intSRow].Value = sItem.Value.ToString();
                dataGridView1[3, intSRow].Value = sItem.Text.ToString();
                dataGridView1[4, intSRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intSRow].Value = alstItem.SelText.ToString();

                dataGridView1[7, intSRow].Value = cmbbatch.Text;//Item Batch
                dataGridView1[6, intSRow].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, intSRow].Value = txtPacking.Text;//Qty in Each Item
                dataGridView1[9, intSRow].Value = dtpExpdate.Value.ToString("MMMM-yy");//Expire Date
                dataGridView1[11, intSRow].Value = txtmrp.Text.ToString();//MRP
                dataGridView1[12, intSRow].Value = txtpts.Text.ToString();//PTS
                dataGridView1[13, intSRow].Value = txtptr.Text.ToString();//PTR
                dataGridView1[10, intSRow].Value = "I";//temp flag Item Wise
                //Transaction Field
                dataGridView1[14, intSRow].Value = txtQty.Text.ToString();//Qty
                dataGridView1[16, intSRow].Value = txtFreeQty.Text.ToString();//Free Qty
                dataGridView1[17, intSRow].Value = txtRate.Text.ToString();
                dataGridView1[22, intSRow].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, intSRow].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, intSRow].Value = txtDiscAmt.Text.ToString();//Extra Discount Amt
                dataGridView1[23, intSRow].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, intSRow].Value = txtVatPer.Text.ToString();//VAt
                dataGridView1[27, intSRow].Value = txtVatAmt.Text.ToString();//VAt
                dataGridView1[28, intSRow].Value = txtTotalRate3.Text.ToString();//TotalRate after tax
                dataGridView1[30, intSRow].Value = txtAddTaxper.Text.ToString();//Add Tax
                dataGridView1[32, intSRow].Value = txtAddTaxAmt.Text.ToString();//Add Tax
                dataGridView1[33, intSRow].Value = txtTotalRate3.Text.ToString();//TotalRate after Add tax
                dataGridView1[31, intSRow].Value = "P";//Tax Type
                dataGridView1[38, intSRow].Value = double.Parse(txtQty.Text.ToString());//Add Qty Qty for All Item qty wise
                dataGridView1[39, intSRow].Value = double.Parse(txtNetAt.Text);//Add Qty Amt for All Item amt wize
                dataGridView1[40, intSRow].Value = double.Parse(txtNetAt.Text);
                // a is the current row count, so these reads take the last row. That row is the
                // edited one only when IntRow is the last index.
                txtP.Text = dataGridView1[14, (a - 1)].Value.ToString();
                txtTotal.Text = dataGridView1[40, (a - 1)].Value.ToString();
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion SetAddItemNew

        #region AddItem

        /// <summary>
        /// Hands off to SetAddItemNew when Flag is "N" or to SetAddItemEdit when Flag is "E", but
        /// only while SaveFlag is "New" or "Edit". Any other combination does nothing. The Id
        /// argument is not read here.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N") // for New Item
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E") // for edit
                    {
                        SetAddItemEdit();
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

        #region Button Add

        /// <summary>
        /// Checks the entry fields in a fixed order and stops at the first failure, with a message
        /// and focus on that field. The order is item, batch, quantity, rate, net amount and then a
        /// positive quantity; the Edit branch checks net amount before rate. It then calls AddItem,
        /// and focus moves back to the group combo. In Edit mode the id in txtid is read first.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    else if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbbatch.Focus();
                        return;
                    }
                    else if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }
                    else if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                         txtRate.Focus();
                        return;
                    }
                    else if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtNetAt.Focus();
                        return;
                    }

                    else if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }
                    // AddItem returns nothing, so the row count and Flag are saved before the call
                    // and compared after it. A larger count means a row was inserted; a changed
                    // Flag means SetAddItemEdit finished and reset it to "N". A refused duplicate
                    // or zero value changes neither, so the typed values stay in the boxes.
                    int rowsBefore = dataGridView1.Rows.Count;
                    string flagBefore = Flag;
                    AddItem(0);

                    // The entry fields are cleared only when a row was added or an edit completed.
                    if (dataGridView1.Rows.Count > rowsBefore || Flag != flagBefore)
                    {
                        Clear_GridTextBoxes();
                    }
                    cmbGroup.Focus();
                    
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    else if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbbatch.Focus();
                        return;
                    }
                    else if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }
                    else if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtNetAt.Focus();
                        return;
                    }

                    else if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtRate.Focus();
                        return;
                    }
                    else if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 && txtQty.Text != "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }

                    // txtid must hold a number, or Convert.ToInt64 throws and the catch block
                    // reports it.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem sItem = (AmisysItem)alstItem.SelectedItem;
                    string name = (sItem.Text);
                    long id = (sItem.Value);
                    int rowsBefore = dataGridView1.Rows.Count;
                    string flagBefore = Flag;
                    AddItem(ItemId);
                    if (dataGridView1.Rows.Count > rowsBefore || Flag != flagBefore)
                    {
                        Clear_GridTextBoxes();
                    }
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

        #endregion Button Add

        #region Set_Clear_All_Controls

        /// <summary>
        /// Empties every entry box and the item pick list, and sets the expiry picker to the
        /// current date and time. It then reloads the batch combo through Fill_ComboBatch with
        /// SelectedItemId. The group combo keeps its selection, so the next item can be picked from
        /// the same group.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtQty.Text = "";
                alstItem.Clear();
                txtNetAt.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "";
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
                dtpExpdate.Value = DateTime.Now;
                Fill_ComboBatch(SelectedItemId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #endregion User-Defined Function
    }
}
