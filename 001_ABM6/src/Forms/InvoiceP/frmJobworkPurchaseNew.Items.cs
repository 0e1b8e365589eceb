/*
 * Manages the item lines in the jobwork purchase grid (dataGridView1): it appends new lines,
 * overwrites the line being edited, loads a line back into the entry controls, and fills the
 * header and grid from delivery-note lists or from a stored jobwork record. The methods share form
 * state. SaveFlag ("New", "Edit", "View") picks the mode, Flag ("N" to add, "E" to overwrite)
 * picks the grid action, and IntRow holds the row under edit. The text boxes txtPcs, txtRate and
 * txtMeterQty supply the quantities. AddItem sends the add button's work to the "N" or "E"
 * routine, and Fill_ControlsForInvoice and Fill_ControlsWithData fill the header first and then
 * the grid. Every method catches its own exceptions, shows them in a message box and writes them
 * to the exception log, so a failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Adds one line from the entry controls. First it asks whether to allow a duplicate item.
        /// Then it asks whether to allow a zero quantity or rate. It then inserts the line directly
        /// after the last line marked "I" and sets its amount to Pcs × Rate.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int m;
                // Count - 1 together with the inclusive "<=" bound makes the loop visit every row
                // exactly once.
                int RowsCount = dataGridView1.Rows.Count - 1;

                for (int j = 0; j <= RowsCount; j++)
                {
                    // Only rows whose edit-status cell is "I" take part in the duplicate check. A
                    // row with a null status cell throws here, and the catch below reports it
                    // without adding anything.
                    if (dataGridView1[(int)Cols.CompEditStatus, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[(int)Cols.ItemNoGV, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The prompt appears once for each matching row, so two existing lines
                            // with the same item mean two questions. Any "No" ends the method
                            // before the grid changes.
                            DialogResult i1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (i1 == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }
                // Blank boxes are set to zero and written back to the controls, so the user sees
                // the value that was used.
                if (txtPcs.Text == "")
                    txtPcs.Text = "0";
                if (txtRate.Text == "")
                    txtRate.Text = "0.0";
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult i1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (i1 == DialogResult.No)
                    {
                        return;
                    }
                }
                // The insert position is 1 plus the number of "I" rows, which puts the new line
                // after them. For example, with rows 1 and 2 marked "I", m is 3 and the line goes
                // in at index 3 with SrNo 3.
                m = 1;
                for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                {
                    if (dataGridView1[(int)Cols.CompEditStatus, j].Value.ToString() == "I")
                    {
                        m += 1;
                    }
                }
                // The insert puts one blank row at index m. Every cell set below targets that row.
                dataGridView1.Rows.Insert(m, 1);
                dataGridView1[(int)Cols.SrNo, m].Value = m;
                // The group comes from the combo's selected AmisysItem. Its Value is stored as the
                // id and its Text as the display name.
                AmisysItem SelItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[(int)Cols.ItemGroupId, m].Value = SelItemGrp.Value.ToString();
                dataGridView1[(int)Cols.ItemGroup, m].Value = SelItemGrp.Text.ToString();
                dataGridView1[(int)Cols.ItemNoGV, m].Value = alstItem.SelId;
                dataGridView1[(int)Cols.ItemGV, m].Value = alstItem.SelText;
                dataGridView1[(int)Cols.ColourNoGV, m].Value = alstDesign.SelId;
                dataGridView1[(int)Cols.ColourGV, m].Value = alstDesign.SelText;
                dataGridView1[(int)Cols.CompEditStatus, m].Value = "I";
                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }
                // Pcs also seeds PendingPcs, so a new line starts with its whole quantity pending.
                // The unit marker is a lower-case "p".
                dataGridView1[(int)Cols.PcsGV, m].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[(int)Cols.MtrsPCS, m].Value = "p".ToString();
                dataGridView1[(int)Cols.PendingPcs, m].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[(int)Cols.RateGV, m].Value = double.Parse(txtRate.Text);
                // Amount is quantity times rate and is stored as a double. For example, 10 pcs at
                // 12.5 gives 125.
                double x = Convert.ToDouble(txtPcs.Text);
                double y = Convert.ToDouble(txtRate.Text);
                double z = x * y;
                dataGridView1[(int)Cols.AmountGV, m].Value = z;
                dataGridView1[(int)Cols.Desc1, m].Value = txtItemRemarks.Text;

            }
            catch (Exception p)
            {
                // Each catch in this file builds the same message: "Err ~", the form name, the
                // current method name found by reflection, and the exception's message and source.
                // It shows the message and also writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + p.Message + " Source : " + p.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adding Item Details To Grid In Edit Mode
        /// </summary>
        public void SetAddItemEdit()
        {
            // Overwrites the row at IntRow with the entry controls. It checks quantity and rate by
            // the selected unit, stores the amount as text, and copies the last row's Pcs and
            // Amount into txtP and txtTotal. It then returns the form to add mode.
            try
            {
                // IntRow must point at an existing row. When it is -1, as Clear_GridTextBoxes
                // leaves it, the first cell write throws and the catch reports it.
                int i = IntRow;
                // The row count is taken before any cell changes. This method adds no rows, so Cnt
                // - 1 is the index of the grid's last row.
                int Cnt = dataGridView1.Rows.Count;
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
                // This check compares the unit in upper case, so "Mtrs" and "MTRS" both check
                // metres and rate. Any other unit checks pieces and rate.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult till = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (till == DialogResult.No)
                        {
                            // Declining the zero-value prompt still sets Flag to "N". The next
                            // AddItem call then adds a line instead of retrying the edit.
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult till = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (till == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                // The row's serial number becomes its index, and the ledger cell takes the
                // selected customer's id.
                dataGridView1[(int)Cols.SrNo, i].Value = i;
                dataGridView1[(int)Cols.LedgerNoGV, i].Value = alstCustomer.SelId;
                dataGridView1[(int)Cols.ItemGroupId, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[(int)Cols.ItemGroup, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[(int)Cols.ItemNoGV, i].Value = alstItem.SelId.ToString();
                dataGridView1[(int)Cols.ItemGV, i].Value = alstItem.SelText.ToString();
                dataGridView1[(int)Cols.ColourNoGV, i].Value = alstDesign.SelId;
                dataGridView1[(int)Cols.ColourGV, i].Value = alstDesign.SelText;
                dataGridView1[(int)Cols.CompEditStatus, i].Value = "I";
                dataGridView1[(int)Cols.PcsGV, i].Value = double.Parse(txtPcs.Text.ToString());
                // These branches compare with exactly "PCS". Any other text stores "M" and takes
                // the quantity from metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[(int)Cols.MtrsPCS, i].Value = "P";
                }
                else
                {
                    dataGridView1[(int)Cols.MtrsPCS, i].Value = "M";
                }
                // Pcs_Mtrs holds the quantity in the chosen unit. Pieces and metres are also
                // stored separately, so both stay on the line.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[(int)Cols.Pcs_Mtrs, i].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[(int)Cols.Pcs_Mtrs, i].Value = txtMeterQty.Text.ToString();
                }
                // PendingPcs is reset to the full piece count, which replaces any earlier pending
                // value on this row.
                dataGridView1[(int)Cols.PendingPcs, i].Value = txtPcs.Text.ToString();
                dataGridView1[(int)Cols.MtrsGV, i].Value = txtMeterQty.Text.ToString();
                dataGridView1[(int)Cols.RateGV, i].Value = double.Parse(txtRate.Text);
                // In pieces mode, Amount is Pcs × Rate and is stored as text. For example, 8 × 15
                // gives "120".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    double n = Convert.ToDouble(txtPcs.Text);
                    double p = Convert.ToDouble(txtRate.Text);
                    double m = n * p;
                    dataGridView1[(int)Cols.AmountGV, i].Value = m.ToString();
                }
                else
                {
                    // In metres mode, Amount is Mtrs × Rate. For example, 25.5 m at 40 gives
                    // "1020". An empty metre box counts as 0.
                    double n = 0;
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        n = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double p = Convert.ToDouble(txtRate.Text);
                    double m = n * p;
                    dataGridView1[(int)Cols.AmountGV, i].Value = m.ToString();
                }
                dataGridView1[(int)Cols.Desc1, i].Value = txtItemRemarks.Text;
                // The Pcs and Amount cells of the last row are copied into the summary boxes txtP
                // and txtTotal.
                txtP.Text = dataGridView1[(int)Cols.PcsGV, Cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[(int)Cols.AmountGV, Cnt - 1].Value.ToString();
                // Setting Flag back to "N" and relabelling the button "&Add" ends edit mode. The
                // ampersand makes Alt+A the button's shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Call To Setadditem (New Or Edit Mode)
        /// </summary>
        public void AddItem(long Id)
        {
            // Works only in "New" or "Edit" mode, so "View" mode and any other mode do nothing.
            // The Id argument is not read.
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                // Flag "N" runs the add routine and "E" runs the overwrite of the row at IntRow.
                // Any other Flag value adds or changes nothing.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// clear GridTextboxes
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            // Blanks the line-entry boxes and the item picker, then moves focus to the group combo
            // to start the next line. The design picker and group selection keep their values.
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                // IntRow set to -1 marks that no grid row is being edited.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Another add/overwrite path that addresses grid columns by fixed number (1 to 10) instead
        /// of through the Cols enum. It rejects a duplicate item, a zero piece count and a grid
        /// over the row limit. It branches first on SaveFlag and then on Flag.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int i = 0;
                // Only "New" mode refuses an empty item choice. The "Edit" branch below has no
                // such check.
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
                        // The duplicate check parses column 3 of every row as an int. A
                        // non-numeric or null cell throws, and the catch reports it.
                        int count = dataGridView1.Rows.Count;
                        i = 0;
                        for (; i < count; i++)
                        {
                            int ItemNo;
                            ItemNo = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (ItemNo == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // Unlike the prompts elsewhere, zero or negative pieces are refused
                        // outright with no option to allow them.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The limit is checked on the count before adding. With 22 rows the check
                        // passes and the grid grows to 23. With 23 rows the next add is refused.
                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial number is one-based. A line added when the grid has 4
                            // rows gets SrNo 5.
                            dataGridView1[(int)Cols.SrNo, i].Value = i + 1;
                            AmisysItem selItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            // Columns 1 and 2 take the group's id and name, 3 and 4 the item's,
                            // and 5 and 6 the design's. Column 7 holds pieces, 8 the rate, 9 the
                            // amount (Pcs × Rate) and 10 the remark text from txtRemarks.
                            dataGridView1[1, i].Value = selItemGrp.Value.ToString();
                            dataGridView1[2, i].Value = selItemGrp.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double x1 = Convert.ToDouble(txtPcs.Text);
                            double y1 = Convert.ToDouble(txtRate.Text);
                            double z = x1 * y1;
                            dataGridView1[9, i].Value = z;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        // In overwrite mode the target row is not looked up by item, so the
                        // duplicate check is skipped and the item on the row may be changed.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The row to overwrite comes from the current row's SrNo minus one, which
                        // relies on every SrNo equalling its index + 1. For example, a current row
                        // with SrNo 5 overwrites row 4.
                        i = int.Parse(dataGridView1[(int)Cols.SrNo, dataGridView1.CurrentRow.Index].Value.ToString());
                        i -= 1;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[(int)Cols.SrNo, i].Value = i + 1;
                            AmisysItem selItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = selItemGrp.Value.ToString();
                            dataGridView1[2, i].Value = selItemGrp.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            // Here pieces are written as the box's text, while the add branch
                            // above stores them as a double.
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double x1 = Convert.ToDouble(txtPcs.Text);
                            double y1 = Convert.ToDouble(txtRate.Text);
                            double z = x1 * y1;
                            dataGridView1[9, i].Value = z;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                            // After a successful overwrite the form returns to add mode.
                            Flag = "N";
                        }
                    }

                }
                // SaveFlag does not change above, so at most one of this block and the "New" block
                // runs.
                if (SaveFlag == "Edit")
                {
                    // This add branch matches the "New" one except that it does not write column
                    // 10, so no remark is set on lines added in "Edit" mode.
                    if (Flag == "N")
                    {
                        int count = dataGridView1.Rows.Count;
                        i = 0;
                        for (; i < count; i++)
                        {
                            int ItemNo;
                            ItemNo = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (ItemNo == alstItem.SelId)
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
                            dataGridView1[(int)Cols.SrNo, i].Value = i + 1;
                            AmisysItem selItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = selItemGrp.Value.ToString();
                            dataGridView1[2, i].Value = selItemGrp.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double x1 = Convert.ToDouble(txtPcs.Text);
                            double y1 = Convert.ToDouble(txtRate.Text);
                            double z = x1 * y1;
                            dataGridView1[9, i].Value = z;
                        }

                    }
                    else if (Flag == "E")
                    {
                        // The "Edit"-mode overwrite repeats the "New"-mode one, including the
                        // SrNo-based row choice and the reset of Flag to "N".
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        i = int.Parse(dataGridView1[(int)Cols.SrNo, dataGridView1.CurrentRow.Index].Value.ToString());
                        i -= 1;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[(int)Cols.SrNo, i].Value = i + 1;
                            AmisysItem selItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = selItemGrp.Value.ToString();
                            dataGridView1[2, i].Value = selItemGrp.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double x1 = Convert.ToDouble(txtPcs.Text);
                            double y1 = Convert.ToDouble(txtRate.Text);
                            double z = x1 * y1;
                            dataGridView1[9, i].Value = z;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row back into the entry controls so it can be changed. In "New"
        /// mode the current item and group selections stay as they are. In every other mode they
        /// are read again through the data layer. Id and DesginId are not read.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction objChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    string SelItem = alstItem.SelText;
                    string SelGrp = cmbGroup.Text;
                    // In "New" mode the design, pieces, rate and line remark come from the current
                    // row. A null cell in any of these throws, and the catch reports it.
                    alstDesign.SelId = int.Parse(dataGridView1[(int)Cols.ColourNoGV, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[(int)Cols.ColourGV, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[(int)Cols.PcsGV, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[(int)Cols.RateGV, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[(int)Cols.Desc1, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction objChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // Outside "New" mode the item is loaded by ItemId, and its name and id go into
                    // the item picker.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                    // The group is loaded by GrpId, and its name is written to the combo's Text,
                    // which selects the entry with that text.
                    objItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objItemGrp.Name__IM_ItemName.ToString();
                    // This branch loads design, pieces and rate from the row but leaves the
                    // line-remark box unchanged.
                    alstDesign.SelId = int.Parse(dataGridView1[(int)Cols.ColourNoGV, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[(int)Cols.ColourGV, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[(int)Cols.PcsGV, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[(int)Cols.RateGV, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Fills Controls With Data For Invoice
        /// </summary>
        /// <param name="ObjChallan"></param>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                // Builds the purchase header from a list of delivery notes. Most header fields
                // come from the first note, while the note-number box lists every note.
                int ChallanCount = ObjChallan.Count;
                string challanNos = "";

                // An empty list makes this first index throw, and the catch reports it before any
                // control is filled.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                //To show all Challan Nos in ChallanNo.TxtBx.
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Note numbers are joined with a comma after each one, and TrimEnd removes the
                // last comma. For example, notes 101, 102 and 107 give "101,102,107".
                for (int i = 0; i < ChallanCount; i++)
                {
                    challanNos = challanNos + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = challanNos.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is filled after the header, and the summary boxes are then read from
                // the last row that fill produced.
                Fill_TransactionINvoice(ObjChallan);
                int Cnt = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[(int)Cols.PcsGV, Cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[(int)Cols.AmountGV, Cnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills Transaction For Invoice
        /// </summary>
        /// <param name="ObjlstChallanTran"></param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // Adds item lines from each delivery note, the lines of a later note following those of
            // the earlier ones.
            try
            {
                // Each line needs two data-layer reads. The item is read first to find its group
                // number, and that group is then read for its name.
                int intItem, intGrp;
                ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                int ListItemCount = ObjlstChallanTran.Count;
                // AddColumns is called before the first row insert.
                AddColumns();
                // RowNo is incremented before each insert, so the first line goes in at index 1
                // with SrNo 1. Row 0 stays ahead of the inserted lines. For example, notes with 3
                // and 2 lines fill rows 1 to 5.
                int RowNo = 0;
                for (int j = 0; j < ListItemCount; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[(int)Cols.SrNo, RowNo].Value = RowNo;
                        intItem = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(intItem);
                        intGrp = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(intGrp);
                        // Every loaded line gets the ledger value "1" and the status "I", which is
                        // the status the duplicate and positioning checks look for.
                        dataGridView1[(int)Cols.LedgerNoGV, RowNo].Value = "1";
                        dataGridView1[(int)Cols.ItemGroupId, RowNo].Value = intGrp;
                        dataGridView1[(int)Cols.ItemGroup, RowNo].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[(int)Cols.ItemNoGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[(int)Cols.ItemGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[(int)Cols.CompEditStatus, RowNo].Value = "I";
                        // The line's two description fields fill the design id and design name
                        // cells.
                        dataGridView1[(int)Cols.ColourNoGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[(int)Cols.ColourGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        // Pcs_Mtrs takes the stock quantity and PendingPcs the invoice quantity.
                        // Pieces and metres are copied as they are.
                        dataGridView1[(int)Cols.Pcs_Mtrs, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[(int)Cols.PendingPcs, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[(int)Cols.PcsGV, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[(int)Cols.MtrsGV, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        // Every loaded line is marked "Mtrs.", whatever the note recorded.
                        dataGridView1[(int)Cols.MtrsPCS, RowNo].Value = "Mtrs.";
                        // Rate and amount are copied as text from the note line's rate and
                        // subtotal. They are not recalculated here from quantity × rate.
                        dataGridView1[(int)Cols.RateGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[(int)Cols.AmountGV, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills Controls With Challan Data For Edit OR View
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Loads the stored jobwork record for Id into ObjInvoice, and the whole header is
                // filled from it. A failed read ends the method in the catch.
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                // ProcessStockSaveFlag keeps the record's delivery-paid flag, and strJobworkId
                // below keeps its delivery-note ids for later code on the form.
                ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                strJobworkId = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // The note date and LR date are set only when their numbers are non-empty.
                // Otherwise the pickers keep their current dates.
                if (txtChallanNo.Text != "")
                {
                    dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                }
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i;
                // The sales account is chosen by writing the text of the entry whose Value matches
                // the stored id. The loop does not stop, so with two matches the last one stays
                // shown.
                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem objitem = new AmisysItem();
                    objitem = (AmisysItem)cmbsales.Items[i];
                    if (objitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = objitem.Text;
                    }
                }
                // "Cash" maps to "Cash Purchase", and any other stored value, including an empty
                // one, maps to "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // Each TDS entry is selected in turn by writing its text, and the loop stops at
                // the first whose Value equals OrderId. With no match, the last entry tried stays
                // selected.
                for (i = 0; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                        break;
                }
                
                // The grid and the charges are filled only after the header controls are set.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // "View" mode disables the gbWork group, and every other mode enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // The received-amount label and box are shown only when the amount is positive.
                // Otherwise their visibility is left unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // txtTotal is set last, so the stored bill amount replaces any total written by
                // Fillgv or FillSetChargesAndTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
