/*
 * Fills the pick lists and combo boxes of a sales invoice form, builds its item grid, adds or
 * edits item rows from the entry boxes, loads a stored invoice into the controls and resets them.
 * An item entry runs btnAdd_Click, then AddItem, which picks SetAddItemNew or SetAddItemEdit from
 * the form's SaveFlag and Flag strings, then Clear_GridTextBoxes. Grid cells are addressed by
 * fixed column indexes, with column 10 holding "I" on item rows, so the layout built by
 * AmiGridView.SetGridViewInvoice must match them. Fill_ControlsWithData can only show the sales
 * account once fill_comboSales has filled cmbSales. Every method catches its own exceptions, shows
 * the message built in LogMessage and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
		#region Function

        /// <summary>
        /// Builds the delivery pick list from the keyword list returned by FillList(2), pairing
        /// each keyword's text with its id. The new list replaces alstDelivery.Items whole.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> itemlist = new List<ABM6_Item.Keyword>();
                itemlist = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < itemlist.Count; i++)
                {
                    item.Add(new AmisysItem(itemlist[i].KeyValue__Z_KeyValue, itemlist[i].Id__Z_Id));
                }
                alstDelivery.Items = item;
            }
            catch (Exception ex)
            {
                // The message carries the form name and the method name read by reflection. It is
                // shown to the user and written to the exception log, and the method then returns
                // without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

		 //Fill_comboSales
        public void fill_comboSales()
        {
            try
            {

                // Items are cleared first so that a repeated call does not stack a second copy of
                // the accounts.
                cmbSales.Items.Clear();
                string SalesAccId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The default sales account id used for preselection is taken from
                // Program.oGlobal.SalesAcc.
                SalesAccId = Program.oGlobal.SalesAcc.ToString();
                // A non-numeric value makes Convert.ToInt64 throw, which ends in the catch with
                // the combo left empty.
                long defprodid = Convert.ToInt64(SalesAccId.ToString());
                int cnt = 0;
                List<ABM6_Account.Account> plst = new List<ABM6_Account.Account>();
                plst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (plst.Count > 0)
                {
                    // cnt ends as the index of the last account whose id equals the default, or 0
                    // if none does. With ids 5, 9 and 12 and a default of 9, cnt is 1 and the
                    // second name is shown.
                    for (int counter = 0; counter < plst.Count; counter++)
                    {
                        if (defprodid == plst[counter].Id__AM_AccId)
                        {
                            cnt = counter;
                        }
                        // Each entry holds the account name, its id, its first contact person and
                        // 0d.
                        cmbSales.Items.Add(new AmisysItem(plst[counter].Name__AM_AccName.ToString(), plst[counter].Id__AM_AccId, plst[counter].AccDetails.ContactPerson1__AD_CtPerson1, 0d));
                    }
                    // With an empty account list this line is skipped, and the combo keeps no
                    // text.
                    cmbSales.Text = cmbSales.Items[cnt].ToString();
                }
            }
               
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //ShowList for Agent...
        private void alstAgent_ShowList()
        {
            try
            {
                // The popup is placed at a fixed offset of 110 by 120 from gbContainer's location
                // and sized 300 by 350, so moving the group box moves the list with it.
                alstAgent.X_Axis = gbContainer.Location.X + 110;
                alstAgent.Y_Axis = gbContainer.Location.Y + 120;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // Accounts come from the agent group number held in Program.oGlobal.GrpAgent.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //ShowList Of Transport
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> itemlist = new List<ABM6_Item.Keyword>();
                // The list given to alstTrasport comes from FillList(1). Otherwise the mapping
                // matches alstDelivery_ShowList.
                itemlist = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < itemlist.Count; i++)
                {
                    item.Add(new AmisysItem(itemlist[i].KeyValue__Z_KeyValue, itemlist[i].Id__Z_Id));
                }
                alstTrasport.Items = item;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

		//Fill_Comboitem Group
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> plst = new List<ABM6_Item.ItemGroup>();
                plst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // The "--ALL--" entry with value 0 sits at index 0, so the group at plst index k
                // lands at combo index k+1. The selection below relies on that offset.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (plst.Count > 0)
                {
                    for (int counter = 0; counter < plst.Count; counter++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(plst[counter].Name__IM_ItemName.ToString(), plst[counter].Id__IM_ItemId));
                        // When Program.oGlobal.ItemGroup is 7 and plst[2] has id 7, the combo text
                        // becomes Items[3]. If no group matches a nonzero setting, the text is
                        // left as it was.
                        if (plst[counter].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[counter + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--". This check is only reached when plst has
                    // at least one group, so with an empty list the combo holds just "--ALL--" and
                    // no text is set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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

        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false through the rebuild and becomes true only after
                // SetGridViewInvoice returns. If that call throws, the flag is left false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the placeholder new row turned off, Rows.Count counts only real rows, which
                // the row-position arithmetic in SetAddItemNew depends on.
                dataGridView1.AllowUserToAddRows = false;
                // Columns and starting rows come from the "SalesInvoiceNew" layout. The grid is
                // passed by ref so the helper can fill it in place.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is kept but hidden, and item rows are inserted from index 1 on. If the
                // layout adds no rows, this index throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                int count = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the duplicate-item Yes/No question. The method returns void, and both answers end
        /// it with no other effect.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No)
                {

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

        /// <summary>
        /// Inserts one item row built from the entry controls. It first asks about a repeated item
        /// and about zero quantity or rate, then computes the tax-exclusive rate and the line
        /// amount. Finally it copies the last row's pieces and amount into txtP and txtTotal.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i = 0;
                int FRowId;
                string A = "";
                FRowId = 1;
                int itemrowcnt = dataGridView1.Rows.Count;
                // A row counts as a duplicate when column 10 is "I" and column 4 equals the
                // selected item id as text. Every row needs a non-null value in column 10, and
                // item rows also in column 4; otherwise ToString throws and the add is abandoned
                // in the catch.
                for (int count = 0; count < itemrowcnt; count++)
                {
                    if (dataGridView1[10, count].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, count].Value.ToString() == alstItem.SelId.ToString())
                        {
                            A = "T";
                        }
                    }
                }
                if (A.ToString() == "T")
                {
                    // Answering No puts focus back on the item list and adds nothing. Yes carries
                    // on.
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";

                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                // Zero or negative pieces or rate needs a Yes to go on, and No refocuses the item
                // list.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // FRowId is 1 plus the count of item rows. With the hidden row 0 and item rows at
                // 1 to 3 it is 4, so the new row goes straight after the last item row with serial
                // number 4. Rows not marked "I" stay below it.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        FRowId++;
                    }
                }
                // Insert shifts every row at FRowId or later one place down.
                dataGridView1.Rows.Insert(FRowId, 1);
                // Column layout used here and in SetAddItemEdit: 0 serial, 1 alstcustomerNew id, 2
                // and 3 item group id and name, 4 and 5 item id and text, 6 brand, 7 design, 8
                // txtSrNo, 10 row type, 21 remarks, 26 and 29 cut, 28 pieces, 31 unit, 33 and 34
                // rate, 35 amount.
                dataGridView1[0, FRowId].Value = FRowId;
                dataGridView1[1, FRowId].Value = alstcustomerNew.SelId;
                dataGridView1[2, FRowId].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, FRowId].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, FRowId].Value = alstItem.SelId;
                dataGridView1[5, FRowId].Value = alstItem.SelText;
                dataGridView1[6, FRowId].Value = txtBrand.Text;
                dataGridView1[7, FRowId].Value = txtDesign.Text;
                dataGridView1[8, FRowId].Value = txtSrNo.Text;
                dataGridView1[21, FRowId].Value = txtItemRemarks.Text;

                #region On 12-06-2015
                // "I" marks an item row, which both the duplicate scan and the FRowId count look
                // for.
                dataGridView1[10, FRowId].Value = "I";
                dataGridView1[26, FRowId].Value = txtCut.Text.ToString();
                dataGridView1[28, FRowId].Value = txtPcs.Text.ToString();
                dataGridView1[29, FRowId].Value = txtCut.Text.ToString();

                // The unit is stored as "P" when cmbPCSMtrs reads "PCS" and as "M" for any other
                // text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, FRowId].Value = "P";
                }
                else
                {
                    dataGridView1[31, FRowId].Value = "M";
                }
                #endregion

                dataGridView1[33, FRowId].Value = txtRate.Text.ToString();
                // Column 34 first gets the rate as typed and is overwritten below with the
                // tax-exclusive rate.
                dataGridView1[34, FRowId].Value = txtRate.Text;

                double lPcs, lRate, lAmount, lVatPer, lCst, lTotal, lTotEx;
                lPcs = Convert.ToDouble(txtPcs.Text);
                lRate = Convert.ToDouble(txtRate.Text);
                lVatPer = 0;
                lCst = 0;
                lTotal = 0.0;
                // Each tax combo's selected item holds its percentage in Value2, which is turned
                // into a fraction, so 5 becomes 0.05.
                if ((cmbTax1.Text) != null && cmbTax1.Text.ToString() != "")
                {
                    lVatPer = ((AmisysItem)cmbTax1.SelectedItem).Value2;
                    lVatPer = lVatPer / 100;
                }
                if ((cmbTax2.Text) != null && cmbTax2.Text.ToString() != "")
                {
                    lCst = ((AmisysItem)cmbTax2.SelectedItem).Value2;
                    lCst = lCst / 100;
                }
                // lTotal is 1 plus both fractions. With 5 and 2 percent it is 1.07, so a rate of
                // 107 gives a tax-exclusive rate of 100.00 in column 34. With non-negative
                // percentages lTotal is at least 1, so the division branch is the one taken.
                lTotal = lVatPer + lCst + 1;
                lTotEx = 0.0;
                if (lTotal > 0)
                {
                    lTotEx = lRate / lTotal;
                    dataGridView1[34, FRowId].Value = Math.Round(lTotEx, 2);
                }
                else
                {
                    lTotEx = lRate;
                }
                // The amount uses the rate as typed, tax included, so 10 pieces at 107 give 1070
                // in column 35.
                lAmount = lPcs * lRate;
                dataGridView1[35, FRowId].Value = lAmount;
                dataGridView1[21, FRowId].Value = txtItemRemarks.Text;
               
                // Setting CurrentCell scrolls that cell into view. Going to the last row first and
                // then to the new row leaves the new row current.
                dataGridView1.CurrentCell = (dataGridView1[0, dataGridView1.Rows.Count - 1]);
                dataGridView1.CurrentCell = (dataGridView1[0, FRowId]);

                // itemrowcnt is the row count from before the insert, so this index is now the
                // last row. If FRowId equalled itemrowcnt, that is the new row; otherwise it is
                // whichever row was pushed to the bottom.
                txtP.Text = dataGridView1[28, itemrowcnt].Value.ToString();
                txtTotal.Text = dataGridView1[35, itemrowcnt].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the grid row at IntRow from the entry controls, using the same columns and
        /// tax arithmetic as SetAddItemNew. There is no duplicate check and no change to the serial
        /// number in column 0. On success the form switches back to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int row = this.IntRow;
                int itemrowcnt = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";

                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";

                }
                // Answering No leaves the row and Flag unchanged, so the form stays in edit mode.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                dataGridView1[1, row].Value = alstcustomerNew.SelId;
                dataGridView1[2, row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, row].Value = alstItem.SelGroup.ToString();
                // The item id is stored as text here and as a number in SetAddItemNew. The
                // duplicate scan compares both through ToString, so either form matches.
                dataGridView1[4, row].Value = alstItem.SelId.ToString();
                dataGridView1[5, row].Value = alstItem.SelText.ToString();

                #region on 12-06-2015
                dataGridView1[6, row].Value = txtBrand.Text;
                dataGridView1[7, row].Value = txtDesign.Text;
                dataGridView1[8, row].Value = txtSrNo.Text;
                dataGridView1[21, row].Value = txtItemRemarks.Text;
                dataGridView1[10, row].Value = "I";
                dataGridView1[26, row].Value = txtCut.Text.ToString();
                dataGridView1[28, row].Value = txtPcs.Text.ToString();
                dataGridView1[29, row].Value = txtCut.Text.ToString();


                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, row].Value = "P";
                }
                else
                {
                    dataGridView1[31, row].Value = "M";
                }

                dataGridView1[33, row].Value = txtRate.Text.ToString();
                dataGridView1[34, row].Value = txtRate.Text;
                #endregion

                double lPcs, lRate, lAmount, lVatPer, lCst, lTotal, lTotEx;
                lPcs = Convert.ToDouble(txtPcs.Text);
                lRate = Convert.ToDouble(txtRate.Text);
                lVatPer = 0;
                lCst = 0;
                lTotal = 0.0;
                if ((cmbTax1.Text) != null && cmbTax1.Text.ToString() != "")
                {
                    lVatPer = ((AmisysItem)cmbTax1.SelectedItem).Value2;
                    lVatPer = lVatPer / 100;
                }
                if ((cmbTax2.Text) != null && cmbTax2.Text.ToString() != "")
                {
                    lCst = ((AmisysItem)cmbTax2.SelectedItem).Value2;
                    lCst = lCst / 100;
                }
                // Same arithmetic as SetAddItemNew: a rate of 107 with 5 and 2 percent tax stores
                // 100.00 in column 34, and 10 pieces give 1070 in column 35.
                lTotal = lVatPer + lCst + 1;
                lTotEx = 0.0;
                if (lTotal > 0)
                {
                    lTotEx = lRate / lTotal;
                    dataGridView1[34, row].Value = Math.Round(lTotEx, 2);
                }
                else
                {
                    lTotEx = lRate;
                }
                lAmount = lPcs * lRate;
                dataGridView1[35, row].Value = lAmount;
                dataGridView1[21, row].Value = txtItemRemarks.Text;
                // With Flag set to "N", the next AddItem inserts a new row. The button text
                // returns to "&Add", which keeps Alt+A as its shortcut.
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

        /// <summary>
        /// Dispatches on the form's mode strings. Nothing happens unless SaveFlag is "New" or
        /// "Edit"; then Flag "N" inserts a row, "E" overwrites row IntRow, and any other Flag does
        /// nothing.
        /// </summary>
        public void AddItem( long Id)
        { 
            try
            {
                // The message does not end the method. btnAdd_Click returns before calling here
                // when the item text is empty, so from that path this message is not reached.
                if(alstItem.SelText == "") {
                    MessageBox.Show("Please Enter Item...");
                }

                if (SaveFlag == "New" || SaveFlag=="Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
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

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the "New" and "Edit" modes add anything. Each first requires an item to be
                // picked and refocuses the item list otherwise.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    AddItem(0);
                    // Clearing follows the add so that the boxes are ready for the next item.
                    Clear_GridTextBoxes();

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    // txtid must hold a number. Empty or non-numeric text throws here, before
                    // AddItem runs, and nothing is added or cleared.
                    ItemId = Convert.ToInt64(txtid.Text);
                    long lItemId = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Resets the item entry boxes and moves focus to the group combo for the next item.
        /// txtCut, cmbPCSMtrs and the tax combos are not touched, so their values carry over to the
        /// next row.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                txtSrNo.Text = "";
                txtBrand.Text = "";
                txtRate.Text = "";
                txtStockQty.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
		 //Fill Control with data
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The invoice is read with type "I" and kept in ObjInvoice. Any null field that is
                // ToString'ed below throws, which leaves the controls filled only up to that
                // point.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The ids are parsed through int, so an id outside the int range throws here.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                // The sales account is found by value rather than by text, which needs cmbSales
                // filled beforehand. The cast assumes every item is an AmisysItem, as
                // fill_comboSales adds. With no match, the combo text is left unchanged.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem data = new AmisysItem();
                    data = (AmisysItem)cmbSales.Items[i];
                    if (data.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = data.Text;
                    }
                }
                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();

                // Only the stored value "Cash" maps to "Cash Sale"; any other value shows as
                // "Credit Sale".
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
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                // The transport name goes both to the pick list text and to txtTransport. Delivery
                // below is handled the same way.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
               
                txtBillingName.Text = ObjInvoice.Note1__IM_Note1.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // The grid is filled from the invoice before FillSetChargesAndTotal runs, and
                // blnGridChanged is set true only after both.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // The received-amount label and box are made visible only when something was
                // received. They are not hidden here otherwise.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box is set last, from the stored bill amount, so it shows that value
                // whatever was written to it earlier.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

		 //Clear Control
        public void Clear_Controls()
        {
            try
            {
                // AmiTheme.ClearFormControls runs first, and the pick lists, text boxes and combos
                // below are then set explicitly.
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                // The agent list is reset through SelId and SelText rather than through Clear.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                // Each combo is emptied before its fixed entries are added, so repeated calls do
                // not duplicate them. The first entry, "Credit Sale", is the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                txtTransport.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // DefaultUnit falls back to "P" when the key is absent. "P" selects PCS and any
                // other value selects MTRS, which the add and edit methods store in column 31 as
                // "P" or "M".
                string UpUnit = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (UpUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // Same empty-then-fill pattern, with "N" as the default.
                cmbFormReq.Items.Clear();
                cmbFormReq.Items.Add("N");
                cmbFormReq.Items.Add("Y");
                cmbFormReq.Text = cmbFormReq.Items[0].ToString();

                txtCity.Text = "";
              
                txtGoodsType.Text = "Readymade Goods";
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
