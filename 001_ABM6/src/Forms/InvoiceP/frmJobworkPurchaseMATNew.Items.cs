/*
 * Moves item lines between the line-entry controls and dataGridView1, and loads saved records or
 * challan lists into the form. AddItem checks that an item is chosen and that SaveFlag is "New" or
 * "Edit", then uses Flag ("N" or "E") to choose between appending a line and overwriting one; the
 * edit routines set Flag back to "N" when they succeed. Fill_ControlsForInvoice fills the header
 * from the first challan, then calls Fill_TransactionINvoice to rebuild the rows, and reads pcs
 * and total from the last grid row. Fill_ControlsWithData loads one saved record by Id, fills the
 * header, grid and charges, and shows the stored bill amount. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        /// <summary>
        /// Appends one item line built from the entry controls. It asks before adding an item whose
        /// id already appears in an "I" row, and before accepting zero or negative pcs or rate. It
        /// then inserts the line directly below the existing item rows. Columns written: 0 serial,
        /// 2–3 group, 4–5 item, 6–7 design, 10 row kind, 21 remarks, 28 and 33 pcs, 31 unit, 34
        /// rate, 35 value.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int SrNo = 1;
                // RowCount is read once, before any row is inserted, so the duplicate scan covers
                // only the rows that existed on entry.
                int RowCount = dataGridView1.Rows.Count;
                int j = 0;
                Weldano.AmisysItem item;
                // Only rows marked "I" in column 10 are compared. A null cell in column 10 or 4
                // throws here, the catch reports it, and no line is added.
                for (j = 0; j < RowCount; j++)
                { 
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // Yes only continues the scan and No abandons the add. The prompt
                            // appears once for each matching row, so two existing copies of the
                            // item mean two questions.
                            DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {

                            }
                            else
                                return;
                        }
                    }

                }
                // Blank boxes become zero so the conversions below do not throw, and the
                // zero-value prompt then covers them.
                if (txtPcs.Text == "")
                { txtPcs.Text = "0"; }
                if (txtRate.Text == "")
                { txtRate.Text = "0.0"; }
                // Negative values also raise this prompt. Text that is not a number throws a
                // FormatException, which the catch reports, and nothing is added.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {

                    }
                    else
                        return;
                }

                // SrNo starts at 1 and gains one for each "I" row. With item rows at indexes 1 and
                // 2, SrNo ends at 3, so the new row goes in at index 3 and 3 is also its serial.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        SrNo++;
                    }
                }
                // Insert(index, 1) adds one row at that index and pushes later rows down,
                // including the last row that other methods read pcs and total from. An index
                // above Rows.Count throws.
                dataGridView1.Rows.Insert(SrNo, 1);

                dataGridView1[0, SrNo].Value = SrNo;//set  SrNo1
                // If no group is selected, item is null and the next line throws, which leaves the
                // freshly inserted row only partly filled.
                item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, SrNo].Value = item.Value.ToString();//Goup
                dataGridView1[3, SrNo].Value = item.Text.ToString();//Group
                dataGridView1[4, SrNo].Value = alstItem.SelId;
                dataGridView1[5, SrNo].Value = alstItem.SelText;
                dataGridView1[6, SrNo].Value = alstDesign.SelId;
                dataGridView1[7, SrNo].Value = alstDesign.SelText;
                dataGridView1[10, SrNo].Value = "I";

                if (txtPcs.Text != "")
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, SrNo].Value = Double.Parse(txtPcs.Text.ToString());
                // The unit marker here is lowercase "p", while SetAddItemEdit writes uppercase
                // "P".
                dataGridView1[31, SrNo].Value = "p".ToString();
                dataGridView1[33, SrNo].Value = Double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, SrNo].Value = Double.Parse(txtRate.Text);

                // The line value is pcs times rate: 12 pcs at 45.5 gives 546, stored in column 35
                // as a double.
                double p = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double value = p * rate;
                dataGridView1[35, SrNo].Value = value;
                dataGridView1[21, SrNo].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                // Error text joins the form name, method name, exception message and source with
                // tildes and a colon. The same text is shown to the user and then written to the
                // exception log.
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid row at IntRow with the current entry values and leaves edit mode.
        /// Zero pcs is refused even after the user accepts a zero value, so answering Yes only lets
        /// a zero or negative rate through when pcs is positive.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow serves both as the grid index of the row being changed and as the serial
                // number written to column 0.
                int crow = IntRow;
                int rCount = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                { txtPcs.Text = "0"; }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // This prompt fires when either pcs or rate is zero or below. The check that
                // follows then stops the edit whenever pcs itself is zero or below.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {

                    }
                    else
                        return;
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // The column layout here differs from SetAddItemNewOld. Column 1 gets the customer
                // id, the group comes from the item list's own selection rather than cmbGroup, and
                // columns 6–9 hold remarks, pcs, damaged pcs and faint as text.
                dataGridView1[0, crow].Value = crow;
                dataGridView1[1, crow].Value = alstCustomer.SelId;
                dataGridView1[2, crow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, crow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, crow].Value = alstItem.SelId.ToString();
                dataGridView1[5, crow].Value = alstItem.SelText.ToString();
                dataGridView1[6, crow].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, crow].Value = txtPcs.Text.ToString();
                dataGridView1[8, crow].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, crow].Value = txtFaint.Text.ToString();
                dataGridView1[10, crow].Value = "I";


                // Pcs is written to both 28 and 33 as a double, and the rate goes to 34.
                dataGridView1[28, crow].Value = Double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, crow].Value = "P";
                dataGridView1[33, crow].Value = Double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, crow].Value = Double.Parse(txtRate.Text);

                double p = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double value = p * rate;
                // The value is stored as text here, whereas SetAddItemNewOld stores a double in
                // the same column.
                dataGridView1[35, crow].Value = value.ToString();

                // The summary boxes copy columns 28 and 35 of the last grid row as they stand. If
                // the edited row is itself the last row, they show that row's own pcs and value.
                txtP.Text = dataGridView1[28, rCount-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rCount - 1].Value.ToString();
                // Setting Flag back to "N" and the button caption back to "&Add" ends edit mode,
                // so the next AddItem call appends a line. Any earlier return leaves edit mode on.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception e)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the append or overwrite routine for the current line. Nothing happens when
        /// SaveFlag is neither "New" nor "Edit", such as "View", or when Flag holds any value other
        /// than "N" or "E".
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                // An empty item text only shows a message. No routine runs and the modes stay as
                // they are.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                else
                {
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
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the line-entry boxes and the item selection so the next line starts blank. The
        /// design selection and cmbGroup's selection are left unchanged.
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
                txtFaint.Text = "";
                txtDamagedPcs.Text = "";
                // Focus goes to the group combo, where a new line begins.
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or updates a grid line using a compact layout: 0 serial, 1–2 group, 3–4 item, 5–6
        /// design, 7 pcs, 8 rate, 9 value, 10 remarks. The "New" and "Edit" blocks match, except
        /// that only "New" demands a selected item and the "Edit" append path leaves column 10
        /// empty.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int RowChecking = 0;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        // Focus is moved to the item list before returning so the user can pick an
                        // item straight away.
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int Row = dataGridView1.Rows.Count;
                        RowChecking = 0;

                        // The duplicate check parses the item id from column 3 of every row. An
                        // empty or non-numeric cell throws in int.Parse, the catch reports it, and
                        // no line is added.
                        for (; RowChecking < Row; RowChecking++)
                        {
                            int id = int.Parse(dataGridView1[3, RowChecking].Value.ToString());
                            if (id == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // Zero or negative pcs is refused outright here, with no prompt. A zero
                        // rate is accepted.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        RowChecking = dataGridView1.Rows.Count;
                        // The row limit is checked before adding. At 22 rows the line is still
                        // added, making 23; at 23 rows the message shows and nothing changes, so
                        // 23 is the maximum.
                        if (RowChecking > 22)
                        { MessageBox.Show("Record Can Not Be Added"); }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Rows.Add appends at the end, so the old row count is the new row's
                            // index. The serial is that index plus one: index 4 gets serial 5.
                            dataGridView1[0, RowChecking].Value = RowChecking + 1;
                            Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowChecking].Value = item.Value.ToString();
                            dataGridView1[2, RowChecking].Value = item.Text.ToString();
                            dataGridView1[3, RowChecking].Value = alstItem.SelId;
                            dataGridView1[4, RowChecking].Value = alstItem.SelText;
                            dataGridView1[5, RowChecking].Value = alstDesign.SelId;
                            dataGridView1[6, RowChecking].Value = alstDesign.SelText;
                            // Pcs is stored as a double on this path, while the other three paths
                            // store the text box string.
                            dataGridView1[7, RowChecking].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, RowChecking].Value = Convert.ToDouble(txtRate.Text);
                            double P = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double value = P * rate;
                            dataGridView1[9, RowChecking].Value = value;
                            dataGridView1[10, RowChecking].Value = txtRemarks.Text;
                        }
                    }
                    else if(Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to overwrite is found from the serial in column 0 of the current
                        // row, minus one. This relies on serials equalling index plus one, as the
                        // append paths write them: serial 5 maps to index 4.
                        RowChecking = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowChecking--;
                        // The same limit is used here as an index bound, so any computed index of
                        // 23 or more is refused.
                        if (RowChecking > 22)
                        { MessageBox.Show("Record Can Not Be Added"); }
                        else
                        {
                            dataGridView1[0, RowChecking].Value = RowChecking + 1;
                            Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowChecking].Value = item.Value.ToString();
                            dataGridView1[2, RowChecking].Value = item.Text.ToString();
                            dataGridView1[3, RowChecking].Value = alstItem.SelId;
                            dataGridView1[4, RowChecking].Value = alstItem.SelText;
                            dataGridView1[5, RowChecking].Value = alstDesign.SelId;
                            dataGridView1[6, RowChecking].Value = alstDesign.SelText;
                            dataGridView1[7, RowChecking].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowChecking].Value = Convert.ToDouble(txtRate.Text);
                            double P = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double value = P * rate;
                            dataGridView1[9, RowChecking].Value = value;
                            dataGridView1[10, RowChecking].Value = txtRemarks.Text;
                            // Flag returns to "N" only after a successful overwrite. A refused pcs
                            // value or index keeps the form in edit mode.
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if, not an else, but SaveFlag cannot equal both strings, so
                // at most one of the two blocks runs in a call.
                if (SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {
                        int Row = dataGridView1.Rows.Count;
                        RowChecking = 0;
                        for (; RowChecking < Row; RowChecking++)
                        {
                            // The duplicate check uses column 3, exactly as in the "New" block,
                            // with the same throw-and-report result on a bad cell.
                            int id = int.Parse(dataGridView1[3, RowChecking].Value.ToString());
                            if (id == alstItem.SelId)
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
                        RowChecking = dataGridView1.Rows.Count;
                        if (RowChecking > 22)
                        { MessageBox.Show("Record Can Not Be Added"); }
                        else
                        {
                            // The index, serial and row limit work exactly as in the "New" append:
                            // the old row count is the index, the serial is index plus one, and at
                            // most 23 rows are kept.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, RowChecking].Value = RowChecking + 1;
                            Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowChecking].Value = item.Value.ToString();
                            dataGridView1[2, RowChecking].Value = item.Text.ToString();
                            dataGridView1[3, RowChecking].Value = alstItem.SelId;
                            dataGridView1[4, RowChecking].Value = alstItem.SelText;
                            dataGridView1[5, RowChecking].Value = alstDesign.SelId;
                            dataGridView1[6, RowChecking].Value = alstDesign.SelText;
                            dataGridView1[7, RowChecking].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowChecking].Value = Convert.ToDouble(txtRate.Text);
                            double P = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double value = P * rate;
                            dataGridView1[9, RowChecking].Value = value;
                        }
                    }
                    else if(Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row is found from the current row's serial minus one, as in the
                        // "New" edit path.
                        RowChecking = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowChecking--;
                        if (RowChecking > 22)
                        { MessageBox.Show("Record Can Not Be Added"); }
                        else
                        {
                            dataGridView1[0, RowChecking].Value = RowChecking + 1;
                            Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowChecking].Value = item.Value.ToString();
                            dataGridView1[2, RowChecking].Value = item.Text.ToString();
                            dataGridView1[3, RowChecking].Value = alstItem.SelId;
                            dataGridView1[4, RowChecking].Value = alstItem.SelText;
                            dataGridView1[5, RowChecking].Value = alstDesign.SelId;
                            dataGridView1[6, RowChecking].Value = alstDesign.SelText;
                            dataGridView1[7, RowChecking].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RowChecking].Value = Convert.ToDouble(txtRate.Text);
                            double P = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double value = P * rate;
                            dataGridView1[9, RowChecking].Value = value;
                            dataGridView1[10, RowChecking].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row back into the entry controls so it can be edited. For "New"
        /// the current item and group selections are kept. Otherwise the item is read by ItemId and
        /// its group by GrpId to set the item list and group text. Design, pcs and rate are copied
        /// in both cases, but remarks only for "New".
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan challan;
                ABM6_Challan.ChallanTransaction TransactionChallan;
                ABM6_Item.Item item;
                if (SaveFlag == "New")
                {
                    challan = new ABM6_Challan.Defination.Challan();
                    TransactionChallan = new ABM6_Challan.ChallanTransaction();
                    item = new ABM6_Item.Item();
                    string ItemName = alstItem.SelText;
                    string GrpName = cmbGroup.Text;
                    // Reads the columns that SetAddItemNewOld writes: design id and text at 6–7,
                    // pcs at 28, rate at 34 and remarks at 21. A null cell throws, and the catch
                    // leaves the remaining controls unset.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();                     
                }
                else
                {
                    ABM6_Challan.Defination.PChallan pChallan = new ABM6_Challan.Defination.PChallan();
                    TransactionChallan = new ABM6_Challan.ChallanTransaction();
                    item = new ABM6_Item.Item();
                    // The item returned by ReadItem replaces the empty one created on the line
                    // before, and its name and id become the item list's selection.
                    item = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = (item).Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(item.Id__IM_ItemId);
                    ABM6_Item.ItemGroup ItemGroup = new ABM6_Item.ItemGroup();
                    // The group is read using GrpId.
                    ItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group is shown by setting the combo text to the group name from the
                    // record, not by selecting an index or a value.
                    cmbGroup.Text = ItemGroup.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception e)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the invoice header from a list of challans. Every header field comes from the
        /// first challan; only the challan numbers are gathered from all of them. An empty list
        /// makes ObjChallan[0] throw, and the catch reports it before anything is filled.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int ChallanCount = ObjChallan.Count;
                string ChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The customer and agent ids are turned into text and parsed back to int, so an id
                // outside the int range throws here.
                alstCustomer.SelId = int.Parse((ObjChallan[0]).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (ObjChallan[0]).CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (int i = 0; i < ChallanCount; i++)
                {
                    // Builds a list with a trailing comma; challans 12 and 15 give "12,15," and
                    // the last comma is trimmed below.
                    ChallanNo = ChallanNo + (ObjChallan[i]).ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // TrimEnd removes every trailing comma, so an empty list of numbers gives an empty
                // box instead of a lone comma.
                txtChallanNo.Text = ChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The item rows are rebuilt from all challans before the totals are read, so the
                // last-row read below sees the rebuilt grid.
                Fill_TransactionINvoice(ObjChallan);
                int RowsCount1 = dataGridView1.Rows.Count;
                // Pcs and total are copied from columns 28 and 35 of the last grid row. A null
                // cell there throws, and the catch reports it.
                txtP.Text = dataGridView1[28, RowsCount1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowsCount1 - 1].Value.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid lines from every challan's item details. Each item and its group are
        /// looked up to fill the group id and name; quantities, rate and subtotal are copied from
        /// the detail records. Rows are inserted at index 1, 2, 3 and so on, each directly below
        /// the previous one, so the row at index 0 stays first and rows already below it move down.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, GroupId;
                int RowNo = 0;
                ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                int CountOfChln = ObjlstChallanTran.Count;
                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();
                // Items keep challan order and then detail order within each challan. A challan
                // with no details adds no rows.
                for (int CountOFCHLN = 0; CountOFCHLN < CountOfChln; CountOFCHLN++)
                {
                    for (int count = 0; count < (ObjlstChallanTran[CountOFCHLN]).ItemDetail.Count; count++)
                    {
                        // The insert index is a running count of items across all challans,
                        // counted from 1.
                        RowNo++;
                        // Inserting at index 1 needs at least one row in the grid at that point;
                        // otherwise Insert throws and the catch reports it, leaving the grid
                        // partly built.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        // Each line costs two data reads: the item, to get its group number, and
                        // then the group, to get its name.
                        ItemId = Convert.ToInt32(((ObjlstChallanTran[CountOFCHLN]).ItemDetail)[count].ItemId__IT_ItemId.ToString());
                        item = Program.ObjItemDL.ReadItem(ItemId);
                        GroupId = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(GroupId);
                        // Column 1 gets the fixed text "1" on every loaded line.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GroupId;
                        dataGridView1[3, RowNo].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].Desc2__IT_Desc2;
                        // Stock and invoice quantities go to 32 and 33, and pcs and metres to 28
                        // and 29, as doubles. Rate and subtotal in 34 and 35 are kept as the
                        // record's text, so the subtotal is not recomputed from pcs and rate here.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = (ObjlstChallanTran[CountOFCHLN]).ItemDetail[count].SubTotal__IT_SubTotal.ToString();
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads one saved record by Id and shows it. The header fields are copied first; then the
        /// grid and charges are filled, the work area is enabled or disabled from SaveFlag, the
        /// caption is chosen by suffix, the received amount is shown if there is one, and the
        /// stored bill amount is written last.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // ObjInvoice is not a local variable, so the loaded record stays on the form for
                // other methods after this call returns.
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);                
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = (ObjInvoice).SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtJobID.Text = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                // The agent id goes through text and int.Parse, so an empty or non-numeric value
                // throws, and the rest of the form is left unfilled.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Looks for the sales account by value and selects it by setting the combo text to
                // the matching item's text. With no match the combo keeps its current text; if
                // several items match, the last one wins.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    Weldano.AmisysItem acKey = new Weldano.AmisysItem();
                    acKey = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (acKey.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = acKey.Text;
                    }
                }
                // Suffix keeps the record's suffix on the form alongside the text box copy.
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Any stored value other than exactly "Cash", including an empty one, is shown as
                // a credit purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }               
                // Each pass selects item i by setting the combo text, then compares its value with
                // the stored OrderId and stops at the first match. With no match the last item
                // stays selected. Any selection-change handler runs once for each item tried.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;               
                // Grid rows and charges are filled only after the header, because they follow the
                // record just loaded.
                this.Fillgv(Id);
                FillSetChargesAndTotal();
                // Only "View" disables the work group box; every other SaveFlag leaves it enabled.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // Any suffix other than "P1" or "P2", including an empty one, gets the process 3
                // caption.
                if (ObjInvoice.Suffix__IM_Suffix == "P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";
                }
                else if (ObjInvoice.Suffix__IM_Suffix == "P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";
                }
                else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }
                // The received-amount label and box are only ever made visible here, never hidden,
                // so a record with no received amount leaves them as they were.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Written last, so the stored bill amount is what txtTotal shows, not any total
                // set while the grid and charges were filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString(); 
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
