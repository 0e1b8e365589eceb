/*
 * Adds, edits and reloads item lines in a job-work purchase grid, and fills the form's header
 * controls from stored invoice or challan records. Values flow from the entry controls (item and
 * design pickers, group combo, pieces, meters and rate boxes) into dataGridView1 cells at fixed
 * column indexes, and flow back from the current row when a line is picked for editing. Two shared
 * fields choose the path: SaveFlag ("New", "Edit", "View") and Flag ("N" to add a line, "E" to
 * rewrite one). The edit paths set Flag back to "N" when they finish. Each method catches its own
 * exceptions, shows the built message and writes it to the exception log instead of rethrowing.
 */
namespace ABM_6.Forms.InvoiceP
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Reflection;

    using Weldano;

    #endregion

    /// <summary>
    /// This class used for Job Work Purchase
    /// </summary>
    public partial class frmJobworkPurchaseNewVELLAVAN : Form
    {
        /// <summary>
        /// Inserts a new item line after the existing item rows. First it checks for a duplicate
        /// item and asks about zero values; answering No to either prompt returns without touching
        /// the grid. It then writes group, item, design, pieces, rate, total and remarks into the
        /// wide column layout that SetAddItemEdit and Fill_TransactionINvoice also use.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int irow = 1;
                int row = dataGridView1.Rows.Count;
                for (int j = 0; j < row; j++)
                {
                    // A row counts as an item line only when column 10 holds "I". A null cell here
                    // throws NullReferenceException, which ends in the catch block with no row
                    // added.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult drs = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (drs == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }
                // Check For Zero Qty Or Zero Rate. 
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.0)
                {
                    DialogResult drs = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drs == DialogResult.No)
                    {
                        return;
                    }
                }

                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        // irow starts at 1 and gains one per "I" row. With two item rows it
                        // becomes 3, so the new line goes in at index 3 and gets serial 3.
                        irow++;
                    }
                }
                // Rows.Insert throws ArgumentOutOfRangeException if irow is greater than the
                // current row count. The catch block reports it and no cells are written.
                dataGridView1.Rows.Insert(irow, 1);
                dataGridView1[0, irow].Value = irow;

                // The cast needs a selected AmisysItem. A null SelectedItem makes oitem null, and
                // the next line throws. Column 2 gets the group's value and column 3 its text.
                AmisysItem oitem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, irow].Value = oitem.Value.ToString();
                dataGridView1[3, irow].Value = oitem.Text.ToString();

                dataGridView1[4, irow].Value = alstItem.SelId;
                dataGridView1[5, irow].Value = alstItem.SelText;

                dataGridView1[6, irow].Value = alstDesign.SelId;
                dataGridView1[7, irow].Value = alstDesign.SelText;

                // This marker is what both scans at the top of this method look for, so a line
                // added without it would be skipped in later duplicate checks and in the count
                // that places new rows.
                dataGridView1[10, irow].Value = "I";

                // added validation on 20-07-2017
                if (txtPcs.Text != "")
                { }
                else
                {
                    txtPcs.Text = "0";
                }
                // Pieces go into both column 28 and column 33, and column 31 gets the unit code
                // "p". This path has no meters option.
                dataGridView1[28, irow].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[31, irow].Value = "p".ToString();

                dataGridView1[33, irow].Value = double.Parse(txtPcs.Text.ToString());

                // added validation on 20-07-2017
                if (txtRate.Text != "")
                { }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, irow].Value = double.Parse(txtRate.Text);

                double Pieces;

                double TRate;

                double tTotal;

                Pieces = Convert.ToDouble(txtPcs.Text);

                TRate = Convert.ToDouble(txtRate.Text);

                // The line total is pieces times rate. For example, 12 pcs at 45.5 gives 546,
                // which is stored in column 35 as a double.
                tTotal = Pieces * TRate;

                dataGridView1[35, irow].Value = tTotal;
                // Column 21 holds the line remarks, which Fill_Trandata reads back into
                // txtItemRemarks for new documents.
                dataGridView1[21, irow].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Overwrites the grid row at index IntRow with the current control values, in the same
        /// column layout as the add path. Unlike that path, the group comes from the item picker
        /// rather than cmbGroup, and it also fills column 1 with the customer id. It branches on
        /// cmbPCSMtrs for the unit, the quantity column and the total.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int j = IntRow;
                int i = dataGridView1.Rows.Count;

                // Convert blank into 0
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // The zero check compares upper-cased text with "MTRS", but the writes below test
                // for exactly "PCS". Any combo text other than exactly "PCS" is therefore stored
                // as meters: unit "M", meters quantity, meters-based total.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0.0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.0)
                    {
                        DialogResult drs = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (drs == DialogResult.No)
                        {
                            // Declining also resets Flag to "N". The form leaves edit mode without
                            // changing the row, so the next Add adds a line instead.
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    // Check For Zero Qty Or Zero Rate. 

                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.0)
                    {
                        DialogResult drs = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (drs == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }

                // The serial in column 0 is set to the row index itself, so row 4 gets serial 4.
                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = alstCustomer.SelId;

                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();

                dataGridView1[4, j].Value = alstItem.SelId.ToString();
                dataGridView1[5, j].Value = alstItem.SelText.ToString();

                dataGridView1[6, j].Value = alstDesign.SelId;
                dataGridView1[7, j].Value = alstDesign.SelText;

                dataGridView1[10, j].Value = "I";

                dataGridView1[28, j].Value = double.Parse(txtPcs.Text.ToString());
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 31 stores the unit code: "P" for pieces, "M" for meters.
                    dataGridView1[31, j].Value = "P";
                }
                else
                {
                    dataGridView1[31, j].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 32 holds the quantity in the chosen unit, as text. Column 33 always
                    // gets the pieces text and column 29 the meters text, so both quantities are
                    // kept whatever the unit.
                    dataGridView1[32, j].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, j].Value = txtMeterQty.Text.ToString();
                }

                dataGridView1[33, j].Value = txtPcs.Text.ToString();
                dataGridView1[29, j].Value = txtMeterQty.Text.ToString();

                dataGridView1[34, j].Value = double.Parse(txtRate.Text);
                double Pieces;
                double TRate;
                double tTotal;
                // The total uses the quantity of the chosen unit. For example, 10 pcs at 50 gives
                // 500, while 25.5 mtrs at 40 gives 1020. It is stored as a string, whereas the add
                // path stores a double.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Pieces = Convert.ToDouble(txtPcs.Text);
                    TRate = Convert.ToDouble(txtRate.Text);
                    tTotal = Pieces * TRate;
                    dataGridView1[35, j].Value = tTotal.ToString();
                }
                else
                {
                    Pieces = 0;
                    // Because blank meters text was set to "0" above, this guard only keeps Pieces
                    // at 0 if the text were null.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        Pieces = Convert.ToDouble(txtMeterQty.Text);
                    }
                    TRate = Convert.ToDouble(txtRate.Text);
                    tTotal = Pieces * TRate;
                    dataGridView1[35, j].Value = tTotal.ToString();
                }

                dataGridView1[21, j].Value = txtItemRemarks.Text;
                // i is the row count read at the start, and no row was added, so i - 1 is the
                // grid's last row. txtP and txtTotal take that row's column 28 and column 35
                // values. An empty grid makes the index -1 and ends in the catch block.
                txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                // Returning to add mode resets Flag and restores the button caption, so the next
                // AddItem call goes to SetAddItemNew.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Dispatches an add or edit of the current entry by SaveFlag and Flag. Only "New" or
        /// "Edit" documents do anything; under any other SaveFlag, such as "View", nothing happens.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // This warning does not return. When no item is picked, the dispatch below still
                // runs after the message.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");

                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    // Flag "N" adds a line through SetAddItemNew. Flag "E" rewrites row IntRow
                    // through SetAddItemEdit. Any other Flag value does nothing.
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit(); // for editing data in datagrid
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);



            }
        }
        /// <summary>
        /// Empties the pieces, meters, rate and remarks boxes and the item picker, then puts focus
        /// on the group combo for the next line. The design picker, group selection and grid are
        /// left unchanged.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region Add Items on grid while "New"

        /// <summary>
        /// This function is used to Add item in GridView While Save Flag "New
        /// </summary>
        /// <param name="Id"></param>
        public void FillItemGV(long Id)
        {
            // Adds or rewrites a line in a compact column layout: 0 serial, 1–2 group value and
            // text, 3–4 item id and name, 5–6 design id and text, 7 pieces, 8 rate, 9 total, 10
            // txtRemarks. The branch depends on SaveFlag and Flag. Adds append at the end. Edits
            // write to the index derived from the current row's serial. The Id parameter is not
            // read.
            try
            {

                int i = 0;
                int j;

                if (SaveFlag == "New")
                {
                    // Condition Added on 20-10-2008

                    if (alstItem.SelText == "")
                    {
                        // Only new documents require a picked item. The "Edit" branch further down
                        // has no such check.
                        MessageBox.Show("Please Select Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.alstItem.Focus();
                        return;

                    }
                    if (Flag == "N")
                    {

                        j = dataGridView1.Rows.Count;

                        for (i = 0; i < j; i++)
                        {
                            // The duplicate scan parses column 3 as an int for every row. A null
                            // or non-numeric cell throws, and the catch block reports it, so
                            // nothing is added.
                            int prodId = int.Parse(dataGridView1[3, i].Value.ToString());

                            if (prodId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }

                        }

                        // Added on 17-10-08
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            // Pieces must be above zero. An empty txtPcs throws FormatException in
                            // the conversion instead and ends in the catch block.
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }

                        int Rowcount = dataGridView1.Rows.Count;
                        // The limit is checked before adding. With 22 rows the line goes in at
                        // index 22, making 23 rows; with 23 rows or more it is refused.
                        if (Rowcount > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            // Rows.Add appends one row, so index Rowcount, the old count, is the
                            // new row. Its serial is one more than its index.
                            dataGridView1[0, Rowcount].Value = Rowcount + 1;

                            AmisysItem oitem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Rowcount].Value = oitem.Value.ToString();
                            dataGridView1[2, Rowcount].Value = oitem.Text.ToString();

                            dataGridView1[3, Rowcount].Value = alstItem.SelId;
                            dataGridView1[4, Rowcount].Value = alstItem.SelText;

                            dataGridView1[5, Rowcount].Value = alstDesign.SelId;
                            dataGridView1[6, Rowcount].Value = alstDesign.SelText;

                            // This branch stores pieces as a double in column 7. The other three
                            // branches store the txtPcs text itself.
                            dataGridView1[7, Rowcount].Value = Convert.ToDouble(txtPcs.Text.ToString());

                            dataGridView1[8, Rowcount].Value = Convert.ToDouble(txtRate.Text);

                            double Pieces;
                            double TRate;
                            double tTotal;

                            Pieces = Convert.ToDouble(txtPcs.Text);
                            TRate = Convert.ToDouble(txtRate.Text);
                            // The total is pieces times rate, stored as a double. For example, 8
                            // pcs at 120 gives 960.
                            tTotal = Pieces * TRate;
                            dataGridView1[9, Rowcount].Value = tTotal;
                            dataGridView1[10, Rowcount].Value = txtRemarks.Text;

                        }

                    }
                    // Condition for Edit============
                    else if (Flag == "E")
                    {
                        // Added on 16-10-09
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }


                        // The target row comes from the serial in column 0 of the current row,
                        // minus one: serial 5 gives index 4. This works only while serials match
                        // positions. A non-numeric serial or a null CurrentRow ends in the catch
                        // block.
                        int Rowcount = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Rowcount -= 1;
                        if (Rowcount > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, Rowcount].Value = Rowcount + 1;

                            AmisysItem oitem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Rowcount].Value = oitem.Value.ToString();
                            dataGridView1[2, Rowcount].Value = oitem.Text.ToString();

                            dataGridView1[3, Rowcount].Value = alstItem.SelId;
                            dataGridView1[4, Rowcount].Value = alstItem.SelText;

                            dataGridView1[5, Rowcount].Value = alstDesign.SelId;
                            dataGridView1[6, Rowcount].Value = alstDesign.SelText;

                            dataGridView1[7, Rowcount].Value = txtPcs.Text.ToString();

                            dataGridView1[8, Rowcount].Value = Convert.ToDouble(txtRate.Text);

                            double Pieces;
                            double TRate;
                            double tTotal;
                            Pieces = Convert.ToDouble(txtPcs.Text);
                            TRate = Convert.ToDouble(txtRate.Text);

                            tTotal = Pieces * TRate;
                            dataGridView1[9, Rowcount].Value = tTotal;
                            dataGridView1[10, Rowcount].Value = txtRemarks.Text;

                            // Flag goes back to "N" only after a successful rewrite. The early
                            // returns above leave the form in edit mode.
                            Flag = "N";
                        }



                    }

                }
                if (SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {


                        j = dataGridView1.Rows.Count;

                        for (i = 0; i < j; i++)
                        {
                            // This check is the same as in the "New" branch: an item id already in
                            // column 3 blocks the add.
                            int prodId = int.Parse(dataGridView1[3, i].Value.ToString());

                            if (prodId == alstItem.SelId)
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
                        int Rowcount = dataGridView1.Rows.Count;
                        if (Rowcount > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            dataGridView1[0, Rowcount].Value = Rowcount + 1;

                            AmisysItem oitem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Rowcount].Value = oitem.Value.ToString();
                            dataGridView1[2, Rowcount].Value = oitem.Text.ToString();

                            dataGridView1[3, Rowcount].Value = alstItem.SelId;
                            dataGridView1[4, Rowcount].Value = alstItem.SelText;

                            dataGridView1[5, Rowcount].Value = alstDesign.SelId;
                            dataGridView1[6, Rowcount].Value = alstDesign.SelText;

                            dataGridView1[7, Rowcount].Value = txtPcs.Text.ToString();

                            dataGridView1[8, Rowcount].Value = Convert.ToDouble(txtRate.Text);

                            double Pieces;
                            double TRate;
                            double tTotal;
                            Pieces = Convert.ToDouble(txtPcs.Text);
                            TRate = Convert.ToDouble(txtRate.Text);

                            tTotal = Pieces * TRate;
                            // Unlike the other three branches, this one leaves column 10 (remarks)
                            // unset on the appended row.
                            dataGridView1[9, Rowcount].Value = tTotal;

                        }

                    }
                    // Condition for Edit============
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // This works the same as the "New" edit branch: serial minus one picks the
                        // row, and the same limit above 22 applies.
                        int Rowcount = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Rowcount -= 1;
                        if (Rowcount > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, Rowcount].Value = Rowcount + 1;

                            AmisysItem oitem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Rowcount].Value = oitem.Value.ToString();
                            dataGridView1[2, Rowcount].Value = oitem.Text.ToString();

                            dataGridView1[3, Rowcount].Value = alstItem.SelId;
                            dataGridView1[4, Rowcount].Value = alstItem.SelText;

                            dataGridView1[5, Rowcount].Value = alstDesign.SelId;
                            dataGridView1[6, Rowcount].Value = alstDesign.SelText;

                            dataGridView1[7, Rowcount].Value = txtPcs.Text.ToString();

                            dataGridView1[8, Rowcount].Value = Convert.ToDouble(txtRate.Text);

                            double Pieces;
                            double TRate;
                            double tTotal;
                            Pieces = Convert.ToDouble(txtPcs.Text);
                            TRate = Convert.ToDouble(txtRate.Text);

                            tTotal = Pieces * TRate;
                            dataGridView1[9, Rowcount].Value = tTotal;
                            dataGridView1[10, Rowcount].Value = txtRemarks.Text;

                            // Leaving edit mode here means a later call appends again instead of
                            // rewriting this row.
                            Flag = "N";
                        }



                    }

                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);



            }
        }

        #endregion

        #region Fill Grid Data in Control
        /// This function is used to fill trnsaction
        /// <param name="Id"></param>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            // Loads the current grid row back into the entry controls so it can be edited, using
            // the wide column layout: design from columns 6–7, pieces from 28, rate from 34. For
            // new documents the item and group controls are left as they are and remarks come from
            // column 21. Otherwise the item and group are looked up again by ItemId and GrpId, and
            // remarks are not reloaded. A null CurrentRow throws and is reported.
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjTran = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjTranDL = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    string strItemText = this.alstItem.SelText;

                    string strGroupText = cmbGroup.Text;
                    // The design id cell must parse as an int. A blank or null cell throws, which
                    // stops the load after the controls already set.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjTran = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjTranDL = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    // The item's name and id come from a fresh read of the item master, not from
                    // grid cells. The group combo text likewise comes from ReadGrpItem(GrpId).
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    this.alstItem.SelText = ObjItem.Name__IM_ItemName;
                    this.alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup GrpItem = new ABM6_Item.ItemGroup();
                    GrpItem = Program.ObjItemDL.ReadGrpItem(GrpId);
                    this.cmbGroup.Text = GrpItem.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }

        }

        #endregion

        #region Fetch Invoice from Challan INvoice

        /// <summary>
        /// This function is used to Fetch Invoice data from challan Invoice data 
        /// </summary>
        /// <param name="ObjChallan"></param>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // Fills the header from a list of challans and then builds the item lines from all of
            // them. Single-valued fields (id, customer, numbering, LR, dates, agent, remarks) come
            // from the first challan only. An empty list makes ObjChallan[0] throw, so nothing is
            // filled and the catch block reports it.
            try
            {
                int ChallanChallanCount = ObjChallan.Count;
                string strChallan = "";

                this.txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                this.txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Every challan number is followed by a comma and the trailing one is trimmed. For
                // challans 101 and 102 the text becomes "101,102".
                for (int pp = 0; pp < ChallanChallanCount; pp++)
                {
                    strChallan = strChallan + ObjChallan[pp].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallan.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                this.txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is built before txtP and txtTotal are read, because those two come from
                // the last row that Fill_TransactionINvoice leaves in place.
                Fill_TransactionINvoice(ObjChallan);

                int rowCount;
                rowCount = dataGridView1.Rows.Count;
                // The totals come from the last grid row's column 28 (pieces) and column 35
                // (amount). An empty grid gives index -1 and throws.
                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();

                txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        #endregion 

        #region Fetch Invoice from Grid of Challan Invoice

        /// <summary>
        /// Populate Transactions of Challan Invoice of Invoice
        /// </summary>
        /// <param name="ObjlstChallanTran"></param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // Rebuilds the grid from the item details of every challan in the list, in the wide
            // column layout. For each line it reads the item by id, then reads that item's group
            // by the group number the item stores, so every line costs two master reads. Rate and
            // subtotal are copied from the stored line as text rather than recomputed.
            try
            {
                int intItemId, intGrpId;

                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                int intChallanCount = ObjlstChallanTran.Count;

                AddColumns();
                // RowNo is incremented before each insert, so the first line goes in at index 1
                // with serial 1. Rows.Insert needs at least that many rows to exist after
                // AddColumns; otherwise it throws.
                int RowNo = 0;
                for (int i = 0; i < intChallanCount; i++)
                {
                    for (int Count = 0; Count < ObjlstChallanTran[i].ItemDetail.Count; Count++)
                    {
                        // Rows are inserted at RowNo, which keeps counting across the challans,
                        // so items from a later challan follow the rows already placed and their
                        // serial numbers go on. AddColumns runs once, before the first line.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;

                        intItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[Count].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(intItemId);

                        intGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(intGrpId);

                        // Column 1 is set to the fixed text "1" for every fetched line.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = intGrpId;
                        dataGridView1[3, RowNo].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].ItemName.ToString();
                        // The "I" marker makes these rows count as item lines for the duplicate
                        // and placement scans in SetAddItemNewOld.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].Desc2__IT_Desc2;

                        // Column 32 gets the stock quantity and column 33 the invoice quantity.
                        // Column 28 (pieces) and column 29 (meters) are filled separately.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[Count].StockQty__IT_StockQty.ToString());

                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[Count].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[Count].Pcs__IT_Pcs.ToString());

                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[Count].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[Count].SubTotal__IT_SubTotal.ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        #region Fetch Invoice

        /// <summary>
        /// This function is used to Fetch Invoice data
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            // Loads a saved job-work purchase by Id and fills the header, the grid, the charges
            // and the totals. The record read here is kept in the ObjInvoice field.
            // ProcessStockSaveFlag and strJobworkId are also set from it. After the header is
            // filled, Fillgv runs, then FillSetChargesAndTotal, then edit access is set, and then
            // the TDS and received-amount controls are filled. The stored bill amount is written
            // last.
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();


                dtpDate.Value = ObjInvoice.Date__IM_Date;

                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                this.txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                strJobworkId = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int rll = 0;
                // The sales account is matched by AmisysItem.Value against the stored account id.
                // The loop keeps going after a match, so the last matching entry sets the text.
                // With no match, cmbsales keeps its current text.
                for (rll = 0; rll < cmbsales.Items.Count; rll++)
                {
                    AmisysItem at = new AmisysItem();
                    at = (AmisysItem)cmbsales.Items[rll];
                    if (at.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbsales.Text = at.Text;
                    }
                }

                // Only the exact value "Cash" shows "Cash Purchase". Any other stored value,
                // including null, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Purchase";
                }

                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();


                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid is filled before FillSetChargesAndTotal runs, and the totals set there
                // come after the rows are present.
                Fillgv(Id);

                FillSetChargesAndTotal();
                // In "View" mode the gbWork group is disabled so its controls cannot be changed.
                // In every other mode it is enabled.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }

                // TDS

                for (int TDS = 0; TDS < cmbTDS.Items.Count; TDS++)
                {
                    // Setting Text to each entry's string is what moves SelectedItem. The loop
                    // stops when that item's Value equals the stored OrderId. With no match, the
                    // combo is left on the last entry.
                    cmbTDS.Text = cmbTDS.Items[TDS].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {

                        break;
                    }
                }

                // Show Amount if Received partially
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    // The received-amount label and box are shown only when some amount is
                    // recorded. When it is zero, their visibility is left as it was.
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set last, so txtTotal shows the stored bill amount after the grid and charge
                // calls above have run.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
    }
}
