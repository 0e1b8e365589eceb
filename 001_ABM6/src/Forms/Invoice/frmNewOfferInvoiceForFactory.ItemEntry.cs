/*
 * Drives the line-item side of the factory offer invoice form. It fills the delivery, agent,
 * sales-account, item-group and tax-type pickers, builds the invoice grid, puts item lines into it
 * from the entry boxes or from lists of delivery notes, and loads a saved invoice back into the
 * controls. The grid is shared state addressed by column index, with row 0 hidden and column 10
 * set to "I" on every item line this code writes. The Add button goes through AddItem, which picks
 * SetAddItemNew or SetAddItemEdit from Flag once SaveFlag is "New" or "Edit", and the entry boxes
 * are cleared afterwards. AddColumns has to run before lines are inserted, and the combos must be
 * filled before Fill_ControlsWithData matches saved ids against them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewOfferInvoiceForFactory : Form
    {
        /// <summary>
        /// Turns every keyword returned by FillList(2) into a list entry carrying the keyword's
        /// value text and its id, then assigns the whole list to the delivery picker's Items in one
        /// step.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> ObjLstItem = new List<Keyword>();
                ObjLstItem = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int i = 0; i < ObjLstItem.Count; i++)
                {
                    LstItems.Add(new AmisysItem(ObjLstItem[i].KeyValue__Z_KeyValue, ObjLstItem[i].Id__Z_Id));
                }

                alstDelivery.Items = LstItems;
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~ <method name>() : <exception message>
                // Source : <exception source>"; it is shown in a box and then written to the
                // exception log, and every method here ends with this same handler, so a failure
                // leaves the form open with whatever was done before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales combo with only those accounts, out of the ones ReadAccountSales returns
        /// for the sales group and the two given ids, whose id equals
        /// Program.oGlobal.OfferSalesAcc. Each entry keeps the account name, id, tax type id and
        /// tax percentage. If no account matches, the combo is left empty and its text is not set
        /// here.
        /// </summary>
        public void fill_comboSales(long SalesId1,int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();

                string IniFile = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");


                long SalesAccId1 = Program.oGlobal.OfferSalesAcc;

                int index = 0;
                List<ABM6_Account.Account> ObjLstAccounts = new List<ABM6_Account.Account>();
                ObjLstAccounts = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1,SalesId2);

                if (ObjLstAccounts.Count > 0)
                {
                    for (int i = 0; i < ObjLstAccounts.Count; i++)
                    {
                        // Example: with OfferSalesAcc 105 and accounts 101, 105 and 110 returned,
                        // only the account 105 entry is added, and it then becomes the combo text.
                        if (SalesAccId1 == ObjLstAccounts[i].Id__AM_AccId)
                        {
                            index = i;
                            cmbSales.Items.Add(new AmisysItem(ObjLstAccounts[i].Name__AM_AccName.ToString(), ObjLstAccounts[i].Id__AM_AccId, "0", ObjLstAccounts[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ObjLstAccounts[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the agent list's X_Axis and Y_Axis 120 and 23 beyond the control's location and its
        /// W_Width and H_Height to 300 and 350, then loads it with the accounts of the group held
        /// in Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = alstAgent.Location.X + 120;
                alstAgent.Y_Axis = alstAgent.Location.Y + 23;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps only the item group whose id equals Program.oGlobal.ItemGroup, so the group combo
        /// offers just that group, and SetAddItemNew takes its value and name for columns 2 and 3.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjLstItemGrp = new List<ABM6_Item.ItemGroup>();
                ObjLstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ObjLstItemGrp.Count > 0)
                {
                    for (int i = 0; i < ObjLstItemGrp.Count; i++)
                    {
                        if (ObjLstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Items.Add(new AmisysItem(ObjLstItemGrp[i].Name__IM_ItemName.ToString(), ObjLstItemGrp[i].Id__IM_ItemId));
                        }
                    }
                    // Setting Text to the first entry's text selects that entry, which
                    // SetAddItemNew relies on when it casts cmbGroup.SelectedItem.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the "SalesOfferInvoiceNew" layout through
        /// AmiGridView.SetGridViewInvoice, which receives the grid by reference. blnGridChanged is
        /// false while the grid is cleared and laid out, and is set back to true once the layout is
        /// in place.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
               
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                

                AmiGridView.SetGridViewInvoice("SalesOfferInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 stays in the grid but hidden, which is why item lines are numbered and
                // inserted from index 1 onward.
                dataGridView1.Rows[0].Visible = false;
                int i = dataGridView1.Rows.Count;
                RD = dataGridView1[3, i - 25].Value.ToString();
                // With the new-row placeholder turned off, Rows.Count counts only real rows, which
                // the last-row read in SetAddItemNew depends on.
                dataGridView1.AllowUserToAddRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends a line built from the entry controls after the existing item lines. It first
        /// warns about duplicates and zero values, letting the user back out, then writes the
        /// line's cells and computes its total, and finally refreshes the pieces and total boxes
        /// from the last row.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int iRow = 1;
                string strResOK = "";
                int j = dataGridView1.Rows.Count;
                // A row counts as a duplicate when its column 10 is "I" and its item id in column
                // 4 matches the picked item; the scan covers every row, and the "I" test skips
                // non-item rows.
                for (int cntRows = 0; cntRows < j; cntRows++)
                {
                    if (dataGridView1[10, cntRows].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, cntRows].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strResOK = "T";
                        }
                    }
                }
                // Answering No puts focus back on the item picker and leaves the grid untouched.
                if (strResOK.ToString() == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Blank pieces or rate become "0" so the numeric conversions below do not fail on
                // empty text; any other non-numeric text still throws and ends in the handler.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative count or rate needs a Yes to go on; No refocuses the item
                // picker and adds nothing.
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // iRow starts at 1 for the hidden row 0 and grows by one for each item line, so
                // when item lines sit together from row 1 it lands just past the last one.
                // Example: item lines at 1 and 2 give iRow 3, so the new line goes in at 3, gets
                // serial 3, and any rows below move down one.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        iRow = iRow + 1;
                    }
                }

                dataGridView1.Rows.Insert(iRow, 1);
                dataGridView1[0, iRow].Value = iRow;

                // Column 1 is the customer account id, taken from the customer picker as in
                // Fill_TransactionINvoice.
                dataGridView1[1, iRow].Value = alstCustomer.SelId;

                AmisysItem ComboSelectedValue;

                // Columns 2 and 3 take the selected group's id and name; with nothing selected the
                // cast yields null and the next line throws into the handler.
                ComboSelectedValue = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, iRow].Value = ComboSelectedValue.Value.ToString();
                dataGridView1[3, iRow].Value = ComboSelectedValue.Text.ToString();

                AmisysItem alstItemSelectedValue = alstItem.SelectedItem;
                dataGridView1[4, iRow].Value = alstItemSelectedValue.Value.ToString();
                dataGridView1[5, iRow].Value = alstItemSelectedValue.Text.ToString();

                // Column 6 holds the bags picker's selected id and column 8 the bags text box,
                // while columns 7, 21 and 22 hold the three remark boxes.
                dataGridView1[6, iRow].Value = alstBags.SelId;
                dataGridView1[7, iRow].Value = txtItemRemarksE.Text.ToString();
                dataGridView1[8, iRow].Value = txtBagsItem.Text.ToString();
                dataGridView1[21, iRow].Value = txtItemRemarks.Text;
                dataGridView1[22, iRow].Value = txtitemremarks2.Text.ToString();

                // Marking the line "I" is what the duplicate scan and the insert-position count
                // look for, in this and later calls.
                dataGridView1[10, iRow].Value = "I";

                // The piece count goes into both column 28 and column 33, with column 31 set to
                // "P"; column 34 holds the rate.
                dataGridView1[28, iRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, iRow].Value = "P";

                dataGridView1[33, iRow].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[34, iRow].Value = double.Parse(txtRate.Text);

                // Column 35 is pieces times rate, e.g. 12 pieces at 45.5 give 546.
                double Pcs, Rate, Total;

                Pcs = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                Total = Pcs * Rate;
                dataGridView1[35, iRow].Value = Total;

                // Moving the current cell to the last row and then to the new line leaves the new
                // line current, and setting CurrentCell scrolls that cell into view.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, iRow];

                // j is the row count taken before the insert, so this reads the last row, the
                // bill amount row, whose pieces and total the boxes show.
                txtP.Text = dataGridView1[28, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the line at IntRow in place instead of inserting, writing the same columns as
        /// SetAddItemNew from the entry controls, and then returns the form to new-line mode.
        /// IntRow must point at an existing item line; no duplicate check is made here.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int iRow = IntRow;
                int j = dataGridView1.Rows.Count;
                // Unlike SetAddItemNew, blank boxes are not turned into "0" first, so empty pieces
                // or rate throws here and ends in the handler.
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                // After a Yes to the prompt above, a zero rate is let through, but a zero or
                // negative piece count is still refused here and the line is left as it was.
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, iRow].Value = iRow;
                dataGridView1[1, iRow].Value = alstCustomer.SelId;
                AmisysItem ComboSelectedValue;

                ComboSelectedValue = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, iRow].Value = ComboSelectedValue.Value.ToString();
                dataGridView1[3, iRow].Value = ComboSelectedValue.Text.ToString();

                // Item id and name come from the picker's SelId and SelText here, where
                // SetAddItemNew reads the picker's SelectedItem.
                dataGridView1[4, iRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, iRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, iRow].Value = alstBags.SelId;
                dataGridView1[7, iRow].Value = txtItemRemarksE.Text.ToString();
                dataGridView1[8, iRow].Value = txtBagsItem.Text.ToString();
                dataGridView1[21, iRow].Value = txtItemRemarks.Text;
                dataGridView1[22, iRow].Value = txtitemremarks2.Text;

                dataGridView1[10, iRow].Value = "I";
                dataGridView1[28, iRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, iRow].Value = "P";
                dataGridView1[33, iRow].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[34, iRow].Value = double.Parse(txtRate.Text);

                double Pcs, Rate, Total;
                Pcs = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                Total = Pcs * Rate;
                dataGridView1[35, iRow].Value = Total;
                dataGridView1[21, iRow].Value = txtItemRemarks.Text;
                // Flag "N" and the "&Add" caption (Alt+A) switch the Add button back to appending
                // new lines; an early return above leaves Flag as "E", so the next Add still edits
                // IntRow.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes an add by mode: it acts only with SaveFlag "New" or "Edit", and then Flag "N"
        /// appends a line while Flag "E" overwrites the line at IntRow; any other Flag value does
        /// nothing.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");

                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (this.Flag == "E")
                    {
                        SetAddItemEdit();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles the Add button for both new and edited invoices: each branch refuses an empty
        /// item choice with a warning and focus on the item picker, then adds through AddItem and
        /// empties the entry controls. With any other SaveFlag the click does nothing.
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
                        alstItem.Focus();
                        return;

                    }
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;

                    }
                    // txtid holds the invoice id put there by Fill_ControlsWithData, so ItemId
                    // takes that id; text that is not a whole number throws into the handler.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem alstItemSelectedValue = alstItem.SelectedItem;
                    string item = alstItemSelectedValue.Text;
                    long itemid = alstItemSelectedValue.Value;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties only the line-entry controls and returns focus to the item picker; the customer,
        /// the group combo and the grid are left as they are for the next line.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                alstBags.Clear();
                txtBagsItem.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtitemremarks2.Text = "";
                txtItemRemarksE.Text = "";
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds item lines from a list of delivery notes, one grid row per item detail, looking
        /// up each item's group number and group name through the item data layer. If no note has
        /// any item detail, AddColumns never runs and the grid is left as it was.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemId;
                int grpNo;
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // iRow runs across all notes, so two notes with 2 and 3 details fill rows 1 to 5
                // with serials 1 to 5.
                int cnt = ObjlstChallanTran.Count;
                int iRow = 0;
                for (int i = 0; i < cnt; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // AddColumns clears and rebuilds the grid before the first line only; rows
                        // are then placed one after another from index 1 across all delivery notes.
                        if (iRow == 0) AddColumns();
                        iRow = iRow + 1;
                        this.dataGridView1.Rows.Insert(iRow, 1);
                        this.dataGridView1[0, iRow].Value = iRow;

                        // The item id is turned into text and then an int, so an id outside the
                        // int range throws and stops the fill at that line, with earlier rows
                        // kept.
                        itemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itemId);
                        grpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(grpNo);

                        // Account id is the selected customer, as for manually added lines.
                        this.dataGridView1[1, iRow].Value = alstCustomer.SelId;// AccountId
                        this.dataGridView1[2, iRow].Value = grpNo;
                        this.dataGridView1[3, iRow].Value = ObjItemGroup.Name__IM_ItemName;

                        this.dataGridView1[4, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        this.dataGridView1[5, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();

                        this.dataGridView1[10, iRow].Value = "I";
                        // Columns 6 and 7 take the detail's two descriptions here, while manual
                        // lines put the bags id and a remark there.
                        this.dataGridView1[6, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        this.dataGridView1[7, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Stock quantity goes to column 32 and invoice quantity to column 33, as
                        // doubles, and column 28 gets the pieces.
                        this.dataGridView1[32, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        this.dataGridView1[33, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        this.dataGridView1[28, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        this.dataGridView1[29, iRow].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        this.dataGridView1[29, iRow].Value = "Mtrs.";
                        // Rate and subtotal are stored as text here, whereas SetAddItemNew stores
                        // doubles in columns 34 and 35.
                        this.dataGridView1[34, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        this.dataGridView1[35, iRow].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the saved invoice with the given id into the ObjInvoice field and copies its
        /// header fields into the form, then runs Fillgv and FillSetChargesAndTotal before the
        /// total box is set.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForFactory(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                this.alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                int j = 0;
                AmisysItem cmbItem;
                // Each combo is matched by value: its items are scanned and Text is set to the
                // text of any entry whose value equals the saved id, so the combos must already be
                // filled. No match leaves the text as it was; with more than one match the last
                // wins.
                for (j = 0; j < this.cmbtaxtype.Items.Count; j++)
                {
                    cmbItem = new AmisysItem();
                    cmbItem = (AmisysItem)this.cmbtaxtype.Items[j];
                    if (cmbItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        this.cmbtaxtype.Text = cmbItem.Text;
                    }
                }

                for (j = 0; j < this.cmbInvType.Items.Count; j++)
                {
                    cmbItem = new AmisysItem();
                    cmbItem = (AmisysItem)this.cmbInvType.Items[j];
                    if (cmbItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        this.cmbInvType.Text = cmbItem.Text;
                    }
                }

                for (j = 0; j < this.cmbSales.Items.Count; j++)
                {
                    cmbItem = new AmisysItem();
                    cmbItem = (AmisysItem)this.cmbSales.Items[j];
                    if (cmbItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbSales.Text = cmbItem.Text;
                    }
                }

                for (j = 0; j < this.cmbTax1.Items.Count; j++)
                {
                    cmbItem = new AmisysItem();
                    cmbItem = (AmisysItem)this.cmbTax1.Items[j];
                    if (cmbItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        this.cmbTax1.Text = cmbItem.Text;
                    }
                }
                for (j = 0; j < this.cmbTax2.Items.Count; j++)
                {
                    cmbItem = new AmisysItem();
                    cmbItem = (AmisysItem)this.cmbTax2.Items[j];
                    if (cmbItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        this.cmbTax2.Text = cmbItem.Text;
                    }
                }

                // Only the exact value "Cash" shows "Cash Sale"; any other stored value, including
                // an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtlrno.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                this.dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                this.txtFrom.Text = ObjInvoice.From__IM_From.ToString();
                this.txtTo.Text = ObjInvoice.To__IM_To.ToString();
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                this.txtFlightNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                // The agent id goes through text to an int, so a value outside the int range
                // throws and stops the load at this point.
                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                this.txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                this.txtOtherRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                this.txtTermsOfPayment.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // All header fields are set before this call, and Fillgv is handed both the id and
                // the invoice object read above.
                Fillgv(Id, ObjInvoice);

                FillSetChargesAndTotal();
                // Set after both calls, so the box ends up showing the stored bill amount whatever
                // they wrote there.
                this.txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form: after AmiTheme.ClearFormControls it clears the customer, agent and
        /// delivery pickers and the agent commission, refills the item-group and tax-type combos,
        /// and rebuilds the cash/credit combo.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                this.alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.txtAgentComPer.Text = "";
                this.alstDelivery.Clear();
                Fill_ComboItemGrp();
                Fill_CmbTaxType();
                // "Credit Sale" is added first and then selected, so a cleared form defaults to
                // credit, matching the non-cash case in Fill_ControlsWithData.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the tax-type combo with every tax type read through a TaxType object built on
        /// Program.MyCmp2, each entry holding the type name and id, and selects the first. An empty
        /// result leaves the combo empty after the clear.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> ObjLstTaxType = new List<ABM6_Account.Defination.TaxType>();

                ObjLstTaxType = ObjTaxType.ReadAllTaxType();
                if (ObjLstTaxType.Count > 0)
                {
                    for (int i = 0; i < ObjLstTaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(ObjLstTaxType[i].TaxType__z_taxtype.ToString(), ObjLstTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
