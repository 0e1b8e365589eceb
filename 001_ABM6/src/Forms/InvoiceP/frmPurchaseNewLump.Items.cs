/*
 * Manages the item lines of a purchase entry form, held as rows of dataGridView1, and loads or
 * resets the form's header controls. Entry controls for pieces, meters, rate, item, design and
 * group are checked, multiplied out into an amount and written into a grid row, either appended or
 * overwriting an existing one. Two flags steer every step: SaveFlag ("New", "Edit", "View") is the
 * form mode, and Flag ("N" append, "E" edit) is whether the entry controls belong to a new line or
 * to the row loaded by Fill_Trandata. Saved purchases and groups of challans can also be loaded
 * into the header and grid. FillItemGV writes columns 0 to 10, while SetAddItemEdit, Fill_Trandata
 * and Fill_TransactionINvoice use a wider layout that runs up to column 35.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ClassLibrary1;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        /// <summary>
        /// Writes the entry controls back into the grid row at index IntRow, overwriting it in
        /// place rather than adding a row. Zero quantities or a zero rate are allowed only if the
        /// user confirms, but pieces must still be above zero. On success Flag returns to "N" and
        /// the button caption to "&amp;Add", so the next entry appends. Any conversion failure,
        /// such as non-numeric text in a box, is caught below and shown, and the row may then be
        /// left partly written.
        /// </summary>
        public void SetAddItemEdit()

        {

            try
            {
                #region Validation Area
                // IntRow must already hold a valid row index. Clear_GridTextBoxes sets it to -1,
                // so the row has to be chosen again before this is called.
                int intEQ1 = IntRow;
                // The row count is taken before any writes. Since no row is added here, intgr - 1
                // is still the last row when the totals are read at the end.
                int intgr = dataGridView1.Rows.Count;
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
                DialogResult result;
                // This test upper-cases the unit text, while the unit tests further down compare
                // against "PCS" exactly, so a differently cased unit can be handled as meters
                // later on.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // In meter mode a zero or negative meter quantity or rate prompts for
                    // confirmation. Answering No resets Flag to "N" and leaves the row untouched.
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0.00 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    // Any unit other than MTRS is handled as pieces here, with the same
                    // confirmation for a zero piece count or rate.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                // This check runs for both units, so even a meter line is refused while its piece
                // count is zero, after the user has already accepted the zero prompt.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                #endregion Validation Area

                // Columns 2 to 7 hold group id, group name, item id, item name, design id and
                // design text from the selectors. Columns 0 and 1 get the row index and the
                // selected customer id.
                dataGridView1[2, intEQ1].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intEQ1].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, intEQ1].Value = intEQ1;
                dataGridView1[1, intEQ1].Value = alstCustomer.SelId;
                dataGridView1[4, intEQ1].Value = alstItem.SelId.ToString();
                dataGridView1[5, intEQ1].Value = alstItem.SelText.ToString();
                dataGridView1[6, intEQ1].Value = alstDesign.SelId;
                dataGridView1[7, intEQ1].Value = alstDesign.SelText;
                // Column 10 is set to the same "I" marker that Fill_TransactionINvoice writes.
                dataGridView1[10, intEQ1].Value = "I";
                dataGridView1[23, intEQ1].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[28, intEQ1].Value = txtPcs.Text.ToString();
                dataGridView1[29, intEQ1].Value = txtMeterQty.Text.ToString();
                // Column 31 stores the unit as a letter: "P" for pieces and "M" for anything else.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intEQ1].Value = "P";
                }
                else
                {
                    dataGridView1[31, intEQ1].Value = "M";
                }
                // Column 32 holds the quantity the amount is charged on: pieces for PCS, meters
                // otherwise. Column 33 always holds pieces.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, intEQ1].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intEQ1].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, intEQ1].Value = txtPcs.Text.ToString();
                dataGridView1[34, intEQ1].Value = txtRate.Text.ToString();
                // The billed quantity follows the unit. For example, MTRS with 12.5 meters at rate
                // 40 gives an amount of 500, and PCS with 3 pieces at rate 100 gives 300.
                Double qty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    qty = Convert.ToDouble(txtPcs.Text);
                }
                else if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                {
                    qty = Convert.ToDouble(txtMeterQty.Text);
                }
                Double rate = Convert.ToDouble(txtRate.Text);
                Double Amt = qty * rate;
                dataGridView1[35, intEQ1].Value = Amt.ToString();

                dataGridView1[21, intEQ1].Value = txtItemRemarks.Text;
                // txtP and txtTotal show the pieces and amount of the last grid row only, not a
                // sum over all rows.
                txtP.Text = (dataGridView1[28, intgr - 1].Value.ToString());

                txtTotal.Text = (dataGridView1[35, intgr - 1].Value.ToString());
              
                
                // Going back to append mode means the next AddItem call appends a new row instead
                // of overwriting this one.
                Flag = ("N");
                btnAdd.Text = "&Add";

            }

            catch (Exception ex)
            {
                // Each method in this file catches every exception, builds a message of the form
                // "Err ~ form ~ Method() : message Source : source", shows it and writes it to the
                // exception log. Failures therefore never reach the caller.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Dispatches an entry by mode. When SaveFlag is "New" or "Edit", Flag "N" goes to
        /// SetAddItemNew and Flag "E" goes to SetAddItemEdit. Any other SaveFlag, such as "View",
        /// or any other Flag value does nothing. Id is not used.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if ((SaveFlag == "New") || (SaveFlag == "Edit"))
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
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item entry controls after a line is added or abandoned. The unit combo is
        /// rebuilt with PCS and MTRS, and MTRS is selected. Focus moves to the group combo so the
        /// next entry starts there.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                // The unit list is cleared before adding, so repeated calls never stack duplicate
                // PCS or MTRS entries.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbGroup.Focus();
                // IntRow is the row index SetAddItemEdit overwrites. Setting it to -1 means a row
                // must be picked again before another edit.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends or overwrites a line using the 0 to 10 column layout: serial, group value, group
        /// text, item id, item name, design id, design text, pieces, rate, amount and remarks. The
        /// amount is pieces times rate. Id is not used. Appending refuses an item already in the
        /// grid and stops once 23 rows exist.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                    int intGrid = 0;

                    if (SaveFlag == "New")
                    {
                        // In "New" mode nothing is done until an item is picked. The "Edit"
                        // section below has no such check.
                        if (alstItem.SelText == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            alstItem.Focus();
                            return;
                        }

                        if (Flag == "N")
                        {

                            // The duplicate test compares column 3 of every row, parsed as an
                            // integer, with the selected item id. A non-numeric or empty cell in
                            // that column throws, and the catch below reports it.
                            intGrid = dataGridView1.Rows.Count; int i = 0;

                            for (i = 0; i < intGrid; i++)
                            {
                                int check = int.Parse(dataGridView1[3, i].Value.ToString());
                                if (check == alstItem.SelId)
                                {
                                    System.Windows.Forms.MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                            // Pieces must be above zero. Unlike SetAddItemEdit, empty text is not
                            // turned into "0" here, so an empty box throws a FormatException and
                            // is reported by the catch.
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)

                            {

                                MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;

                            }
                            intGrid = dataGridView1.Rows.Count;

                            // Rows are appended only while the count is 22 or less, so the grid
                            // holds at most 23 rows. At 23 the message is shown and nothing is
                            // added.
                            if (intGrid > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                // The new row is assumed to sit at the old row count, so intGrid
                                // is used as its index from here on.
                                dataGridView1.Rows.Add();
                                // Serials are one-based. The row at index 0 gets serial 1, which
                                // is what the edit path later reads back and decrements.
                                dataGridView1[0, intGrid].Value = intGrid + 1;
                                // The group comes from the combo's selected entry cast to
                                // Weldano.AmisysItem. With nothing selected, SelectedItem is null
                                // and the next line throws, which the catch reports.
                                Weldano.AmisysItem grp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, intGrid].Value = grp.Value.ToString();
                                dataGridView1[2, intGrid].Value = grp.Text.ToString();
                                dataGridView1[3, intGrid].Value = alstItem.SelId.ToString();
                                dataGridView1[4, intGrid].Value = alstItem.SelText.ToString();
                                dataGridView1[5, intGrid].Value = alstDesign.SelId;

                                dataGridView1[6, intGrid].Value = alstDesign.SelText;
                                dataGridView1[7, intGrid].Value = Convert.ToDouble(txtPcs.Text.ToString());
                                dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);

                                // The amount is pieces times rate whatever the unit. For example,
                                // 4 pieces at 25.5 gives 102. Column 7 stores the piece count as a
                                // number on this path, while the edit paths store the raw text.
                                Double pcs1 = Convert.ToDouble(txtPcs.Text);
                                Double rate = Convert.ToDouble(txtRate.Text);
                                Double Amt = pcs1 * rate;
                                dataGridView1[9, intGrid].Value = Amt;
                                dataGridView1[10, intGrid].Value = txtRemarks.Text;

                            }
                        }
                        else if (Flag == "E")
                        {

                            #region Validation Area
                            // In edit mode only the piece count is checked. There is no duplicate
                            // test, so the row may be changed to an item that already appears on
                            // another line.
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero");
                                return;
                            }
                            #endregion Validation area

                            // The target row comes from the serial in column 0 of the current row,
                            // minus one. For example, serial 5 means index 4. The edit therefore
                            // depends on column 0 matching the row's position.
                            intGrid = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                            intGrid = intGrid - 1;

                            // This reuses the 23-row limit on the edited index, so an existing row
                            // past index 22 cannot be overwritten.
                            if (intGrid > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1[0, intGrid].Value = intGrid + 1;
                                Weldano.AmisysItem grp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, intGrid].Value = grp.Value.ToString();
                                dataGridView1[2, intGrid].Value = grp.Text.ToString();
                                dataGridView1[3, intGrid].Value = alstItem.SelId.ToString();
                                dataGridView1[4, intGrid].Value = alstItem.SelText.ToString();
                                dataGridView1[5, intGrid].Value = alstDesign.SelId;

                                dataGridView1[6, intGrid].Value = alstDesign.SelText;
                                dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                                dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                                Double pcs1 = Convert.ToDouble(txtPcs.Text);
                                Double rate = Convert.ToDouble(txtRate.Text);
                                Double Amt = pcs1 * rate;
                                dataGridView1[9, intGrid].Value = Amt;

                                dataGridView1[10, intGrid].Value = txtRemarks.Text;
                                // Flag goes back to "N" only after a successful overwrite. If a
                                // check fails first, the form stays in edit mode.
                                Flag = "N";
                            }
                        }
                    }
                    // This is a separate if, not an else: "Edit" mode repeats the "New" flow, but
                    // without the empty-item check. Its append path also sets column 10
                    // (remarks).
                    if (SaveFlag == "Edit")
                    {
                        // SaveFlag cannot be both "New" and "Edit", so at most one of the two
                        // sections runs on a call.
                        if (Flag == "N")
                        {

                            intGrid = dataGridView1.Rows.Count; int i = 0;

                            for (i = 0; i < intGrid; i++)
                            {
                                int check = int.Parse(dataGridView1[3, i].Value.ToString());
                                if (check == alstItem.SelId)
                                {
                                    System.Windows.Forms.MessageBox.Show("Item Already Exist..");
                                    return;
                                }
                            }

                            // The pieces message here differs slightly from the "New" path, with
                            // no full stop after "Pcs".
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                            {
                                MessageBox.Show("Pcs Must be greater then zero");
                                return;
                            }
                            intGrid = dataGridView1.Rows.Count;

                            if (intGrid > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[0, intGrid].Value = intGrid + 1;
                                Weldano.AmisysItem grp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, intGrid].Value = grp.Value.ToString();
                                dataGridView1[2, intGrid].Value = grp.Text.ToString();
                                dataGridView1[3, intGrid].Value = alstItem.SelId.ToString();
                                dataGridView1[4, intGrid].Value = alstItem.SelText.ToString();
                                dataGridView1[5, intGrid].Value = alstDesign.SelId;

                                dataGridView1[6, intGrid].Value = alstDesign.SelText;
                                dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                                dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                                Double pcs1 = Convert.ToDouble(txtPcs.Text);
                                Double rate = Convert.ToDouble(txtRate.Text);
                                Double Amt = pcs1 * rate;
                                dataGridView1[9, intGrid].Value = Amt;
                                dataGridView1[10, intGrid].Value = txtRemarks.Text;

                            }
                        }
                        else if (Flag == "E")
                        {

                            #region Validation Area
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero");
                                return;
                            }
                            #endregion Validation area

                            // As in the "New" section, the row is found through its one-based
                            // serial in column 0.
                            intGrid = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                            intGrid = intGrid - 1;

                            if (intGrid > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1[0, intGrid].Value = intGrid + 1;
                                Weldano.AmisysItem grp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, intGrid].Value = grp.Value.ToString();
                                dataGridView1[2, intGrid].Value = grp.Text.ToString();
                                // This branch stores the item id and name as their own values
                                // rather than as strings, unlike the other three write paths.
                                dataGridView1[3, intGrid].Value = alstItem.SelId;
                                dataGridView1[4, intGrid].Value = alstItem.SelText;
                                dataGridView1[5, intGrid].Value = alstDesign.SelId;

                                dataGridView1[6, intGrid].Value = alstDesign.SelText;
                                dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                                dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                                Double pcs1 = Convert.ToDouble(txtPcs.Text);
                                Double rate = Convert.ToDouble(txtRate.Text);
                                Double Amt = pcs1 * rate;
                                dataGridView1[9, intGrid].Value = Amt;
                                dataGridView1[10, intGrid].Value = txtRemarks.Text;
                                // Resetting Flag makes the next call append again.
                                Flag = "N";
                            }
                        }
                    }
                
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row back into the entry controls for editing. In "New" mode the
        /// item and group already in the selectors are kept. In other modes they are reloaded from
        /// ItemId and GrpId. DesginId is not used.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {

            try
            {
                #region AddItem ID
                // In "New" mode the item and group already shown in the selectors are kept.
                // Design, pieces, rate and remarks are read from the current row's columns 6, 7,
                // 28, 34 and 21.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjInvoice = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction Objtran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                   
                    string ItemName = alstItem.SelText;

                    string ArticleNo = cmbGroup.Text;

                    // The design id is parsed with int.Parse, so an empty or non-numeric cell in
                    // column 6 throws and the catch reports it. Neither branch reloads the meter
                    // quantity, so txtMeterQty keeps whatever it held.
                    alstDesign.SelId = (int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString()));
                    alstDesign.SelText = (dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString());
                    // This assumes the wide column layout written by SetAddItemEdit and
                    // Fill_TransactionINvoice, with pieces in 28 and rate in 34.
                    txtPcs.Text = (dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtItemRemarks.Text = (dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString());
                }
                #endregion Add Variable

                #region Item ID
                else
                {
                    ABM6_Challan.Defination.PChallan Objtrans = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction Objtran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    // Outside "New" mode the item is looked up by ItemId, and both the name and
                    // the id selector are reset from the stored record.
                    oItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = (oItem.Name__IM_ItemName);
                    alstItem.SelId = Convert.ToInt32(oItem.Id__IM_ItemId);

                    ABM6_Item.ItemGroup oItemGrp = new ABM6_Item.ItemGroup();
                    // The group is read using GrpId.
                    oItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group is shown by setting the combo's text to the group name, not by
                    // selecting an entry.
                    cmbGroup.Text = (oItemGrp.Name__IM_ItemName.ToString());
                    alstDesign.SelId = (int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString()));
                    alstDesign.SelText = (dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtPcs.Text = (dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString());

                    // This branch also reloads the bale number from column 23 but does not reload
                    // the remarks, unlike the "New" branch.
                    txtTrnasBaleNo.Text = (dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());





                }
                #endregion Item ID
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the header controls from the first challan in the list, lists every challan
        /// number, then builds the grid from all their item details. Customer, agent, prefix,
        /// invoice numbers, LR number and dates all come from element 0. An empty list fails on the
        /// first index, and the catch shows it. The list is passed by ref but never reassigned
        /// here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int total = ObjChallan.Count;
                string numbers = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Every challan number is followed by a comma. TrimEnd then removes the last one,
                // so challans 12 and 15 give "12,15".
                for (int i = 0; i < total; i++)
                {
                    numbers = numbers + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = numbers.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid must be rebuilt before the totals below are read, because they come
                // from its last row.
                Fill_TransactionINvoice(ObjChallan);
                var intgr = dataGridView1.Rows.Count;
                // As in SetAddItemEdit, the summary boxes show the pieces and amount of the last
                // grid row, not a total.
                txtP.Text = (dataGridView1[28, intgr - 1].Value.ToString());
                txtTotal.Text = (dataGridView1[35, intgr - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds grid rows from each challan's item details. Rows are inserted one after another
        /// across all challans, starting at position 1, so items keep challan order and serials
        /// run on from one challan to the next.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int totalrecords = ObjlstChallanTran.Count;
                int row = 0;
                // AddColumns clears the grid, so it runs once before any item is inserted.
                AddColumns();
                // Challans are walked in list order, and their items in detail order. The running
                // row counter carries on across challans, so the serial in column 0 equals the row
                // index.
                for (int k = 0; k < totalrecords; k++)
                {
                    for (int i = 0; i < ObjlstChallanTran[k].ItemDetail.Count; i++)
                    {
                        row++;
                        // Each item is inserted at index row, which starts at 1.
                        // DataGridViewRowCollection.Insert throws if that index is greater than
                        // the current row count, so the grid must already hold at least one row.
                        dataGridView1.Rows.Insert(row, 1);
                        dataGridView1[0, row].Value = row;
                        // Every item costs two lookups: the item, to get its group number, and
                        // then the group, to get its name.
                        int itemid = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ABM6_Item.Item oItem = Program.ObjItemDL.ReadItem(itemid);
                        int GrpNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                        ABM6_Item.ItemGroup oItemGrp = Program.ObjItemDL.ReadGrpItem(GrpNo);
                        // Column 1 is set to the constant "1" for every row.
                        dataGridView1[1, row].Value = "1";
                        dataGridView1[2, row].Value = GrpNo;
                        dataGridView1[3, row].Value = oItemGrp.Name__IM_ItemName;
                        dataGridView1[4, row].Value = ObjlstChallanTran[k].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, row].Value = ObjlstChallanTran[k].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, row].Value = "I";
                        dataGridView1[6, row].Value = ObjlstChallanTran[k].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, row].Value = ObjlstChallanTran[k].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pieces and meters are converted to
                        // doubles, while rate and subtotal in columns 34 and 35 are stored as
                        // strings.
                        dataGridView1[32, row].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, row].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, row].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // The meter value keeps any fractional part.
                        dataGridView1[29, row].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, row].Value = ObjlstChallanTran[k].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, row].Value = ObjlstChallanTran[k].ItemDetail[i].SubTotal__IT_SubTotal.ToString();

                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads a saved purchase by id into the header controls, then fills the grid and charges
        /// and sets the form's editability from SaveFlag. The record read is kept in the ObjInvoice
        /// field for the rest of the form. Any failure part way through leaves the controls partly
        /// filled and is reported by the catch.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                // Every later assignment reads from this record. A record with null fields makes
                // the ToString calls below throw.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // The sales account is matched by comparing each combo entry's Value with the
                // stored account id. The last match wins, and with no match the combo text is left
                // unchanged.
                for (int cnt = 0; cnt < cmbsales.Items.Count; cnt++)
                {
                    Weldano.AmisysItem myItem = new Weldano.AmisysItem();
                    myItem = (Weldano.AmisysItem)cmbsales.Items[cnt];
                    if (myItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = myItem.Text;
                    }
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" selects cash purchase. Any other stored value,
                // including an empty one, shows credit purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // A purchase that has challan ids attached locks the customer selector, so the
                // supplier cannot be changed away from those challans.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid and charges are filled after all header fields are set. The bill total
                // is written last of all.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // "View" mode disables the work group box and the Save button. Every other mode
                // turns both back on, so switching a reused form from view to edit restores them.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The received amount is shown only when it is above zero. Otherwise the label and
                // box keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;

                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString(); ;
                }

                // This final assignment replaces any total written by Fillgv or
                // FillSetChargesAndTotal with the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the whole form for a new entry. Generic controls are cleared first, then named
        /// fields and selectors. The combos are rebuilt, and defaults are read from the company INI
        /// file: the unit, the cash or credit choice, and optionally a preset purchase item.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The shared theme clear runs first. The explicit resets below then cover the
                // selectors and the fields it may not reach.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                // The unit list is rebuilt before its default is applied. The INI key DefaultUnit
                // gives "M" when missing, so only "P" selects PCS and any other value selects
                // MTRS.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (DefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // Credit purchase is added first and selected, so it is the default every time the
                // form is cleared.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The preset item applies only when the INI key is exactly "T". The key gives "F"
                // when missing.
                string TextDefaultItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F");
                if (TextDefaultItem == "T")
                {
                    // The preset item's id comes from the global setting and its name from a
                    // lookup. Pieces and meters start at 1, so the entry passes the zero checks
                    // without further input.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }




}
