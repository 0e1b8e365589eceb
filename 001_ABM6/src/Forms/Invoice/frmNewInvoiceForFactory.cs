/*
 * Manages the item lines of a factory invoice in dataGridView1. It loads the group combo, builds
 * the grid layout, adds or overwrites a line from the input boxes, loads a line back into those
 * boxes and fills the grid from challan details. Two form fields steer most paths: SaveFlag ("New"
 * or "Edit") and Flag ("N" to add, "E" to overwrite). The Add button goes through AddItem to
 * SetAddItemNew or SetAddItemEdit and then clears the inputs. AddColumns must run before lines are
 * added, because it creates the rows and hides row 0, so item lines follow from index 1.
 * FillItemGV writes a different column layout from the other methods, and each method catches its
 * own exceptions, shows them and logs them through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

using ABM6_Utilites;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceForFactory : Form
    {
        #region Form Load,TextBox Text Changed,Combo Box Text Changed

        /// <summary>
        /// Fills the group combo from the data layer, keeping only the group whose id equals
        /// Program.oGlobal.ItemGroup, and then selects the first entry.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjLstItemGrp = new List<ABM6_Item.ItemGroup>();
                // The freshly created list is replaced by the data layer's result, and the Count
                // check below assumes that result is not null.
                ObjLstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (ObjLstItemGrp.Count > 0)
                {
                    for (int k = 0; k < ObjLstItemGrp.Count; k++)
                    {
                        // Only groups matching the global item group setting are added; if the
                        // list held the same id twice, the combo would get two identical entries.
                        if (ObjLstItemGrp[k].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Items.Add(new AmisysItem(ObjLstItemGrp[k].Name__IM_ItemName.ToString(), ObjLstItemGrp[k].Id__IM_ItemId));
                        }
                    }
                    // Selecting Items[0] requires at least one matching group; if none matched,
                    // the index throws into the catch and the combo is left empty.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure is reported by building LogMessage from the form name, the running
                // method's name found through reflection, the exception message and its source.
                // The message is then shown and written to the exception log. The same pattern
                // closes every method here, so exceptions from a try block do not reach the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                            + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Methods

        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while rows and columns are torn down and rebuilt, and is
                // set true only after the layout is applied; if SetGridViewInvoice throws, it
                // stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                // The shared helper applies the named layout to the grid passed by ref; the code
                // after it relies on the layout also creating rows, since it indexes Rows[0].
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                
                blnGridChanged = true;
                // Row 0 stays in the grid but hidden, which is why item lines are placed from
                // index 1 onward.
                dataGridView1.Rows[0].Visible = false;
                int i = dataGridView1.Rows.Count;

                // Count - 25 must be a valid index, so the layout needs at least 25 rows: with 30
                // rows this reads row 5, and with exactly 25 it reads the hidden row 0. Fewer rows
                // throw into the catch after the grid has already been rebuilt.
                RD = dataGridView1[3, i - 25].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Common Methods

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgResult;
                dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                {
                    return;
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNew()
        {
            try
            {
                int i;
                int j = 1;
                string strChk = "";
                int intCnt = dataGridView1.Rows.Count;
                // Rows marked "I" in column 10 are item lines, and one whose column 4 matches the
                // selected item id as text sets strChk to "T". The scan runs to the end, so
                // several matches have the same effect as one.
                for (int k = 0; k < intCnt; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strChk = "T";

                        }
                    }
                }

                // A duplicate item proceeds only if the user answers Yes; No returns focus to the
                // item list and adds nothing.
                if (strChk.ToString() == "T")
                {
                    DialogResult H;
                    H = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (H == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {

                    }
                }
                // A blank quantity or rate becomes "0" before conversion, so an empty box reaches
                // the zero-value prompt instead of throwing; non-numeric text still throws a
                // FormatException into the catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // A zero or negative quantity or rate needs the user's consent. For example, 10
                // pcs with rate 0 prompts, and Yes lets the line be added with a total of 0.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult H;
                    H = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (H == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {

                    }
                }

                // j starts at 1 and gains one per item row, so it ends at the index just after the
                // hidden row 0 and the existing lines: with two item rows, j is 3. This holds only
                // while item rows sit together directly after row 0.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        j = j + 1;
                    }
                }
                // The new line is inserted at j, and j also becomes its serial in column 0, so the
                // serial equals the number of item lines including this one.
                dataGridView1.Rows.Insert(j, 1);
                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = alstCustomer.SelId;
                // cmbGroup must have a selected AmisysItem; otherwise reading Value throws into
                // the catch after the row has been inserted, leaving a partly filled line.
                AmisysItem oSelItm3 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, j].Value = oSelItm3.Value.ToString();
                dataGridView1[3, j].Value = oSelItm3.Text.ToString();
                AmisysItem oSelItm2 = alstItem.SelectedItem;
                dataGridView1[4, j].Value = oSelItm2.Value.ToString();
                dataGridView1[5, j].Value = oSelItm2.Text.ToString();
                dataGridView1[6, j].Value = alstBags.SelId;
                dataGridView1[7, j].Value = alstBags.SelText.ToString();
                dataGridView1[8, j].Value = txtBagsItem.Text.ToString();
                dataGridView1[9, j].Value = cmbstck.Text.ToString();
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[22, j].Value = txtitemremarks2.Text.ToString();
                dataGridView1[10, j].Value = "I";
                // The quantity goes to both column 28 and column 33, column 31 gets the "P" marker
                // and column 34 the rate, all stored as double.
                dataGridView1[28, j].Value = Double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, j].Value = "P";
                dataGridView1[33, j].Value = Double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, j].Value = Double.Parse(txtRate.Text);
                double pcs1 = Convert.ToDouble(txtPcs.Text);
                double rate1 = Convert.ToDouble(txtRate.Text);
                // The line total is quantity times rate: 12 pcs at 2.5 gives 30 in column 35.
                double total = pcs1 * rate1;
                dataGridView1[35, j].Value = total;
                // Moving the current cell to the last row and then to the new line leaves the new
                // line as the selected row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, j];
                // intCnt is the row count taken before the insert, so it now indexes the last grid
                // row. The two boxes show that row's quantity and total, which belong to the new
                // line only when it was inserted at the end.
                txtP.Text = dataGridView1[28, intCnt].Value.ToString();
                txtTotal.Text = dataGridView1[35, intCnt].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemEdit()
        {
            try
            {
                // IntRow is the form field naming the grid row being edited; that row is
                // overwritten in place and no row is inserted.
                int IntRow1 = IntRow;
                int i = dataGridView1.Rows.Count;

                // Unlike the add path, blank boxes are not defaulted, so an empty quantity or rate
                // throws a FormatException into the catch.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult H;
                    H = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (H == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {

                    }
                }
                // This hard check follows the zero prompt, so answering Yes only lets a zero or
                // negative rate through: 5 pcs with rate 0 is accepted on Yes, while 0 pcs is
                // refused either way.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Column 0 gets the row index itself as the serial, the same as SetAddItemNew,
                // where the serial equals the insertion index.
                dataGridView1[0, IntRow1].Value = IntRow1;
                dataGridView1[1, IntRow1].Value = alstCustomer.SelId;
                AmisysItem oSelItm3 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, IntRow1].Value = oSelItm3.Value.ToString();
                dataGridView1[3, IntRow1].Value = oSelItm3.Text.ToString();
                // The item id and name come from alstItem.SelId and SelText here, rather than from
                // SelectedItem as in the add path.
                dataGridView1[4, IntRow1].Value = alstItem.SelId.ToString();
                dataGridView1[5, IntRow1].Value = alstItem.SelText.ToString();
                dataGridView1[6, IntRow1].Value = alstBags.SelId;
                dataGridView1[7, IntRow1].Value = alstBags.SelText.ToString();
                dataGridView1[8, IntRow1].Value = txtBagsItem.Text.ToString();
                dataGridView1[9, IntRow1].Value = cmbstck.Text.ToString();
                dataGridView1[21, IntRow1].Value = txtItemRemarks.Text;
                dataGridView1[22, IntRow1].Value = txtitemremarks2.Text;
                dataGridView1[10, IntRow1].Value = "I";
                dataGridView1[28, IntRow1].Value = Double.Parse(txtPcs.Text.ToString());//qty
                dataGridView1[31, IntRow1].Value = "P";
                dataGridView1[33, IntRow1].Value = Double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, IntRow1].Value = Double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double Twt = pcs * rate;
                dataGridView1[35, IntRow1].Value = Twt;
                dataGridView1[21, IntRow1].Value = txtItemRemarks.Text;

                // Resetting Flag to "N" and the button caption returns the form to add mode, so
                // the next Add click inserts a line. An early return or exception skips this and
                // leaves edit mode on.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the form's two modes. SaveFlag must be "New" or "Edit"; then Flag "N" adds
        /// a line through SetAddItemNew and "E" overwrites IntRow through SetAddItemEdit. Any other
        /// combination leaves the grid unchanged.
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

                    if (Flag == "N")//Add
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Handles the Add button: it checks that an item is chosen, writes the line through
        /// AddItem and then clears the inputs for the next entry.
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
                    // The inputs are cleared whether or not AddItem wrote a line, because the add
                    // and edit methods return without reporting. Answering No to one of their
                    // prompts therefore also clears the entered values.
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
                    // In Edit mode txtid must hold a whole number; empty or non-numeric text
                    // throws into the catch before anything is added or cleared.
                    ItemId = Convert.ToInt64(txtid.Text);

                    AmisysItem oSelItm = alstItem.SelectedItem;
                    string strText = oSelItm.Text; long Value = oSelItm.Value;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// to clear textbox data
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            // Empties the per-line inputs so the next line starts blank, and puts focus back on
            // the group combo.
            try
            {
                txtPcs.Text = "";//qty
                alstItem.Clear();
                alstBags.Clear();
                txtBagsItem.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtitemremarks2.Text = "";
                // cmbstck must contain at least one entry; otherwise the index throws into the
                // catch and focus is not moved.
                cmbstck.Text = cmbstck.Items[0].ToString();
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// to fill tran data
        /// </summary>        
        /// <param name="Id"></param>
        
        public void FillItemGV(long Id)
        {
            // Uses its own column layout: group id in column 1, group name 2, item id 3, item name
            // 4, quantity 7, rate 8, total 9 and remarks 10. Serials are 1-based, so a row's index
            // is its serial minus 1. SaveFlag selects the New or Edit block, and Flag selects add
            // ("N") or overwrite ("E") inside it.
            try
            {

                int RowNo = 0;
                int j;
                int ReadItemIdFrmGrv;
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
                        int i;
                        i = dataGridView1.Rows.Count;
                        AmisysItem oSelItm = alstItem.SelectedItem;
                        RowNo = 0;
                        // Every row's column 3 is parsed as an int and compared with the selected
                        // item's Value, and a match refuses the add. A row whose column 3 is empty
                        // or non-numeric makes int.Parse throw into the catch.
                        for (RowNo = 0; RowNo < i; RowNo++)
                        {
                            ReadItemIdFrmGrv = int.Parse(dataGridView1[3, RowNo].Value.ToString());
                            if (ReadItemIdFrmGrv == oSelItm.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // The quantity must be above zero, with no prompt to override it as in
                        // SetAddItemNew.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }
                        RowNo = dataGridView1.Rows.Count;
                        // Caps the grid at 23 rows: a count of 22 adds index 22 with serial 23,
                        // while a count of 23 or more is refused. The message does not return, but
                        // the else branch skips the add.
                        if (RowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, RowNo].Value = RowNo + 1;
                            AmisysItem oSelItm2 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowNo].Value = oSelItm2.Value.ToString();
                            dataGridView1[2, RowNo].Value = oSelItm2.Text.ToString();
                            oSelItm = alstItem.SelectedItem;
                            dataGridView1[3, RowNo].Value = oSelItm.Value.ToString();
                            dataGridView1[4, RowNo].Value = oSelItm.Text.ToString();
                            // In this add branch the quantity and rate are stored as doubles and
                            // the total as their product, e.g. 4 pcs at 7.5 gives 30.
                            dataGridView1[7, RowNo].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, RowNo].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double Twt = pcs * rate;
                            dataGridView1[9, RowNo].Value = Twt;
                            dataGridView1[10, RowNo].Value = txtRemarks.Text;
                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The current row's serial in column 0 is 1-based, so subtracting 1 gives
                        // the index to overwrite: serial 5 edits row 4. CurrentRow must exist, or
                        // the access throws into the catch.
                        RowNo = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowNo = RowNo - 1;
                        // Because RowNo comes from a serial, the > 22 check stops an overwrite
                        // beyond index 22, matching the 23-row cap of the add branch.
                        if (RowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, RowNo].Value = RowNo + 1;
                            AmisysItem oSelItm1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowNo].Value = oSelItm1.Value.ToString();
                            dataGridView1[2, RowNo].Value = oSelItm1.Text.ToString();
                            AmisysItem oSelItm = alstItem.SelectedItem;
                            dataGridView1[3, RowNo].Value = oSelItm.Value.ToString();
                            dataGridView1[4, RowNo].Value = oSelItm.Text.ToString();
                            // In this overwrite branch the quantity is stored as text, while the
                            // rate and total stay doubles.
                            dataGridView1[7, RowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowNo].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double Twt = pcs * rate;
                            dataGridView1[9, RowNo].Value = Twt;
                            dataGridView1[10, RowNo].Value = txtRemarks.Text;
                            // Flag returns to "N" only after the row is written, so the next call
                            // adds a new row.
                            Flag = "N";
                        }
                    }
                }



                #region edit
                // This is a separate if rather than an else-if, but SaveFlag holds one value, so
                // at most one of the two blocks runs. It repeats the New logic with small
                // differences in the cells written.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int i;
                        i = dataGridView1.Rows.Count;
                        AmisysItem oSelItm = alstItem.SelectedItem;
                        RowNo = 0;
                        for (RowNo = 0; RowNo < i; RowNo++)
                        {
                            ReadItemIdFrmGrv = int.Parse(dataGridView1[3, RowNo].Value.ToString());
                            if (ReadItemIdFrmGrv == oSelItm.Value)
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
                        RowNo = dataGridView1.Rows.Count;
                        if (RowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Unlike the New block, this add stores the quantity as text and
                            // writes no remarks to column 10.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, RowNo].Value = RowNo + 1;
                            AmisysItem oSelItm2 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowNo].Value = oSelItm2.Value.ToString();
                            dataGridView1[2, RowNo].Value = oSelItm2.Text.ToString();
                            oSelItm = alstItem.SelectedItem;
                            dataGridView1[3, RowNo].Value = oSelItm.Value.ToString();
                            dataGridView1[4, RowNo].Value = oSelItm.Text.ToString();
                            dataGridView1[7, RowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowNo].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double Twt = pcs * rate;
                            dataGridView1[9, RowNo].Value = Twt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        RowNo = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowNo = RowNo - 1;
                        if (RowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, RowNo].Value = RowNo + 1;
                            AmisysItem oSelItm1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowNo].Value = oSelItm1.Value.ToString();
                            dataGridView1[2, RowNo].Value = oSelItm1.Text.ToString();
                            // The item id and name come from alstItem.SelId and SelText rather
                            // than from SelectedItem.
                            dataGridView1[3, RowNo].Value = alstItem.SelId;
                            dataGridView1[4, RowNo].Value = alstItem.SelText;
                            dataGridView1[7, RowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowNo].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double Twt = pcs * rate;
                            dataGridView1[9, RowNo].Value = Twt;
                            dataGridView1[10, RowNo].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }

                #endregion


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the input boxes, reading the wide layout's columns:
        /// quantity 28, rate 34 and remarks 21.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {

                // In New mode only the quantity, rate and first remarks boxes are refreshed; the
                // item and group selectors keep their current values.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction objChallTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string itemnm = alstItem.SelText;
                    string grpnm = cmbGroup.Text;

                    // CurrentRow must be set, and the cells must hold values; a missing row or an
                    // empty cell throws into the catch, leaving the boxes partly filled.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objPChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction objChallTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // Outside New mode the item selector is set from a lookup by ItemId, so the
                    // value passed must identify an item the data layer can read.
                    objItem = Program.ObjItemDL.ReadItem((long)ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup objGrp = new ABM6_Item.ItemGroup();
                    // The group name is looked up with the Id argument and written into cmbGroup
                    // as text.
                    objGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objGrp.Name__IM_ItemName.ToString();

                    // The remarks box is not reloaded in this branch.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the grid from challan details, one line per ItemDetail across all challans in
        /// list order, numbered from 1.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Itemid, grpid;

                ABM6_Item.ItemGroup objGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                int r = 0;
                // i caches the challan count; a null list throws into the catch before the grid is
                // touched.
                for (int i = ObjlstChallanTran.Count, a = 0; a < i; a++)
                {
                    for (int j = 0; j < ObjlstChallanTran[a].ItemDetail.Count; j++)
                    {

                        // The grid is rebuilt only when the first detail appears, so an empty
                        // list, or challans without details, leaves the current grid as it is.
                        // Later details skip the rebuild, so lines accumulate: two challans with 2
                        // and 1 details give rows 1, 2 and 3.
                        if (r == 0) AddColumns();
                        r = r + 1;
                        // Each detail row goes at r, after the hidden row 0 and the lines already
                        // added, with serial r in column 0.
                        dataGridView1.Rows.Insert(r, 1);
                        dataGridView1[0, r].Value = r;

                        // Each detail costs one item lookup and one group lookup, and the group id
                        // comes from the item's group number, not from the detail.
                        Itemid = Convert.ToInt32(ObjlstChallanTran[a].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem((long)Itemid);

                        grpid = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objGrp = Program.ObjItemDL.ReadGrpItem(grpid);

                        // Column 1 gets a fixed "1" here, whereas SetAddItemNew puts the customer
                        // id in that column.
                        dataGridView1[1, r].Value = "1";
                        dataGridView1[2, r].Value = grpid;
                        dataGridView1[3, r].Value = objGrp.Name__IM_ItemName;
                        dataGridView1[4, r].Value = ObjlstChallanTran[a].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, r].Value = ObjlstChallanTran[a].ItemDetail[j].ItemName.ToString();
                        // The "I" marker lets SetAddItemNew count and duplicate-check these loaded
                        // lines in the same way as lines entered by hand.
                        dataGridView1[10, r].Value = "I";
                        dataGridView1[6, r].Value = ObjlstChallanTran[a].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, r].Value = ObjlstChallanTran[a].ItemDetail[j].Desc2__IT_Desc2;

                        //qty on hand
                        dataGridView1[32, r].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        // The invoice quantity goes to column 33 and the pieces to column 28, the
                        // two columns SetAddItemNew fills from the same quantity box.
                        dataGridView1[33, r].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[j].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, r].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[j].Pcs__IT_Pcs.ToString());

                        dataGridView1[29, r].Value = Convert.ToInt32(ObjlstChallanTran[a].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, r].Value = "Mtrs.";

                        // The rate and subtotal are stored as strings here, while the add path
                        // stores doubles, so code reading columns 34 and 35 must handle both
                        // types.
                        dataGridView1[34, r].Value = ObjlstChallanTran[a].ItemDetail[j].Rate__IT_Rate.ToString();

                        dataGridView1[35, r].Value = ObjlstChallanTran[a].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
