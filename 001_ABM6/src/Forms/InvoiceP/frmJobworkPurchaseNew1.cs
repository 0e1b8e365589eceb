/*
 * Fills and edits the item grid of a job work purchase form from three sources: challans being
 * invoiced, a saved job work record read by its id, or the line-entry controls one line at a time.
 * The fields SaveFlag (New, Edit or View) and Flag (N for adding a line, E for overwriting one)
 * choose which branch runs, and the editing paths set Flag back to N once a row is written. Grid
 * cells are addressed by fixed column indexes, and several methods read the last row's columns 28
 * and 35 back into txtP and txtTotal. Each method catches any exception, builds LogMessage from
 * the form name, method name, message and source, shows it and writes it to the exception log, so
 * a failure partway through keeps whatever cells were already written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Complaint;
using ABM6_Invoice;
using ABM6_Item;
using Weldano;

using ABM6_Reference;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseNew1 : Form
    {
        #region User define Function...
        /// <summary>
        /// Appends a line built from the entry controls below the existing item rows. It asks for
        /// confirmation when the selected item already appears in an item row (column 10 is "I" and
        /// column 4 equals alstItem.SelId), and again when pcs or rate is zero or negative;
        /// answering No to either leaves the grid unchanged.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {


                int i;

                int rowcnt = 1;

                int Cnt = dataGridView1.Rows.Count;
                int n = 0;
                // The loop does not stop at the first match, so an item present in two rows raises
                // the question twice; only a No ends the method.
                for (n = 0; n < Cnt; n++)
                {
                    // Column 10 is read on every row, so each row needs a value there; an empty
                    // cell makes ToString throw and the catch below reports it.
                    if (dataGridView1[10, n].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, n].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr != DialogResult.No)
                            { }
                            else
                                return;
                        }
                    }
                }
                if (txtPcs.Text == "")
                    txtPcs.Text = "0";
                if (txtRate.Text == "")
                    txtRate.Text = "0.0";
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    { }
                    else
                        return;
                }
                // Counts the rows marked "I" and adds that count to the starting 1 to get the
                // insert index, so item rows run from index 1 upward. Example: three item rows at
                // indexes 1 to 3 give rowcnt 4, and the new row is inserted at index 4 and
                // numbered 4 in column 0.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        rowcnt = rowcnt + 1;
                    }
                }

                // Rows.Insert accepts an index up to the row count, so this needs at least one row
                // besides the item rows; with item rows 1 to 3 and an unmarked row 0 the count is
                // 4 and index 4 is allowed.
                dataGridView1.Rows.Insert(rowcnt, 1);
                dataGridView1[0, rowcnt].Value = rowcnt;

                // The cast assumes cmbGroup holds AmisysItem entries and has a selection. With
                // no selection sg is null and the next line throws after the empty row has already
                // been inserted.
                AmisysItem sg = (AmisysItem)cmbGroup.SelectedItem;

                // Columns 2 to 7 take group id and name from cmbGroup, item id and name from
                // alstItem, and design id and name from alstDesign.
                dataGridView1[2, rowcnt].Value = sg.Value.ToString();
                dataGridView1[3, rowcnt].Value = sg.Text.ToString();
                dataGridView1[4, rowcnt].Value = alstItem.SelId;
                dataGridView1[5, rowcnt].Value = alstItem.SelText;
                dataGridView1[6, rowcnt].Value = alstDesign.SelId;
                dataGridView1[7, rowcnt].Value = alstDesign.SelText;
                // The "I" mark is what the duplicate check and the row count above look for, so a
                // row without it is skipped by both on the next call.
                dataGridView1[10, rowcnt].Value = "I";
                if (txtPcs.Text != "")
                { }
                else
                {
                    txtPcs.Text = "0";
                }
                // Pcs go into both column 28 and column 33, and column 31 gets the unit mark "p".
                dataGridView1[28, rowcnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, rowcnt].Value = "p".ToString();
                dataGridView1[33, rowcnt].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                { }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, rowcnt].Value = double.Parse(txtRate.Text);


                double pcs, rate, total;
                pcs = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                // The line total is pcs times rate, e.g. 5 pcs at 12.5 gives 62.5, stored in
                // column 35 as a double.
                total = pcs * rate;
                dataGridView1[35, rowcnt].Value = total;

                // Column 21 holds the line remark, which Fill_Trandata reads back into
                // txtItemRemarks when a New line is reopened.
                dataGridView1[21, rowcnt].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ " then the form's Name, the method name with "()", the
                // exception message and its source, and the same text is both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the row at index IntRow with the entry controls, then shows the last row's
        /// pcs and total in txtP and txtTotal and returns Flag to N with the button caption
        /// &amp;Add. Blank pcs, meter and rate boxes become 0 first.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must be a valid row index; an out-of-range value throws at the first cell
                // write and the catch reports it with the row left unchanged.
                int i = IntRow;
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
                // A zero rate can pass after Yes, but zero or negative pcs is refused by the check
                // just below whichever answer is given.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    { }
                    else
                        return;
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // Column 0 gets the row index itself, so row 3 shows 3, the same numbering that
                // SetAddItemNewOld gives inserted rows.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstCustomer.SelId;
                // Group id and name come from alstItem here, whereas SetAddItemNewOld takes them
                // from cmbGroup; item values are stored as strings.
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, i].Value = txtPcs.Text.ToString();
                dataGridView1[8, i].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, i].Value = txtFaint.Text.ToString();
                dataGridView1[10, i].Value = "I";
                // Pcs in columns 28 and 33 and the rate in column 34 are doubles, while the total
                // in column 35 is stored as text here.
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, i].Value = "P";
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                double pcs, rate, total;
                pcs = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                total = pcs * rate;
                dataGridView1[35, i].Value = total.ToString();

                // Cnt was taken before the edit and no row is added, so Cnt - 1 is still the last
                // row; the edited values appear in txtP and txtTotal only when the edited row is
                // that last row.
                txtP.Text = dataGridView1[28, Cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Cnt - 1].Value.ToString();

                // With Flag back at N, the next AddItem call adds a new line instead of editing
                // this row again.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes an add request: when SaveFlag is New or Edit it calls SetAddItemNew for Flag N
        /// and SetAddItemEdit for Flag E; with SaveFlag View or any other value nothing is added.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Blanks the pcs, meter, rate, remark, faint and damaged boxes and clears alstItem so the
        /// next line starts empty, then moves focus to cmbGroup.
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
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or updates a line using a narrower column layout: 0 row number counted from 1, 1
        /// and 2 group value and text, 3 and 4 item id and name, 5 and 6 design id and name, 7 pcs,
        /// 8 rate, 9 total, 10 remarks from txtRemarks. SaveFlag picks the New or Edit block and
        /// Flag picks append (N) or overwrite (E); both blocks follow much the same steps, and only
        /// the New block checks that an item is selected.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int j = 0;
                int dGRow, item;

                // The two SaveFlag tests are separate ifs, but SaveFlag does not change inside
                // them, so at most one block runs per call.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ((Control)alstItem).Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        // Parses every row's column 3 as an integer id and stops at the first
                        // match with alstItem.SelId; a cell that is not an integer throws and the
                        // catch reports it.
                        dGRow = dataGridView1.Rows.Count;
                        j = 0;
                        while (j < dGRow)
                        {
                            item = int.Parse(dataGridView1[3, j].Value.ToString());

                            if (item == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            j++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The row count before the add decides both the limit and the index
                        // written: counts up to 22 allow an add, e.g. 22 rows give j = 22 and the
                        // number 23 in column 0, while 23 or more rows are refused.
                        j = dataGridView1.Rows.Count;
                        if (j > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, j].Value = (j + 1);

                            AmisysItem SG1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, j].Value = SG1.Value.ToString();
                            dataGridView1[2, j].Value = SG1.Text.ToString();
                            dataGridView1[3, j].Value = alstItem.SelId;
                            dataGridView1[4, j].Value = alstItem.SelText;
                            dataGridView1[5, j].Value = alstDesign.SelId;
                            dataGridView1[6, j].Value = alstDesign.SelText;
                            dataGridView1[7, j].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, j].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double total = pcs * rate;
                            dataGridView1[9, j].Value = total;
                            dataGridView1[10, j].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row is found from column 0 of the current row: that cell
                        // holds the number counted from 1, so subtracting 1 gives the index, e.g.
                        // number 5 edits index 4. This relies on the numbers in column 0 still
                        // matching the row positions.
                        j = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        j = j - 1;
                        // The same limit applies to the recovered index, so rows numbered above 23
                        // cannot be edited here.
                        if (j > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, j].Value = (j + 1);

                            AmisysItem SG1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, j].Value = SG1.Value.ToString();
                            dataGridView1[2, j].Value = SG1.Text.ToString();
                            dataGridView1[3, j].Value = alstItem.SelId;
                            dataGridView1[4, j].Value = alstItem.SelText;
                            dataGridView1[5, j].Value = alstDesign.SelId;
                            dataGridView1[6, j].Value = alstDesign.SelText;
                            dataGridView1[7, j].Value = txtPcs.Text.ToString();
                            dataGridView1[8, j].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double total = pcs * rate;
                            dataGridView1[9, j].Value = total;
                            dataGridView1[10, j].Value = txtRemarks.Text;

                            // Flag returns to N only when the row was written; after a refusal it
                            // stays E and the next call tries the edit again.
                            Flag = "N";
                        }
                    }
                }
                if (SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {
                        dGRow = dataGridView1.Rows.Count;
                        j = 0;
                        while (j < dGRow)
                        {
                            item = int.Parse(dataGridView1[3, j].Value.ToString());

                            if (item == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            j++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        j = dataGridView1.Rows.Count;
                        if (j > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, j].Value = (j + 1);


                            AmisysItem SG1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, j].Value = SG1.Value.ToString();
                            dataGridView1[2, j].Value = SG1.Text.ToString();

                            dataGridView1[3, j].Value = alstItem.SelId;
                            dataGridView1[4, j].Value = alstItem.SelText;
                            dataGridView1[5, j].Value = alstDesign.SelId;
                            dataGridView1[6, j].Value = alstDesign.SelText;
                            dataGridView1[7, j].Value = txtPcs.Text.ToString();
                            dataGridView1[8, j].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double total = pcs * rate;
                            dataGridView1[9, j].Value = total;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        j = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        j = j - 1;
                        if (j > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, j].Value = (j + 1);

                            AmisysItem SG1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, j].Value = SG1.Value.ToString();
                            dataGridView1[2, j].Value = SG1.Text.ToString();
                            dataGridView1[3, j].Value = alstItem.SelId;
                            dataGridView1[4, j].Value = alstItem.SelText;
                            dataGridView1[5, j].Value = alstDesign.SelId;
                            dataGridView1[6, j].Value = alstDesign.SelText;
                            dataGridView1[7, j].Value = txtPcs.Text.ToString();
                            dataGridView1[8, j].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double total = pcs * rate;
                            dataGridView1[9, j].Value = total;
                            dataGridView1[10, j].Value = txtRemarks.Text;

                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion...
        #region Grid....
        /// <summary>
        /// Loads a grid line back into the entry controls for editing. For SaveFlag New it takes
        /// design id and name, pcs, rate and remark from the current row's columns 6, 7, 28, 34 and
        /// 21 and leaves the item and group controls as they are; otherwise it also reads the item
        /// by ItemId and the group by GrpId through Program.ObjItemDL and shows their names, but
        /// does not load the remark.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan Obj = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ChallanTran = new ChallanTransaction();
                    Item ObjItem = new Item();
                    string item = alstItem.SelText;
                    string Doc = cmbGroup.Text;
                    // Column 6 of the current row must hold an integer design id and CurrentRow
                    // must be set; otherwise the parse or access throws and the catch reports it.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan challanin = new ABM6_Challan.Defination.PChallan();
                    ChallanTransaction ChallanTran = new ChallanTransaction();
                    Item ObjItem = new Item();

                    // The item shown comes from the item record in the data layer, not from the
                    // item cells of the grid row.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);

                    ItemGroup Itmgrp = new ItemGroup();
                    Itmgrp = Program.ObjItemDL.ReadGrpItem(GrpId);

                    // The group is chosen by putting its name into the combo text, not by matching
                    // its id.
                    cmbGroup.Text = Itmgrp.Name__IM_ItemName.ToString();

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Fills the header from one or more challans invoiced together: every header field comes
        /// from the first challan, and only the challan numbers are gathered from all entries. It
        /// then loads their lines into the grid and shows the last row's columns 28 and 35 in txtP
        /// and txtTotal.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                // An empty list fails at the first [0] access, so nothing is filled and the catch
                // reports it.
                int CountChallan = ObjChallan.Count;
                string ChallanNoString="";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma and TrimEnd drops the trailing ones: challans
                // 101 and 102 build "101,102," which becomes "101,102".
                for (int j = 0; j < CountChallan; j++)
                {
                    ChallanNoString = ChallanNoString + ObjChallan[j].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = ChallanNoString.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                // Challan date, LR date and agent also come from the first challan only.
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The lines are loaded after the header, and the values read below come from
                // whichever row ends the grid after that load.
                Fill_TransactionINvoice(ObjChallan);
                // row - 1 is the last row; on an empty grid the index is -1 and the catch reports
                // the failure after the header is already filled.
                int row = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, row - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, row - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts each challan's item lines from row 1 on. The row index keeps counting across the
        /// challans, so lines from a later challan follow the earlier ones.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, GroupId;
                ItemGroup ItmGroup = new ItemGroup();
                Item OItem = new Item();
                int CntCT = ObjlstChallanTran.Count;

                // AddColumns runs before any insert, since the writes below reach column 35 and
                // need at least 36 columns.
                AddColumns();
                // RowNo is raised before each insert, so the first line goes to index 1 and the
                // row at index 0 stays where it is. Example: two lines in the first challan and
                // one in the second give rows 1, 2 and 3.
                int RowNo = 0;
                for (int s = 0; s < CntCT; s++)
                {
                    for (int j = 0; j < ObjlstChallanTran[s].ItemDetail.Count; j++)
                    {
                        RowNo++;
                        // Rows.Insert needs RowNo to be no more than the current row count, so a
                        // row must already exist at index 0 before the first insert.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        // Each line costs two lookups: the item by its id to get its group number,
                        // then the group by that number to get its name.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[s].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        OItem = Program.ObjItemDL.ReadItem(ItemId);
                        GroupId = Convert.ToInt32(OItem.GroupNo__IM_GrpNo.ToString());
                        ItmGroup = Program.ObjItemDL.ReadGrpItem(GroupId);

                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GroupId;
                        dataGridView1[3, RowNo].Value = ItmGroup.Name__IM_ItemName;

                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        // Columns 6 and 7, which hold design id and name in the other methods,
                        // take the line's Desc1 and Desc2 values here.
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pcs and meters go into columns 32, 33,
                        // 28 and 29 as doubles, while rate and subtotal in columns 34 and 35 stay
                        // as text, so the subtotal is copied from the challan line rather than
                        // worked out from pcs and rate.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[s].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[s].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[s].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[s].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[s].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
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
        /// Loads a saved job work purchase by Id through ObjPurchaseDL.Read_Jobwork into ObjInvoice
        /// and copies its header into the controls, then fills the grid with Fillgv and the charges
        /// and totals with FillSetChargesAndTotal. After that it enables or disables gbWork from
        /// SaveFlag, sets the caption from the suffix, shows the received amount when there is one,
        /// and sets txtTotal last from the stored bill amount.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is a form field, so the loaded record stays available to other
                // methods after this call returns.
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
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

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                int i = 0;
                AmisysItem SA;
                // Scans every sales account entry and shows the one whose Value matches the stored
                // account id; there is no break, so with repeated values the last match wins, and
                // with no match the combo text is left as it was.
                for (; i < cmbsales.Items.Count; i++)
                {
                    SA = new AmisysItem();
                    SA = (AmisysItem)cmbsales.Items[i];

                    if (SA.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = SA.Text;
                    }
                }

                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();

                // Only the exact value "Cash" maps to Cash Purchase; any other stored value,
                // including an empty one, shows Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else { cmbCashCredit.Text = "Credit Purchase"; }


                // Puts each TDS entry's text into the combo in turn and compares the selected
                // item's Value with the stored OrderId as strings, breaking on the first match so
                // that entry stays shown; with no match the text of the last entry remains.
                i = 0;
                for (; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();

                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only View disables gbWork; New, Edit or any other SaveFlag value enables it.
                if ((SaveFlag == "View"))
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // P1 and P2 get their own captions; any other suffix, including an empty one, gets
                // the process 3 caption.
                if (ObjInvoice.Suffix__IM_Suffix == "P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";
                }
                else if (ObjInvoice.Suffix__IM_Suffix == "P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";
                }
                else { lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3"; }

                // A received amount of zero or less leaves lblRcvd and txtRcvdAmt as they were,
                // because this method only ever makes them visible.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = (ObjInvoice.ReceivedAmount).ToString();
                }
                // Set after Fillgv and FillSetChargesAndTotal, so txtTotal shows the stored bill
                // amount whatever those calls put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }

}
