/*
 * Turns the item entry fields of a purchase return form into rows of dataGridView1, and loads a
 * saved document back into the form. The add button first checks the fields for the mode held in
 * SaveFlag. AddItem then uses Flag to choose between inserting a new row after the rows marked "I"
 * and overwriting the row at IntRow. When either of these succeeds, the fields are cleared and the
 * batch list is refilled. The form fields SaveFlag, Flag, IntRow and LogMessage carry state
 * between these calls, and the edit paths set Flag back to "N" when they finish. Exceptions are
 * caught inside the method bodies, then shown and logged as a formatted message.
 */
using System;
using System.Collections.Generic;
using System.Media;
using ABM6_Invoice;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        /// <summary>
        /// Adds the entry fields as a new item row. It can stop early on a duplicate item or a zero
        /// value if the user answers No. The new row goes at an index one greater than the number
        /// of rows whose column 10 holds "I". It then fills the columns from the group, item and
        /// batch selections and from the text boxes. Finally it copies two cells of the grid's last
        /// row into txtP and txtTotal.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int intI;
                // str becomes "T" when any item row matches the selected item. Because of this,
                // the duplicate question is asked at most once, however many rows match.
                int roeidx = 1; string str = "";
                // num is the row count before the insert. After one row is inserted, index num is
                // the grid's last row, and the final two assignments read from that row.
                int num = dataGridView1.Rows.Count;
                int m = 0;
                for (m = 0; m < num; m++)
                {
                    // Calling Value.ToString() on an empty cell throws a NullReferenceException,
                    // which the catch below reports. For that reason every row needs a value in
                    // column 10.
                    if (dataGridView1[10, m].Value.ToString() == "I")
                    {
                        // Item ids are compared as text: column 4 against the string form of
                        // alstItem.SelId.
                        if (dataGridView1[4, m].Value.ToString() == alstItem.SelId.ToString())
                        {
                            str = "T";
                        }
                    }
                }
                if (str.ToString() == "T")
                {
                    // Any answer other than No lets the row be added. No puts focus back on the
                    // item list and adds nothing.
                    DialogResult dt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (txtQty.Text.ToString() == "")
                {
                    txtQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtNetAt.Text == "")
                {
                    txtNetAt.Text = "0";
                }
                // A quantity or net amount of zero or less brings up a prompt, and Yes still adds
                // the row. Text that is not a number throws a FormatException here, and the catch
                // below reports it.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult dt = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // Example: a grid of four rows, two of them marked "I", gives roeidx = 1 + 2 = 3.
                // The new row is then inserted at index 3 and gets serial 3 in column 0.
                for (intI = 0; intI <= dataGridView1.Rows.Count - 1; intI++)
                {
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        roeidx = roeidx + 1;
                    }
                }
                // Inserts one empty row at roeidx and moves the later rows down by one. Every step
                // after this runs on the inserted row, so an exception below leaves that row
                // holding only the cells set so far.
                dataGridView1.Rows.Insert(roeidx, 1);
                dataGridView1[0, roeidx].Value = roeidx;
                dataGridView1[1, roeidx].Value = alstCustomer.SelId;
                // The group and item selections are cast to AmisysItem. Their Value goes in the id
                // column and their Text in the name column next to it.
                Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                dataGridView1[2, roeidx].Value = objItemGroup.Value.ToString();
                dataGridView1[3, roeidx].Value = objItemGroup.Text.ToString();
                Weldano.AmisysItem oItem = alstItem.SelectedItem;

                dataGridView1[4, roeidx].Value = oItem.Value.ToString();
                dataGridView1[5, roeidx].Value = oItem.Text.ToString();
                dataGridView1[7, roeidx].Value = cmbbatch.Text;
                // The batch id comes from the selected batch entry (column 6), and the batch's
                // display text goes in column 7.
                dataGridView1[6, roeidx].Value = (((Weldano.AmisysItem)(cmbbatch.SelectedItem))).Value.ToString();
                dataGridView1[8, roeidx].Value = txtPacking.Text;
                // The expiry date is stored as text: the full month name, a hyphen, then a
                // two-digit year, in the current culture.
                dataGridView1[9, roeidx].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, roeidx].Value = txtmrp.Text.ToString();
                dataGridView1[12, roeidx].Value = txtpts.Text.ToString();
                dataGridView1[13, roeidx].Value = txtptr.Text.ToString();
                // Marking the row "I" is what the duplicate scan and the position count above look
                // for in later calls.
                dataGridView1[10, roeidx].Value = "I";
                dataGridView1[14, roeidx].Value = txtQty.Text.ToString();
                dataGridView1[16, roeidx].Value = txtFreeQty.Text.ToString();
                dataGridView1[17, roeidx].Value = txtRate.Text.ToString();
                dataGridView1[22, roeidx].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, roeidx].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, roeidx].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, roeidx].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, roeidx].Value = txtVatPer.Text.ToString();
                dataGridView1[27, roeidx].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, roeidx].Value = txtTotalRate3.Text.ToString();
                dataGridView1[30, roeidx].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, roeidx].Value = txtAddTaxAmt.Text.ToString();
                dataGridView1[33, roeidx].Value = txtTotalRate3.Text.ToString();
                dataGridView1[31, roeidx].Value = "P";
                // Columns 38 to 40 get parsed numbers rather than text. Columns 39 and 40 both get
                // the net amount. Both parses succeed because the blank fields were set to "0"
                // above.
                dataGridView1[38, roeidx].Value = double.Parse(txtQty.Text.ToString());
                dataGridView1[39, roeidx].Value = double.Parse(txtNetAt.Text);
                dataGridView1[40, roeidx].Value = double.Parse(txtNetAt.Text);
                // Moves the current cell to the first column of the new row.
                dataGridView1.CurrentCell = dataGridView1[0, roeidx];
                // Reads quantity and net amount back from the last row, at index num, into the
                // summary boxes.
                txtP.Text = dataGridView1[14, num].Value.ToString();
                txtTotal.Text = dataGridView1[40, num].Value.ToString();
            }
            catch (Exception ex)
            {
                // For a form named F the message reads "Err ~ F ~  SetAddItemNew()  :   " followed
                // by the exception message and its source. It is stored in LogMessage, shown to
                // the user and then written through the global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same duplicate check and insert position as SetAddItemNew but a narrower column
        /// layout: quantity in 11, rate in 14, remarks in 21, and quantity times net amount in 35.
        /// Blank quantity and net amount are only replaced after the zero check, so both must
        /// already hold numeric text when this runs.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int intI; int roeidx = 1;
                int num = dataGridView1.Rows.Count;
                int m = 0;
                for (m = 0; m < num; m++)
                {
                    if (dataGridView1[10, m].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, m].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The prompt sits inside the loop, so it comes up once for each
                            // matching row. The first No stops the add.
                            DialogResult dt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dt != DialogResult.No)
                            {
                            }
                            else
                            {
                                alstItem.Focus();
                                return;
                            }

                        }
                    }
                }
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult dt = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                for (intI = 0; intI <= dataGridView1.Rows.Count - 1; intI++)
                {
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        roeidx = roeidx + 1;
                    }
                }
                // Inserts one row at the same computed index as SetAddItemNew. Here column 0 gets
                // the serial, but column 1 is not set.
                dataGridView1.Rows.Insert(roeidx, 1);
                dataGridView1[0, roeidx].Value = roeidx;
                Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));
                dataGridView1[2, roeidx].Value = objItemGroup.Value.ToString();
                dataGridView1[3, roeidx].Value = objItemGroup.Text.ToString();
                Weldano.AmisysItem oItem = alstItem.SelectedItem;
                dataGridView1[4, roeidx].Value = oItem.Value.ToString();
                dataGridView1[5, roeidx].Value = oItem.Text.ToString();
                dataGridView1[10, roeidx].Value = "I";
                dataGridView1[11, roeidx].Value = txtQty.Text.ToString();
                dataGridView1[13, roeidx].Value = txtFreeQty.Text.ToString();
                dataGridView1[14, roeidx].Value = txtRate.Text.ToString();
                dataGridView1[16, roeidx].Value = TxtDiscPer.Text.ToString();
                dataGridView1[17, roeidx].Value = txtDiscAmt.Text.ToString();
                // A blank quantity becomes "0" before the two double.Parse calls that follow.
                if (txtQty.Text != "")
                {
                }
                else
                {
                    txtQty.Text = "0";
                }
                dataGridView1[28, roeidx].Value = double.Parse(txtQty.Text.ToString());
                dataGridView1[31, roeidx].Value = "p".ToString();
                dataGridView1[33, roeidx].Value = double.Parse(txtQty.Text.ToString());
                if (txtNetAt.Text != "")
                {
                }
                else
                {
                    // A blank net amount becomes "0.0" so that the parse and the product below
                    // succeed.
                    txtNetAt.Text = "0.0";
                }
                dataGridView1[34, roeidx].Value = double.Parse(txtNetAt.Text);
                double d1 = Convert.ToDouble(txtQty.Text);
                double d2 = Convert.ToDouble(txtNetAt.Text);
                // Example: quantity 4 and net amount 2.5 store 10 in column 35.
                double nk = d1 * d2;
                dataGridView1[35, roeidx].Value = nk;
                dataGridView1[21, roeidx].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the row at IntRow in place, using the same column layout as SetAddItemNew.
        /// There is no duplicate scan and no insert. It first asks about zero values and then
        /// requires the quantity to be above zero. Quantity 0 with net amount 50 gets the prompt,
        /// and even after Yes it is stopped by the quantity message. Quantity 5 with net amount 0
        /// is written once the user answers Yes.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int roeidx = IntRow;
                // No row is inserted here, so the row count stays the same and roeIdx1 - 1 is the
                // last row, which the summary lines read.
                int roeIdx1 = dataGridView1.Rows.Count;
                // Blank or non-numeric quantity or net amount throws a FormatException here, and
                // the catch reports it, so nothing is written.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult dt = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, roeidx].Value = roeidx;
                dataGridView1[1, roeidx].Value = alstCustomer.SelId;
                Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                dataGridView1[2, roeidx].Value = objItemGroup.Value.ToString();
                dataGridView1[3, roeidx].Value = objItemGroup.Text.ToString();
                // The item id and name come from SelId and SelText, not from SelectedItem as in
                // the insert path.
                dataGridView1[4, roeidx].Value = alstItem.SelId.ToString();
                dataGridView1[5, roeidx].Value = alstItem.SelText.ToString();
                dataGridView1[7, roeidx].Value = cmbbatch.Text;
                dataGridView1[6, roeidx].Value = (((Weldano.AmisysItem)(cmbbatch.SelectedItem))).Value.ToString();
                dataGridView1[8, roeidx].Value = txtPacking.Text;
                dataGridView1[9, roeidx].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, roeidx].Value = txtmrp.Text.ToString();
                dataGridView1[12, roeidx].Value = txtpts.Text.ToString();
                dataGridView1[13, roeidx].Value = txtptr.Text.ToString();
                dataGridView1[10, roeidx].Value = "I";
                dataGridView1[14, roeidx].Value = txtQty.Text.ToString();
                dataGridView1[16, roeidx].Value = txtFreeQty.Text.ToString();
                dataGridView1[17, roeidx].Value = txtRate.Text.ToString();
                dataGridView1[22, roeidx].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, roeidx].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, roeidx].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, roeidx].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, roeidx].Value = txtVatPer.Text.ToString();
                dataGridView1[27, roeidx].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, roeidx].Value = txtTotalRate3.Text.ToString();
                dataGridView1[30, roeidx].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, roeidx].Value = txtAddTaxAmt.Text.ToString();
                dataGridView1[33, roeidx].Value = txtTotalRate3.Text.ToString();
                dataGridView1[31, roeidx].Value = "P";
                dataGridView1[38, roeidx].Value = double.Parse(txtQty.Text.ToString());
                dataGridView1[39, roeidx].Value = double.Parse(txtNetAt.Text);
                dataGridView1[40, roeidx].Value = double.Parse(txtNetAt.Text);
                // Copies quantity and net amount from the grid's last row into txtP and txtTotal.
                // This may not be the row that was just edited.
                txtP.Text = dataGridView1[14, roeIdx1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, roeIdx1 - 1].Value.ToString();
                // Setting Flag back to "N" makes the next add insert a new row. The ampersand in
                // the button caption sets Alt+A as its access key. btnAdd_Click treats this change
                // of Flag as the sign that the edit finished.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes the add to the insert or the overwrite. It needs SaveFlag "New" or "Edit", then
        /// uses Flag: "N" inserts and "E" overwrites. Any other value of either flag does nothing.
        /// The empty-item message does not return, so the routing goes ahead after it.
        /// </summary>
        public void AddItem(Int64 Id)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the entry fields in a fixed order and stops at the first failure with a message
        /// and focus on that field. In New mode the order is item, batch, quantity, rate, net
        /// amount, then a quantity above zero. Edit mode checks the net amount before the rate and
        /// also requires txtid to parse as an integer. Any other SaveFlag value does nothing.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    else if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cmbbatch.Focus();
                        return;
                    }
                    else if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    else if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtRate.Focus();
                        return;
                    }
                    else if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtNetAt.Focus();
                        return;
                    }
                    else if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    // AddItem returns no result, and its callees return silently on a No answer or
                    // after a caught exception, so success is inferred from the state. An insert
                    // raises the row count. A completed edit changes Flag from "E" to "N" and
                    // leaves the row count unchanged.
                    int rowsBefore = dataGridView1.Rows.Count;
                    string flagBefore = Flag;
                    AddItem(0);
                    // The entry fields are cleared only after AddItem returns, and only when a row
                    // was added or an edit completed.
                    if (dataGridView1.Rows.Count > rowsBefore || Flag != flagBefore)
                    {
                        Clear_GridTextBoxes();
                    }
                    // Focus goes back to the group list whether or not the item was added.
                    cmbGroup.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cmbbatch.Focus();
                        return;
                    }
                    else if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    else if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtNetAt.Focus();
                        return;
                    }
                    else if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtRate.Focus();
                        return;
                    }
                    else if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 && txtQty.Text != "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtQty.Focus();
                        return;
                    }
                    // txtid must hold integer text. A blank or non-numeric value throws, the catch
                    // reports it, and nothing is added. The parsed value is passed on as AddItem's
                    // argument.
                    ItemId = Convert.ToInt64(txtid.Text);
                    Weldano.AmisysItem itm = alstItem.SelectedItem;
                    String itemn = itm.Text;
                    Int64 ItemCode = itm.Value;
                    int rowsBefore = dataGridView1.Rows.Count;
                    string flagBefore = Flag;
                    AddItem(ItemId);
                    if (dataGridView1.Rows.Count > rowsBefore || Flag != flagBefore)
                    {
                        Clear_GridTextBoxes();
                    }
                    cmbGroup.Focus();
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
        /// Empties every entry field used by the add paths and resets the expiry picker to the
        /// current date and time. It then refills the batch list for SelectedItemId. If an
        /// exception stops it partway, the fields after that point keep their values.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtQty.Text = "";
                alstItem.Clear();
                txtNetAt.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "";
                txtFreeQty.Text = "";
                TxtDiscPer.Text = "";
                txtDiscAmt.Text = "";
                txtTotalRate1.Text = "";
                txtTotalRate2.Text = "";
                txtTotalRate3.Text = "";
                txtVatPer.Text = "";
                txtVatAmt.Text = "";
                txtAddTaxAmt.Text = "";
                txtAddTaxper.Text = "";
                txtpts.Text = "";
                txtptr.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";
                dtpExpdate.Value = System.DateTime.Now;
                this.Fill_ComboBatch(SelectedItemId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes a narrower grid layout: serial in 0, group id and name in 1 and 2, item id and
        /// name in 3 and 4, quantity in 7, net amount in 8, quantity times net amount in 9, and
        /// remarks in 10. With Flag "N" it refuses duplicate item ids, a quantity of zero or less,
        /// and a full grid, then appends a row at the end. With Flag "E" it rewrites the row found
        /// from the current row's serial and sets Flag back to "N".
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int intI = 0; int roeidx;
                int iItemId;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        roeidx = dataGridView1.Rows.Count;
                        Weldano.AmisysItem oSku = alstItem.SelectedItem;
                        for (intI = 0; intI < roeidx; intI++)
                        {
                            // Each row's column 3 is parsed as an int and compared with the
                            // selected item's value. An empty or non-numeric cell throws, and the
                            // catch reports it.
                            iItemId = int.Parse(dataGridView1[3, intI].Value.ToString());
                            if (iItemId == oSku.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        intI = dataGridView1.Rows.Count;
                        // The limit allows at most 23 rows. At 22 rows a new row is added at index
                        // 22. At 23 rows the add is refused.
                        if (intI > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial is index + 1, so the row at index 0 shows 1. The edit
                            // branches depend on this when they turn a serial back into a row
                            // index.
                            dataGridView1[0, intI].Value = intI + int.Parse("1");
                            Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                            dataGridView1[1, intI].Value = objItemGroup.Value.ToString();
                            dataGridView1[2, intI].Value = objItemGroup.Text.ToString();
                            oSku = alstItem.SelectedItem;
                            dataGridView1[3, intI].Value = oSku.Value.ToString();
                            dataGridView1[4, intI].Value = oSku.Text.ToString();
                            dataGridView1[7, intI].Value = (Convert.ToDouble(txtQty.Text.ToString())); ;
                            dataGridView1[8, intI].Value = (Convert.ToDouble(txtNetAt.Text));
                            double d1 = Convert.ToDouble(txtQty.Text);
                            double d2 = Convert.ToDouble(txtNetAt.Text);
                            // Example: quantity 3 and net amount 12.5 store 37.5 in column 9.
                            double nk = d1 * d2;
                            dataGridView1[9, intI].Value = nk;
                            dataGridView1[10, intI].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row index is the current row's serial minus one, so serial 5 edits
                        // index 4. If there is no current row, CurrentRow is null and the
                        // exception goes to the catch.
                        intI = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intI = intI - 1;
                        // In this branch the check only fails when the serial is above 23.
                        if (intI > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, intI].Value = intI + int.Parse("1");
                            Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                            dataGridView1[1, intI].Value = objItemGroup.Value.ToString();
                            dataGridView1[2, intI].Value = objItemGroup.Text.ToString();
                            Weldano.AmisysItem oItem = alstItem.SelectedItem;

                            dataGridView1[3, intI].Value = oItem.Value.ToString();
                            dataGridView1[4, intI].Value = oItem.Text.ToString();
                            // This branch stores the quantity as text, while the append branch
                            // above stores it as a double.
                            dataGridView1[7, intI].Value = (txtQty.Text.ToString());
                            dataGridView1[8, intI].Value = (Convert.ToDouble(txtNetAt.Text));
                            double d1 = Convert.ToDouble(txtQty.Text);
                            double d2 = Convert.ToDouble(txtNetAt.Text);
                            double nk = d1 * d2;
                            dataGridView1[9, intI].Value = nk;
                            dataGridView1[10, intI].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if rather than an else, but SaveFlag cannot hold both values,
                // so at most one of the two blocks runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        // Runs the same duplicate, quantity and row-limit checks as New mode. This
                        // append branch does not write the remarks cell.
                        roeidx = dataGridView1.Rows.Count;
                        Weldano.AmisysItem oSku = alstItem.SelectedItem;
                        for (intI = 0; intI < roeidx; intI++)
                        {
                            iItemId = int.Parse(dataGridView1[3, intI].Value.ToString());
                            if (iItemId == oSku.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        intI = dataGridView1.Rows.Count;
                        if (intI > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intI].Value = intI + int.Parse("1");
                            Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                            dataGridView1[1, intI].Value = objItemGroup.Value.ToString();
                            dataGridView1[2, intI].Value = objItemGroup.Text.ToString();
                            oSku = alstItem.SelectedItem;
                            dataGridView1[3, intI].Value = oSku.Value.ToString();
                            dataGridView1[4, intI].Value = oSku.Text.ToString();
                            dataGridView1[7, intI].Value = (txtQty.Text.ToString());
                            dataGridView1[8, intI].Value = (Convert.ToDouble(txtNetAt.Text));
                            double d1 = Convert.ToDouble(txtQty.Text);
                            double d2 = Convert.ToDouble(txtNetAt.Text);
                            double nk = d1 * d2;
                            dataGridView1[9, intI].Value = nk;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intI = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intI = intI - 1;
                        if (intI > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, intI].Value = intI + int.Parse("1");
                            Weldano.AmisysItem objItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem));

                            dataGridView1[1, intI].Value = objItemGroup.Value.ToString();
                            dataGridView1[2, intI].Value = objItemGroup.Text.ToString();
                            // Writes SelId and SelText directly into columns 3 and 4, not their
                            // string forms.
                            dataGridView1[3, intI].Value = alstItem.SelId;
                            dataGridView1[4, intI].Value = alstItem.SelText;
                            dataGridView1[7, intI].Value = (txtQty.Text.ToString());
                            dataGridView1[8, intI].Value = (Convert.ToDouble(txtNetAt.Text));
                            double d1 = Convert.ToDouble(txtQty.Text);
                            double d2 = Convert.ToDouble(txtNetAt.Text);
                            double nk = d1 * d2;
                            dataGridView1[9, intI].Value = nk;
                            dataGridView1[10, intI].Value = txtRemarks.Text;
                            Flag = "N";
                        }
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
        /// Loads a saved document into the form. The header fields come from the first challan in
        /// the list, and the numbers of all challans are joined into one field. The list is then
        /// passed to Fill_TransactionINvoice, and columns 28 and 35 of the grid's last row are
        /// copied into txtP and txtTotal. The list itself is only read, never reassigned.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // Count is read before the try block. A null list therefore throws to the caller
            // instead of being logged. An empty list fails at ObjChallan[0] inside the try, and
            // the catch reports it.
            int iChalCount = ObjChallan.Count;
            string chalNo = "";
            try
            {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // Ids are turned to text and parsed back as int, so a value outside the int range
                // throws an OverflowException, which the catch reports.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (int intChal = 0; intChal < iChalCount; intChal++)
                {
                    // Example: challans numbered 12 and 15 build "12,15,", and the TrimEnd below
                    // turns that into "12,15". A single challan gives its number with no comma.
                    chalNo = chalNo + ObjChallan[intChal].ChallanNo__IM_ChallanNo.ToString() + ",".ToString();
                }
                txtChallanNo.Text = chalNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;
                this.Fill_TransactionINvoice(ObjChallan);
                int roeidx = dataGridView1.Rows.Count;
                // This read needs at least one grid row. With an empty grid the index is -1, the
                // access throws, and the catch reports it.
                txtP.Text = dataGridView1[28, roeidx - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, roeidx - 1].Value.ToString();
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
