/*
 * Handles item entry on an invoice form whose grid layout comes from a named invoice template. The
 * Add button checks the entry boxes, then AddItem either inserts a new item row through SetAddItem
 * (Flag "N") or rewrites the grid row at Introw (Flag "E"). The boxes are then cleared, and focus
 * moves to a control chosen from the company INI file. Rows marked "I" in column 10 are item rows;
 * the other columns used are 6 (serial), 28 (pieces), 34 (rate) and 35 (amount). btnAdd_Click
 * resets the quantity limits orderQty1, ProceeOrderQty, gatepassqty and ProcessChallanQty after
 * each add, and every method shows any exception and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Complaint;
using ABM6_Voucher;
using IxveRix;
using ABM6_Reports;
using ABM6_Challan;
using System.Windows.Forms.DataVisualization.Charting;
using ClassLibrary1;
using Microsoft.VisualBasic;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    { 
        /// <summary>
        /// Copies the chosen tax entry into the row thirteen from the bottom of the grid: its Text
        /// goes to column 3 and its Value2 to column 34. With 20 rows, for example, row 7 is
        /// written.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing is written when the selection is cleared.
                if (cmbTax2.SelectedItem != null)
                {
                    // If the grid has fewer than 13 rows, the row index is negative; the indexer
                    // throws and the catch below reports the error.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)(cmbTax2.SelectedItem)).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)(cmbTax2.SelectedItem)).Value2.ToString();
                }
            }
            catch (Exception exc)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source"; it
                // is shown to the user and then appended to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch: rows and columns are cleared, the template layout is
        /// applied, and the Ochk column is appended.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the grid is rebuilt and is set to true only
                // after the layout is complete.
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                // The column layout, and any starting rows, come from the "SalesInvoiceNewZALDANO"
                // template; all fixed column indexes in this file rely on that layout.
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNewZALDANO", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                // Column 36 is narrowed to 20; AddItem and SetAddItem store a boolean in that
                // column.
                this.dataGridView1.Columns[36].Width = 20;
                this.blnGridChanged = true;
                // Row 0 is hidden, and item rows are inserted from index 1 on. If the template
                // creates no rows, this line throws and the catch reports it.
                this.dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the next item serial number: one more than the largest column-6 value among rows
        /// marked "I", or 1 when there are no such rows. Example: serials 1, 4, 2 give max 2, then
        /// 5, and 2 is skipped, so the result is 5.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int n = this.dataGridView1.Rows.Count;
                int max = 1;
                for (int i = 0; i < n; i++)
                {
                    // Rows with an empty column 10, or any value other than "I", are not item rows
                    // and do not count.
                    if (this.dataGridView1[10, i].Value != null)
                    {
                        if (this.dataGridView1[10, i].Value.ToString() == "I")
                        {
                            int val = 0;
                            if (this.dataGridView1[6, i].Value != null)
                            {
                                val = int.Parse(this.dataGridView1[6, i].Value.ToString());

                                // Using <= means a value equal to the current max still raises it.
                                // If max is 3 and val is 3, max becomes 4.
                                if (max <= val)
                                {
                                    max = val;
                                    max += 1;
                                }
                            }
                        }
                    }
                }

                return max;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A non-numeric serial in column 6 makes int.Parse throw, and the method then
                // returns 0 instead of a serial.
                return 0;
            }
        }
        /// <summary>
        /// Checks the entry in order: order selection, item, pieces and rate, then the quantity
        /// limits in edit mode. It then adds the row, clears the boxes, resets the limits and sets
        /// focus.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused when cmbOANo holds any text other than "----".
                if (cmbOANo.Text.Length > 0 && cmbOANo.Text.Trim() != "----")
                {
                    MessageBox.Show("You Can not Add item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus(); return;
                }
                if (txtPcs.Text == "")
                {
                    MessageBox.Show("Please enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus(); return;
                }

                if (txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtRate.Focus(); return;
                }

                // The zero-rate prompt only appears when the rate text is exactly "0"; text such
                // as "0.0" does not reach it.
                if (txtRate.Text == "0")
                {

                    if ((Convert.ToDouble(txtRate.Text.ToString())) <= 0)
                    {
                        var resp = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resp == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }
                }

                // In edit mode the pieces may not exceed the quantity still open. When gatepassqty
                // is positive, the open quantity is gatepassqty minus ProcessChallanQty: 10 minus
                // 4 gives 6, so 7 is rejected. Otherwise it is orderQty1 minus ProceeOrderQty, so
                // 50 minus 30 allows up to 20.
                if (Flag == "E")
                {
                    if (orderQty1 > 0)
                    {
                        double initqty;
                        if (gatepassqty > 0)
                        {
                            // double.Parse throws on non-numeric pieces, and the catch reports it
                            // before anything is added.
                            initqty = double.Parse(txtPcs.Text);
                            double totalqty = 0;
                            totalqty = gatepassqty - ProcessChallanQty;

                            if (totalqty < initqty)
                            {
                                MessageBox.Show("Qty Should not more than " + totalqty);
                                txtPcs.Focus();
                                return;
                            }

                        }
                        else
                        {
                            initqty = double.Parse(txtPcs.Text);
                            double totalqty = 0;
                            totalqty = orderQty1 - ProceeOrderQty;

                            if (totalqty < initqty)
                            {
                                MessageBox.Show("Qty Should not more than " + totalqty);
                                txtPcs.Focus();
                                return;
                            }
                        }
                    }
                    // The gate-pass cap is also checked when orderQty1 is zero, so a gate-pass
                    // limit applies even without an order quantity.
                    if (gatepassqty > 0)
                    {
                        double initqty;
                        initqty = double.Parse(txtPcs.Text);
                        double totalqty = 0;
                        totalqty = gatepassqty - ProcessChallanQty;

                        if (totalqty < initqty)
                        {
                            MessageBox.Show("Qty Should not more than " + totalqty);
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // AddItem branches on Flag, so the mode chosen before Clear_GridTextBoxes resets
                // Flag to "N" decides whether a row is inserted or rewritten.
                AddItem(0);
                Clear_GridTextBoxes();

                // The limits are zeroed after each add so the caps of one item never apply to the
                // next entry.
                orderQty1 = 0;
                ProceeOrderQty = 0;
                gatepassqty = 0;
                ProcessChallanQty = 0;

                string ADDFOCUS;
                // Reads key AddItemFocus in section Invoice. "Item" focuses the item list,
                // "Barcode" focuses the barcode box, and any other value focuses cmbGroup.
                ADDFOCUS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (ADDFOCUS == "Item")
                {
                    alstItem.Focus();
                }
                else if (ADDFOCUS == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the entry boxes to new-item mode: Flag becomes "N", the text boxes are emptied,
        /// focus goes to the item list, and the item list and group combo are re-enabled.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Flag = "N";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                txtDesign.Text = "";
                alstItem.Focus();
                alstItem.Enabled = true;
                txtBarCode.Text = "";
                cmbGroup.Enabled = true;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does the same reset as Clear_GridTextBoxes and also returns cmbGroup to its first entry.
        /// It leaves txtBarCode and focus alone. If cmbGroup has no items, Items[0] throws and the
        /// catch reports it.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                Flag = "N";
                cmbGroup.Text = cmbGroup.Items[0].ToString();
                txtPcs.Text = "";
                alstItem.Clear();
                txtDesign.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Commits the entry boxes to the grid, but only while SaveFlag is "New" or "Edit". Flag
        /// "N" inserts a row through SetAddItem; Flag "E" overwrites row Introw in place.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {

                // This only warns; the method carries on after the message.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {

                    if (Flag == "N") { SetAddItem(); }
                    else if (Flag == "E")
                    {
                        ABM6_Item.Item oItem = new ABM6_Item.Item();
                        int r = Introw;
                        // Rows above index 22 cannot be written in edit mode; Flag and the
                        // controls are still reset below.
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // The row keeps its column-6 serial. Column 1 takes GvId, unlike new
                            // rows, which take the customer id.
                            dataGridView1[0, r].Value = r;
                            dataGridView1[1, r].Value = GvId;
                            dataGridView1[2, r].Value = alstItem.SelGroupId;
                            dataGridView1[3, r].Value = alstItem.SelGroup;
                            dataGridView1[4, r].Value = alstItem.SelId;
                            dataGridView1[5, r].Value = alstItem.SelText;
                            dataGridView1[16, r].Value = txtItemRemarks.Text;
                            dataGridView1[7, r].Value = txtDesign.Text;
                            dataGridView1[9, r].Value = txtBarCode.Text.ToString();
                            dataGridView1[10, r].Value = "I";
                            dataGridView1[28, r].Value = txtPcs.Text;
                            dataGridView1[31, r].Value = "P";
                            dataGridView1[34, r].Value = double.Parse(txtRate.Text);
                            // Amount is pieces times rate; for example, 12 pieces at 2.5 store 30
                            // in column 35.
                            double Pcs = double.Parse(txtPcs.Text); double rate = double.Parse(txtRate.Text);
                            double Amo = Pcs * rate;
                            dataGridView1[35, r].Value = Amo;

                            // Column 36 is reset to false unless column 15 holds text containing
                            // "T"; in that case its current value is kept.
                            if (dataGridView1[15, r].Value != null && dataGridView1[15, r].Value.ToString() != "")
                            {
                                string str = "";
                                str = dataGridView1[15, r].Value.ToString();
                                if (!str.Contains("T"))
                                {
                                    dataGridView1[36, r].Value = false;
                                }
                            }
                            else
                            {
                                dataGridView1[36, r].Value = false;
                            }
                            // txtP and txtTotal show columns 28 and 35 of the last grid row.
                            this.txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                            this.txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        }
                        // The form returns to new-item mode whether or not the row was written.
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        alstItem.Enabled = true;
                        cmbGroup.Enabled = true;
                    }
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts a new item row after the existing item rows, with a fresh serial and the amount,
        /// then moves the grid's current cell to it.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                // The row is only added when cmbOANo reads exactly "----"; any other text shows
                // the warning and returns, with or without a gate pass.
                if (cmbOANo.Text != "----")
                {
                    if (cmbGpNo.Text != "----" && cmbGpNo.Text != "")
                    {
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The order id is read from the selected AmisysItem, and the gate-pass id is read
                // only when a gate pass is chosen.
                SelectedOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                if (cmbGpNo.Text != "----" && cmbGpNo.Text != "")
                {
                    SelectedGPId = ((AmisysItem)cmbGpNo.SelectedItem).Value;
                }
                int i; int p = 1; string str = "";
                int n = this.dataGridView1.Rows.Count;

                // Marks a duplicate when any item row already holds the same item id in column 4;
                // the user may then confirm or cancel.
                for (int k = 0; k < n; k++)
                {
                    if (this.dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if ((this.dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString()))
                        {
                            str = "T";
                        }
                    }
                }
                if (str == "T")
                {
                    var resp = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resp == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // p is one plus the number of item rows. With hidden row 0 and items at rows 1 to
                // 3, p is 4, so the new row goes straight after them and ahead of any later rows.
                for (i = 0; i <= this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        p = p + 1;
                    }
                }

                double Pcs = double.Parse(txtPcs.Text); double rate = double.Parse(txtRate.Text);
                this.dataGridView1.Rows.Insert(p, 1);
                this.dataGridView1[0, p].Value = p;
                this.dataGridView1[1, p].Value = alstCustomer.SelId;
                this.dataGridView1[2, p].Value = alstItem.SelGroupId;
                this.dataGridView1[3, p].Value = alstItem.SelGroup;
                this.dataGridView1[4, p].Value = alstItem.SelId;
                this.dataGridView1[5, p].Value = alstItem.SelText;
                // The serial is taken after the insert, but column 10 of the new row is still
                // empty at this point, so GetMaxNo_srno does not count it.
                int max = GetMaxNo_srno();
                this.dataGridView1[6, p].Value = max.ToString();
                this.dataGridView1[10, p].Value = "I";
                this.dataGridView1[7, p].Value = txtDesign.Text;
                this.dataGridView1[9, p].Value = txtBarCode.Text.ToString();
                this.dataGridView1[16, p].Value = txtItemRemarks.Text;

                // Columns 17 to 20 start at zero for every new row.
                this.dataGridView1[17, p].Value = 0;
                this.dataGridView1[18, p].Value = 0;
                this.dataGridView1[19, p].Value = 0;
                this.dataGridView1[20, p].Value = 0;

                this.dataGridView1[28, p].Value = txtPcs.Text;

                // SRFlag goes up by one for each row added against a selected order or gate pass.
                if (SelectedOrderId > 0 | SelectedGPId > 0)
                {
                    dataGridView1[31, p].Value = SRFlag;
                    SRFlag = SRFlag + 1;
                }
                dataGridView1[31, p].Value = "P";
                this.dataGridView1[34, p].Value = double.Parse(txtRate.Text);
                double Amo = Pcs * rate;
                this.dataGridView1[35, p].Value = Amo;
                this.dataGridView1[36, p].Value = false;

                // The current cell is moved to the last row first and then to the new row.
                this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = this.dataGridView1[0, p];
                // n is the row count before the insert, so index n is now the last row. With n =
                // 10, row 10 is the last of 11.
                this.txtP.Text = dataGridView1[28, n].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, n].Value.ToString();
            }

            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user whether a duplicate item may be added. Answering No returns at once; the
        /// method has no other effect.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                var resp = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resp == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
