/*
 * Handles item entry for a purchase form whose lines live in dataGridView1. Fill_ComboItemGrp and
 * AddColumns prepare the group combo and the grid layout. btnAdd_Click checks that an item is
 * chosen, and AddItem then picks a path from SaveFlag ("New" or "Edit") and Flag: "N" inserts a
 * line through SetAddItemNew and "E" overwrites row IntRow through SetAddItemEdit.
 * Clear_GridTextBoxes then resets the inputs. Fill_TransactionINvoice rebuilds the grid from
 * loaded challans, and Fill_Trandata copies the current row back into the entry controls. Every
 * method catches its exceptions, shows the message and writes it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : Form
    {
        /// <summary>
        /// Loads all item groups, then keeps only the one whose id equals
        /// Program.oGlobal.ItemGroup, so the combo normally ends with a single entry.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjlstitemGrp = new List<ABM6_Item.ItemGroup>();
                ObjlstitemGrp = Program.ObjItemDL.ComboItemGroup();
                // Clearing first means calling this again replaces the entries instead of
                // appending duplicates.
                cmbGroup.Items.Clear();

                if (ObjlstitemGrp.Count > 0)
                {
                    for (int i = 0; i < ObjlstitemGrp.Count; i++)
                    {
                        if (ObjlstitemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Items.Add(new AmisysItem(ObjlstitemGrp[i].Name__IM_ItemName.ToString(), ObjlstitemGrp[i].Id__IM_ItemId));
                        }
                    }
                    // Selects the first kept entry. If groups came back but none matched, Items is
                    // empty, Items[0] throws, and the catch block reports it with the combo left
                    // blank.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <exception message>
                // Source : <source>". It is shown to the user and then written to the exception
                // log, and the same pattern closes every method below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Wipes every row and column, then lets AmiGridView.SetGridViewInvoice build the columns
        /// and rows for the "PurchaseInvoiceNew" layout into the grid passed by ref.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the grid is cleared and rebuilt. It becomes
                // true only after the layout call returns, so code that reads it can tell a
                // rebuild is in progress.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 of the layout is hidden. Item lines are inserted from index 1 upward:
                // SetAddItemNew starts counting at 1 and Fill_TransactionINvoice inserts at Pos
                // starting from 1.
                dataGridView1.Rows[0].Visible = false;
                int n = dataGridView1.Rows.Count;
                // RD takes column 3 of the row 25 places above the row count. With 30 rows that is
                // row 5. A layout with fewer than 25 rows gives a negative index, which throws and
                // is reported by the catch block.
                RD = dataGridView1[3, n - 25].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Result;
                Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.No)
                {
                    return;
                }
                return;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends a new item line built from the entry controls, after asking about duplicates and
        /// zero values. Then it updates the pieces and total text boxes from a row read at the
        /// index t.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int n, cnt = 1;
                string s = "";
                int t;
                // t is the row count before the insert. After Rows.Insert shifts the lower rows
                // down by one, index t points at the row that was last before the insert, and that
                // is the row read at the end.
                t = dataGridView1.Rows.Count;
                // A row counts as a duplicate only if it is an item line ("I" in column 10) and
                // its column 4 item id equals the picker's SelId.
                for (int i = 0; i < t; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            s = "T";
                        }
                    }
                }
                // A "No" answer refocuses the item picker and returns before anything is written.
                // "Yes" lets the same item be added again.
                if (s.ToString() == "T")
                {
                    DialogResult Result;
                    Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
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
                // One prompt covers both pieces and rate being zero or negative. Answering "Yes"
                // lets such a line through, with an amount of zero or below.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult Result;
                    Result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // cnt starts at 1 to step over hidden row 0 and adds one for each item line.
                // Example: two item lines at rows 1 and 2 give cnt = 3, so the new line goes in at
                // index 3 with serial 3, right after them, as long as item lines sit together from
                // row 1.
                for (n = 0; n <= dataGridView1.Rows.Count - 1; n++)
                {
                    if (dataGridView1[10, n].Value.ToString() == "I")
                    {
                        cnt++;
                    }
                }

                dataGridView1.Rows.Insert(cnt, 1);
                dataGridView1[0, cnt].Value = cnt;
                dataGridView1[1, cnt].Value = alstCustomer.SelId;
                AmisysItem selitemgrp;
                // The casts need a selection in both cmbGroup and alstItem. If either is null, the
                // .Value access throws and the catch block reports it, leaving a half-filled
                // inserted row.
                selitemgrp = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, cnt].Value = selitemgrp.Value.ToString();
                dataGridView1[3, cnt].Value = selitemgrp.Text.ToString();
                AmisysItem selitem;
                selitem = (AmisysItem)alstItem.SelectedItem;
                dataGridView1[4, cnt].Value = selitem.Value.ToString();
                dataGridView1[5, cnt].Value = selitem.Text.ToString();
                // Columns 6 to 9 take the bag id and name, the bags text and the stock combo text.
                // Columns 21 and 22 take the two item remarks.
                dataGridView1[6, cnt].Value = alstBags.SelId;
                dataGridView1[7, cnt].Value = alstBags.SelText.ToString();
                dataGridView1[8, cnt].Value = txtBagsItem.Text.ToString();
                dataGridView1[9, cnt].Value = cmbstck.Text.ToString();
                dataGridView1[21, cnt].Value = txtItemRemarks.Text;
                dataGridView1[22, cnt].Value = txtitemremarks2.Text.ToString();
                // The "I" marker makes this row count as an item line in later duplicate scans and
                // in the cnt calculation.
                dataGridView1[10, cnt].Value = "I";
                // Pieces are written to both column 28 and column 33, and column 31 gets "P".
                // Column 34 holds the rate and column 35 the amount.
                dataGridView1[28, cnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, cnt].Value = "P";
                dataGridView1[33, cnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, cnt].Value = double.Parse(txtRate.Text);
                double y1 = Convert.ToDouble(txtPcs.Text);
                double r1 = Convert.ToDouble(txtRate.Text);
                // The amount is pieces times rate. For example, 12 pieces at 45.5 gives 546.
                double Amt = y1 * r1;
                dataGridView1[35, cnt].Value = Amt;

                // Setting CurrentCell scrolls the grid to that cell. Jumping to the last row and
                // then to the new row leaves the new line selected and in view.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, cnt];

                txtP.Text = dataGridView1[28, t].Value.ToString();
                txtTotal.Text = dataGridView1[35, t].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Overwrites the row at index IntRow with the current entry values, with the same column
        /// layout as SetAddItemNew. Then it switches the form back to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int Row = IntRow;
                int n;
                double y1, r1, y;
                n = dataGridView1.Rows.Count;
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult Result;
                    Result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Even after "Yes" to the zero prompt, pieces of zero or below are rejected. Only
                // a zero rate can pass. Example: 5 pieces at rate 0 is accepted with amount 0,
                // while 0 pieces is refused.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // Column 0 receives the row index itself as the serial.
                dataGridView1[0, Row].Value = Row;
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                AmisysItem selitemgrp;
                selitemgrp = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, Row].Value = selitemgrp.Value.ToString();
                dataGridView1[3, Row].Value = selitemgrp.Text.ToString();
                // The item comes from the picker's SelId and SelText, while SetAddItemNew reads
                // alstItem.SelectedItem.
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();
                dataGridView1[6, Row].Value = alstBags.SelId;
                dataGridView1[7, Row].Value = alstBags.SelText.ToString();
                dataGridView1[8, Row].Value = txtBagsItem.Text.ToString();
                dataGridView1[9, Row].Value = cmbstck.Text.ToString();
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[22, Row].Value = txtitemremarks2.Text;
                dataGridView1[10, Row].Value = "I";
                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Row].Value = "P";
                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);
                y1 = Convert.ToDouble(txtPcs.Text);
                r1 = Convert.ToDouble(txtRate.Text);
                y = y1 * r1;
                dataGridView1[35, Row].Value = y;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                // Flag "N" and the "&Add" caption are restored only on this success path. An early
                // return leaves Flag at "E", so the next click edits the same row again.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks the add path from SaveFlag and Flag. Any other value of either flag does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The warning does not stop the method, so the dispatch below still runs with an
                // empty item.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                // Flag "N" inserts a new line. Flag "E" rewrites the row chosen earlier, held in
                // IntRow.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same in both modes: it requires item text, adds the line, then clears the
        /// inputs.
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
                    // Clear_GridTextBoxes also runs when AddItem stopped early after a "No"
                    // answer, so the entry fields are cleared whether or not a line was added.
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
                    // In Edit mode txtid must hold a number. Empty or non-numeric text makes
                    // Convert.ToInt64 throw, and the catch block reports it before AddItem runs.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem it = alstItem.SelectedItem;
                    string t;
                    long s;
                    t = it.Text;
                    s = it.Value;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Resets every entry control and moves focus to the group combo, ready for the next line.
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
                txtTotalAmount.Text = "";
                txtItemRemarks.Text = "";
                txtitemremarks2.Text = "";
                cmbGroup.Focus();
                // Resets the stock combo to its first entry. If it has no entries, Items[0] throws
                // after the other fields are already cleared.
                cmbstck.Text = cmbstck.Items[0].ToString();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A second way to add or update lines. It writes a narrower layout: 0 serial, 1-2 group id
        /// and name, 3-4 item id and name, 7 pieces, 8 rate, 9 amount, 10 remarks. The branches
        /// below depend on both SaveFlag and Flag.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int Row = 0, l, Itm;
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
                        l = dataGridView1.Rows.Count;
                        AmisysItem selItm;
                        selItm = alstItem.SelectedItem;
                        // The duplicate check parses column 3 of every row as an int and compares
                        // it with the picker's value. A cell that does not parse throws, and the
                        // catch block reports it.
                        for (Row = 0; Row < l; Row++)
                        {
                            Itm = int.Parse(dataGridView1[3, Row].Value.ToString());
                            if (Itm == selItm.Value)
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
                        // A line is added only while the grid holds 22 rows or fewer, so at most
                        // 23 rows result. With 23 rows already present, the method shows "Record
                        // Can Not Be Added".
                        Row = dataGridView1.Rows.Count;
                        if (Row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Rows.Add appends at index Row, the old count, so the serial in
                            // column 0 is one more than that index.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, Row].Value = Row + 1;
                            AmisysItem selGroup;
                            selGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Row].Value = selGroup.Value.ToString();
                            dataGridView1[2, Row].Value = selGroup.Text.ToString();
                            selItm = alstItem.SelectedItem;
                            dataGridView1[3, Row].Value = selItm.Value.ToString();
                            dataGridView1[4, Row].Value = selItm.Text.ToString();
                            dataGridView1[7, Row].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double y1 = Convert.ToDouble(txtPcs.Text);
                            double r1 = Convert.ToDouble(txtRate.Text);
                            double y = y1 * r1;
                            dataGridView1[9, Row].Value = y;
                            dataGridView1[10, Row].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row comes from the serial in column 0 of the current row,
                        // minus one. Example: serial 5 updates row 4.
                        Row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Row--;
                        if (Row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, Row].Value = Row + 1;
                            AmisysItem selGroup;
                            selGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Row].Value = selGroup.Value.ToString();
                            dataGridView1[2, Row].Value = selGroup.Text.ToString();
                            AmisysItem selItem;
                            selItem = alstItem.SelectedItem;
                            dataGridView1[3, Row].Value = selItem.Value.ToString();
                            dataGridView1[4, Row].Value = selItem.Text.ToString();
                            dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double y1 = Convert.ToDouble(txtPcs.Text);
                            double r1 = Convert.ToDouble(txtRate.Text);
                            double y = y1 * r1;
                            dataGridView1[9, Row].Value = y;
                            dataGridView1[10, Row].Value = txtRemarks.Text;
                            // After the in-place update, Flag goes back to "N" so the next call
                            // adds rather than edits.
                            Flag = "N";
                        }
                    }
                }
                // The Edit branch repeats the New branch checks. In its add path it leaves column
                // 10 unset.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        l = dataGridView1.Rows.Count;
                        AmisysItem selItem;
                        selItem = alstItem.SelectedItem;
                        for (Row = 0; Row < l; Row++)
                        {
                            Itm = int.Parse(dataGridView1[3, Row].Value.ToString());
                            if (Itm == selItem.Value)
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
                        Row = dataGridView1.Rows.Count;
                        if (Row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, Row].Value = Row + 1;
                            AmisysItem selGroup;
                            selGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Row].Value = selGroup.Value.ToString();
                            dataGridView1[2, Row].Value = selGroup.Text.ToString();
                            selItem = alstItem.SelectedItem;
                            dataGridView1[3, Row].Value = selItem.Value.ToString();
                            dataGridView1[4, Row].Value = selItem.Text.ToString();
                            dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double y1 = Convert.ToDouble(txtPcs.Text);
                            double r1 = Convert.ToDouble(txtRate.Text);
                            double y = y1 * r1;
                            dataGridView1[9, Row].Value = y;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        Row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Row--;
                        if (Row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, Row].Value = Row + 1;
                            AmisysItem selGroup;
                            selGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Row].Value = selGroup.Value.ToString();
                            dataGridView1[2, Row].Value = selGroup.Text.ToString();
                            // Here the item id and name come from SelId and SelText rather than
                            // the selected item object.
                            dataGridView1[3, Row].Value = alstItem.SelId;
                            dataGridView1[4, Row].Value = alstItem.SelText;
                            dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double y1 = Convert.ToDouble(txtPcs.Text);
                            double r1 = Convert.ToDouble(txtRate.Text);
                            double y = y1 * r1;
                            dataGridView1[9, Row].Value = y;
                            dataGridView1[10, Row].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies values from the current grid row back into the entry controls so a line can be
        /// edited. The lookup ids are used only outside "New" mode.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan ObjPurchaseinvoice;
                ABM6_Challan.ChallanTransaction ObjInvoiceTran;
                ABM6_Item.Item ObjItem;
                if (SaveFlag == "New")
                {
                    ObjPurchaseinvoice = new ABM6_Challan.Defination.Challan();
                    ObjInvoiceTran = new ABM6_Challan.ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    string ItemName = alstItem.SelText;
                    string grp = cmbGroup.Text;
                    // In "New" mode, pieces come from column 28, rate from column 34 and the
                    // remarks from column 21 of the current row. The item and group pickers keep
                    // whatever they already show.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();

                }
                else
                {
                    ABM6_Challan.Defination.PChallan objpinvtran = new ABM6_Challan.Defination.PChallan();
                    ObjInvoiceTran = new ABM6_Challan.ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    // In other modes the item is read again by ItemId and the group by GrpId.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup objtgrp = new ABM6_Item.ItemGroup();
                    objtgrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objtgrp.Name__IM_ItemName.ToString();
                    // Outside "New" mode only pieces and rate are copied back. The remarks box
                    // keeps its previous text.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from a list of challans, adding one item line per detail entry and
        /// looking up each item's group to fill the group columns.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int TmpItemId;
                int GrpNo;
                int Pos = 0;
                ABM6_Item.ItemGroup objgrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objitem = new ABM6_Item.Item();
                // An empty list never reaches AddColumns, so the grid is left exactly as it was.
                int trancount = ObjlstChallanTran.Count;
                for (int n = 0; n < trancount; n++)
                {
                    for (int k = 0; k < ObjlstChallanTran[n].ItemDetail.Count; k++)
                    {
                        // The layout is rebuilt only once, at the first detail of the first
                        // challan, so lines from all challans end up in the same fresh grid.
                        if (n == 0 && k == 0)
                        {
                            AddColumns();
                        }
                        // Lines are inserted at Pos, below the hidden row 0. Pos keeps counting
                        // across challans, so later challans' lines follow those already loaded.
                        Pos++;
                        dataGridView1.Rows.Insert(Pos, 1);
                        // The serial equals the row index. Example: challans with 3 and then 2
                        // lines fill rows 1 to 5 with serials 1 to 5.
                        dataGridView1[0, Pos].Value = Pos;
                        TmpItemId = Convert.ToInt32(ObjlstChallanTran[n].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        // Each line costs two lookups: ReadItem gives the item's group number and
                        // ReadGrpItem gives that group's name.
                        objitem = Program.ObjItemDL.ReadItem(TmpItemId);
                        GrpNo = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                        objgrp = Program.ObjItemDL.ReadGrpItem(GrpNo);
                        // Column 1 is always set to "1" for loaded lines, while manual entry
                        // stores the customer id there.
                        dataGridView1[1, Pos].Value = "1";
                        dataGridView1[2, Pos].Value = GrpNo;
                        dataGridView1[3, Pos].Value = objgrp.Name__IM_ItemName;
                        dataGridView1[4, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].ItemName.ToString();
                        // Marking the row "I" lets SetAddItemNew count these lines and place new
                        // ones after them.
                        dataGridView1[10, Pos].Value = "I";
                        dataGridView1[6, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].Desc2__IT_Desc2;
                        // Column 32 gets stock quantity, 33 invoice quantity, 28 pieces and 29
                        // metres, each as a double.
                        dataGridView1[32, Pos].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, Pos].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, Pos].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[k].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, Pos].Value = Convert.ToDouble(ObjlstChallanTran[n].ItemDetail[k].Mtrs__IT_Mtrs.ToString());

                        // Rate and subtotal are stored as strings here, while manual entry stores
                        // them as numbers.
                        dataGridView1[34, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, Pos].Value = ObjlstChallanTran[n].ItemDetail[k].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
