// The members of the size-grid GST sales entry frmGInvoiceRESNew that no piece holds. Its grid
// (section SalesGInvoiceNewRES of AMI.ini) has the columns its pieces and its twins read and write
// by number: 2 barcode, 3 group, 4 item id, 5 item, 6 design, sizes XS, S, M in 7-9 and L to 10XL
// in 11-21, 10 the line type "I", 22 colour, 23 cut, 24 colour ids, 27 / 28 pieces, 29 metres,
// 31 unit, 34 rate, 35 amount, 36 MRP, 37 item discount, 40 discount, 43 / 44 HSN id and code,
// 45-52 taxable and GST, 55 net, 56 flat discount, 57 rate 2; the last column the cleared tick.
// The line add writes one line per colour of the size list, split by the size rates of the rate
// list, as the ZENVATEC sales order does on the same size columns; the save reads the lines as the
// purchase twin frmGPurchaseRESNew does, and the bill is read back as the ZENVATEC GST entry does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : System.Windows.Forms.Form
    {
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while the grid is rebuilt and set true only after
                // every step succeeds, so an exception anywhere in this method leaves it false.
                blnGridChanged = false;
                // Rows and columns are both emptied before the layout call, so the grid always
                // starts from nothing and never merges with a previous layout.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // With AllowUserToAddRows off, the grid has no trailing new row, so Rows.Count - 2
                // below is the second-to-last real row and not the one before an empty input row.
                dataGridView1.AllowUserToAddRows = false;
                // Every step below indexes Rows[0] and Rows[Rows.Count - 2], so this call must
                // leave at least two rows in the grid or the next lines throw and land in the
                // catch.
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNewRES", "InvoiceChargesId", ref dataGridView1);
                // The cleared tick is the last column; row 0 stays hidden and the round off row
                // gets its tick, as the built GST entries lay theirs out.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                // Cell 0 of that row is replaced with a new check box cell so that it can hold the
                // boolean true written on the next line.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                // The last column is the tick column just added; 20 pixels leaves room for the box
                // alone.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Called from a TextBox KeyPress handler to allow unsigned decimal input only. Setting
        /// e.Handled to true drops the key and false lets it through. t is passed by ref but only
        /// its Text is read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                #region Call Function
                // Once the text already contains a dot, only digits and backspace (char 8) are let
                // through, which allows at most one decimal point. The check reads only the
                // current text and ignores the caret position, so a dot typed in place of selected
                // text is still refused.
                if (t.Text.Contains('.'))
                {
                    // For example, with "12.5" already in the box, '7' and backspace pass, while
                    // '.', '-' and letters are dropped.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // With no dot present yet, one '.' is accepted in addition to digits and
                    // backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Sets chkPrintPreview from the company INI file, in the same SalesInvoiceNew section that
        /// SetAddItemNew reads for ItemRateType.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                #region Call Function
                string s_value;

                // The INI value defaults to "T", so preview is on when the key is missing. A value
                // other than "T" or "F" leaves the check box as it was.
                s_value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew",
                    "PrintPreview", "T");

                // The comparison is exact and case-sensitive, so a lower-case "t" or "f" is
                // treated like any other unknown value.
                if (s_value == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (s_value == "F")
                {
                    chkPrintPreview.Checked = false;
                }
                #endregion
            }

            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Rebuilds cmbGroup with an "--ALL--" entry carrying id 0 at the top, followed by one
        /// entry per group from ComboItemGroup. It then preselects the group that matches
        /// Program.oGlobal.ItemGroup by setting the combo's Text.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                #region Call Function
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                // The list returned by ComboItemGroup replaces the empty list created on the line
                // above.
                lstItem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        // Each entry shows the group name and carries the group id, so the id read
                        // back from the --ALL-- entry is 0.
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        // The Items index is i + 1 because "--ALL--" sits at index 0 ahead of the
                        // groups.
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // With no default group, "--ALL--" is selected. If the list is empty, the
                    // combo keeps only "--ALL--" and its text is not set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Writes each item line's own grid index into column 0, which Set_DataObject later stores
        /// as SrNo. Rows that are not marked "I" keep whatever column 0 already held.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                #region Call Function
                long I_TotalRowCount;
                int i;
                I_TotalRowCount = dataGridView1.Rows.Count;
                for (i = 0; i < I_TotalRowCount; i++)
                {
                    // Column 10 is read without a null check, so a row with no value there throws.
                    // The loop then ends in the catch, and rows after it keep their old numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The serial number is the grid index itself. Because of the hidden row 0,
                        // this numbers items from 1 only while every row before them is an "I"
                        // row.
                        dataGridView1[0, i].Value = i;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Sums a pieces line's sizes (7-9, 11-21) into its pieces (27, 28), times the colours of
        /// the line (24), as the ZENVATEC sales order does. Lines without sizes keep their pieces.
        /// </summary>
        public void Grid_Calculation()
        {
            // These are the same size columns as SizeColumns further down. Column 10, the line
            // type, sits between M and L and is skipped.
            int[] sizes = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };
            try
            {
                // The loop stops at Rows.Count - 1, so the final grid row is never recalculated.
                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {
                    if (dataGridView1[10, r].Value == null || dataGridView1[10, r].Value.ToString() != "I") continue;
                    // Only pieces lines, unit "P", are summed. Metre and kilo lines keep the
                    // quantities that were typed for them.
                    if (dataGridView1[31, r].Value == null || dataGridView1[31, r].Value.ToString() != "P") continue;
                    double total = 0;
                    bool sized = false;
                    foreach (int c in sizes)
                    {
                        if (dataGridView1[c, r].Value != null && dataGridView1[c, r].Value.ToString().Trim() != "")
                        {
                            // Non-numeric text in a size cell throws here. The empty catch then
                            // ends the whole pass silently, so this row and all rows after it keep
                            // their old pieces.
                            total += Convert.ToDouble(dataGridView1[c, r].Value.ToString());
                            sized = true;
                        }
                    }
                    // A line whose sizes are all blank keeps its typed pieces. A line whose sizes
                    // are all 0 still counts as sized and gets 0 pieces.
                    if (!sized) continue;
                    int len = 1;
                    string colours = Convert.ToString(dataGridView1[24, r].Value);
                    // Colour ids are comma separated. With no comma, including an empty string,
                    // the line counts as one colour, and a trailing comma adds one more part, so
                    // "4,7," counts as 3.
                    if (colours.Contains(","))
                    {
                        len = colours.Split(',').Length;
                    }
                    // For example, S 2, M 3 and L 5 give a total of 10; with colour ids "4,7,9"
                    // column 27 gets 10 and column 28 gets 30.
                    dataGridView1[27, r].Value = total;
                    // Column 28, the total across all colours, is the value Set_DataObject saves
                    // as Pcs. Column 27 keeps the count for a single colour.
                    dataGridView1[28, r].Value = Math.Round(total * len, 2);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validates the entry boxes and then lets SetAddItemNew write the line. Afterwards, focus
        /// moves to the box named by the AddItemFocus key of the INI Invoice section.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // A PCS line needs pieces above zero unless the item's group is the one in
                    // GSTChargesGroup. Both ids are compared by their string form.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0 && alstItem.SelGroupId.ToString() != Program.oGlobal.GSTChargesGroup.ToString())
                    {
                        MessageBox.Show("Add Pcs");
                        txtPcs.Focus();
                        return;
                    }
                }
                else if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                {
                    MessageBox.Show("Add Mtrs");
                    txtmtrs.Focus();
                    return;
                }
                // SetAddItemNew checks the item again and may still stop at its own zero-rate
                // prompt, after which focus is set below anyway.
                SetAddItemNew();
                // With the key missing, the value is "Group". Any value other than "Item" or
                // "Barcode" sends focus to the group combo.
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (s == "Item")
                {
                    alstItem.Focus();
                }
                else if (s == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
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

        /// <summary>
        /// Writes the entered item into the grid: one line per colour of the size list (or one
        /// line when no sizes were given), each size in its column. When the customer's rate list
        /// prices the item by size groups, a colour gives one line per rate row whose sizes it
        /// holds, at that row's rate. Flag "E" writes the first line over the line being edited.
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
                // A blank rate becomes "0", so the parse below succeeds and the zero-rate question
                // is asked.
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative rate needs confirmation. Answering No returns before anything
                // is written to the grid, leaving Flag and the entry boxes unchanged.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drd = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drd == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // intAdd is the grid index of the first line to write. A new entry starts at 1 and
                // adds one per "I" row, so three item lines in rows 1 to 3 give 4, the row just
                // after them.
                int intAdd = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intAdd = intAdd + 1;
                        }
                    }
                }
                else
                {
                    // When editing, IntRow is the row being changed. Set_Line overwrites that row
                    // for the first line and, because it resets Flag to "N", inserts any further
                    // lines after it.
                    intAdd = IntRow;
                }
                // blnGridChanged stays false until all lines are written and numbered, and is set
                // true again only on success.
                blnGridChanged = false;
                DataTable dtRate = new DataTable();
                string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                // The rate list is looked up for the selected customer and item. The INI value,
                // "1" when the key is missing, is passed on unchanged as the rate type.
                dtRate = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, "", ItemRateType);
                // Lines are split by size rates only when the rate list returns more than one row
                // and sizes were entered. A single rate row, or no sizes at all, uses txtRate for
                // a single line per colour.
                bool rowadd = dtRate.Rows.Count > 1 && lstInvoiceTran.Count > 0;

                // colours refers to the same list as lstInvoiceTran, which is replaced with a new
                // empty list only after the loop.
                List<OrderTransaction> colours = lstInvoiceTran;
                if (colours.Count == 0)
                {
                    // A single null entry means no sizes, so the loop still writes exactly one
                    // line. Set_Line then leaves the size columns blank and takes colour and
                    // colour ids from txtColor and txtColorId.
                    colours = new List<OrderTransaction> { null };
                }
                for (int j = 0; j < colours.Count; j++)
                {
                    if (rowadd)
                    {
                        for (int Ri = 0; Ri < dtRate.Rows.Count; Ri++)
                        {
                            List<string> rowSizes = new List<string>();
                            if (dtRate.Rows[Ri]["Size"] != null && dtRate.Rows[Ri]["Size"].ToString() != "")
                            {
                                // The size list is split on commas without trimming, so "S, M"
                                // yields " M". That part matches no code in Size_Qty and counts as
                                // 0.
                                rowSizes.AddRange(dtRate.Rows[Ri]["Size"].ToString().Split(','));
                            }
                            bool size_exist = false;
                            foreach (string sz in rowSizes)
                            {
                                // A rate row is used for a colour only when at least one of its
                                // sizes has a quantity above 0. For example, rows "S,M" at 300 and
                                // "L,XL" at 350 with S 2 and L 1 give two lines: S 2 at 300, and L
                                // 1 at 350.
                                if (Size_Qty(colours[j], sz) > 0)
                                {
                                    size_exist = true;
                                }
                            }
                            // A size that appears in no rate row is written as 0 on every line, so
                            // its quantity is not carried into the grid.
                            if (!size_exist) continue;
                            double Rate = 0;
                            if (dtRate.Rows[Ri]["Rate"] != null && dtRate.Rows[Ri]["Rate"].ToString() != "")
                            {
                                // A blank rate in the rate list gives a rate of 0 without the
                                // confirmation asked for txtRate.
                                Rate = Convert.ToDouble(dtRate.Rows[Ri]["Rate"].ToString());
                            }
                            Set_Line(intAdd, colours[j], rowSizes, Rate);
                            intAdd++;
                        }
                    }
                    else
                    {
                        Set_Line(intAdd, colours[j], null, double.Parse(txtRate.Text));
                        intAdd++;
                    }
                }
                // After the lines are written, the form goes back to new-entry mode and the size
                // list is emptied for the next item.
                Flag = "N";
                btnAdd.Text = "&Add";
                lstInvoiceTran = new List<OrderTransaction>();
                // Serial numbers are refreshed first, then the entry boxes are cleared, and then
                // Grid_Calculation sums sizes into pieces before the grid's amounts are
                // recalculated.
                Fill_SequenceNo();
                Clear_GridTextBoxes();
                Grid_Calculation();
                blnGridChanged = true;
                AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // The size codes of the rate list and the size dialog, with their grid columns.
        static readonly string[] SizeCodes = { "XS", "S", "M", "L", "XL", "2XL", "3XL", "4XL", "5XL", "6XL", "7XL", "8XL", "9XL", "10XL" };
        /// <summary>
        /// This array runs parallel to SizeCodes: entry k of one belongs to entry k of the other,
        /// so both must keep the same length and order.
        /// </summary>
        static readonly int[] SizeColumns = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

        /// <summary>
        /// Returns one colour's quantity for a size code. The match is exact and case-sensitive,
        /// and an unknown code gives 0. SetAddItemNew calls it only when rowadd holds, so the null
        /// entry it adds for an empty list never reaches it.
        /// </summary>
        static double Size_Qty(OrderTransaction t, string code)
        {
            switch (code)
            {
                case "XS": return t.XS__IT_XS;
                case "S": return t.S__IT_S;
                case "M": return t.M__IT_M;
                case "L": return t.L__IT_L;
                case "XL": return t.XL__IT_XL;
                case "2XL": return t.TwoXL__IT_2XL;
                case "3XL": return t.ThreeXL__IT_3XL;
                case "4XL": return t.FourXL__IT_4XL;
                case "5XL": return t.FiveXL__IT_5XL;
                case "6XL": return t.SixXL__IT_6XL;
                case "7XL": return t.SevenXL__IT_7XL;
                case "8XL": return t.EightXL__IT_8XL;
                case "9XL": return t.NineXL__IT_9XL;
                case "10XL": return t.TenXL__IT_10XL;
            }
            return 0;
        }

        /// <summary>
        /// Writes one line at row r (inserted unless a line is being edited): the item and boxes,
        /// the colour's sizes (only those of rowSizes when given), and the rate.
        /// </summary>
        void Set_Line(int r, OrderTransaction colour, List<string> rowSizes, double rate)
        {
            // With Flag "N", a new row is inserted at r and later rows move down. Any other flag
            // overwrites row r in place.
            if (Flag == "N")
            {
                dataGridView1.Rows.Insert(r, 1);
            }
            // Resetting Flag here means that, during an edit, only the first line written
            // overwrites a row and the rest are inserted.
            Flag = "N";
            // The serial number is set to r for now; Fill_SequenceNo renumbers all item lines
            // after the add.
            dataGridView1[0, r].Value = r;
            dataGridView1[1, r].Value = 0;
            dataGridView1[2, r].Value = txtBarCode.Text.ToString();
            dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
            dataGridView1[4, r].Value = alstItem.SelId;
            dataGridView1[5, r].Value = alstItem.SelText;
            dataGridView1[6, r].Value = txtDesign.Text.ToString();
            dataGridView1[10, r].Value = "I";
            for (int k = 0; k < SizeCodes.Length; k++)
            {
                // Each size cell is cleared first, so an overwritten row keeps no sizes from its
                // previous content. With no colour the cells stay null, which Grid_Calculation
                // treats as blank.
                dataGridView1[SizeColumns[k], r].Value = null;
                if (colour != null)
                {
                    // With rowSizes null, every size of the colour is copied. Otherwise sizes
                    // outside the rate row are written as 0 rather than left blank, so
                    // Grid_Calculation still treats the line as sized.
                    dataGridView1[SizeColumns[k], r].Value = (rowSizes == null || rowSizes.Contains(SizeCodes[k])) ? Size_Qty(colour, SizeCodes[k]) : 0;
                }
            }
            // The colour name and colour ids fall back to the text boxes when there is no colour
            // entry or its field is null.
            dataGridView1[22, r].Value = colour != null && colour.Color__IT_Color != null ? colour.Color__IT_Color : txtColor.Text.ToString();
            dataGridView1[24, r].Value = colour != null && colour.ColorIds__IT_ColorIds != null ? colour.ColorIds__IT_ColorIds : txtColorId.Text.ToString();
            // The unit code is "M" for MTRS, "K" for KG, and "P" for any other text, PCS included.
            if (cmbPCSMtrs.Text == "MTRS")
            {
                dataGridView1[31, r].Value = "M";
            }
            else if (cmbPCSMtrs.Text == "KG")
            {
                dataGridView1[31, r].Value = "K";
            }
            else
            {
                dataGridView1[31, r].Value = "P";
            }
            // Both pieces columns start from txtPcs. For a sized "P" line, Grid_Calculation then
            // replaces them with the summed sizes.
            dataGridView1[27, r].Value = txtPcs.Text.ToString();
            dataGridView1[28, r].Value = txtPcs.Text.ToString();
            dataGridView1[29, r].Value = txtmtrs.Text.ToString();
            // Column 33 holds the pieces for a "P" line and the metres otherwise, so a KG line
            // with txtmtrs "12.5" gets 12.5.
            dataGridView1[33, r].Value = dataGridView1[31, r].Value.ToString() == "P" ? txtPcs.Text.ToString() : txtmtrs.Text.ToString();
            dataGridView1[34, r].Value = rate;
            dataGridView1[36, r].Value = txtMRP.Text.ToString();
            dataGridView1[37, r].Value = txtItemDecPer.Text.ToString();
            string s = txtDiscper.Text.ToString();
            dataGridView1[40, r].Value = s;
            // Column 40 keeps the typed discount text, saved as Remark4, while column 41 strips
            // "%" and "=" for the numeric DiscPer. For example, "10%" becomes "10".
            dataGridView1[41, r].Value = s.Replace("%", string.Empty).Replace("=", string.Empty).Trim();
            // The HSN id is written as text; Set_DataObject parses it back with long.Parse.
            dataGridView1[43, r].Value = alstHSNCode.SelId.ToString();
            dataGridView1[44, r].Value = alstHSNCode.SelText;
            // Only the GST percentages are written here. Columns 45, 47, 49, 51 and 52 are not set
            // by this method.
            dataGridView1[46, r].Value = txtcgstper.Text.ToString();
            dataGridView1[48, r].Value = txtsgstper.Text.ToString();
            dataGridView1[50, r].Value = txtIgstPer.Text.ToString();
            dataGridView1[56, r].Value = txtFlatDiscount.Text.ToString();
            dataGridView1[57, r].Value = txtRate2.Text.ToString();
            // The selection moves to the first cell of the line just written.
            dataGridView1.CurrentCell = dataGridView1[0, r];
        }

        /// <summary>
        /// Resets the line entry boxes after an add or on a full clear. It also empties
        /// lstInvoiceTran, so the next add starts with no sizes.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtBarCode.Text = "";
                txtDesign.Text = "";
                txtPcs.Text = "";
                txtmtrs.Text = "";
                txtRate.Text = "";
                txtRate1.Text = "";
                txtMRP.Text = "";
                txtItemDecPer.Text = "";
                txtDiscper.Text = "";
                txtFlatDiscount.Text = "";
                txtRate2.Text = "";
                // The unit list is rebuilt on every call, so it always holds PCS, MTRS and KG in
                // that order, with PCS selected.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                txtmtrs.Enabled = true;
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                lstInvoiceTran = new List<OrderTransaction>();
                frmflag = false;
                blnsizeflag = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills ObjInvoice from the header and the grid. Returns false when done, true when an
        /// error was caught and shown.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A blank or non-numeric invoice number throws here, and the method returns true
                // through the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                // The order id is saved only when an order number is shown; otherwise 0 is stored.
                ObjInvoice.OrderId__IM_OrderId = txtOrderNo.Text != "" ? SelectedOrderId : 0;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // A blank bale count is saved as 0, while non-numeric text throws.
                ObjInvoice.NoOFBale__IM_NoOfBale = txtNoOfBales.Text != "" ? int.Parse(txtNoOfBales.Text.ToString()) : 0;
                ObjInvoice.CommFlag__IM_CommFlag = 'R';
                // Any text other than "Cash Sale" is saved as "Credit". Fill_ControlsWithData maps
                // it back the same way.
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // Each of these three combos must have a SelectedValue. A missing selection
                // throws, and the save reports failure through the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The customer's address and GST number are taken from the account record at save
                // time, not from any box on the form.
                ABM6_Account.Account accOb = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = accOb.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = accOb.AccDetails.CGSTNo__AD_CGSTNo;
                // EntryDate is set only for a new bill, so an edited bill keeps the value loaded
                // with it. ModifiedDate is refreshed on every save.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.AgentCommPer__IM_AgentCommPer = txtAgentComPer.Text != "" ? Convert.ToDouble(txtAgentComPer.Text.ToString()) : 0;
                ObjInvoice.SCommType__IM_SCommType = cmbSCommtype.Text.ToString();
                ObjInvoice.PymtDays__IM_PymtDays = txtpymtdays.Text.Trim() != "" ? int.Parse(txtpymtdays.Text.ToString()) : 0;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                // NetAmt is copied from ReceivedAmount.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                // The totals come from the grid's summary rows, so they are read first.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // For example, a bill of 1000 with 400 received is saved as "F", and with 1000
                // received as "T".
                ObjInvoice.Cleared__IM_Cleared = ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount ? "F" : "T";

                //Clear Invoice detail list.
                int k = ObjInvoice.InvoiceItemDetail.Count;
                // The list is emptied from the last index down, so each Remove targets an item
                // that still exists. Rows are then rebuilt from the grid on every call, so
                // repeated saves do not duplicate lines.
                if (k > 0)
                {
                    for (int i = k - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                //Write Transaction Data log
                TransactionLogString = "frmGInvoiceRESNew ~ Set_DataObject Set Transaction Data   Start. ";
                // The transaction log line is written once here. TransactionLogString keeps
                // growing with each serial number below but is not written again in this method.
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Transaction Detail Save Started.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 are item lines; every other row is
                    // skipped. Column 10 must hold a value on every row, or ToString throws.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction TempInvoiceTran = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Serial number, item id, item name, description, rate type, rate and
                        // total (columns 0, 4, 5, 6, 31, 34, 35) are read without a null check, so
                        // an item row missing any of them fails the whole save.
                        TempInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        TempInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TempInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();

                        // Column 2 is saved as Extra4 only when it holds a value; a null leaves
                        // Extra4 at its default.
                        if (dataGridView1[2, i].Value != null)
                            TempInvoiceTran.Extra4__IT_Extra4 = dataGridView1[2, i].Value.ToString();

                        TempInvoiceTran.Desc2__IT_Desc2 = dataGridView1[6, i].Value.ToString();
                        TempInvoiceTran.ManualClear__IT_ManualCLeared = "F";
                        TempInvoiceTran.Extra1__IT_Extra1 = "F";
                        // The last grid column is the cleared checkbox. A ticked box stores Extra1
                        // as "T"; otherwise it stays at "F".
                        if (dataGridView1[dataGridView1.Columns.Count - 1, i].Value != null && dataGridView1[dataGridView1.Columns.Count - 1, i].Value.ToString() != "")
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.Columns.Count - 1, i].Value) == true)
                            {
                                TempInvoiceTran.Extra1__IT_Extra1 = "T";
                            }
                        }
                        // Size quantities from XS through 10XL are optional. A blank cell leaves
                        // the property at its default, and non-numeric text throws.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XS__IT_XS = double.Parse(dataGridView1[7, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.S__IT_S = double.Parse(dataGridView1[8, i].Value.ToString());
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.M__IT_M = double.Parse(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.L__IT_L = double.Parse(dataGridView1[11, i].Value.ToString());
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XL__IT_XL = double.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TwoXL__IT_2XL = double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.ThreeXL__IT_3XL = double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FourXL__IT_4XL = double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FiveXL__IT_5XL = double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SixXL__IT_6XL = double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SevenXL__IT_7XL = double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.EightXL__IT_8XL = double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString().Trim() != "")
                        {

                            TempInvoiceTran.NineXL__IT_9XL = double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TenXL__IT_10XL = double.Parse(dataGridView1[21, i].Value.ToString());
                        }



                        // The colour ids and colour name are stored as they are, empty strings
                        // included; only a null cell is skipped.
                        if (dataGridView1[24, i].Value != null)
                            TempInvoiceTran.ColorIds__IT_ColorIds = dataGridView1[24, i].Value.ToString();

                        if (dataGridView1[22, i].Value != null)
                            TempInvoiceTran.Color__IT_Color = dataGridView1[22, i].Value.ToString();
                        // Cut is parsed only when present, and non-numeric text throws.
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        // Pcs comes from column 28, the total across all colours, not from the
                        // single-colour column 27.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        // InvQty comes from column 33, which Set_Line filled with pieces or metres
                        // according to the unit.
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }

                        TempInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TempInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // Stock quantity defaults to pieces, but metres above zero replace it.
                        // For example, 10 pcs with 25.5 mtrs gives a stock quantity of 25.5, and
                        // 10 pcs with 0 mtrs gives 10.
                        TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Pcs__IT_Pcs;
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            if (TempInvoiceTran.Mtrs__IT_Mtrs > 0)
                                TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Mtrs__IT_Mtrs;
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }
                        TempInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[43, i].Value.ToString());
                        }

                        // The raw discount text goes to Remark4 and the cleaned number from column
                        // 41 goes to DiscPer.
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        // The item discount in column 37 is kept as text in Extra3, without
                        // parsing.
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Extra3__IT_Extra3 = dataGridView1[37, i].Value.ToString();
                        }
                        if (dataGridView1[38, i].Value != null && dataGridView1[38, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FREESIZE__IT_FREESIZE = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }

                        // The taxable amount and GST amounts are read from whatever the grid
                        // calculation left in columns 45 to 52; a blank cell keeps the default
                        // value.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }


                        // The total GST percentage is the sum of the three parts. For example,
                        // CGST 2.5 plus SGST 2.5 plus IGST 0 gives 5, and CGST 0 plus SGST 0 plus
                        // IGST 12 gives 12.
                        TempInvoiceTran.GSTPer__IT_GSTPer = TempInvoiceTran.SGSTPer__IT_SGSTPer + TempInvoiceTran.CGSTPer__IT_CGSTPer + TempInvoiceTran.IGSTPer__IT_IGSTPer;
                        // SubTotal is read from the net column 55.
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // A line with neither metres nor pieces above zero is dropped silently,
                        // even if its other cells are filled.
                        if (TempInvoiceTran.Mtrs__IT_Mtrs > 0 || TempInvoiceTran.Pcs__IT_Pcs > 0)
                        {
                            ObjInvoice.InvoiceItemDetail.Add(TempInvoiceTran);
                        }
                    }
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // false means the object was filled. A caller must treat true as a failed fill and
                // must not save.
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Reloads saved transaction rows into the grid for editing. Rows go in from index 1, so
        /// grid row 0 is left as it was after AddColumns.
        /// </summary>
        public void Fillgv(long Id, long OrderId)
        {
            try
            {
                // The grid columns must exist before any cell index below is written.
                AddColumns();
                DataTable dtGetItem = new DataTable();
                // The saved rows are read into the table by ref.
                Program.ObjInvoiceDL.ReadTransactionForRES(Id, ref dtGetItem);
                // This is cleared before filling so that loading saved rows is not counted as a
                // user change.
                blnGridChanged = false;
                // Each row is inserted at i + 1, so saved lines fill rows 1 to n in their stored
                // order, and the other rows AddColumns created are pushed below them.
                for (int i = 0; i < dtGetItem.Rows.Count; i++)
                {
                    // DataGridView.Rows.Insert needs an index no greater than the current row
                    // count. Inserting at i + 1 therefore requires at least one row to exist
                    // before the loop starts.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = dtGetItem.Rows[i]["IT_SrNo"].ToString();
                    dataGridView1[3, i + 1].Value = dtGetItem.Rows[i]["GrpName"].ToString();
                    dataGridView1[4, i + 1].Value = dtGetItem.Rows[i]["IT_ItemId"].ToString();
                    dataGridView1[5, i + 1].Value = dtGetItem.Rows[i]["ItemName"].ToString();
                    dataGridView1[6, i + 1].Value = dtGetItem.Rows[i]["IT_Desc2"].ToString();
                    // The barcode is restored from Extra4, where Set_DataObject saved it.
                    dataGridView1[2, i + 1].Value = dtGetItem.Rows[i]["IT_Extra4"].ToString();
                    // Marking the row "I" makes Set_DataObject treat it as an item line when the
                    // record is saved again.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[7, i + 1].Value = dtGetItem.Rows[i]["IT_XS"].ToString();
                    dataGridView1[8, i + 1].Value = dtGetItem.Rows[i]["IT_S"].ToString();
                    dataGridView1[9, i + 1].Value = dtGetItem.Rows[i]["IT_M"].ToString();
                    dataGridView1[11, i + 1].Value = dtGetItem.Rows[i]["IT_L"].ToString();
                    dataGridView1[12, i + 1].Value = dtGetItem.Rows[i]["IT_XL"].ToString();
                    dataGridView1[13, i + 1].Value = dtGetItem.Rows[i]["IT_2XL"].ToString();
                    dataGridView1[14, i + 1].Value = dtGetItem.Rows[i]["IT_3XL"].ToString();
                    dataGridView1[15, i + 1].Value = dtGetItem.Rows[i]["IT_4XL"].ToString();
                    dataGridView1[16, i + 1].Value = dtGetItem.Rows[i]["IT_5XL"].ToString();
                    dataGridView1[17, i + 1].Value = dtGetItem.Rows[i]["IT_6XL"].ToString();
                    dataGridView1[18, i + 1].Value = dtGetItem.Rows[i]["IT_7XL"].ToString();
                    dataGridView1[19, i + 1].Value = dtGetItem.Rows[i]["IT_8XL"].ToString();
                    dataGridView1[20, i + 1].Value = dtGetItem.Rows[i]["IT_9XL"].ToString();
                    dataGridView1[21, i + 1].Value = dtGetItem.Rows[i]["IT_10XL"].ToString();
                    // Column 22 is filled from ColorCode in the read, while the colour ids come
                    // from IT_ColorIds.
                    dataGridView1[22, i + 1].Value = dtGetItem.Rows[i]["ColorCode"].ToString();
                    dataGridView1[24, i + 1].Value = dtGetItem.Rows[i]["IT_ColorIds"].ToString();
                    dataGridView1[23, i + 1].Value = dtGetItem.Rows[i]["IT_Cut"].ToString();
                    // Pieces are written to both column 27 and column 28. Set_DataObject reads
                    // pieces from column 28.
                    dataGridView1[27, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[28, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, i + 1].Value = dtGetItem.Rows[i]["IT_Mtrs"].ToString();
                    // The saved rate type is restored, so "P" lines are again summed by
                    // Grid_Calculation on the next add.
                    dataGridView1[31, i + 1].Value = dtGetItem.Rows[i]["IT_RateType"].ToString();
                    // InvQty is restored into column 33, the column Set_DataObject reads it from.
                    dataGridView1[33, i + 1].Value = dtGetItem.Rows[i]["IT_InvQty"].ToString();
                    dataGridView1[34, i + 1].Value = dtGetItem.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[30, i + 1].Value = dtGetItem.Rows[i]["IT_PTS"].ToString();
                    dataGridView1[32, i + 1].Value = dtGetItem.Rows[i]["IT_PTR"].ToString();
                    // The saved taxable amount is shown in column 35, which Set_DataObject reads
                    // back as Total1.
                    dataGridView1[35, i + 1].Value = dtGetItem.Rows[i]["IT_TaxablAmt"].ToString();
                    dataGridView1[44, i + 1].Value = dtGetItem.Rows[i]["HSNCode"].ToString();
                    dataGridView1[36, i + 1].Value = dtGetItem.Rows[i]["IT_MRP"].ToString();
                    dataGridView1[43, i + 1].Value = dtGetItem.Rows[i]["IT_HSNId"].ToString();
                    // Extra3 returns to column 37, the item discount column it was saved from.
                    dataGridView1[37, i + 1].Value = dtGetItem.Rows[i]["IT_Extra3"].ToString();
                    dataGridView1[38, i + 1].Value = dtGetItem.Rows[i]["IT_FreeQty"].ToString();
                    dataGridView1[39, i + 1].Value = dtGetItem.Rows[i]["IT_FREESIZE"].ToString();
                    // Remark4 returns to column 40 as text, and DiscPer returns to column 41 as a
                    // number.
                    dataGridView1[40, i + 1].Value = dtGetItem.Rows[i]["IT_Remark4"].ToString();
                    dataGridView1[41, i + 1].Value = dtGetItem.Rows[i]["IT_DisPer"].ToString();
                    dataGridView1[42, i + 1].Value = dtGetItem.Rows[i]["IT_DisAmt"].ToString();
                    dataGridView1[46, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTPer"].ToString();
                    dataGridView1[47, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTAmt"].ToString();
                    dataGridView1[48, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTPer"].ToString();
                    dataGridView1[49, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTAmt"].ToString();
                    dataGridView1[50, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTPer"].ToString();
                    dataGridView1[51, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTAmt"].ToString();
                    dataGridView1[52, i + 1].Value = dtGetItem.Rows[i]["IT_TotalGST"].ToString();
                    dataGridView1[55, i + 1].Value = dtGetItem.Rows[i]["IT_SubTotal"].ToString();
                    string IsCleared = dtGetItem.Rows[i]["IT_Extra1"].ToString();
                    // Only "T" ticks the cleared checkbox in the last column. Any other value
                    // leaves it unticked, which mirrors how Set_DataObject writes Extra1.
                    if (IsCleared == "T")
                    {
                        // The tick is written only for "T"; other rows leave the last column as
                        // AddColumns set it.
                        dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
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
        /// Loads a saved bill into the header and its lines into the grid, for the list's edit.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The loaded bill replaces ObjInvoice, so a later Set_DataObject fills and saves
                // this same object.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZENVATEC(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // The customer id and name as loaded are kept apart from the picker, which the
                // user may change afterwards.
                EditCustId = alstcustomerNew.SelId;
                EditCustName = alstcustomerNew.SelText;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // These combos are set by value, so each saved id must exist among their items for
                // the selection to take.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // This reverses the save mapping, where anything but "Cash Sale" was stored as
                // "Credit".
                cmbCashCredit.Text = ObjInvoice.CashCredit__IM_CashCredit == "Cash" ? "Cash Sale" : "Credit Sale";
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                // The original order id is kept both as a number and as text on the invoice object
                // before SelectedOrderId is set.
                OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                ObjInvoice.OldOrderId = ObjInvoice.OrderId__IM_OrderId.ToString();
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                // The haste name is shown only for a real id; with 0 the picker text is left as it
                // was.
                if (alstHaste.SelId > 0)
                {
                    alstHaste.SelText = ObjInvoice.HasteName;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                cmbSCommtype.Text = ObjInvoice.SCommType__IM_SCommType.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3.ToString();
                txtTransportDetail.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;
                // The grid is rebuilt only after the header is set. Fillgv calls AddColumns
                // itself, so any lines already in the grid are discarded.
                Fillgv(Id, ObjInvoice.OrderId__IM_OrderId);
                GvId = Id;
                // Amounts and GST are recalculated on the loaded lines, and then the charges and
                // totals are filled in.
                AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);
                FillSetChargesAndTotal();
                // blnGridChanged is set true again only here, after Fillgv left it false during
                // loading.
                blnGridChanged = true;
                // The received amount is shown only when it is above zero. Otherwise the box keeps
                // whatever visibility it already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box shows the saved bill amount, not a value recalculated from the
                // grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                txtInvNo.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the header for a new bill: a generic clear of the form's controls, then the
        /// pickers, header boxes and combos, and finally the line entry through
        /// Clear_GridTextBoxes.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                GvId = 0;
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtBaleNo.Text = "";
                txtOrderNo.Text = "";
                txtNoOfBales.Text = "";
                txtAgentComPer.Text = "";
                txtCity.Text = "";
                SelectedOrderId = 0;
                // The commission type list is rebuilt each time, with "Pcs" selected by default.
                cmbSCommtype.Items.Clear();
                cmbSCommtype.Items.Add("Pcs");
                cmbSCommtype.Items.Add("Per(%)");
                cmbSCommtype.Text = cmbSCommtype.Items[0].ToString();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                // The default registration type is "UnRegistered", the item at index 1.
                cmbRegisterd.Text = cmbRegisterd.Items[1].ToString();
                chkIsIGST.Checked = false;
                // The received amount is hidden again; Fill_ControlsWithData shows it only for a
                // bill with a received amount above zero.
                lblRcvd.Visible = false;
                txtRcvdAmt.Visible = false;
                Clear_GridTextBoxes();
                // The transaction list is replaced with a new empty list, so nothing from the
                // previous bill carries over.
                lsttransaction = new List<InvoiceTransaction>();
                alstcustomerNew.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
