/*
 * Adds and edits the item lines of a sales order in dataGridView1. In the grid, column 10 marks a
 * row as an item row ("I"), columns 7 to 21 hold per-size quantities, and columns 33 to 35 hold
 * pieces, rate and amount. Double-clicking an item row runs Fill_Controls_From_GridView, which
 * copies that row back into the entry controls, stores its index in IntRow, appends its sizes to
 * lstInvoiceTran and sets Flag to "E". SetAddItemNew then either overwrites that row or, when Flag
 * is "N", inserts new rows built from lstInvoiceTran and the customer's rate list. The
 * blnGridChanged field controls whether dataGridView1_CellValueChanged recalculates, so bulk cell
 * writes can be made without a recalculation after each one. The other handlers limit which cells
 * can be edited, block edits and deletes of rows whose column 25 is above zero, toggle the last
 * column with Space, and move the cursor on Enter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using IxveRix.Defination;
using System.Data.SqlClient;
using ABM6_Item;
using ABM6_Item.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        #region Add Item
        /// <summary>
        /// Builds grid rows for the item chosen in alstItem. When the rate list returns at most one
        /// rate, it makes one row per lstInvoiceTran entry. When it returns several, it makes one
        /// row per entry and rate row, but only where a size listed on the rate row has a positive
        /// quantity in that entry. Afterwards it renumbers, clears the entry boxes and
        /// recalculates.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int intAdd = 0;
                // A SelId of 0 means no item has been chosen, and the method returns before
                // touching the grid.
                if (alstItem.SelId == 0) // Check Item Selected or not
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                
                // An empty rate becomes "0" so that the conversion below does not throw on empty
                // text and the zero-rate prompt handles it. Text that is not numeric still throws
                // and ends in the catch block.
                if(txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // A rate of zero or less is accepted only after the user confirms. Answering No
                // returns with focus on the rate box and nothing added.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drd = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drd == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // intAdd is the row index where writing starts. In new mode it starts at 1 and
                // grows by one for each existing item row, so with three item rows it becomes 4.
                // In any other mode it is IntRow, the row loaded for editing.
                intAdd = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intAdd = intAdd + 1;
                        }
                    }
                }
                else
                {
                    intAdd = IntRow;
                }
                // A row counts as a duplicate when it is an item row whose column 4 item id equals
                // the selected id. The row being edited (IntRow) is skipped so that re-saving an
                // edited line does not match itself.
                String strduplcat = "";
                int rcount = (int)dataGridView1.Rows.Count;
                for (int i = 0; i < (rcount - 34); i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strduplcat = "T";
                        }
                    }
                }
                // Duplicate items are allowed only when the user answers Yes. Otherwise focus
                // returns to the item selector and nothing changes.
                if (strduplcat.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Turning blnGridChanged off makes dataGridView1_CellValueChanged skip its
                // recalculation while the many cell writes below happen. It is turned back on
                // after the loop and in the catch block.
                blnGridChanged = false;
                RateList objItemRate = new RateList();
                Boolean rowadd = false;
                DataTable dtRate = new DataTable();
                // The rate type comes from the company INI file (section "SalesInvoiceNew", key
                // "ItemRateType", default "1"). It is passed to ReadItem_Rate together with the
                // customer id and item id to get the rate rows.
                String ItemRateType=ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                dtRate = Program.ObjRateListDL.ReadItem_Rate(alstCustomer.SelId,alstItem.SelId, "", ItemRateType);

                // Several rate rows switch the method to per-size mode, where each rate row has
                // its own "Size" list and "Rate". One row or none uses the single-rate branch with
                // the rate typed in txtRate.
                if (dtRate.Rows.Count > 1)
                {
                    rowadd = true;
                }

                // Each lstInvoiceTran entry holds a colour and the quantities per size for one
                // line. An empty list adds no rows, but the renumbering, clearing and
                // recalculation at the end still run.
                for (int j = 0; j < lstInvoiceTran.Count; j++)
                {
                    if (rowadd)
                    {
                        for (int Ri = 0; Ri < dtRate.Rows.Count; Ri++)
                        {
                            // A comma is added at the end so that the loop below also reads the
                            // last token. For example, "S,M" becomes "S,M,", giving "S" and then
                            // "M" and leaving sizes empty. A DBNull or empty Size leaves sizes as
                            // "", so the loop is skipped and no row comes from this rate row.
                            string sizes = "";
                            Boolean size_exist = false;
                            if (dtRate.Rows[Ri]["Size"] != null && dtRate.Rows[Ri]["Size"].ToString() != "")
                            {
                                sizes = dtRate.Rows[Ri]["Size"].ToString() + ",";
                            }
                            string Values = "";

                            // size_exist becomes true as soon as one listed size has a positive
                            // quantity in this entry. For example, with Size "XL,2XL", XL 0 and
                            // 2XL 5, it becomes true on the second token. Tokens must match
                            // exactly, so "S, M" yields " M", which matches no size.
                            while (sizes.Contains(","))
                            {
                                Values = sizes.Substring(0, sizes.IndexOf(","));
                                sizes = sizes.Substring(sizes.IndexOf(",") + 1);
                                if (Values == "S" && lstInvoiceTran[j].S__IT_S > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "M" && lstInvoiceTran[j].M__IT_M > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "L" && lstInvoiceTran[j].L__IT_L > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "XL" && lstInvoiceTran[j].XL__IT_XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "2XL" && lstInvoiceTran[j].TwoXL__IT_2XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "3XL" && lstInvoiceTran[j].ThreeXL__IT_3XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "4XL" && lstInvoiceTran[j].FourXL__IT_4XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "5XL" && lstInvoiceTran[j].FiveXL__IT_5XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "6XL" && lstInvoiceTran[j].SixXL__IT_6XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "7XL" && lstInvoiceTran[j].SevenXL__IT_7XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "8XL" && lstInvoiceTran[j].EightXL__IT_8XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "9XL" && lstInvoiceTran[j].NineXL__IT_9XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "10XL" && lstInvoiceTran[j].TenXL__IT_10XL > 0)
                                {
                                    size_exist = true;
                                }
                                else if (Values == "XS" && lstInvoiceTran[j].XS__IT_XS > 0)
                                {
                                    size_exist = true;
                                }
                            }
                            // A rate row whose listed sizes all have zero quantity in this entry
                            // produces no grid row.
                            if (size_exist)
                            {
                                // The check loop above used up sizes and left it as "", so the
                                // list is built again before the quantities are copied.
                                if (dtRate.Rows[Ri]["Size"] != null && dtRate.Rows[Ri]["Size"].ToString() != "")
                                {
                                    sizes = dtRate.Rows[Ri]["Size"].ToString() + ",";
                                }
                                // A blank row is inserted only in new mode. Otherwise the row at
                                // intAdd, which is IntRow, is overwritten in place.
                                if (Flag == "N")
                                {
                                    dataGridView1.Rows.Insert(intAdd, 1);
                                }

                                // Column 0 gets the running index, columns 2 to 6 get the group,
                                // item and bar code, and column 10 gets "I". Other handlers check
                                // column 10 to tell item rows from other rows.
                                dataGridView1[0, intAdd].Value = intAdd;
                                dataGridView1[1, intAdd].Value = 0;
                                dataGridView1[2, intAdd].Value = alstItem.SelGroupId.ToString();
                                dataGridView1[3, intAdd].Value = alstItem.SelGroup.ToString();
                                dataGridView1[4, intAdd].Value = alstItem.SelId;
                                dataGridView1[5, intAdd].Value = alstItem.SelText;
                                dataGridView1[6, intAdd].Value = txtBarCode.Text.ToString();
                                dataGridView1[10, intAdd].Value = "I";
                                dataGridView1[24, intAdd].Value = lstInvoiceTran[j].Color__IT_Color.ToString();
                                dataGridView1[23, intAdd].Value = lstInvoiceTran[j].ColorIds__IT_ColorIds.ToString();

                                // All size columns are set to zero first. Sizes not on this rate
                                // row's list therefore stay 0 here, even if the entry has
                                // quantities for them; those quantities appear only on a rate row
                                // that lists them.
                                dataGridView1[7, intAdd].Value = 0;
                                dataGridView1[8, intAdd].Value = 0;
                                dataGridView1[9, intAdd].Value = 0;
                                dataGridView1[11, intAdd].Value = 0;
                                dataGridView1[12, intAdd].Value = 0;
                                dataGridView1[13, intAdd].Value = 0;
                                dataGridView1[14, intAdd].Value = 0;
                                dataGridView1[15, intAdd].Value = 0;
                                dataGridView1[16, intAdd].Value = 0;
                                dataGridView1[17, intAdd].Value = 0;
                                dataGridView1[18, intAdd].Value = 0;
                                dataGridView1[19, intAdd].Value = 0;
                                dataGridView1[20, intAdd].Value = 0;
                                dataGridView1[21, intAdd].Value = 0;
                                Values = "";
                                // Sizes map to columns XS→7, S→8, M→9, L→11, XL→12, 2XL→13 and so
                                // on up to 10XL→21. Column 10 is skipped because it holds the row
                                // type.
                                while (sizes.Contains(","))
                                {
                                    Values = sizes.Substring(0, sizes.IndexOf(","));
                                    sizes = sizes.Substring(sizes.IndexOf(",") + 1);

                                    if (Values == "S" && lstInvoiceTran[j].S__IT_S > 0)
                                    {
                                        dataGridView1[8, intAdd].Value = lstInvoiceTran[j].S__IT_S;
                                    }
                                    else if (Values == "M" && lstInvoiceTran[j].M__IT_M > 0)
                                    {
                                        dataGridView1[9, intAdd].Value = lstInvoiceTran[j].M__IT_M;
                                    }
                                    else if (Values == "L" && lstInvoiceTran[j].L__IT_L > 0)
                                    {
                                        dataGridView1[11, intAdd].Value = lstInvoiceTran[j].L__IT_L;
                                    }
                                    else if (Values == "XL" && lstInvoiceTran[j].XL__IT_XL > 0)
                                    {
                                        dataGridView1[12, intAdd].Value = lstInvoiceTran[j].XL__IT_XL;
                                    }
                                    else if (Values == "2XL" && lstInvoiceTran[j].TwoXL__IT_2XL > 0)
                                    {
                                        dataGridView1[13, intAdd].Value = lstInvoiceTran[j].TwoXL__IT_2XL;
                                    }
                                    else if (Values == "3XL" && lstInvoiceTran[j].ThreeXL__IT_3XL > 0)
                                    {
                                        dataGridView1[14, intAdd].Value = lstInvoiceTran[j].ThreeXL__IT_3XL;
                                    }
                                    else if (Values == "4XL" && lstInvoiceTran[j].FourXL__IT_4XL > 0)
                                    {
                                        dataGridView1[15, intAdd].Value = lstInvoiceTran[j].FourXL__IT_4XL;
                                    }
                                    else if (Values == "5XL" && lstInvoiceTran[j].FiveXL__IT_5XL > 0)
                                    {
                                        dataGridView1[16, intAdd].Value = lstInvoiceTran[j].FiveXL__IT_5XL;
                                    }
                                    else if (Values == "6XL" && lstInvoiceTran[j].SixXL__IT_6XL > 0)
                                    {
                                        dataGridView1[17, intAdd].Value = lstInvoiceTran[j].SixXL__IT_6XL;
                                    }
                                    else if (Values == "7XL" && lstInvoiceTran[j].SevenXL__IT_7XL > 0)
                                    {
                                        dataGridView1[18, intAdd].Value = lstInvoiceTran[j].SevenXL__IT_7XL;
                                    }
                                    else if (Values == "8XL" && lstInvoiceTran[j].EightXL__IT_8XL > 0)
                                    {
                                        dataGridView1[19, intAdd].Value = lstInvoiceTran[j].EightXL__IT_8XL;
                                    }
                                    else if (Values == "9XL" && lstInvoiceTran[j].NineXL__IT_9XL > 0)
                                    {
                                        dataGridView1[20, intAdd].Value = lstInvoiceTran[j].NineXL__IT_9XL;
                                    }
                                    else if (Values == "10XL" && lstInvoiceTran[j].TenXL__IT_10XL > 0)
                                    {
                                        dataGridView1[21, intAdd].Value = lstInvoiceTran[j].TenXL__IT_10XL;
                                    }
                                    else if (Values == "XS" && lstInvoiceTran[j].XS__IT_XS > 0)
                                    {
                                        dataGridView1[7, intAdd].Value = lstInvoiceTran[j].XS__IT_XS;
                                    }
                                }
                                // The rate comes from this rate row, or 0 when its Rate is empty.
                                // Pieces come from txtPcs, and amount = pieces × rate, so 12
                                // pieces at 45.5 gives 546. Non-numeric text in txtPcs throws and
                                // goes to the catch block.
                                double Rate=0;
                                double BOXPCS = Convert.ToDouble(txtPcs.Text);

                                if (dtRate.Rows[Ri]["Rate"] != null && dtRate.Rows[Ri]["Rate"].ToString() != "")
                                {
                                    Rate = Convert.ToDouble(dtRate.Rows[Ri]["Rate"].ToString());
                                }
                                double amount = BOXPCS * Rate;
                                // Column 31 gets "P", 33 the pieces, 34 the rate (which
                                // dataGridView1_CellEnter allows editing) and 35 the amount.
                                dataGridView1[31, intAdd].Value = "P";
                                dataGridView1[33, intAdd].Value = BOXPCS;
                                dataGridView1[34, intAdd].Value = Rate;
                                dataGridView1[35, intAdd].Value = amount;
                                // Flag returns to "N" after the first written row. Any later row
                                // in the same call is therefore inserted rather than overwriting,
                                // even if the call started in edit mode.
                                Flag = "N";
                                btnAdd.Text = "&Add";
                                // The cursor moves to the row just written, and intAdd steps
                                // forward so the next row goes directly below it.
                                dataGridView1.CurrentCell = dataGridView1[0, intAdd];
                                intAdd++;
                            }
                        }
                    }
                    else
                    {
                        // In single-rate mode, every size quantity of the entry is copied as text,
                        // whatever the rate list says, and the rate comes from txtRate instead of
                        // dtRate.
                        if (Flag == "N")
                        {
                            dataGridView1.Rows.Insert(intAdd, 1);
                        }

                        dataGridView1[0, intAdd].Value = intAdd;
                        dataGridView1[1, intAdd].Value = 0;
                        dataGridView1[2, intAdd].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[3, intAdd].Value = alstItem.SelGroup.ToString();
                        dataGridView1[4, intAdd].Value = alstItem.SelId;
                        dataGridView1[5, intAdd].Value = alstItem.SelText;
                        dataGridView1[6, intAdd].Value = txtBarCode.Text.ToString();
                        dataGridView1[10, intAdd].Value = "I";
                        dataGridView1[24, intAdd].Value = lstInvoiceTran[j].Color__IT_Color.ToString();
                        dataGridView1[23, intAdd].Value = lstInvoiceTran[j].ColorIds__IT_ColorIds.ToString();
                        dataGridView1[7, intAdd].Value = lstInvoiceTran[j].XS__IT_XS.ToString();
                        dataGridView1[8, intAdd].Value = lstInvoiceTran[j].S__IT_S.ToString();
                        dataGridView1[9, intAdd].Value = lstInvoiceTran[j].M__IT_M.ToString();
                        dataGridView1[11, intAdd].Value = lstInvoiceTran[j].L__IT_L.ToString();
                        dataGridView1[12, intAdd].Value = lstInvoiceTran[j].XL__IT_XL.ToString();
                        dataGridView1[13, intAdd].Value = lstInvoiceTran[j].TwoXL__IT_2XL.ToString();
                        dataGridView1[14, intAdd].Value = lstInvoiceTran[j].ThreeXL__IT_3XL.ToString();
                        dataGridView1[15, intAdd].Value = lstInvoiceTran[j].FourXL__IT_4XL.ToString();
                        dataGridView1[16, intAdd].Value = lstInvoiceTran[j].FiveXL__IT_5XL.ToString();
                        dataGridView1[17, intAdd].Value = lstInvoiceTran[j].SixXL__IT_6XL.ToString();
                        dataGridView1[18, intAdd].Value = lstInvoiceTran[j].SevenXL__IT_7XL.ToString();
                        dataGridView1[19, intAdd].Value = lstInvoiceTran[j].EightXL__IT_8XL.ToString();
                        dataGridView1[20, intAdd].Value = lstInvoiceTran[j].NineXL__IT_9XL.ToString();
                        dataGridView1[21, intAdd].Value = lstInvoiceTran[j].TenXL__IT_10XL.ToString();

                        // Amount is pieces × typed rate, so 10 pieces at 25 gives 250. A
                        // non-numeric txtPcs throws to the catch block.
                        double BOXPCS = Convert.ToDouble(txtPcs.Text);
                        double Rate = Convert.ToDouble(txtRate.Text);
                        double amount = BOXPCS * Rate;
                        dataGridView1[31, intAdd].Value = "P";
                        dataGridView1[33, intAdd].Value = BOXPCS;
                        dataGridView1[34, intAdd].Value = Rate;
                        dataGridView1[35, intAdd].Value = amount;
                        
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        dataGridView1.CurrentCell = dataGridView1[0, intAdd];
                        intAdd++;
                    }
                }

                // Recalculation is turned back on before the follow-up calls, so cell changes made
                // from here on go through dataGridView1_CellValueChanged again.
                blnGridChanged = true;
                Fill_SequenceNo();
                Clear_GridTextBoxes();
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                // Recalculation is turned back on here too, so a failed add does not leave the
                // grid without recalculation. The message combines the form name, method name,
                // exception text and source; it is shown and written to the exception log.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Because the field is static, every instance of this form shares it. Space toggles the
        /// last column only while it is true.
        /// </summary>
        static Boolean dgFocusFlag = false;
        /// <summary>
        /// Enter is sent on as a Tab to move focus to the next control. Space toggles the last grid
        /// column of the current item row.
        /// </summary>
        private void frmSalesOrderZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
                //****** Inactive multi
                if (e.KeyChar.ToString() == " ") // Space Key Pressed
                {
                    if (dgFocusFlag)
                    {
                        // The last grid row (the blank new row), rows that are not item rows, and
                        // rows coloured LightGreen are left unchanged.
                        int val = dataGridView1.CurrentRow.Index;
                        if (dataGridView1.Rows.Count - 1 != val) // last Blank  row no need to process
                        {
                            if (dataGridView1[10, val].Value.ToString() == "I") // Check Current Row is I - Item row or S - SubGroup Row
                            {
                                if (dataGridView1.Rows[val].DefaultCellStyle.BackColor != Color.LightGreen) // Edit Rows Color
                                {
                                    // The last column may hold "0"/"1" or a boolean. "0" and "1"
                                    // are first turned into false and true so Convert.ToBoolean
                                    // can read them, and then the value is flipped. For example,
                                    // "0" becomes false and then true; a null becomes true.
                                    if (dataGridView1[dataGridView1.ColumnCount - 1, val].Value != null)
                                    {
                                        // check & set Inactive Multi Row
                                        if (dataGridView1[dataGridView1.ColumnCount - 1, val].Value.ToString() == "0")
                                        {
                                            dataGridView1[dataGridView1.ColumnCount - 1, val].Value = false;
                                        }

                                        if (dataGridView1[dataGridView1.ColumnCount - 1, val].Value.ToString() == "1")
                                        {
                                            dataGridView1[dataGridView1.ColumnCount - 1, val].Value = true;
                                        }

                                        if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, val].Value.ToString()) == true)
                                        {
                                            dataGridView1[dataGridView1.ColumnCount - 1, val].Value = false;
                                        }
                                        else
                                        {
                                            dataGridView1[dataGridView1.ColumnCount - 1, val].Value = true;
                                        }
                                    }
                                    else
                                    {
                                        dataGridView1[dataGridView1.ColumnCount - 1, val].Value = true;
                                    }
                                }
                            }
                        }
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
        /// Asks before closing, and No leaves the form open. Otherwise it resets both dates to
        /// today, sets Program.FormTypeFlag to "A" and closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //****** Clear All Text Box and Reset To Intilize Value
                DialogResult dr = new DialogResult();
                dr = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                    return;
                dtpDate.Value = DateTime.Today;

                dtpChallanDate.Value = DateTime.Today;
                Program.FormTypeFlag = "A";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Fill Gridview Record to Control
        /// <summary>
        /// Loads the current grid row into the entry controls so that SetAddItemNew can rewrite it.
        /// Only rows whose column 10 is "I" are loaded; other rows leave every field and Flag
        /// unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow RowCurr = new DataGridViewRow();
                RowCurr = dataGridView1.CurrentRow;
                //row edit option Item Row
                if (dataGridView1[10, RowCurr.Index].Value != null)
                {
                    if (dataGridView1[10, RowCurr.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[10, RowCurr.Index].Value.ToString() == "I")
                        {
                            // IntRow tells SetAddItemNew which row to overwrite and which row the
                            // duplicate check should skip.
                            IntRow = RowCurr.Index;

                            // The group id and item id are read with Int32.Parse. Non-numeric text
                            // throws after some controls have already been filled, and the error
                            // goes to the catch block.
                            cmbGroup.Text = dataGridView1[3, RowCurr.Index].Value.ToString();
                            alstItem.SelGroup = cmbGroup.Text.ToString();
                            alstItem.SelGroupId = Int32.Parse(dataGridView1[2, RowCurr.Index].Value.ToString());
                            int itsid = Int32.Parse(dataGridView1[4, RowCurr.Index].Value.ToString());
                            String itst = dataGridView1[5, RowCurr.Index].Value.ToString();
                            alstItem.SelText = itst.ToString();
                            alstItem.SelId = itsid;
                            txtBarCode.Text = dataGridView1[6, RowCurr.Index].Value.ToString();
                            // txtPcs is set several times here: first from column 27, then from
                            // each size column with a positive value in order, and last from
                            // column 28. The value left at the end is column 28's; for example,
                            // with S = 4 and column 28 = 6, the box ends at 6.
                            txtPcs.Text = dataGridView1[27, RowCurr.Index].Value.ToString();

                            txtColor.Text = dataGridView1[24, RowCurr.Index].Value.ToString();
                            txtColorId.Text = dataGridView1[23, RowCurr.Index].Value.ToString();

                            txtRate.Text = dataGridView1[34, RowCurr.Index].Value.ToString();

                            // t collects this row's size quantities and colour and is appended to
                            // lstInvoiceTran. SetAddItemNew loops over that list, so the rewritten
                            // row takes its quantities from this entry.
                            OrderTransaction t = new OrderTransaction();

                            if (dataGridView1[7, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[7, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.XS__IT_XS = Convert.ToDouble(dataGridView1[7, RowCurr.Index].Value.ToString());
                                    if (t.XS__IT_XS > 0)
                                    {
                                        txtPcs.Text = t.XS__IT_XS.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[8, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[8, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.S__IT_S = Convert.ToDouble(dataGridView1[8, RowCurr.Index].Value.ToString());
                                    if(t.S__IT_S > 0)
                                    {
                                        txtPcs.Text = t.S__IT_S.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[9, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[9, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.M__IT_M = Convert.ToDouble(dataGridView1[9, RowCurr.Index].Value.ToString());
                                    if (t.M__IT_M > 0)
                                    {
                                        txtPcs.Text = t.M__IT_M.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[11, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[11, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.L__IT_L = Convert.ToDouble(dataGridView1[11, RowCurr.Index].Value.ToString());
                                    if (t.L__IT_L > 0)
                                    {
                                        txtPcs.Text = t.L__IT_L.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[12, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[12, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.XL__IT_XL = Convert.ToDouble(dataGridView1[12, RowCurr.Index].Value.ToString());
                                    if (t.XL__IT_XL > 0)
                                    {
                                        txtPcs.Text = t.XL__IT_XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[13, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[13, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[13, RowCurr.Index].Value.ToString());
                                    if (t.TwoXL__IT_2XL > 0)
                                    {
                                        txtPcs.Text = t.TwoXL__IT_2XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[14, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[14, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[14, RowCurr.Index].Value.ToString());
                                    if (t.ThreeXL__IT_3XL > 0)
                                    {
                                        txtPcs.Text = t.ThreeXL__IT_3XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[15, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[15, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[15, RowCurr.Index].Value.ToString());
                                    if (t.FourXL__IT_4XL > 0)
                                    {
                                        txtPcs.Text = t.FourXL__IT_4XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[16, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[16, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.FiveXL__IT_5XL = Convert.ToDouble(dataGridView1[16, RowCurr.Index].Value.ToString());
                                    if (t.FiveXL__IT_5XL > 0)
                                    {
                                        txtPcs.Text = t.FiveXL__IT_5XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[17, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[17, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.SixXL__IT_6XL = Convert.ToDouble(dataGridView1[17, RowCurr.Index].Value.ToString());
                                    if (t.SixXL__IT_6XL > 0)
                                    {
                                        txtPcs.Text = t.SixXL__IT_6XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[18, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[18, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.SevenXL__IT_7XL = Convert.ToDouble(dataGridView1[18, RowCurr.Index].Value.ToString());
                                    if (t.SevenXL__IT_7XL > 0)
                                    {
                                        txtPcs.Text = t.SevenXL__IT_7XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[19, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[19, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.EightXL__IT_8XL = Convert.ToDouble(dataGridView1[19, RowCurr.Index].Value.ToString());
                                    if (t.EightXL__IT_8XL > 0)
                                    {
                                        txtPcs.Text = t.EightXL__IT_8XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[20, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[20, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.NineXL__IT_9XL = Convert.ToDouble(dataGridView1[20, RowCurr.Index].Value.ToString());
                                    if (t.NineXL__IT_9XL > 0)
                                    {
                                        txtPcs.Text = t.NineXL__IT_9XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[21, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[21, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.TenXL__IT_10XL = Convert.ToDouble(dataGridView1[21, RowCurr.Index].Value.ToString());
                                    if (t.TenXL__IT_10XL > 0)
                                    { 
                                        txtPcs.Text = t.TenXL__IT_10XL.ToString();
                                    }
                                }
                            }
                            if (dataGridView1[24, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[24, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.Color__IT_Color = dataGridView1[24, RowCurr.Index].Value.ToString();                                    
                                }
                            }
                            if (dataGridView1[23, RowCurr.Index].Value != null)
                            {
                                if (dataGridView1[23, RowCurr.Index].Value.ToString() != "")
                                {
                                    t.ColorIds__IT_ColorIds = dataGridView1[23, RowCurr.Index].Value.ToString();
                                }
                            }
                            lstInvoiceTran.Add(t);

                            txtPcs.Text = dataGridView1[28, RowCurr.Index].Value.ToString();
                            // Flag "E" makes double-clicks and Delete be refused until
                            // SetAddItemNew sets Flag back to "N".
                            Flag = "E";
                        }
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
        #endregion
        /// <summary>
        /// Starts editing the double-clicked row, unless an edit is already pending or column 25 of
        /// the row is above zero. For example, column 25 = 3 shows the warning and loads nothing.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (Flag == "E")
                {
                    return;
                }
                int row = dataGridView1.CurrentRow.Index;
                if (dataGridView1[25, row].Value != null)
                {
                    if (dataGridView1[25, row].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(dataGridView1[25, row].Value.ToString()) > 0)
                        {
                            MessageBox.Show("You Can Not Edit this Record . alredy creted bill again this reord", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;                            
                        }
                    }
                }
                // The button caption changes to Edit before the row is loaded; SetAddItemNew sets
                // it back to "&Add".
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Records that an edit ended and the cell's column and row, for use by other code on this
        /// form.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }
        // Click on any cell to make cell to editable mode limited cell                
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The whole grid is set read-only on every cell entry, then opened only for item rows
            // in the last column (when the row is not LightGreen), the size columns 7 to 21, and
            // the rate column 34. A null row type or the last row keeps it read-only.
            try
            {
                // locate current cell index
                int CurCol = dataGridView1.CurrentCell.ColumnIndex;
                int CurRow = dataGridView1.CurrentCell.RowIndex;

                dataGridView1.ReadOnly = true;
                if (dataGridView1[10, CurRow].Value == null)
                {
                    return;
                }
                // Rows is Item Row
                if (dataGridView1.Rows.Count - 1 != CurRow) // last Blank  row no need to process
                {
                    if (dataGridView1[10, CurRow].Value.ToString() == "I") // Check Current Row is I - Item row or S - SubGroup Row
                    {
                        // Column is Inactive Multi
                        if (CurCol == dataGridView1.Columns.Count - 1)
                        {
                            if (dataGridView1.Rows[CurRow].DefaultCellStyle.BackColor != Color.LightGreen)
                            {
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }

                        if (CurCol >= 7 && CurCol <= 21) // Box Pcs & Qty Cell Editing Allow
                        {
                            dataGridView1.ReadOnly = false;
                        }
                        else if (CurCol == 34) // Rate Cell Edit able
                        {
                            dataGridView1.ReadOnly = false;
                        }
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
        /// Recalculates only while blnGridChanged is true. The flag is turned off around
        /// Grid_Calculation so that the value changes it makes do not run this handler again.
        /// InvoiceGridCalculate runs for every row type while the flag is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                        {
                            blnGridChanged = false;
                            Grid_Calculation();
                            blnGridChanged = true;
                        }
                    }
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Make editing option for particular cell as number only
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // CheckKeyDigit is removed before it is added, so it is attached at most once even
            // when the grid reuses the same editing control; removing a handler that is not
            // attached does nothing. Only the column named "Rate" gets the digit check.
            try
            {
                int col = dataGridView1.CurrentCell.ColumnIndex;
                String dgcol = dataGridView1.Columns[col].Name;

                e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
                if (dgcol == "Rate")
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Delete Particular Record and Enter Press functionality change to TAB Press
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete removes the current item row after confirmation. It is refused while an
                // edit is pending or when column 25 of the row is above zero, and Fill_SequenceNo
                // then runs over the remaining rows.
                if (e.KeyCode == Keys.Delete) // Delete Key process
                {
                    if (dataGridView1[10, dataGridView1.CurrentCell.RowIndex].Value != null) // Selected Row is Item Type Row not sub total row
                    {
                        if (dataGridView1[10, dataGridView1.CurrentCell.RowIndex].Value.ToString() == "I")
                        {
                            if (Flag == "E")
                            {
                                MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Any answer other than Yes leaves the row in place.
                            if (dr != DialogResult.Yes)
                            { }
                            else
                            {
                                int CurRow = dataGridView1.CurrentCell.RowIndex;
                                if (dataGridView1[25, CurRow].Value != null)
                                {
                                    if (dataGridView1[25, CurRow].Value.ToString() != "")
                                    {
                                        if (Convert.ToDouble(dataGridView1[25, CurRow].Value.ToString()) > 0)
                                        {
                                            MessageBox.Show("You Can Not Delete this Record . alredy creted bill again this reord", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }
                                dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                                Fill_SequenceNo();
                                return;
                            }
                        }
                    }
                }
                // on enter key press set next column in Qty No editable mode
                if (e.KeyCode == Keys.Return)
                {
                    // In the grid, Enter is suppressed and moves to the next visible column in the
                    // same row. Pressing it on the last row does nothing.
                    int CurCol = dataGridView1.CurrentCell.ColumnIndex;
                    int CurRow = dataGridView1.CurrentCell.RowIndex;
                    if (CurRow == dataGridView1.Rows.Count - 1)
                        return;

                    e.SuppressKeyPress = true;
                    // check for readonly column
                    int i = 1;
                    // Hidden columns are skipped one by one, stopping at the last column. From
                    // column 7, with columns 8 and 9 hidden, i ends at 3.
                    while ((CurCol + i != dataGridView1.Columns.Count - 1) && !dataGridView1.Columns[CurCol + i].Visible)
                    { 
                        i++;
                    }

                    // Reaching the last column wraps to column 7 of the next visible row. From row
                    // 4, with rows 5 and 6 hidden, jj becomes 6 and the cursor lands on row 7; if
                    // row 5 is visible, it lands on row 5.
                    if ((CurCol + i == dataGridView1.Columns.Count - 1)) // Mrp Column then start cell from Qty
                    {
                        int jj=CurRow;
                        while (dataGridView1.Rows[CurRow + 1].Visible == false)
                        {
                            jj = CurRow + 1;
                            CurRow++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[7, jj + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[CurCol + i, CurRow];
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors in this handler are only shown to the user; unlike the other handlers,
                // they are not written to the exception log.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
