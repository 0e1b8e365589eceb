/*
 * Handles item entry for an invoice form. It fills the agent, transport and group pickers, builds
 * the item grid from a named layout, and moves the entry fields into grid rows or grid rows back
 * into the entry fields. Item rows carry "I" in column 10 and start at index 1, after a hidden row
 * 0, and the last grid row is read for the figures shown in txtP and txtTotal. Flag ("N" to add,
 * "E" to overwrite) and SaveFlag ("New" or "Edit") pick the branch in each entry method, and
 * IntRow names the row being changed, with -1 meaning none. Loading a saved document runs
 * Fill_ControlsForInvoice, which rebuilds the grid through Fill_TransactionINvoice and AddColumns.
 * Every method catches all exceptions, shows one formatted message and writes it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {

        /// <summary>
        /// Places the agent picker to the right of the work group box, 650 pixels across and 15
        /// down from its corner, and fixes its height at 350. It then loads the accounts of the
        /// agent account group, whose number comes from the global settings and is passed as text.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 15;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                // The message holds the form name, the name of the method that caught the
                // exception (GetCurrentMethod runs inside that method), the exception text and its
                // source. It is shown first and then logged, and the method returns normally, so
                // the caller never sees the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the transport picker from keyword list 1, turning each keyword into an item whose
        /// text is the keyword value and whose value is its id. An empty keyword list leaves the
        /// picker with no items.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjList = new List<ABM6_Item.Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> lstAccount = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    lstAccount.Add(new Weldano.AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
                }
                alstTrasport.Items = lstAccount;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the group combo with a "---All---" entry of value 0 in front of the item
        /// groups, then shows the group whose id equals the global ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lst = new List<ABM6_Item.ItemGroup>();
                lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lst[i].Name__IM_ItemName.ToString(), lst[i].Id__IM_ItemId));

                        // Because "---All---" sits at index 0, group i of the list is combo entry
                        // i + 1. With groups [5, 8, 9] and ItemGroup 8, i is 1 and entry 2 is
                        // shown.
                        if (lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "---All---". A nonzero ItemGroup with no
                    // matching group leaves the combo text as it was. When the group list is empty
                    // this whole block is skipped and the text is also left unchanged.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Empties the item grid and rebuilds its columns and rows from the layout named
        /// "SalesReturnNew". blnGridChanged is false while the rebuild runs and true once the
        /// layout is in place, and full-row selection is set with no user-added rows.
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

                // The layout call gets the grid by reference and must leave at least one row,
                // because row 0 is hidden next. With no rows the indexer throws, and the catch
                // reports it after the flag is already true.
                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnNew", ref dataGridView1);
                blnGridChanged = true;
                // With row 0 hidden, item rows begin at index 1, and the insert positions in
                // SetAddItemNew and Fill_TransactionINvoice start counting from 1.
                dataGridView1.Rows[0].Visible = false;
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads keyword list 1 and turns each keyword into a text-value item in the same way as
        /// alstTrasport_ShowList.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> lstGrp = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    lstGrp.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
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
        /// Asks the duplicate-item question in a Yes/No box. Either answer ends the method, and
        /// only a failure in showing the box reaches the catch.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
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
        /// Checks the entry fields and writes them into a grid row. When Flag is "N" a new row is
        /// inserted after the item rows; otherwise the row at IntRow is overwritten. Columns 0 to 5
        /// take the serial, customer, group and item; 7, 21 and 23 take the design and remarks; 26,
        /// 28, 33 and 34 take the cut, pieces and rate; and 35 takes the amount. Afterwards the
        /// form returns to add mode and the entry fields are cleared.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item id of 0 means no item is picked. Nothing is written and focus returns to
                // the item picker.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // Blank pieces, rate and cut become "0" so the Convert and Parse calls below get a
                // number. Text that is not a number still throws, and the catch reports it.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                // Pieces of zero or less, and then a rate of zero or less, each need a Yes before
                // going on. A No focuses that field and leaves the grid untouched. For example,
                // pieces "0" and rate "0" raise both questions in turn.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult result1;
                    result1 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result1;
                    result1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Row starts at 1 because index 0 is the hidden row. It is used as an insert
                // position only when Flag is "N".
                int Row = 1;
                string CheckItem = "";
                int Amt = dataGridView1.Rows.Count;
                // The duplicate scan covers rows 0 through Count minus 35 only. With 40 rows, rows
                // 0 to 5 are checked; with 34 rows or fewer the loop does not run.
                for (int i = 0; i < Amt - 34; i++)
                {
                    // Each scanned row must hold a value in column 10, because a null cell throws
                    // here; column 4 is read only on item rows. After a clear IntRow is -1, so no
                    // row is skipped in add mode.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            CheckItem = "T";
                        }
                    }
                }
                // A match only raises a question. Yes stores the duplicate, and No returns focus
                // to the item picker.
                if (CheckItem.ToString() == "T")
                {
                    DialogResult result1;
                    result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // In add mode, each "I" row adds one to Row. With item rows at 1, 2 and 3, Row
                // becomes 4, and Rows.Insert puts one blank row there, pushing any later rows
                // down.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Row++;
                        }
                    }
                    dataGridView1.Rows.Insert(Row, 1);
                }
                else
                {
                    // Row takes IntRow. With IntRow at -1, as Clear_GridTextBoxes leaves it, the
                    // first cell write below throws and the catch reports it.
                    Row = IntRow;
                }

                // Column 0 gets the grid index as the serial, so a row inserted at index 4 shows
                // serial 4.
                dataGridView1[0, Row].Value = Row;
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();

                dataGridView1[7, Row].Value = txtDesign.Text;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[23, Row].Value = txtRemarks2.Text;
                // The "I" in column 10 marks the row as an item, and both the duplicate scan and
                // the Row count above depend on it.
                dataGridView1[10, Row].Value = "I";
                // Cut is parsed only after the earlier columns are written. Cut text that is not a
                // number therefore leaves a partly filled row, which the catch does not remove.
                dataGridView1[26, Row].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Row].Value = "P";
                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);
                // The amount is pieces times rate with no rounding: 12 pieces at 45.5 gives 546 in
                // column 35.
                double val1 = Convert.ToDouble(txtPcs.Text);
                double val2 = Convert.ToDouble(txtRate.Text);
                double val3 = val1 * val2;
                dataGridView1[35, Row].Value = val3;

                // The current cell moves to the last row and then to the row just written, so the
                // selection ends on that row. txtP and txtTotal are then copied from columns 28
                // and 35 of the last row, not of the row just written.
                dataGridView1.CurrentCell = (dataGridView1[0, dataGridView1.Rows.Count - 1]);
                dataGridView1.CurrentCell = (dataGridView1[0, Row]);
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag "N" and the "&Add" caption return the form to add mode. Clear_GridTextBoxes
                // then empties the entry fields and sets IntRow to -1, so the next call starts as
                // a fresh add.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the row at IntRow with the entry fields, using the same columns as
        /// SetAddItemNew except that column 23 takes txtTrnasBaleNo. No row is inserted, and the
        /// entry fields are not cleared afterwards.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int Row = IntRow;
                // Amt is read before the writes. The row count does not change here, so Amt minus
                // 1 below is still the last row.
                int Amt = dataGridView1.Rows.Count;
                // There is no blank-to-zero step, so empty pieces or rate text throws here and the
                // catch reports it. Zero in either field raises one shared question, and a Yes
                // still fails the next check when pieces is the zero value. For example, pieces 5
                // and rate 0 with Yes is stored, but pieces 0 and rate 10 is refused whatever the
                // answer.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, Row].Value = Row;
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();

                dataGridView1[7, Row].Value = txtDesign.Text;

                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                dataGridView1[23, Row].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, Row].Value = "I";

                dataGridView1[26, Row].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Row].Value = "P";
                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);

                double val1 = Convert.ToDouble(txtPcs.Text);
                double val2 = Convert.ToDouble(txtRate.Text);
                double val3 = val1 * val2;
                dataGridView1[35, Row].Value = val3;
                // txtP and txtTotal take columns 28 and 35 of the last row, as in SetAddItemNew.
                txtP.Text = dataGridView1[28, Amt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Amt - 1].Value.ToString();

                // Only Flag and the button caption are reset, and IntRow keeps its value.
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
        /// Routes an add or a change by mode. With SaveFlag "New" or "Edit", Flag "N" goes to
        /// SetAddItemNew and Flag "E" to SetAddItemEdit; any other SaveFlag or Flag does nothing.
        /// The Id argument is not read.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The missing-item message does not stop the dispatch below. SetAddItemNew makes
                // its own check on the item id.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Stores the entry fields through SetAddItemNew, which itself picks adding or overwriting
        /// by Flag, then moves focus as the company INI file sets.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // The key AddItemFocus in section SalesReturn is read with "Group" as the default.
                // "Item" focuses the item picker, "Barcode" leaves focus as it is, and any other
                // value focuses the group combo. This step also runs when SetAddItemNew returned
                // early after focusing a field, so the configured control takes focus last.
                string AddFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "AddItemFocus", "Group");
                if (AddFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (AddFocus == "Barcode")
                {

                }
                else
                {
                    cmbGroup.Focus();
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
        /// Empties the item picker and the pieces, rate, item remarks, bale and design fields, and
        /// sets IntRow to -1 so the next store counts as an add. The cut and second remarks fields
        /// keep their text, and focus moves to the group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtTrnasBaleNo.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                IntRow = -1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or changes a row in a grid layout where column 3 holds the item id, 7 the pieces, 8
        /// the rate, 9 the amount and 10 the remarks, unlike the layout SetAddItemNew writes.
        /// SaveFlag "New" or "Edit" and Flag "N" or "E" choose one of four branches. The Id
        /// argument is not read.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                // n first counts the duplicate loop and is then reused as the target row index.
                int n = 0, s;
                // In New mode an empty item text stops the method with a message before any other
                // check.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int row = dataGridView1.Rows.Count;
                        n = 0;
                        // Each row is checked by parsing column 3 as an integer, so an empty or
                        // non-numeric cell throws and ends the method through the catch. A match
                        // with the picked item id refuses the add.
                        for (n = 0; n < row; n++)
                        {
                            s = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (s == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        // n is the row count before the add. Because AddColumns turns off
                        // AllowUserToAddRows, Rows.Add appends at index n with serial n + 1. With
                        // 22 rows the new row gets index 22 and serial 23; with 23 or more rows
                        // the add is refused, so the grid holds at most 23 rows.
                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, n].Value = (n + 1);
                            Weldano.AmisysItem Item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, n].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            // Pieces are stored as a Double in this branch, while the other
                            // branches of this method store the text.
                            dataGridView1[7, n].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, n].Value =Convert.ToDouble(txtRate.Text);

                            // Amount is pieces times rate: 4 pieces at 250 gives 1000 in column 9.
                            double val1 = Convert.ToDouble(txtPcs.Text);
                            double val2 = Convert.ToDouble(txtRate.Text);
                            double val3 = val1 * val2;
                            dataGridView1[9, n].Value = val3;

                            dataGridView1[10, n].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The target row is the serial in column 0 of the current row minus 1, so
                        // serial 3 is written at index 2. This relies on serials equalling index +
                        // 1, as the add branches write them. Serials above 23 are refused, and a
                        // grid with no current row throws here.
                        n = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n = n - 1;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, n].Value = (n + 1);

                            dataGridView1[1, n].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, n].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            dataGridView1[4, n].Value = alstItem.SelText.ToString();
                            dataGridView1[7, n].Value = txtPcs.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);

                            double val1 = Convert.ToDouble(txtPcs.Text);
                            double val2 = Convert.ToDouble(txtRate.Text);
                            double val3 = val1 * val2;
                            dataGridView1[9, n].Value = val3;

                            dataGridView1[10, n].Value = txtRemarks.Text;
                            // Flag returns to "N" only when the change is written.
                            Flag = "N";
                        }
                    }
                }
                // Edit mode repeats the New-mode branches without the empty-item check, and its
                // add branch does not write remarks to column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int row = dataGridView1.Rows.Count;
                        n = 0;
                        for (n = 0; n < row; n++)
                        {
                            s = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (s == alstItem.SelId)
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
                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, n].Value = (n + 1);
                            Weldano.AmisysItem Item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, n].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            dataGridView1[4, n].Value = alstItem.SelText.ToString();
                            dataGridView1[7, n].Value = txtPcs.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double val1 = Convert.ToDouble(txtPcs.Text);
                            double val2 = Convert.ToDouble(txtRate.Text);
                            double val3 = val1 * val2;
                            dataGridView1[9, n].Value = val3;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        n = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n = n - 1;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, n].Value = (n + 1);
                            Weldano.AmisysItem Item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            // Here the group id and name come from the combo's selected entry. A
                            // null selection, or an entry of another type, makes this step throw
                            // and the catch reports it.
                            dataGridView1[1, n].Value = Item.Value.ToString();
                            dataGridView1[2, n].Value = Item.Text.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId;
                            dataGridView1[4, n].Value = alstItem.SelText;
                            dataGridView1[7, n].Value = txtPcs.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double val1 = Convert.ToDouble(txtPcs.Text);
                            double val2 = Convert.ToDouble(txtRate.Text);
                            double val3 = val1 * val2;
                            dataGridView1[9, n].Value = val3;
                            dataGridView1[10, n].Value = txtRemarks.Text;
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
        /// Copies a grid line back into the entry fields. In New mode, pieces, rate and item
        /// remarks come from columns 28, 34 and 21 of the current row. Otherwise the item and group
        /// are read by ItemId and GrpId to fill the pickers, and then pieces and rate are taken
        /// from the same columns. A grid with no current row throws, and the catch reports it.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction Tran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item itm = new ABM6_Item.Item();
                    string ItemText = alstItem.SelText;
                    string GrName = cmbGroup.Text;
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction Tran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item itm = new ABM6_Item.Item();
                    // The item read by ItemId supplies both the picker's text and its id.
                    itm = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = itm.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(itm.Id__IM_ItemId);

                    ABM6_Item.ItemGroup grp = new ABM6_Item.ItemGroup();
                    // The group is looked up with GrpId.
                    grp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = grp.Name__IM_ItemName.ToString();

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
        /// Fills the header fields from the first challan, lists every challan number, and then
        /// rebuilds the grid from the item lines of all challans. The list must hold at least one
        /// challan: an empty list throws at index 0 and the catch reports it. A null list throws on
        /// Count, which runs before the try, so that exception leaves the method.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int ChallanCnt = ObjChallan.Count;
            string lstrchallanNo = "";
            try
            {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();                
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Challan numbers are joined in list order with commas, and the last comma is
                // trimmed: 12, 15 and 18 give "12,15,18".
                for (int c = 0; c < ChallanCnt; c++)
                {
                    lstrchallanNo = lstrchallanNo + ObjChallan[c].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = lstrchallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is rebuilt before the last row is read, so txtP and txtTotal take
                // columns 28 and 35 of the last row of the new grid.
                Fill_TransactionINvoice(ObjChallan);
                int Row = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears and rebuilds the grid through AddColumns, then inserts one row for each item line
        /// of every challan. Each line looks up its item to get the group number and then the group
        /// to get its name, so every line costs two data-layer reads.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemid;
                int GrpNo;
                ABM6_Item.ItemGroup itemgrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                int ChallanTranCnt = ObjlstChallanTran.Count;
                AddColumns();
                // GridRow is raised before each insert, so the first line lands at index 1, after
                // the hidden row 0. For example, two challans with 2 and 3 lines give rows 1 to 5
                // with serials 1 to 5.
                int GridRow = 0;
                for (int i = 0; i < ChallanTranCnt; i++)
                {
                    for (int TransactionCnt = 0; TransactionCnt < ObjlstChallanTran[i].ItemDetail.Count; TransactionCnt++)
                    {
                        // The insert index keeps counting across challans, so a later challan's
                        // lines follow the earlier ones. The serial in column 0 keeps counting
                        // as well.
                        GridRow++;
                        dataGridView1.Rows.Insert(GridRow, 1);
                        dataGridView1[0, GridRow].Value = (GridRow);//Increment Row Num

                        itemid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[TransactionCnt].ItemId__IT_ItemId.ToString());
                        item = Program.ObjItemDL.ReadItem(itemid);

                        GrpNo = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                        itemgrp = Program.ObjItemDL.ReadGrpItem(GrpNo);

                        // Column 1 is set to the constant "1" for every loaded line.
                        dataGridView1[1, GridRow].Value = "1";
                        dataGridView1[2, GridRow].Value = GrpNo;
                        dataGridView1[3, GridRow].Value = itemgrp.Name__IM_ItemName;
                        dataGridView1[4, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].ItemName.ToString();
                        dataGridView1[10, GridRow].Value = "I";
                        dataGridView1[6, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].Desc1__IT_Desc1;
                        dataGridView1[7, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].Desc2__IT_Desc2;                       
                        // Stock quantity, invoice quantity and pieces are turned into Double
                        // through their text, while rate and subtotal in columns 34 and 35 are
                        // stored as text.
                        dataGridView1[32, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[TransactionCnt].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[TransactionCnt].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[TransactionCnt].Pcs__IT_Pcs.ToString());
                        // Column 29 is written twice. The text "Mtrs." is what remains. The metres
                        // value must still parse as a Double, or the line throws before it gets
                        // there.
                        dataGridView1[29, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[TransactionCnt].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, GridRow].Value = "Mtrs.";
                        dataGridView1[34, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].Rate__IT_Rate.ToString();
                        dataGridView1[35, GridRow].Value = ObjlstChallanTran[i].ItemDetail[TransactionCnt].SubTotal__IT_SubTotal.ToString();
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
