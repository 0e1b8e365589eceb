/*
 * Moves purchase-invoice item lines between the entry fields and dataGridView1, and fills or
 * resets the form's header controls from notes, a stored purchase record or defaults. The grid is
 * addressed by fixed column indexes: SetAddItemEdit, Fill_Trandata and Fill_TransactionINvoice
 * share one layout (pieces in 28, meters in 29, remarks in 21, rate in 34, amount in 35), while
 * FillItemGV writes item, pieces, rate and amount into columns 0 to 10. Form fields carry the
 * shared state: IntRow names the row SetAddItemEdit overwrites, Flag switches between adding ("N")
 * and editing ("E"), and SaveFlag ("New", "Edit", "View") selects branches and whether editing is
 * enabled. Clear_Controls ends by calling Clear_GridTextBoxes, which sets IntRow to -1, and
 * Fill_ControlsForInvoice runs Fill_TransactionINvoice before it reads totals from the last grid
 * row. Every method catches any exception, shows the formatted message and writes it to the
 * exception log instead of passing it on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewPeocess : Form
    {
        #region Non Interface Function

        /// <summary>
        /// Writes the entry fields into grid row IntRow, replacing that row's cells rather than
        /// adding a row. Empty quantity and rate fields become "0" first, a zero quantity or rate
        /// asks for confirmation, and the amount is the quantity in the chosen unit times the rate.
        /// On success Flag returns to "N" and the button caption to "&amp;Add", putting the form
        /// back into add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must already hold a valid row index; Clear_GridTextBoxes sets it to -1,
                // and with that value the first cell write throws and the catch below reports it.
                int Row = IntRow;
                // Taken before any write and used only to find the last row, whose pieces and
                // amount cells feed txtP and txtTotal at the end.
                int Count = dataGridView1.Rows.Count;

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

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // Only the exact text "Mtrs" checks the meters quantity; any other unit text,
                // "PCS" included, checks the pieces quantity. Either way a zero or negative rate
                // also triggers the question.
                if (cmbPCSMtrs.Text == "Mtrs")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Mtrs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // Answering No leaves the row unchanged and resets Flag to "N"; Yes
                        // carries on and stores the zero values.
                        if (result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }

                dataGridView1[0, Row].Value = Row;
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId.ToString();
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();
                dataGridView1[6, Row].Value = alstDesign.SelId;
                dataGridView1[7, Row].Value = alstDesign.SelText;

                // The "I" marker in column 10 matches the value Fill_TransactionINvoice puts on
                // each loaded line.
                dataGridView1[10, Row].Value = "I";

                dataGridView1[28, Row].Value = txtPcs.Text.ToString();
                dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();


                // Column 31 records the unit as "P" only when the combo reads "PCS", and "M" for
                // any other text; column 32 then takes the matching quantity, pieces or meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Row].Value = "P";

                }
                else
                {
                    dataGridView1[31, Row].Value = "M";


                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, Row].Value = txtPcs.Text.ToString();

                }
                else
                {
                    dataGridView1[32, Row].Value = txtMeterQty.Text.ToString();

                }

                // Column 33 holds pieces whatever unit is chosen.
                dataGridView1[33, Row].Value = txtPcs.Text.ToString();
                dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();

                dataGridView1[34, Row].Value = txtRate.Text.ToString();
                // The amount in column 35 is quantity times rate, stored as text. With "PCS", 12
                // pieces at 45.5 give 546; otherwise the meters are used, so 25.5 meters at 80
                // give 2040.
                double dblPcs = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {

                    dblPcs = Convert.ToDouble(txtPcs.Text);

                    double DblRate = Convert.ToDouble(txtRate.Text);


                    double dblAmt = dblPcs * DblRate;

                    dataGridView1[35, Row].Value = dblAmt.ToString();
                }
                else
                {
                    // The meters quantity is read only when the field is not empty; otherwise
                    // dblPcs stays 0 and the amount comes out 0.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        dblPcs = Convert.ToDouble(txtMeterQty.Text);

                    }
                    double DblRate = Convert.ToDouble(txtRate.Text);


                    double dblAmt = dblPcs * DblRate;

                    dataGridView1[35, Row].Value = dblAmt.ToString();

                }

                dataGridView1[21, Row].Value = txtItemRemarks.Text;
                // txtP and txtTotal are copied from columns 28 and 35 of the last grid row, not
                // summed here; if either cell is empty its Value is null and ToString throws into
                // the catch.
                txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
                // Flag and the caption go back to add mode only after every cell is written, so a
                // failure above leaves Flag as it was.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the failing method's name from reflection, the
                // exception message and its source; it is shown to the user and written to the
                // exception log, and the same pattern closes every method below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes straight to SetAddItemNew without forwarding Id; any exception from that call is
        /// shown and logged here instead of reaching the caller.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry fields for the next line, leaves no grid row marked for editing
        /// and reloads the unit list.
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

                // The unit list is rebuilt with "PCS" then "MTRS", and index 1 selects "MTRS", so
                // each call leaves the meters unit chosen.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();



                // -1 means no grid row is being edited; SetAddItemEdit cannot write to the grid
                // until a real row index is stored in IntRow again.
                IntRow = -1;

                fill_comboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry fields and either appends a new line (Flag "N") or overwrites the
        /// selected line (Flag "E"), using columns 0 to 10. The "New" and "Edit" branches do the
        /// same work, except that only "New" first demands a selected item; with any other
        /// SaveFlag, such as "View", or any other Flag, nothing changes. The amount stored in
        /// column 9 is pieces times rate.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {


                int Row = 0;
                int Add;
                if (SaveFlag == "New")
                {
                    // An empty item text stops the add with a message and puts focus on the item
                    // picker.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    
                        if (Flag == "N")
                        {
                            int TotalCount = dataGridView1.Rows.Count;

                            // Every existing row's column 3 is parsed as an int and compared with
                            // the selected item id, so an item can be added at most once; a blank
                            // or non-numeric cell makes int.Parse throw, the catch reports it, and
                            // nothing is added.
                            for (Row = 0; Row < TotalCount; Row++)
                            {
                                Add = int.Parse(dataGridView1[3, Row].Value.ToString());
                                if (Add == alstItem.SelId)
                                {
                                    MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }

                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            Row = dataGridView1.Rows.Count;
                            // With 23 or more rows the add is refused, so this path grows the grid
                            // to at most 23 rows: 22 existing rows still allow one more, giving
                            // 23.
                            if (Row > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1.Rows.Add();

                                // Column 0 stores a one-based serial, so row index 4 shows 5; the
                                // edit path below relies on this when it subtracts 1.
                                dataGridView1[0, Row].Value = Row + 1;
                                // The selected group must be an AmisysItem; its Value and Text go
                                // into columns 1 and 2. With nothing selected, SelectedItem is
                                // null and the next line throws into the catch.
                                Weldano.AmisysItem objAmiItem = ((Weldano.AmisysItem)cmbGroup.SelectedItem);
                                dataGridView1[1, Row].Value = objAmiItem.Value.ToString();
                                dataGridView1[2, Row].Value = objAmiItem.Text.ToString();
                                dataGridView1[3, Row].Value = alstItem.SelId;
                                dataGridView1[4, Row].Value = alstItem.SelText;
                                dataGridView1[5, Row].Value = alstDesign.SelId;
                                dataGridView1[6, Row].Value = alstDesign.SelText;
                                dataGridView1[7, Row].Value = Convert.ToDouble(txtPcs.Text.ToString());
                                dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                                // Example: 10 pieces at a rate of 125 give 1250, stored as a
                                // double in column 9, and the header remarks from txtRemarks go
                                // into column 10.
                                double DblPcd = Convert.ToDouble(txtPcs.Text);

                                double dlbRate = Convert.ToDouble(txtRate.Text);


                                double dblAmt = DblPcd * dlbRate;

                                dataGridView1[9, Row].Value = dblAmt;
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

                            // The target row comes from the serial in column 0 of the current row
                            // minus one: a serial of 5 edits row index 4. With no current row,
                            // CurrentRow is null and the read throws into the catch.
                            Row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());

                            Row--;

                            // The same cap of 22 is applied to the row index, so editing a row
                            // whose index is above 22 is refused with the add message.
                            if (Row > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1[0, Row].Value = Row + 1;
                                Weldano.AmisysItem objAmiItem = ((Weldano.AmisysItem)cmbGroup.SelectedItem);
                                dataGridView1[1, Row].Value = objAmiItem.Value.ToString();
                                dataGridView1[2, Row].Value = objAmiItem.Text.ToString();
                                dataGridView1[3, Row].Value = alstItem.SelId.ToString();
                                dataGridView1[4, Row].Value = alstItem.SelText.ToString();
                                dataGridView1[5, Row].Value = alstDesign.SelId;
                                dataGridView1[6, Row].Value = alstDesign.SelText;
                                dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                                dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                                double DblPcd = Convert.ToDouble(txtPcs.Text);

                                double dlbRate = Convert.ToDouble(txtRate.Text);


                                double dblAmt = DblPcd * dlbRate;

                                dataGridView1[9, Row].Value = dblAmt;
                                dataGridView1[10, Row].Value = txtRemarks.Text;
                                // Flag returns to "N" only when the row was written; a refusal or
                                // an exception leaves the form in edit mode.
                                Flag = "N";
                            }
                        }
                }

                
                // Runs after the "New" block rather than as an else, but SaveFlag cannot equal
                // both values, so at most one block acts.
                if (SaveFlag == "Edit")
                {
                    // Same steps as the "New" branch without the selected-item check: duplicate
                    // item, positive pieces, then the 22-row cap before appending.
                    if (Flag == "N")
                    {
                        int TotalCount = dataGridView1.Rows.Count;

                        for (Row = 0; Row < TotalCount; Row++)
                        {
                            Add = int.Parse(dataGridView1[3, Row].Value.ToString());
                            if (Add == alstItem.SelId)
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
                            Weldano.AmisysItem objAmiItem = ((Weldano.AmisysItem)cmbGroup.SelectedItem);
                            dataGridView1[1, Row].Value = objAmiItem.Value.ToString();
                            dataGridView1[2, Row].Value = objAmiItem.Text.ToString();
                            dataGridView1[3, Row].Value = alstItem.SelId.ToString();
                            dataGridView1[4, Row].Value = alstItem.SelText.ToString();
                            dataGridView1[5, Row].Value = alstDesign.SelId;
                            dataGridView1[6, Row].Value = alstDesign.SelText;
                            dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double DblPcd = Convert.ToDouble(txtPcs.Text);

                            double dlbRate = Convert.ToDouble(txtRate.Text);


                            double dblAmt = DblPcd * dlbRate;

                            dataGridView1[9, Row].Value = dblAmt;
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

                        // As in the "New" branch, the column 0 serial minus one gives the row to
                        // overwrite, and Flag goes back to "N" once it is written.
                        Row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());

                        Row--;

                        if (Row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, Row].Value = Row + 1;
                            Weldano.AmisysItem objAmiItem = ((Weldano.AmisysItem)cmbGroup.SelectedItem);
                            dataGridView1[1, Row].Value = objAmiItem.Value.ToString();
                            dataGridView1[2, Row].Value = objAmiItem.Text.ToString();
                            dataGridView1[3, Row].Value = alstItem.SelId;
                            dataGridView1[4, Row].Value = alstItem.SelText;
                            dataGridView1[5, Row].Value = alstDesign.SelId;
                            dataGridView1[6, Row].Value = alstDesign.SelText;
                            dataGridView1[7, Row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Row].Value = Convert.ToDouble(txtRate.Text);
                            double DblPcd = Convert.ToDouble(txtPcs.Text);

                            double dlbRate = Convert.ToDouble(txtRate.Text);


                            double dblAmt = DblPcd * dlbRate;

                            dataGridView1[9, Row].Value = dblAmt;
                            dataGridView1[10, Row].Value = txtRemarks.Text;
                            Flag = "N";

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
        /// Loads the current grid row back into the entry fields. For a new invoice the item
        /// already picked is kept; otherwise item and group are read back by ItemId and GrpId.
        /// </summary>
        public void Fill_Trandata(long Id,int ItemId,int GrpId,int DesginId)
        {
            try
            {
                // For a new invoice the design, pieces, rate and item remarks come from the
                // current row, using the same columns SetAddItemEdit writes: 6, 7, 28, 34 and 21.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallanTran = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjChallanTranDL = new ABM6_Challan.ChallanTransaction();

                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string Item = alstItem.SelText;
                    string ItemGRp = cmbGroup.Text;
                    // Column 6 must hold an integer, since it is parsed into the design id; a null
                    // cell makes ToString throw into the catch and the remaining fields stay as
                    // they were.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChallanTran = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjChallanTranDL = new ABM6_Challan.ChallanTransaction();

                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // The item is read by ItemId to fill its name and id in the item picker, and
                    // the group by GrpId to set the group combo's text.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);

                    ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();

                    objItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objItemGrp.Name__IM_ItemName.ToString();
                    // Design, pieces and rate come from the current row in the same columns as the
                    // "New" branch.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header from the first note in the list, joins every note's number into
        /// txtChallanNo, loads all their item lines into the grid and then shows the last row's
        /// pieces and amount as totals. An empty list makes the first index throw, so nothing is
        /// filled and the error is shown and logged.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                string ChallanNo = "";

                // Header fields come from element 0 only; later notes contribute just their
                // numbers and item lines.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Each number is followed by a comma and the trailing one is trimmed: notes 101
                // and 105 give "101,105," and then "101,105".
                for (int i = 0; i < Count; i++)
                {
                    ChallanNo = ChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = ChallanNo.TrimEnd(',');

                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                // DateTimePicker.Value throws when a date lies outside the picker's MinDate and
                // MaxDate, which ends the fill at this point.
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                // The grid is rebuilt before the totals below are read, so they are taken from the
                // grid after the lines are loaded.
                Fill_TransactionINvoice(ObjChallan);
               
                // If the grid has no rows, RowCount - 1 is -1 and the read throws into the catch.
                int RowCount = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row per item line of each note, one after another across the notes,
        /// leaving row 0 in place.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Count = ObjlstChallanTran.Count;
                int ItemId, GrpId;
                // RowNo is shared by both loops, so serials run 1, 2, 3 across all notes: three
                // notes with 2, 1 and 3 lines fill rows 1 to 6.
                int RowNo = 0;

                ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // AddColumns clears the grid, so it runs once before any line is inserted.
                AddColumns();
                for (int i = 0; i < Count; i++)
                {
                    for (int T = 0; T < ObjlstChallanTran[i].ItemDetail.Count; T++)
                    {
                            // The row number runs on across notes, so lines of a later note
                            // follow those of an earlier one.
                            RowNo++;
                            dataGridView1.Rows.Insert(RowNo, 1);

                            dataGridView1[0, RowNo].Value = RowNo;
                            // Each line costs two lookups: the item by its id, to learn its group
                            // number, and then the group, to get the group name shown in column 3.
                            ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[T].ItemId__IT_ItemId.ToString());
                            objItem = Program.ObjItemDL.ReadItem(ItemId);

                            GrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                            objItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);


                            // Columns 2 to 5 follow the layout SetAddItemEdit writes: group id,
                            // group name, item id and item name; column 1 is a fixed "1".
                            dataGridView1[1, RowNo].Value = "1";
                            dataGridView1[2, RowNo].Value = GrpId;
                            dataGridView1[3, RowNo].Value = objItemGrp.Name__IM_ItemName;
                            dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].ItemId__IT_ItemId.ToString();
                            dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].ItemName.ToString();

                            dataGridView1[10, RowNo].Value = "I";

                            // Desc1 and Desc2 go into the design columns 6 and 7; Fill_Trandata
                            // later parses column 6 as an int, so Desc1 must be numeric for a row
                            // to be loaded back.
                            dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].Desc1__IT_Desc1;
                            dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].Desc2__IT_Desc2;

                            // Quantities are stored as doubles while rate and subtotal in columns
                            // 34 and 35 stay strings; the subtotal is taken as stored, not
                            // recomputed from quantity and rate.
                            dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[T].StockQty__IT_StockQty.ToString());
                            dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[T].InvQty__IT_InvQty.ToString());

                            dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[T].Pcs__IT_Pcs.ToString());
                            dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[T].Mtrs__IT_Mtrs.ToString());
                            
                           
                            dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].Rate__IT_Rate.ToString();
                            dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[T].SubTotal__IT_SubTotal.ToString();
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
        /// Loads the purchase with the given id into the shared ObjInvoice field, copies its header
        /// into the controls, refills the grid and charges through Fillgv and
        /// FillSetChargesAndTotal, then enables or disables editing by SaveFlag. The stored bill
        /// amount is written to txtTotal last.
        /// </summary>
        public void Fill_ControlsWithData(long Id)//This is use to edit the record
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // The sales account is locked while editing. The loop sets the combo text to the
                // item whose Value equals the stored account id; with no match the text stays as
                // it was, and with several matches the last one wins.
                cmbsales.Enabled = false;
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = item.Text;
                    }
                }

                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
               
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
                
                // Only the exact stored value "Cash" shows as "Cash Purchase"; anything else shows
                // as "Credit Purchase".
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

                // The grid is filled before the charges and totals are set, and both run before
                // SaveFlag decides whether the work area and Save button are enabled.
                Fillgv(Id);

                FillSetChargesAndTotal();

                // Only "View" disables the work group and Save button; any other SaveFlag enables
                // both.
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

                // The received amount is shown only when positive; with zero or less, the label
                // and box keep whatever visibility they had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;

                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Set after FillSetChargesAndTotal, so the box shows the stored bill amount
                // regardless of what that call put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the form to a blank new-entry state: clears the header fields, refills the sales
        /// and item-group lists, applies the company defaults read from the INI file and finally
        /// resets the item entry fields.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);

                alstCustomer.Clear();

                // The agent picker is reset by zeroing its id and text, not by calling Clear as
                // the customer picker is.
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

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string DefaultUnit;
                // The default unit comes from key "DefaultUnit" in section "PurchaseInvoiceNew" of
                // the company INI file, falling back to "M"; only "P" selects "PCS", and any other
                // value selects "MTRS".
                DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (DefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                }

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Index 0, "Credit Purchase", is the default payment choice.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // Only the exact value "T" (default "F") preselects the default purchase item,
                // with its name looked up by id and a quantity of 1 in both pieces and meters.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    // int.Parse throws if the global default item is not a whole number, which
                    // skips the rest of this method, Clear_GridTextBoxes included.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());

                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);

                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }

                // Resets the item entry fields and IntRow as the final step.
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
