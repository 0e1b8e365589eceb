/*
 * Fills the invoice form's pick lists and combo boxes from the data layers, and moves item lines
 * between the entry text boxes and the dataGridView1 grid. Delivery keywords, agent accounts, a
 * single sales account and a single item group feed the controls, and AddColumns lays out the grid
 * through AmiGridView before any row is written. btnAdd_Click checks that an item is chosen and
 * calls AddItem, which routes on SaveFlag and Flag to SetAddItemNew (insert a row after the
 * existing "I" rows) or SetAddItemEdit (overwrite row IntRow); Clear_GridTextBoxes then resets the
 * inputs. FillItemGV is a second add/edit path with its own column positions, Fill_Trandata copies
 * the current grid row back into the inputs, and Fill_TransactionINvoice builds rows from a list
 * of challans. Every method catches its own exceptions, shows the message and writes it to the
 * exception log, so a failure ends only that method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;

using ABM6_Utilites;

using LorraTor;
using ABM6_Item;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Voucher.Defination;
using ABM6_Reference;
using IxveRix;
using ABM6_Invoice;
using ABM6_Quote;
using ABM6_Quote.Defination;


using Keyword = ABM6_Item.Keyword;


using ObbeNix;
using Weldano;




namespace ABM_6.Forms.Invoice
{
    public partial class frmNewExportInvoiceForFactory : Form
    {
        /// <summary>
        /// Turns each keyword returned by FillList(2) into an AmisysItem whose text is the keyword
        /// value and whose value is its id, keeping the order the data layer returns. The whole
        /// list is assigned to alstDelivery in one step, so an empty result leaves the pick list
        /// empty rather than keeping earlier entries.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> LstKeyword = new List<Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Lst = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {

                    Lst.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].Id__Z_Id));
                }

                alstDelivery.Items = Lst;


            }
            catch (Exception Err)
            {
                // Every catch in this file builds the same text from the form name, the method
                // name found through reflection, the exception message and its source. It is shown
                // to the user and then written to the exception log, and the method returns
                // normally with whatever grid or control changes it had already made.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the accounts of the sales group that match SalesId1 and SalesId2 and keeps only
        /// the one whose id equals ExportSalesAcc. Each kept entry is an AmisysItem carrying name,
        /// id, tax type id and tax percent, so later code can read the tax settings from the
        /// selected item. If no account matches, cmbSales stays empty and its Text is left
        /// unchanged.
        /// </summary>
        public void fill_comboSales(Int64 SalesId1, Int32 SalesId2)
        {
            try
            {

                // Clearing first means repeated calls replace the entries instead of adding to
                // them.
                cmbSales.Items.Clear();
                // The INI value is read first; an empty or non-numeric entry leaves SalesAccId
                // at zero.
                string SalesAcc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                Int64 SalesAccId;
                Int64.TryParse(SalesAcc, out SalesAccId);
                // The INI value is overwritten here, so only ExportSalesAcc decides which account
                // is kept.
                SalesAccId = Program.oGlobal.ExportSalesAcc;

                int x = 0;
                List<ABM6_Account.Account> ObjlstSTRMaster = new List<ABM6_Account.Account>();
                // The group number is passed as a string; SalesId1 and SalesId2 are forwarded
                // unchanged to the data layer.
                ObjlstSTRMaster = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (ObjlstSTRMaster.Count > 0)
                {
                    for (int i = 0; i < ObjlstSTRMaster.Count; i++)
                    {

                        // Matching is on account id only, so if the list held the same id twice
                        // both entries would be added and the first would be shown.
                        if (SalesAccId == ObjlstSTRMaster[i].Id__AM_AccId)
                        {
                            x = i;
                            cmbSales.Items.Add(new AmisysItem(ObjlstSTRMaster[i].Name__AM_AccName.ToString(), ObjlstSTRMaster[i].Id__AM_AccId, "0", ObjlstSTRMaster[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ObjlstSTRMaster[i].AccDetails.TaxPer__AD_TaxPer));
                        }

                    }

                    if (cmbSales.Items.Count > 0)
                    {
                        // Setting Text to the first entry's display string selects that entry.
                        cmbSales.Text = cmbSales.Items[0].ToString();
                    }
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Places the agent pick list relative to gbContainer and fills it with the accounts of the
        /// agent group. The popup's left edge is 575 pixels right of the container and its top is
        /// 35 pixels above it; with the container at (10, 100) the list opens at (585, 65) with a
        /// size of 300 by 350.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {



                alstAgent.X_Axis = gbContainer.Location.X + 575;
                alstAgent.Y_Axis = gbContainer.Location.Y - 35;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //------------------------------------------------------Add Items------------------------------------------------------------//

        public void Fill_ComboItemGrp()
        {
            try
            {
                // Only the group whose id equals the configured ItemGroup is added, so cmbGroup
                // normally ends up with exactly one entry, which is then selected by its text. The
                // item list itself is not filtered here.
                List<ItemGroup> ObjlstItemGroup = new List<ItemGroup>();
                ObjlstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                if (ObjlstItemGroup.Count > 0)
                {
                    for (int i = 0; i < ObjlstItemGroup.Count; i++)
                    {
                        if (ObjlstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Items.Add(new AmisysItem(ObjlstItemGroup[i].Name__IM_ItemName.ToString(), ObjlstItemGroup[i].Id__IM_ItemId));
                        }
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the grid from the "SalesExportInvoiceNew" layout, hides row 0 and stores in RD
        /// the column 3 value of the row 25 places from the end. With 30 rows, i - 25 is index 5.
        /// The layout must therefore supply at least 25 rows; otherwise the indexer throws and the
        /// catch reports it.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                // blnGridChanged stays false while rows and columns are rebuilt and becomes true
                // only after the layout has been applied.
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the new-row placeholder turned off, Rows.Count counts only real rows, which
                // the index arithmetic in the insert methods depends on.
                dataGridView1.AllowUserToAddRows = false;


                // The grid is passed by ref so the helper can populate it; rows exist only after
                // this call, which is why row 0 can be hidden next.
                AmiGridView.SetGridViewInvoice("SalesExportInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 stays hidden, and the insert methods start writing at index 1 or later, so
                // each line number equals its row index.
                dataGridView1.Rows[0].Visible = false;
                Int32 i = dataGridView1.Rows.Count;
                RD = dataGridView1[3, i - 25].Value.ToString();

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only asks the duplicate-item question; either answer ends the method, and it returns
        /// void, so the choice stays inside it. SetAddItemNew asks the same question inline and
        /// acts on the answer itself.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult answer = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the selected item as a new "I" row. A first pass sets tf to "T" when any "I" row
        /// already has the selected item id in column 4, which brings up the duplicate question.
        /// Empty Pcs or Rate boxes become "0", and a zero or negative value brings up a second
        /// question. Answering No to either returns focus to alstItem without changing the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                // dp starts at 1, past the hidden row 0, and grows by one for each existing "I"
                // row, so the new row lands right after the item rows when they occupy rows 1 to
                // n. With two item rows, dp becomes 3 and the new row is numbered 3.
                int dp = 1;
                String tf = "";
                int num = dataGridView1.Rows.Count;


                for (int RowIndex = 0; RowIndex < num; RowIndex++)
                {
                    // Column 10 holds the row kind; only rows marked "I" are counted as item
                    // lines, and the other layout rows are skipped.
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        // Both ids are compared as strings, so the stored value must use the same
                        // text form as SelId.
                        if (dataGridView1[4, RowIndex].Value.ToString() == alstItem.SelId.ToString())
                        {
                            tf = "T";
                        }

                    }
                }

                if (tf.ToString() == "T")
                {
                    DialogResult answer = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.No)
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

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult answer = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dp = dp + 1;
                    }

                }
                // Inserting one row at dp pushes every row at or below dp, including the rows
                // after the item lines, one place down.
                dataGridView1.Rows.Insert(dp, 1);

                // Column use for an item row: 0 line number, 1 customer id, 2 and 3 group id and
                // name, 4 and 5 item id and name, 6 bags id, 7 and 8 remarks and bags text, 10 the
                // "I" marker, 21 and 22 further remarks, 28 and 33 pieces, 31 "P", 34 rate, 35
                // amount.
                dataGridView1[0, dp].Value = dp;
                dataGridView1[1, dp].Value = alstCustomer.SelId;
                // cmbGroup must have a selected AmisysItem; with nothing selected, reading Value
                // fails and the catch reports it after the row has already been inserted.
                AmisysItem ItemGroup = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, dp].Value = ItemGroup.Value.ToString();
                dataGridView1[3, dp].Value = ItemGroup.Text.ToString();

                AmisysItem ItemName = alstItem.SelectedItem;
                dataGridView1[4, dp].Value = ItemName.Value.ToString();
                dataGridView1[5, dp].Value = ItemName.Text.ToString();

                dataGridView1[6, dp].Value = alstBags.SelId;
                dataGridView1[7, dp].Value = txtItemRemarksE.Text.ToString();
                dataGridView1[8, dp].Value = txtBagsItem.Text.ToString();
                dataGridView1[21, dp].Value = txtItemRemarks.Text;
                dataGridView1[22, dp].Value = txtitemremarks2.Text.ToString();
                dataGridView1[10, dp].Value = "I";
                dataGridView1[28, dp].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, dp].Value = "P";
                dataGridView1[33, dp].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, dp].Value = double.Parse(txtRate.Text);
                double a = Convert.ToDouble(txtPcs.Text);
                double b = Convert.ToDouble(txtRate.Text);
                // The amount is pieces times rate, for example 12 pieces at 45.5 gives 546, and it
                // is written to column 35.
                double ch = a * b;
                dataGridView1[35, dp].Value = ch;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, dp];

                // ----------------Total
                txtP.Text = dataGridView1[28, num].Value.ToString();
                // num is the row count before the insert, so row num is now the last grid row, the
                // one that was last before the insert. The text boxes copy whatever that row
                // holds; no total is summed here.
                txtTotal.Text = dataGridView1[35, num].Value.ToString();


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        public void SetAddItemEdit()
        {
            try
            {

                int i = IntRow;
                int rowCount = dataGridView1.Rows.Count;

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult answer = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.No)
                    {
                        return;
                    }
                }


                // Even after the user accepts a zero value, zero or negative pieces are still
                // refused, so in edit mode only a zero or negative rate can get through.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {

                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // The line number is the row index itself, matching the numbering SetAddItemNew
                // and Fill_TransactionINvoice use.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstCustomer.SelId;
                AmisysItem ItemGroup = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = ItemGroup.Value.ToString();
                dataGridView1[3, i].Value = ItemGroup.Text.ToString();
                // The item comes from SelId and SelText here, whereas SetAddItemNew reads the
                // SelectedItem object.
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();

                dataGridView1[6, i].Value = alstBags.SelId;
                dataGridView1[7, i].Value = txtItemRemarksE.Text.ToString();
                dataGridView1[8, i].Value = txtBagsItem.Text.ToString();
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[22, i].Value = txtitemremarks2.Text;
                dataGridView1[10, i].Value = "I";
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, i].Value = "P";
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                double a = Convert.ToDouble(txtPcs.Text);
                double b = Convert.ToDouble(txtRate.Text);
                double c = a * b;
                dataGridView1[35, i].Value = c;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                // Resetting Flag to "N" and the caption to "&Add" puts the form back into add
                // mode; the ampersand makes Alt+A the shortcut key.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Routes an add request by SaveFlag ("New" or "Edit") and Flag ("N" inserts a new row, "E"
        /// overwrites row IntRow); any other combination changes nothing. btnAdd_Click checks for
        /// an empty item before calling here, so the message at the top appears only for other
        /// callers.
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Both modes refuse an empty item and return focus to alstItem; otherwise the item is
        /// added and the entry boxes are cleared.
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
                    // Clear_GridTextBoxes runs after AddItem whatever path AddItem took, including
                    // when a question was answered No.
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


                    // txtid must hold a whole number; empty or non-numeric text makes
                    // Convert.ToInt64 throw, and the catch ends the click before anything is added
                    // or cleared.
                    ItemId = Convert.ToInt64(txtid.Text);

                    AmisysItem item = alstItem.SelectedItem;
                    string ItemName = item.Text;

                    long Itemid = item.Value;
                    AddItem(ItemId);

                    Clear_GridTextBoxes();

                }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the per-item inputs: pieces, rate, the three remark boxes, bags text and the item
        /// and bags pick lists. cmbGroup, alstCustomer and txtRemarks keep their values, and focus
        /// goes back to alstItem for the next line.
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Adds or edits a line using a second column layout: 1 and 2 group id and name, 3 and 4
        /// item id and name, 7 pieces, 8 rate, 9 amount and 10 remarks. Adding refuses an item id
        /// already present in column 3 and zero or negative pieces. Editing finds the target row
        /// from the line number in column 0 of the current row. The add branch in New mode stores
        /// pieces as a double, while the edit branches store the text-box string.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int i = 0, n, z;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {

                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        alstItem.Focus();
                        return;
                    }


                    if (Flag == "N")
                    {
                        n = dataGridView1.Rows.Count;

                        AmisysItem Item = alstItem.SelectedItem;

                        for (i = 0; i < n; i++)
                        {
                            // Every row, hidden ones included, must hold an integer in column 3;
                            // otherwise int.Parse throws and the catch ends the method.
                            z = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (z == Item.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        i = dataGridView1.Rows.Count;
                        // Adding is allowed only while the grid has 22 rows or fewer, so it stops
                        // growing at 23 rows: with 22 rows the add goes ahead, with 23 it is
                        // refused.
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem Item1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = Item1.Value.ToString();
                            dataGridView1[2, i].Value = Item1.Text.ToString();

                            AmisysItem Item3 = alstItem.SelectedItem;
                            dataGridView1[3, i].Value = Item3.Value.ToString();
                            dataGridView1[4, i].Value = Item3.Text.ToString();

                            dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, i].Value = c;
                            dataGridView1[10, i].Value = txtRemarks.Text;

                        }
                    }
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i--;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem Item2 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = Item2.Value.ToString();
                            dataGridView1[2, i].Value = Item2.Text.ToString();

                            AmisysItem Item3 = alstItem.SelectedItem;
                            dataGridView1[3, i].Value = Item3.Value.ToString();
                            dataGridView1[4, i].Value = Item3.Text.ToString();
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, i].Value = c;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                            Flag = "N";

                        }
                    }
                }

                // Mirrors the New branch. The add path here writes no remarks to column 10, and
                // the edit path takes the item from SelId and SelText.
                if (SaveFlag == "Edit")
                {


                    if (Flag == "N")
                    {


                        n = dataGridView1.Rows.Count;

                        AmisysItem Item = alstItem.SelectedItem;

                        for (i = 0; i < n; i++)
                        {
                            z = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (z == Item.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem Item1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = Item1.Value.ToString();
                            dataGridView1[2, i].Value = Item1.Text.ToString();
                            AmisysItem Item3 = alstItem.SelectedItem;
                            dataGridView1[3, i].Value = Item3.Value.ToString();
                            dataGridView1[4, i].Value = Item3.Text.ToString();
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, i].Value = c;

                        }
                    }
                    else if (Flag == "E")
                    {


                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i--;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem Item1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = Item1.Value.ToString();
                            dataGridView1[2, i].Value = Item1.Text.ToString();

                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, i].Value = c;

                            dataGridView1[10, i].Value = txtRemarks.Text;
                            Flag = "N";

                        }
                    }
                }


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Copies the current grid row back into the entry boxes so it can be edited. In New mode
        /// the item and group already shown are kept, and pieces, rate and remarks come from
        /// columns 28, 34 and 21. In any other mode the item is read by ItemId and the group by Id
        /// from the data layer to set alstItem and cmbGroup before pieces and rate are copied;
        /// remarks are not reloaded there. A row must be current; with none, CurrentRow is null and
        /// the catch reports the error.
        /// </summary>
        public void Fill_Trandata(Int64 Id, Int32 ItemId, Int32 GrpId, Int32 DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjlstChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    string ItemName = alstItem.SelText;
                    string GName = cmbGroup.Text;
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjlstChallanTran = new PChallan();
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    // Convert.ToInt32 throws on an item id beyond the Int32 range, leaving the
                    // text already set but the id unchanged.
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ItemGroup ObjItemGrp = new ItemGroup();
                    ObjItemGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = ObjItemGrp.Name__IM_ItemName.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();




                }


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one grid row for each item detail of each challan, in list order. AddColumns runs
        /// once, just before the first row, so if no challan has any detail the grid is left
        /// exactly as it was. dr starts at 0 and is raised before each insert, so the first row
        /// goes to index 1, below the hidden row 0, and each line number equals its row index: two
        /// challans with 2 and 3 details give rows 1 to 5.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                Int32 it, Id;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int num = ObjlstChallanTran.Count;
                bool blnColumnsAdded = false;
                int dr = 0;


                for (int RowIndex = 0; RowIndex < num; RowIndex++)
                {

                    for (int a = 0; a < ObjlstChallanTran[RowIndex].ItemDetail.Count; a++)
                    {
                        if (!blnColumnsAdded)
                        {
                            AddColumns();
                            blnColumnsAdded = true;
                        }

                        // Row positions continue across notes, so the lines of a later note are
                        // inserted below the earlier ones with the next line numbers.
                        dr = dr + 1;
                        dataGridView1.Rows.Insert(dr, 1);
                        dataGridView1[0, dr].Value = dr;

                        // Each detail's item is read to find its group number, and that group is
                        // read for its name, so every row costs two data-layer lookups. Ids beyond
                        // the Int32 range make Convert.ToInt32 throw and stop the loop at that
                        // row.
                        it = Convert.ToInt32(ObjlstChallanTran[RowIndex].ItemDetail[a].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(it);
                        Id = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(Id);

                        // Column 1 is always "1" here, whereas the add methods put the customer id
                        // in it.
                        dataGridView1[1, dr].Value = "1";
                        dataGridView1[2, dr].Value = Id;
                        dataGridView1[3, dr].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].ItemName.ToString();
                        dataGridView1[10, dr].Value = "I";
                        dataGridView1[6, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].Desc1__IT_Desc1;
                        dataGridView1[7, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].Desc2__IT_Desc2;
                        // Column 32 takes the stock quantity, 33 the invoiced quantity and 28 the
                        // pieces, all as doubles.
                        dataGridView1[32, dr].Value = Convert.ToDouble(ObjlstChallanTran[RowIndex].ItemDetail[a].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, dr].Value = Convert.ToDouble(ObjlstChallanTran[RowIndex].ItemDetail[a].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, dr].Value = Convert.ToDouble(ObjlstChallanTran[RowIndex].ItemDetail[a].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, dr].Value = Convert.ToInt32(ObjlstChallanTran[RowIndex].ItemDetail[a].Mtrs__IT_Mtrs.ToString());
                        // Column 29 ends up holding the label "Mtrs.", which replaces the meter
                        // value written just before it.
                        dataGridView1[29, dr].Value = "Mtrs.";
                        // Rate and subtotal are stored as strings taken from the detail, not
                        // recomputed, while the add methods store doubles and compute the amount
                        // themselves.
                        dataGridView1[34, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].Rate__IT_Rate.ToString();

                        dataGridView1[35, dr].Value = ObjlstChallanTran[RowIndex].ItemDetail[a].SubTotal__IT_SubTotal.ToString();

                    }
                }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
