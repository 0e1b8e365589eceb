/*
 * Handles the item lines of a purchase return form: it checks the entry controls, writes them into
 * a grid row with fixed columns, loads a row back into the controls, and fills the header from a
 * list of challans. AddItem is the entry point for saving an entry. While SaveFlag is "New" or
 * "Edit", it calls SetAddItemNew when the shared Flag is "N" and SetAddItemEdit when it is "E".
 * The methods share form state: Flag selects add or edit, IntRow names the grid row being edited
 * (-1 when there is none), and the marker "I" in grid column 10 identifies item rows. After a row
 * is written, txtP and txtTotal are refreshed from columns 28 and 35 of the grid's last row, and
 * FillItemGV writes a separate, shorter column layout. Every method catches all exceptions, shows
 * the formatted message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan;
using Weldano;
using ABM6_Challan.Defination;
using System.Data.SqlClient;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Checks the entry controls, then either inserts a new item row (Flag "N") or overwrites
        /// row IntRow (any other Flag), and finally returns the form to add mode and clears the
        /// controls. A zero quantity, a zero rate or a repeated item only asks for confirmation.
        /// Answering No moves focus to that control and returns without touching the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            //Check blank value in Item
            try
            {
                // A blank item is the only hard stop, and it returns before any text box is given
                // a default.
                if (alstItem.SelText == "")
                {
                    
                    MessageBox.Show("Please Enter Item","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if ((txtPcs.Text.ToString() == "")) { txtPcs.Text = "0"; } 
                if ((txtRate.Text.ToString() == "")) { txtRate.Text = "0"; } 
                if ((txtMeterQty.Text.ToString() == "")) { txtMeterQty.Text = "0"; }

                // In meter mode only the meter quantity is checked for zero, so the piece count
                // may be zero without a prompt. This unit comparison ignores case, while the later
                // "PCS" comparisons do not.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {

                        DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Dresult == DialogResult.No) { txtMeterQty.Focus(); return; }
                    }
                }            
                else if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dresult == DialogResult.No) { txtPcs.Focus(); return; }
                }
                // The rate is checked in both unit modes, after the quantity prompt.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dresult == DialogResult.No) { txtRate.Focus(); return; }
                }
                int i = 0;
                int introw = 1;
                string chk;
                chk = "";
                // The duplicate scan compares only rows marked "I" in column 10, using the item id
                // in column 4. The row being edited (IntRow) is skipped, so saving that row's own
                // item again does not count as a duplicate. After Clear_GridTextBoxes, IntRow is
                // -1, so every row is compared.
                int RowCount = dataGridView1.Rows.Count;
                int gfd=0;
                for (gfd = 0; gfd < RowCount; gfd++)
                {
                    if (dataGridView1[10, gfd].Value.ToString() == "I" && gfd != IntRow)
                    {
                        if (dataGridView1[4, gfd].Value.ToString() == alstItem.SelId.ToString())
                        { chk = "T"; }

                    }
                }
                // The loop only records a marker, so this prompt appears at most once however many
                // rows match.
                if (chk.ToString() == "T")
                {
                    DialogResult Dresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Dresult == DialogResult.No) { alstItem.Focus(); return; }
                }
                
               
                // The new row position is 1 plus the number of "I" rows. With two item rows,
                // introw becomes 3 and a blank row is inserted at index 3. This lands right after
                // the item rows only when they form one block starting at index 1.
                if (Flag == "N")
                {
                    
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        { introw = introw + 1; }
                    }
                    dataGridView1.Rows.Insert(introw, 1);
                }
                else
                {
                    // In edit mode the row chosen earlier is overwritten in place and no row is
                    // inserted.
                    introw = IntRow;
                }
                // Column 0 receives the grid index, so the serial number equals the row position
                // when the row is written.
                dataGridView1[0, introw].Value = introw;
                dataGridView1[1, introw].Value = alstCustomer.SelId;
                dataGridView1[2, introw].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, introw].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, introw].Value = alstItem.SelId;
                dataGridView1[5, introw].Value = alstItem.SelText;
                dataGridView1[6, introw].Value = alstDesign.SelId;
                dataGridView1[7, introw].Value = alstDesign.SelText; 
                dataGridView1[10, introw].Value = "I";
                dataGridView1[11, introw].Value = txtColour.Text;
                dataGridView1[23, introw].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, introw].Value = txtItemRemarks.Text.ToString();
                dataGridView1[28, introw].Value = txtPcs.Text.ToString();
                dataGridView1[29, introw].Value = txtMeterQty.Text.ToString();
                // Column 31 holds the unit code: "P" only when the combo text is exactly "PCS",
                // otherwise "M". Column 32 holds the quantity in that unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, introw].Value = "P";
                }
                else
                {
                    dataGridView1[31, introw].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, introw].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, introw].Value = txtMeterQty.Text.ToString();
                }
                // Column 33 always receives the piece count and column 34 the rate as a double,
                // whatever the unit.
                dataGridView1[33, introw].Value = txtPcs.Text.ToString();
                dataGridView1[34, introw].Value = double.Parse(txtRate.Text.ToString());
                // Column 35 is the line amount: the quantity in the selected unit times the rate,
                // stored as text. Example: MTRS with 12.5 meters at rate 40 gives "500", and PCS
                // with 10 pieces at rate 25.5 gives "255".
                double Qty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Qty = Convert.ToDouble(txtPcs.Text);
                    double RateAmt1 = Convert.ToDouble(txtRate.Text);
                    double TotQty1 = Qty * RateAmt1;
                    dataGridView1[35, introw].Value = TotQty1.ToString();
                }
                else
                { if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "") { Qty = Convert.ToDouble(txtMeterQty.Text); } 
                    double RateAmt1 = Convert.ToDouble(txtRate.Text);
                    double TotQty1 = Qty * RateAmt1;
                    dataGridView1[35, introw].Value = TotQty1.ToString();
                }
                // The current cell moves to the last row and then to introw, so the grid scrolls
                // to show the written row selected.
                dataGridView1.CurrentCell=dataGridView1[0,dataGridView1.Rows.Count-1];
                dataGridView1.CurrentCell=dataGridView1[0,introw];
                // The last grid row supplies the running figures: its column 28 goes to txtP and
                // its column 35 to txtTotal. A null cell there makes ToString throw into the
                // catch.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag and the button caption returns the form to add mode.
                // Clear_GridTextBoxes then also sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // The log line joins the form name, this method's name, the exception message and
                // its source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Older add path that always inserts a new row after the item rows and ignores Flag and
        /// IntRow. It takes the group from cmbGroup's selected item instead of the item list and
        /// records the unit as lowercase "p". Pieces and amount are stored as doubles rather than
        /// text.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i = 0;
                int introw = 1;
                int z = dataGridView1.Rows.Count;
                int gfd = 0;
                // Here the confirmation is asked inside the loop, once for every matching item
                // row. Answering No to any of them returns.
                for (gfd = 0; gfd < z; gfd++)
                {
                    if (dataGridView1[10, gfd].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, gfd].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult Dresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Dresult == DialogResult.No) { return; }
                        }
                    }
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    {
                        DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Dresult == DialogResult.No) { return; }
                    }
                }
                // The insert position follows the same rule as SetAddItemNew: 1 plus the count of
                // "I" rows.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    { introw = introw + 1; }
                }
                dataGridView1.Rows.Insert(introw, 1);
                dataGridView1[0, introw].Value = introw;
                // With nothing selected in cmbGroup, chk is null and reading chk.Value throws into
                // the catch after the blank row has already been inserted.
                AmisysItem chk = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, introw].Value = chk.Value.ToString();
                dataGridView1[3, introw].Value = chk.Text.ToString();

                dataGridView1[4, introw].Value = alstItem.SelId;
                dataGridView1[5, introw].Value = alstItem.SelText.ToString();
                dataGridView1[6, introw].Value = alstDesign.SelId;
                dataGridView1[7, introw].Value = alstDesign.SelText;
                dataGridView1[10, introw].Value = "I";
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, introw].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, introw].Value = "p".ToString();
                dataGridView1[33, introw].Value = double.Parse(txtPcs.Text.ToString());
                // A blank rate is written back as "0.0" so the amount calculation below can parse
                // it.
                if (txtRate.Text != "")
                { dataGridView1[34, introw].Value = double.Parse(txtRate.Text); }
                else { txtRate.Text = "0.0"; dataGridView1[34, introw].Value = double.Parse(txtRate.Text); }

                // The amount here is always pieces times rate. For example, 8 pieces at 15 gives
                // 120.
                double Qty1 = Convert.ToDouble(txtPcs.Text);
                double RateAmt1 = Convert.ToDouble(txtRate.Text);
                double TotQty1 = Qty1 * RateAmt1;
                dataGridView1[35, introw].Value = TotQty1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites row IntRow with the entry controls. It does not insert a row, check for
        /// duplicates or clear the controls afterwards. IntRow must point at an existing row, or
        /// the indexer throws into the catch.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int introw = IntRow;
                int rowcount = dataGridView1.Rows.Count;
                // Blank boxes default to "0" before any conversion.
                if ((txtPcs.Text.ToString() == "")) { txtPcs.Text = "0"; }
                if ((txtMeterQty.Text == "")) { txtMeterQty.Text = "0"; } 
                if ((txtRate.Text == "")) { txtRate.Text = "0"; } 
                // In either unit mode, a zero quantity or a zero rate triggers the prompt.
                // Answering No also sets Flag to "N", so the form leaves edit mode but keeps the
                // entered values.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if ((Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                    {
                        DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Dresult == DialogResult.No) { Flag = "N"; return; }
                    }
                }

                else if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult Dresult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Dresult == DialogResult.No) { Flag = "N"; return; }
                }

                // After the prompts, a zero piece count is still refused outright, in meter mode
                // too. This return leaves Flag at its current value.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Columns follow the same layout as SetAddItemNew, except that the rate in column
                // 34 is stored as text rather than a double.
                dataGridView1[2, introw].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, introw].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, introw].Value = introw;
                dataGridView1[1, introw].Value = alstCustomer.SelId;
                dataGridView1[4, introw].Value = alstItem.SelId.ToString();
                dataGridView1[5, introw].Value = alstItem.SelText.ToString();
                dataGridView1[6, introw].Value = alstDesign.SelId;
                dataGridView1[7, introw].Value = alstDesign.SelText;
                dataGridView1[10, introw].Value = "I";
                dataGridView1[11, introw].Value = txtColour.Text;
                dataGridView1[23, introw].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, introw].Value = txtItemRemarks.Text.ToString();
                dataGridView1[28, introw].Value = txtPcs.Text.ToString();
                dataGridView1[29, introw].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, introw].Value = "P";
                }
                else
                {
                    dataGridView1[31, introw].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, introw].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, introw].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, introw].Value = txtPcs.Text.ToString();
                dataGridView1[29, introw].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, introw].Value = txtRate.Text.ToString();
                double Qty = 0;
                // The amount follows the same rule as on add: the quantity in the selected unit
                // times the rate, stored as text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Qty = Convert.ToDouble(txtPcs.Text);
                    double RateAmt1 = Convert.ToDouble(txtRate.Text);
                    double TotQty1 = Qty * RateAmt1;
                    dataGridView1[35, introw].Value = TotQty1.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "") { Qty = Convert.ToDouble(txtMeterQty.Text); }
                    double RateAmt1 = Convert.ToDouble(txtRate.Text);
                    double TotQty1 = Qty * RateAmt1;
                    dataGridView1[35, introw].Value = TotQty1.ToString();
                }

                    // rowcount was taken before any change. No row is inserted here, so it still
                    // names the last row, whose columns 28 and 35 feed txtP and txtTotal.
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();

                // Flag and the caption return to add mode, but IntRow keeps its value until
                // Clear_GridTextBoxes runs.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Entry point for saving the current entry. It chooses a method by Flag only while
        /// SaveFlag is "New" or "Edit"; in any other save state, or with a Flag other than "N" or
        /// "E", nothing is written. A blank item shows a message here without stopping the call, so
        /// SetAddItemNew then shows its own warning and returns.
        /// </summary>
        public void AddItem(long Id)
         {
             try
             {
                 if (alstItem.SelText == "") { MessageBox.Show("Please Enter Item..."); }
                 if (SaveFlag == "New" || SaveFlag== "Edit")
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
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
        /// <summary>
        /// Empties the entry controls, rebuilds the unit combo and ends any edit. The combo is
        /// refilled with "PCS" and "MTRS" and index 1 is chosen, so meter mode is the default for
        /// the next entry. Setting IntRow to -1 means the next duplicate scan skips no row and no
        /// row is targeted for editing.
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
                txtColour.Text = "";
                cmbGroup.Focus();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                IntRow=-1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or updates a row in a separate column layout: group id and name in columns 1-2,
        /// item id and name in 3-4, design in 5-6, pieces in 7, rate in 8, amount in 9 and header
        /// remarks in 10. Duplicates and a piece count of zero or less are refused outright rather
        /// than confirmed. Only the "New" branch rejects a blank item, and the "Edit" add path
        /// writes no remarks.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int i = 0;
        
                if (SaveFlag == "New")
                {
                    //Check blank value in Item
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        // Column 3 of every row is parsed as an int and compared with the selected
                        // item id. An empty or non-integer cell throws into the catch, and a match
                        // returns with a warning.
                        int j = dataGridView1.Rows.Count;
                        for (i = 0; i < j; i++)
                        {
                            int Val = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Val == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        //Check blank value in Pcs
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                            return;
                        }

                        // A row is added only while the grid holds at most 22 rows. With 22 rows,
                        // i is 22, so a row is appended at index 22 and numbered 23; with 23 rows
                        // the add is refused.
                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Rows.Add appends at the end, so index i (the old count) addresses
                            // the new row. Column 0 holds the one-based serial i + 1.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem chk = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = chk.Value.ToString();
                            dataGridView1[2, i].Value = chk.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;                            
                            dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, i].Value =Convert.ToDouble(txtRate.Text);
                            // The amount is pieces times rate. For example, 4 pieces at 110 gives
                            // 440.
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double RateAmt = Convert.ToDouble(txtRate.Text);
                            double TotQty = Qty * RateAmt;
                            dataGridView1[9, i].Value = TotQty;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // In edit mode the target row is the serial in column 0 of the current row
                        // minus one, not CurrentRow.Index, and the two agree only while serials
                        // match positions. A serial above 23 gives an index above 22, so the edit
                        // is refused.
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem chk = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = chk.Value.ToString();
                            dataGridView1[2, i].Value = chk.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;                            
                            dataGridView1[6, i].Value = alstDesign.SelText;   
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value =Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double RateAmt = Convert.ToDouble(txtRate.Text);
                            double TotQty = Qty * RateAmt;
                            dataGridView1[9, i].Value = TotQty;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                            // Flag is reset only after a successful update, so the early returns
                            // leave it at "E".
                            Flag = "N";
                        }
                    }

                }
                // This is a separate if rather than an else-if, but SaveFlag is not changed above,
                // so at most one of the two branches runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        // The duplicate and piece checks match the "New" branch, but no blank-item
                        // check comes first.
                        int j = dataGridView1.Rows.Count;
                        for (i = 0; i < j; i++)
                        {
                            int Val = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Val == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        //Check blank value in Pcs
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
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem chk = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = chk.Value.ToString();
                            dataGridView1[2, i].Value = chk.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;                            
                            dataGridView1[6, i].Value = alstDesign.SelText;   
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value=Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double RateAmt = Convert.ToDouble(txtRate.Text);
                            double TotQty = Qty * RateAmt;
                            dataGridView1[9, i].Value = TotQty;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // As in the "New" branch, the serial in column 0 minus one selects the row
                        // to overwrite.
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem chk = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = chk.Value.ToString();
                            dataGridView1[2, i].Value = chk.Text.ToString();
                            // This branch stores the raw SelId and SelText, not the string forms
                            // used in the other branches.
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;   
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value=Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double RateAmt = Convert.ToDouble(txtRate.Text);
                            double TotQty = Qty * RateAmt;
                            dataGridView1[9, i].Value = TotQty;
                            dataGridView1[10, i].Value = txtRemarks.Text;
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
        /// Loads the grid's current row back into the entry controls so it can be edited. For
        /// SaveFlag "New", only design, pieces and rate are copied, from columns 6-7, 28 and 34. In
        /// any other save state, the item is looked up by ItemId, the group by Id, and the bale
        /// number and item remarks are copied as well. The design always comes from the grid, and
        /// the method sets neither Flag nor IntRow.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItemM = new ABM6_Item.Item();
                    string item = alstItem.SelText;
                    string cmbGrp = cmbGroup.Text;
                    // Column 6 must hold an integer design id, or int.Parse throws into the catch.
                    // The method also needs a current row; without one, CurrentRow is null and the
                    // exception ends there.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString(); 
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjChallan = new PChallan();
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItemM = new ABM6_Item.Item();
                    // ReadItem supplies both the display name and the id, replacing whatever was
                    // selected in the item list.
                    ObjItemM = Program.ObjItemDL.ReadItem((long)ItemId);
                    alstItem.SelText = ObjItemM.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItemM.Id__IM_ItemId);
                    ItemGroup GItem = new ItemGroup();
                    // Only the group's name is used, and it is written into cmbGroup's text.
                    GItem =Program.ObjItemDL.ReadGrpItem((long)Id);
                    cmbGroup.Text = GItem.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText =dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text =dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtTrnasBaleNo.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[24, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header from the first challan in the list and shows every challan number. It
        /// then passes the whole list to Fill_TransactionINvoice and reads the totals from the last
        /// grid row. An empty list makes ObjChallan[0] throw before any control changes, and the
        /// catch logs it. The list is passed by ref but is not reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                string data = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // Customer and agent ids go through ToString and int.Parse, so a value outside the
                // int range throws into the catch.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();

                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // The challan numbers are joined with commas and the trailing comma is trimmed.
                // Example: 12 and 15 give "12,15".
                for (int i = 0; i < Count; i++)
                {
                    data = data + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
               }
                txtChallanNo.Text = data.TrimEnd(',');
               

                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                // A DateTimePicker throws when given a date outside its MinDate to MaxDate range,
                // which also ends in the catch and leaves the remaining controls unfilled.
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;

                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());

                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                // This call must run before the totals below are read, because they come from the
                // grid's last row.
                Fill_TransactionINvoice(ObjChallan);

                // An empty grid makes j - 1 equal -1, and the indexer throws into the catch.
                int j = dataGridView1.Rows.Count;
                txtP.Text =dataGridView1[28, j-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
