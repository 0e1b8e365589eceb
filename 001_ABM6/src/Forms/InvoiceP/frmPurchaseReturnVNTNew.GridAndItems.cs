/*
 * Builds the item lines of a purchase return in dataGridView1. The user picks an item and ticks
 * bales in lstBaleNo, which Fill_ListBox loads from ReadALLSR_BaleNo minus the bales already on
 * item rows, and fill_TransactionData totals the ticked bales into the entry boxes. SetAddItemNew
 * then writes one grid row per ticked bale, or one row from the boxes when none is ticked, and
 * then calls Clear_GridTextBoxes and Fill_ListBox so the used bales drop out of the list. Rows
 * with "I" in column 10 are treated as item rows, and the last row is read as the totals row,
 * which Weldano.AmiGridView.InvoiceGridCalculate refreshes while blnGridChanged is set. Flag ("N"
 * when adding, "E" while an edit is running) and IntRow, the row being edited, are shared by
 * adding, list filling and deletion, while the other handlers place lookup lists, set Program-wide
 * focus flags, filter keys and handle ticking in DataGridView2.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        /// <summary>
        /// Places the supplier lookup list at a fixed offset from gbWork and gives it the company
        /// object and the supplier group number, so the list only offers accounts of that group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = (this.gbWork.Location.X + 0x7d);
                this.alstCustomer.Y_Axis = (this.gbWork.Location.Y + 0x57);
                this.alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception exception)
            {
                // On an exception, the text shown in a box and then written to the exception log
                // is built from the form name, this method's name, the exception message and its
                // source; the other catch blocks in this file follow the same pattern.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Toggles the tick in column 1 of DataGridView2 and sets that row's column 11 to match.
        /// Rows 0 to 2 and the last row are skipped, so only the rows between them react, and only
        /// clicks on column 1.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strI = "F";
                if ((e.RowIndex > 2) && ((this.DataGridView2.Rows.Count - 1) != e.RowIndex))
                {
                    if (e.ColumnIndex == 1)
                    {
                        this.blnGridChanged = true;
                        // num is column 11 of row 1, num2 is column 11 of row 2, num3 is column 20
                        // of the clicked row and num4 is column 11 of the last row; an empty or
                        // null cell counts as 0.
                        double num = 0.0;
                        double num2 = 0.0;
                        double num3 = 0.0;
                        double num4 = 0.0;
                        if ((this.DataGridView2[11, 1].Value != null) && (this.DataGridView2[11, 1].Value.ToString() != ""))
                        {
                            num = double.Parse(this.DataGridView2[11, 1].Value.ToString());
                        }
                        if ((this.DataGridView2[11, 2].Value != null) && (this.DataGridView2[11, 2].Value.ToString() != ""))
                        {
                            num2 = double.Parse(this.DataGridView2[11, 2].Value.ToString());
                        }
                        if ((this.DataGridView2[20, e.RowIndex].Value != null) && (this.DataGridView2[20, e.RowIndex].Value.ToString() != ""))
                        {
                            num3 = double.Parse(this.DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if ((this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null) && (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString() != ""))
                        {
                            num4 = double.Parse(this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the last row's column 11 already exceeds row 1's, the click clears
                        // the row instead of ticking it. blnGridChanged is false during the two
                        // writes and is set back before DataGridView2_CellValueChanged is called
                        // once directly.
                        if (num4 > num)
                        {
                            this.blnGridChanged = false;
                            this.DataGridView2[11, e.RowIndex].Value = "0";
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            this.blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        else if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (num2 == 0.0)
                            {
                                return;
                            }
                            this.DataGridView2[1, e.RowIndex].Value = true;
                            strI = "T";
                        }
                        else if ((this.DataGridView2[1, e.RowIndex].Value.ToString() != "1") && !Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (num2 == 0.0)
                            {
                                return;
                            }
                            this.DataGridView2[1, e.RowIndex].Value = true;
                            strI = "T";
                        }
                        else
                        {
                            if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                strI = "F";
                            }
                            else if (Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                strI = "F";
                            }
                        }
                        // A ticked row takes the smaller of num2 and num3. For example, num2 = 40
                        // and num3 = 25 give 25, and num2 = 10 and num3 = 25 give 10; an unticked
                        // row gets 0.
                        if (strI == "T")
                        {
                            if (num2 >= num3)
                            {
                                this.DataGridView2[11, e.RowIndex].Value = num3.ToString();
                            }
                            else
                            {
                                this.DataGridView2[11, e.RowIndex].Value = num2.ToString();
                            }
                        }
                        else
                        {
                            this.DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace through to the invoice number box; Handled =
        /// true swallows every other typed key.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == '\b'))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The challan and LR dates follow the main date, so changing dtpDate overwrites any
        /// separate value entered in those two pickers.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            this.dtpChallanDate.Value = this.dtpDate.Value;
            this.dtpLrDate.Value = this.dtpDate.Value;
        }

        /// <summary>
        /// Digit and point filtering is left to KeyPressValidation, which receives the text box by
        /// reference.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtMeterQty, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections and puts a fresh form
        /// instance in Program.frmZPurchaseReturnNew, so the next opening starts without this
        /// instance's grid or fields.
        /// </summary>
        private void frmPurchaseReturnVNTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnVNTNew();
        }

        /// <summary>
        /// Sets up the transport lookup list at a fixed offset from gbWork with a 420 by 350 size,
        /// the transport group number and the "UserAccountList12" section name.
        /// </summary>
        private void alstTransport_ShowList()
        {
            this.alstTransport.X_Axis = (this.gbWork.Location.X + 0x23a);
            this.alstTransport.Y_Axis = (this.gbWork.Location.Y + 0xfa);
            this.alstTransport.W_Width = 420;
            this.alstTransport.H_Height = 350;
            this.alstTransport.objCmp = Program.MyCmp2;
            this.alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            this.alstTransport.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Entering the transport list and entering cmbsales both set FormTypeFlag to "A" but point
        /// GrpFocusId at different groups; the customer, item and agent lists below only change
        /// FormTypeFlag and leave GrpFocusId as it was.
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void cmbsales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// An empty item text stops the add with a prompt. Otherwise, after SetAddItemNew, the
        /// company INI key AddItemFocus in section Invoice picks the next focus: "Item" or "BaleNo"
        /// go to those controls, and any other value, including the default "Group", goes to
        /// cmbGroup.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    this.alstItem.Focus();
                }
                else
                {
                    this.SetAddItemNew();
                    string strValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                    if (strValue == "Item")
                    {
                        this.alstItem.Focus();
                    }
                    else if (strValue == "BaleNo")
                    {
                        this.lstBaleNo.Focus();
                    }
                    else
                    {
                        this.cmbGroup.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes and writes the selected item into dataGridView1, either one
        /// row per ticked bale or one row from the boxes. It then refreshes totals, clears the
        /// boxes and reloads the bale list. Blank pieces, metres and rate are first set to "0" so
        /// the numeric conversions below can run.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (this.alstItem.SelId == 0L)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();
                }
                else
                {
                    DialogResult result;
                    if (this.txtPcs.Text.ToString() == "")
                    {
                        this.txtPcs.Text = "0";
                    }
                    if (this.txtMeterQty.Text.ToString() == "")
                    {
                        this.txtMeterQty.Text = "0";
                    }
                    if (this.txtRate.Text.ToString() == "")
                    {
                        this.txtRate.Text = "0";
                    }
                    // Only the quantity that matches the chosen unit is checked. With "Pcs" a zero
                    // or negative piece count asks for confirmation, and with any other unit the
                    // metre quantity is checked; answering No returns with focus on the box.
                    if (this.cmbPCSMtrs.Text.ToString() == "Pcs")
                    {
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No)
                            {
                                this.txtPcs.Focus();
                                return;
                            }
                        }
                    }
                    else if (Convert.ToDouble(this.txtMeterQty.Text.ToString()) <= 0.0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.txtMeterQty.Focus();
                            return;
                        }
                    }
                    // A rate of zero or less needs the same Yes confirmation before any row is
                    // written.
                    if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.txtRate.Focus();
                            return;
                        }
                    }
                    int strRowindex = 0;
                    int num2 = 0;
                    // Walks every bale in lstBaleNo and writes a row only for the ticked ones;
                    // strRowindex ends as the last row written.
                    while (num2 < this.lstBaleNo.Items.Count)
                    {
                        if (this.lstBaleNo.GetItemChecked(num2))
                        {
                            strRowindex = 1;
                            // With Flag "N", a row is inserted just after the existing item rows.
                            // Index 1 plus the count of "I" rows keeps row 0 and the trailing rows
                            // in place. With any other flag, the first bale overwrites the row at
                            // IntRow and each later bale is inserted as a new row.
                            if (this.Flag == "N")
                            {
                                // The loop runs from 0 to Rows.Count - 34. For example, with 40
                                // rows it checks rows 0 to 6, and three "I" rows among them give
                                // an insert index of 4.
                                for (int j = 0; j <= (this.dataGridView1.Rows.Count - 0x22); j++)
                                {
                                    if (this.dataGridView1[10, j].Value.ToString() == "I")
                                    {
                                        strRowindex++;
                                    }
                                }
                                this.dataGridView1.Rows.Insert(strRowindex, 1);
                            }
                            else
                            {
                                strRowindex = this.IntRow;
                                this.Flag = "N";
                            }
                            // Column 0 gets the row's own index as its serial number, the same
                            // rule Fill_SequenceNo applies after a delete.
                            this.dataGridView1[0, strRowindex].Value = strRowindex;
                            this.dataGridView1[2, strRowindex].Value = this.alstItem.SelGroupId.ToString();
                            this.dataGridView1[3, strRowindex].Value = this.alstItem.SelGroup.ToString();
                            this.dataGridView1[4, strRowindex].Value = this.alstItem.SelId;
                            this.dataGridView1[5, strRowindex].Value = this.alstItem.SelText;
                            this.dataGridView1[10, strRowindex].Value = "I";
                            // Column 0x18 (24) takes the bale count and column 0x17 (23) this
                            // bale's text. Column 0x1c (28) takes Value4, which
                            // fill_TransactionData sets from ReadSR_QtyPerBale, and column 0x1d
                            // (29) takes Value2.
                            this.dataGridView1[0x18, strRowindex].Value = this.txtNoOfBale.Text;
                            this.dataGridView1[0x17, strRowindex].Value = ((AmisysItem)this.lstBaleNo.Items[num2]).Text.ToString();
                            this.dataGridView1[0x1c, strRowindex].Value = ((AmisysItem)this.lstBaleNo.Items[num2]).Value4.ToString();
                            this.dataGridView1[0x1d, strRowindex].Value = ((AmisysItem)this.lstBaleNo.Items[num2]).Value2.ToString();
                            // Column 0x1f (31) records the unit as "P" or "M", and column 0x20
                            // (32) copies the matching quantity column of this row.
                            if (this.cmbPCSMtrs.Text == "Pcs")
                            {
                                this.dataGridView1[0x1f, strRowindex].Value = "P";
                                this.dataGridView1[0x20, strRowindex].Value = this.dataGridView1[0x1c, strRowindex].Value.ToString();
                            }
                            else
                            {
                                this.dataGridView1[0x1f, strRowindex].Value = "M";
                                this.dataGridView1[0x20, strRowindex].Value = this.dataGridView1[0x1d, strRowindex].Value.ToString();
                            }
                            // Column 0x21 (33) gets the whole txtPcs text, the total of all ticked
                            // bales, on every bale row, while column 28 holds each bale's own
                            // count. The rate in column 0x22 (34) is stored as a double.
                            this.dataGridView1[0x21, strRowindex].Value = this.txtPcs.Text.ToString();
                            this.dataGridView1[0x22, strRowindex].Value = double.Parse(this.txtRate.Text.ToString());
                            // The amount in column 35 is quantity times rate, using the bale's own
                            // pieces or metres columns. For example, 12 pcs at 45.5
                            // gives 546.
                            double num3 = 0.0;
                            if (this.cmbPCSMtrs.Text == "Pcs")
                            {
                                num3 = Convert.ToDouble(this.dataGridView1[0x1c, strRowindex].Value.ToString());
                                double num4 = Convert.ToDouble(this.txtRate.Text);
                                double num5 = num3 * num4;
                                this.dataGridView1[0x23, strRowindex].Value = num5.ToString();
                            }
                            else
                            {
                                // txtMeterQty was already set to "0" when blank, so this test
                                // passes and the bale's column 29 supplies the metre quantity.
                                if ((this.txtMeterQty.Text != null) && (this.txtMeterQty.Text.ToString() != ""))
                                {
                                    num3 = Convert.ToDouble(this.dataGridView1[0x1d, strRowindex].Value.ToString());
                                }
                                double num6 = Convert.ToDouble(this.txtRate.Text);
                                double num7 = num3 * num6;
                                this.dataGridView1[0x23, strRowindex].Value = num7.ToString();
                            }
                            this.dataGridView1[0x15, strRowindex].Value = this.txtItemRemarks.Text;
                        }
                        num2++;
                    }
                    // With no bale ticked, a single row is built from the entry boxes instead of
                    // the list.
                    if (this.lstBaleNo.CheckedItems.Count == 0)
                    {
                        strRowindex = 1;
                        if (this.Flag == "N")
                        {
                            for (int k = 0; k <= (this.dataGridView1.Rows.Count - 0x22); k++)
                            {
                                if (this.dataGridView1[10, k].Value.ToString() == "I")
                                {
                                    strRowindex++;
                                }
                            }
                            this.dataGridView1.Rows.Insert(strRowindex, 1);
                        }
                        else
                        {
                            // In this branch Flag is not changed, so the row at IntRow is
                            // overwritten; Flag is reset to "N" further down in any case.
                            strRowindex = this.IntRow;
                        }
                        this.dataGridView1[0, strRowindex].Value = strRowindex;
                        this.dataGridView1[2, strRowindex].Value = this.alstItem.SelGroupId.ToString();
                        this.dataGridView1[3, strRowindex].Value = this.alstItem.SelGroup.ToString();
                        this.dataGridView1[4, strRowindex].Value = this.alstItem.SelId;
                        this.dataGridView1[5, strRowindex].Value = this.alstItem.SelText;
                        this.dataGridView1[10, strRowindex].Value = "I";
                        this.dataGridView1[0x18, strRowindex].Value = this.txtNoOfBale.Text;
                        // The bale column takes txtBales when it has text, otherwise txtBaleNo.
                        if (this.txtBales.Text != "")
                        {
                            this.dataGridView1[0x17, strRowindex].Value = this.txtBales.Text.ToString();
                        }
                        else
                        {
                            this.dataGridView1[0x17, strRowindex].Value = this.txtBaleNo.Text.ToString();
                        }
                        this.dataGridView1[0x1c, strRowindex].Value = this.txtPcs.Text.ToString();
                        this.dataGridView1[0x1d, strRowindex].Value = this.txtMeterQty.Text.ToString();
                        if (this.cmbPCSMtrs.Text == "Pcs")
                        {
                            this.dataGridView1[0x1f, strRowindex].Value = "P";
                            this.dataGridView1[0x20, strRowindex].Value = this.dataGridView1[0x1c, strRowindex].Value.ToString();
                        }
                        else
                        {
                            this.dataGridView1[0x1f, strRowindex].Value = "M";
                            this.dataGridView1[0x20, strRowindex].Value = this.dataGridView1[0x1d, strRowindex].Value.ToString();
                        }
                        this.dataGridView1[0x21, strRowindex].Value = this.txtPcs.Text.ToString();
                        this.dataGridView1[0x22, strRowindex].Value = double.Parse(this.txtRate.Text.ToString());
                        // Here the amount uses the boxes rather than a bale. For example, 10
                        // metres at a rate of 80 gives 800 in column 35, and with "Pcs" 5 pieces
                        // at 80 give 400.
                        double num9 = 0.0;
                        if (this.cmbPCSMtrs.Text == "Pcs")
                        {
                            num9 = Convert.ToDouble(this.txtPcs.Text);
                            double num10 = Convert.ToDouble(this.txtRate.Text);
                            double num11 = num9 * num10;
                            this.dataGridView1[0x23, strRowindex].Value = num11.ToString();
                        }
                        else
                        {
                            if ((this.txtMeterQty.Text != null) && (this.txtMeterQty.Text.ToString() != ""))
                            {
                                num9 = Convert.ToDouble(this.txtMeterQty.Text);
                            }
                            double num12 = Convert.ToDouble(this.txtRate.Text);
                            double num13 = num9 * num12;
                            this.dataGridView1[0x23, strRowindex].Value = num13.ToString();
                        }
                        this.dataGridView1[0x15, strRowindex].Value = this.txtItemRemarks.Text;
                    }
                    // Moving to the last row first makes the second assignment a real change of
                    // cell, so CurrentCellChanged is raised for the row just written before the
                    // totals are read.
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, (this.dataGridView1.Rows.Count - 1)];
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, strRowindex];
                    // The last grid row holds the totals: column 28 goes to txtP and column 35 to
                    // txtTotal.
                    this.txtP.Text = this.dataGridView1[0x1c, (this.dataGridView1.Rows.Count - 1)].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, (this.dataGridView1.Rows.Count - 1)].Value.ToString();
                    // Adding ends edit mode. Clear_GridTextBoxes resets IntRow to -1, and
                    // Fill_ListBox must run after the rows are written so the bales just used are
                    // left out.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    this.Clear_GridTextBoxes();
                    this.Fill_ListBox();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads lstBaleNo with the bales of the selected item and customer that are not yet on
        /// an item row. It also empties the history boxes and txtMeterQty, and leaves the list
        /// empty when no item is selected.
        /// </summary>
        public void Fill_ListBox()
        {
            try
            {
                this.lstBaleNo.Items.Clear();
                this.txtHistory.Text = "";
                this.txtPcsHistory.Text = "";
                this.txtMeterQty.Text = "";
                if (this.alstItem.SelId > 0L)
                {
                    DataTable dataTable = new DataTable();
                    this.ObjPurchaseDL.ReadALLSR_BaleNo(this.alstItem.SelId, this.alstCustomer.SelId, ref dataTable, this.GvId);
                    // The last grid row is excluded. Each item row's bale text in column 23 is
                    // matched against S_RollNo, and matching bales are removed from the table.
                    for (int j = 0; j < (this.dataGridView1.Rows.Count - 1); j++)
                    {
                        if (this.dataGridView1[10, j].Value.ToString() == "I")
                        {
                            string str = this.dataGridView1[0x17, j].Value.ToString();
                            int num2 = 0;
                            while (num2 < dataTable.Rows.Count)
                            {
                                // While editing (Flag "E"), the row at IntRow does not remove its
                                // bale, so the bale being edited stays in the list and can be
                                // ticked again.
                                if ((this.Flag == "E") && (j == this.IntRow))
                                {
                                    break;
                                }
                                if (str == dataTable.Rows[num2]["S_RollNo"].ToString())
                                {
                                    dataTable.Rows.RemoveAt(num2);
                                }
                                num2++;
                            }
                        }
                    }
                    // Each remaining bale becomes an AmisysItem built from its roll number, rate,
                    // pending quantity, received quantity and quantity. A PendingQty or Qty that
                    // double.Parse rejects ends the fill in the catch block and keeps the items
                    // added so far.
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        this.lstBaleNo.Items.Add(new AmisysItem(dataTable.Rows[i]["S_RollNo"].ToString(), 0L, dataTable.Rows[i]["S_Rate"].ToString(), double.Parse(dataTable.Rows[i]["PendingQty"].ToString()), dataTable.Rows[i]["RcvdQty"].ToString(), double.Parse(dataTable.Rows[i]["Qty"].ToString())));
                    }
                    if (dataTable.Rows.Count > 0)
                    {
                        this.lstBaleNo.Text = this.lstBaleNo.Items[0].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the largest column 6 value found on item rows, or 1 when there is
        /// none. For example, values 3, 7 and 5 give 4, then 8, and 5 leaves it at 8. Rows with a
        /// null column 6 or 10 are skipped, and a non-numeric column 6 makes the method return 0
        /// through the catch block.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                int num2 = 1;
                for (int i = 0; i < rowCount; i++)
                {
                    if ((this.dataGridView1[10, i].Value != null) && (this.dataGridView1[10, i].Value.ToString() == "I"))
                    {
                        int num4 = 0;
                        if (this.dataGridView1[6, i].Value != null)
                        {
                            num4 = int.Parse(this.dataGridView1[6, i].Value.ToString());
                            if (num2 <= num4)
                            {
                                num2 = num4;
                                num2++;
                            }
                        }
                    }
                }
                return num2;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Resets the entry boxes after an add. The unit list is rebuilt as "Pcs", "Mtrs" with
        /// "Mtrs" selected, and IntRow = -1 marks that no grid row is being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.txtBales.Text = "";
                this.txtNoOfBale.Text = "";
                this.txtPcs.Text = "";
                this.txtMeterQty.Text = "";
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("Pcs");
                this.cmbPCSMtrs.Items.Add("Mtrs");
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                this.cmbGroup.Focus();
                this.IntRow = -1;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Ticking or selecting a bale recomputes the totals of all ticked bales, not just the one
        /// clicked.
        /// </summary>
        private void lstBaleNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fill_TransactionData();
        }

        /// <summary>
        /// The space key, which toggles a tick in the list, also triggers the recalculation.
        /// </summary>
        private void lstBaleNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                this.fill_TransactionData();
            }
        }

        /// <summary>
        /// Sums the ticked bales into the entry boxes. For each bale, ReadSR_QtyPerBale returns two
        /// piece counts by reference; the first is also stored in the bale's Value4, which
        /// SetAddItemNew later writes as that bale's pieces. This method has no try block, so an
        /// exception goes back to the list event that called it.
        /// </summary>
        public void fill_TransactionData()
        {
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            this.txtMeterQty.Text = "0";
            this.txtHistory.Text = "";
            this.txtPcsHistory.Text = "";
            int j = 0;
            while (j < this.lstBaleNo.Items.Count)
            {
                double num = 0.0;
                double num2 = 0.0;
                if (this.lstBaleNo.GetItemChecked(j))
                {
                    AmisysItem baleItem = (AmisysItem)this.lstBaleNo.Items[j];
                    this.ObjPurchaseDL.ReadSR_QtyPerBale((long)this.alstItem.SelId, (long)this.alstCustomer.SelId, baleItem.Text.ToString(), ref num, ref num2);
                    baleItem.Value4 = num;
                    num6 += num;
                    num7 += num2;
                    // Text3 and Value3 are summed across the ticked bales, and num5 holds their
                    // running difference, which after the loop is the difference of the full sums.
                    num3 += double.Parse(baleItem.Text3.ToString());
                    num4 += baleItem.Value3;
                    num5 = num4 - num3;
                }
                j++;
            }
            // The history boxes show "sum-sum=difference". For example, Value3 of 50 and 30 with
            // Text3 of 20 and 10 gives "80-30=50", and piece counts 12 and 8 with second counts 5
            // and 3 give "20-8=12". With nothing ticked every figure is 0.
            this.txtNoOfBale.Text = this.lstBaleNo.CheckedItems.Count.ToString();
            this.txtMeterQty.Text = num4.ToString();
            this.txtPcs.Text = num6.ToString();
            this.txtPcsHistory.Text = num6.ToString() + "-" + double.Parse(num7.ToString()) + "=" + (num6 - num7);
            this.txtHistory.Text = num4.ToString() + "-" + double.Parse(num3.ToString()) + "=" + num5.ToString();
        }

        private void txtNoOfBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref this.txtNoOfBale, e);
        }

        /// <summary>
        /// Any change of txtPcs text, including those made by fill_TransactionData and
        /// Clear_GridTextBoxes, sets the unit back to list item 1, which Clear_GridTextBoxes fills
        /// as "Mtrs".
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
        }

        private void txtRate_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref this.txtRate, e);
        }

        /// <summary>
        /// Switches the whole grid's ReadOnly as cells are entered. Only columns 34, 28, 29 and 36
        /// on rows other than the last (totals) row become editable. A row whose column 10 is null
        /// leaves ReadOnly as it was.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                if (this.dataGridView1[10, rowIndex].Value != null)
                {
                    switch (columnIndex)
                    {
                        case 0x22:
                        case 0x1c:
                        case 0x1d:
                        case 0x24:
                            if (rowIndex != (rowCount - 1))
                            {
                                this.dataGridView1.ReadOnly = false;
                            }
                            else
                            {
                                this.dataGridView1.ReadOnly = true;
                            }
                            break;
                        default:
                            this.dataGridView1.ReadOnly = true;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// After a user edit, recalculates the grid and copies the totals row's column 28 and 35
        /// into txtP and txtTotal. Setting blnGridChanged to false beforehand suppresses this for
        /// bulk writes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int rowCount = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowCount - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowCount - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Blocks row deletion while Flag is "E" and lets only item rows reach the delete
        /// confirmation. Any other row, the totals row included, is kept by cancelling without a
        /// message. The "End" log line is written only on the item-row path.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    long num = this.dataGridView1.Rows.Count;
                    string str = "";
                    int rowIndex = e.Row.Index;
                    if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        str = "T";
                    }
                    if (str == "T")
                    {
                        this.Delete_RowFrom_ItemGridView(sender, e);
                        // This logs the formatted value of the current cell, whichever column that
                        // is.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting an item row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // On Yes, totals are recalculated once the row is gone, after this handler returns.
                // Serial numbers are refreshed after the row is gone, in UserDeletedRow.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (this.blnGridChanged)
                        {
                            this.BeginInvoke((MethodInvoker)delegate { Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F"); });
                        }
                        return;

                    case DialogResult.No:
                        // Cancelling keeps the row in the grid, so UserDeletedRow, and with it the
                        // renumbering, does not run.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Renumbers item rows so column 0 equals the row index. For example, deleting row 2 from
        /// item rows 1 to 4 leaves rows numbered 1, 2, 3. A row with a null column 10 throws and
        /// stops the numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Serial numbers are refreshed only once the row has left the grid, so the indexes already
        /// reflect the removal.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                this.Fill_SequenceNo();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs the same recalculation as dataGridView1_CellValueChanged whenever the current cell
        /// changes, including the moves made at the end of SetAddItemNew.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int rowCount = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowCount - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowCount - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Puts the add button into "Edit" mode before loading the row into the controls;
        /// SetAddItemNew sets the text back to "&amp;Add" once the row is stored.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.btnAdd.Text = "Edit";
                this.Fill_Controls_From_GridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Chooses a key filter for the grid's editing control. DataGridView reuses editing
        /// controls across cells, so both handlers are detached first so that they never stack;
        /// removing a handler that was not attached has no effect.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only for the rate column, the totals row or rows that are
                // not item rows. There column 3 accepts any key and column 34 uses the invoice
                // digit check, while other columns, and item rows outside column 34, get no
                // filter.
                if (((columnIndex == 0x22) || (rowIndex == (rowCount - 1))) || (this.dataGridView1[10, rowIndex].Value.ToString() != "I"))
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
