/*
 * Maintains the item lines of an invoice grid: it builds the grid layout, checks the item inputs,
 * and either inserts a new item row or overwrites the row being edited. The string field Flag
 * selects the mode. "N" means add and "E" means edit. btnAdd_Click validates the inputs and calls
 * AddItem, which sends "N" to SetAddItem and handles "E" in place, and Clear_GridTextBoxes then
 * puts Flag back to "N". Item rows carry "I" in column 10, row 0 is hidden, and the last row
 * supplies the pieces and total shown in txtP and txtTotal. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;


namespace ABM_6.Forms.Invoice
{
    using Item = ABM6_Item.Item;
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Rebuilds the grid from the "SalesInvoiceNewLornelio" layout and appends the Ochk column;
        /// blnGridChanged is false for the whole rebuild and becomes true only once the layout and
        /// the extra column are in place.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                // The layout is filled through a ref parameter, so the grid must already be empty
                // of rows and columns, which the two Clear calls above ensure.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNewLornelio", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                // Index 36 is expected to be the Ochk column just appended, which holds only if
                // the layout supplies columns 0 to 35; with fewer columns this index throws and
                // the catch logs it.
                dataGridView1.Columns[36].Width = 20;

                blnGridChanged = true;

                // This needs at least one row after the layout is applied; with no rows the index
                // throws and is logged, leaving blnGridChanged already true.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                // GetCurrentMethod runs inside the catch, so it names the enclosing method and
                // each log entry shows the form and method that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the highest serial in column 6 among item rows, or 1 when there
        /// are none; for serials 1, 3, 2 it moves SrNo to 2, then to 4, and then leaves it at 4
        /// because 4 is greater than 2.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int MaxSrNO = dataGridView1.Rows.Count;
                int SrNo;
                SrNo = 1;
                for (int Rw = 0; Rw < MaxSrNO; Rw++)
                {
                    if (dataGridView1[10, Rw].Value != null)
                    {
                        // Rows whose column 10 is null or not "I" are skipped, so hidden, tax and
                        // total rows never count toward the serial.
                        if (dataGridView1[10, Rw].Value.ToString() == "I")
                        {
                            int a = 0;
                            if (dataGridView1[6, Rw].Value != null)
                            {
                                // A non-integer value in column 6 makes int.Parse throw, and the
                                // catch then returns 0 instead of a serial.
                                a = int.Parse(dataGridView1[6, Rw].Value.ToString());
                                if (SrNo <= a)
                                {
                                    SrNo = a;
                                    SrNo++;
                                }
                            }
                        }
                    }
                }
                return SrNo;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // Row Rows.Count - 13 is the tax line, a fixed twelve rows above the last row;
                    // with 20 rows it writes to row 7. Column 3 takes the tax text and column 34
                    // takes the AmisysItem Value2.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    // If no AmisysItem is selected the cast gives null and the member access
                    // throws, and a grid with fewer than 13 rows gives a negative index; both
                    // cases end in the catch.
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each check below returns early and focuses the field at fault, so AddItem runs only when
        /// item, pieces and rate are all filled in and any quantity limit is met.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text == "")
                {
                    MessageBox.Show("Please enter Pcs","Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    txtPcs.Focus();
                    return;
                }
                if (txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate","Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    txtRate.Focus();
                    return;
                }
                
                // Only the exact text "0" triggers the zero-rate prompt, so an entry such as
                // "0.00" passes without asking; the inner comparison is always true once this test
                // holds.
                if (txtRate.Text == "0")
                {
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }
                }

                // In edit mode the pieces are checked against the remaining balance; with
                // gatepassqty 10 and ProcessChallanQty 4 the balance is 6, so 7 pieces is refused.
                if (Flag == "E")
                {
                    // With an order quantity present, the gate pass balance takes precedence when
                    // gatepassqty is positive; otherwise the order balance orderQty1 minus
                    // ProceeOrderQty limits the pieces.
                    if (orderQty1 > 0)
                    {
                        if (gatepassqty > 0)
                        {
                            double q1 = double.Parse(txtPcs.Text);

                            double balQty = 0;
                            balQty = gatepassqty - ProcessChallanQty;

                            if (balQty < q1)
                            {
                                MessageBox.Show("Qty Should not more than " + balQty);
                                txtPcs.Focus();
                                return;
                            }
                        }
                        else
                        {
                            double q1 = double.Parse(txtPcs.Text);

                            double balQty = 0;
                            balQty = orderQty1 - ProceeOrderQty;

                            if (balQty < q1)
                            {
                                MessageBox.Show("Qty Should not more than " + balQty);
                                txtPcs.Focus();
                                return;
                            }

                        }

                    }

                    // This gate pass check runs whether or not there is an order quantity, so with
                    // both present the same balance is tested twice with the same result.
                    if (gatepassqty > 0)
                    {
                        double q1 = double.Parse(txtPcs.Text);

                        double balQty = 0;
                        balQty = gatepassqty - ProcessChallanQty;

                        if (balQty < q1)
                        {
                            MessageBox.Show("Qty Should not more than " + balQty);
                            txtPcs.Focus();
                            return;                           
                        }
                    }
                }

                // The row count and Flag are recorded so the outcome of AddItem can be judged,
                // since AddItem and SetAddItem report failure only through message boxes.
                int rowsBefore = dataGridView1.Rows.Count;
                string flagBefore = Flag;
                AddItem(0);
                // An add that inserted no row, or an edit whose Flag did not reach "N", counts as
                // refused or failed, so the inputs are kept for correction instead of being
                // cleared.
                if (dataGridView1.Rows.Count == rowsBefore && !(flagBefore == "E" && Flag == "N"))
                {
                    return;
                }

                Clear_GridTextBoxes();
                // The four quantity limits are reset to zero so the next entry starts with no
                // order or gate pass checks until they are loaded again.
                orderQty1 = 0;
                ProceeOrderQty = 0;
                gatepassqty = 0;
                ProcessChallanQty = 0;
                alstItem.Focus();
             
            }           
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the entry fields to add mode and focuses the item box; the item group selection
        /// is left as it is.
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
                // This needs cmbUnit to hold at least one item; an empty list throws here and the
                // later fields are left uncleared.
                cmbUnit.Text = cmbUnit.Items[0].ToString();
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";


                alstItem.Focus();
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same reset as Clear_GridTextBoxes but also sets cmbGroup back to its first item
        /// and does not move the focus.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {

                Flag = "N";
                cmbGroup.Text = cmbGroup.Items[0].ToString();
                cmbUnit.Text = cmbUnit.Items[0].ToString();
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acts only while SaveFlag is "New" or "Edit"; in any other state it changes nothing, even
        /// when the inputs are valid.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        Item oItem = new Item();

                         //use index to Edit Item 

                      int idx = Introw;

            
                        // Introw is the index of the row being edited; column 0 gets that index,
                        // matching SetAddItem, where column 0 holds the index the row was inserted
                        // at.
                        dataGridView1[0, idx].Value = idx;
                        dataGridView1[1, idx].Value =  GvId;
                        dataGridView1[2, idx].Value = alstItem.SelGroupId;
                        dataGridView1[3, idx].Value = alstItem.SelGroup;
                        dataGridView1[4, idx].Value = alstItem.SelId;
                        dataGridView1[5, idx].Value = alstItem.SelText;
                       
                        dataGridView1[16, idx].Value = txtItemRemarks.Text;
                        dataGridView1[10, idx].Value = "I";
                        dataGridView1[28, idx].Value = txtPcs.Text;
                        dataGridView1[31, idx].Value = "P";
                        dataGridView1[34, idx].Value = double.Parse(txtRate.Text);
                        


                        // The amount is pieces times rate, so 5 pieces at 12.5 gives 62.5;
                        // non-numeric text throws here before Flag is reset, which btnAdd_Click
                        // sees as a failed edit.
                        double q1 = double.Parse(txtPcs.Text);
                        double r1 = double.Parse(txtRate.Text);                        
                        double amt = q1 * r1;
                        dataGridView1[35, idx].Value = amt;                     

                        // The Ochk tick in column 36 is kept only when column 15 holds text
                        // containing "T"; an empty or null column 15 always clears it.
                        if (dataGridView1[15, idx].Value != null && dataGridView1[15, idx].Value.ToString() != "")
                        {
                            string itemRemarks = "";
                            itemRemarks = dataGridView1[15, idx].Value.ToString();
                            if (!itemRemarks.Contains("T"))
                            {
                                dataGridView1[36, idx].Value = false;
                            }
                        }
                        else
                        {
                            dataGridView1[36, idx].Value = false;
                        }

                        // The last row supplies the pieces and total shown below the grid, so a
                        // null value in its column 28 or 35 throws and is logged.
                        txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        // Flag returns to "N" only after every cell is written, and btnAdd_Click
                        // relies on this change to tell that the edit succeeded; the ampersand in
                        // "&Add" gives the button an Alt+A access key.
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        alstItem.Enabled = true;
                        cmbGroup.Enabled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts a new item row directly after the existing item rows, but only while cmbOANo
        /// shows "----"; any other order selection is refused with the same message whatever
        /// cmbGpNo shows.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                if (cmbOANo.Text != "----")
                {
                    if (cmbGpNo.Text != "----")
                    {
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    // These casts assume both combos have a AmisysItem selected. A null
                    // selection throws and is logged.
                    SelectedOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                    SelectedGPId = ((AmisysItem)cmbGpNo.SelectedItem).Value;                      
                }
                                
                                
                int rw;
                int SrNo = 1;
           
                string Message = "";

                // Every row must have a value in column 10, and item rows a value in column 4,
                // because ToString is called without a null check and a null aborts the add
                // through the catch.
                int count1 = dataGridView1.Rows.Count;
                for (int j = 0; j < count1; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Message = "T";
                        }
                    }
                }

                if (Message == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                
                // SrNo ends as one plus the number of item rows, which places the new row right
                // after them if item rows fill indices 1 to n below hidden row 0; with two item
                // rows it is inserted at index 3, pushing the tax and total rows down.
                for (rw = 0; rw <= dataGridView1.Rows.Count - 1; rw++)
                {
                    if (dataGridView1[10, rw].Value.ToString() == "I")
                    {
                        SrNo = SrNo + 1;
                    }
                }

                dataGridView1.Rows.Insert(SrNo, 1);

                dataGridView1[0, SrNo].Value = SrNo;
                dataGridView1[1, SrNo].Value = alstCustomer.SelId;    // column 1 -- Customer Id
                dataGridView1[2, SrNo].Value = alstItem.SelGroupId;
                dataGridView1[3, SrNo].Value = alstItem.SelGroup;
                dataGridView1[4, SrNo].Value = alstItem.SelId;
                dataGridView1[5, SrNo].Value = alstItem.SelText;

                // The serial is read after the insert, but the new row is not counted because its
                // column 10 is still empty until the next assignment.
                int MaxNo = GetMaxNo_srno();
                dataGridView1[6, SrNo].Value = MaxNo.ToString();

                dataGridView1[10, SrNo].Value = "I";
                dataGridView1[16, SrNo].Value = txtItemRemarks.Text;

                dataGridView1[17, SrNo].Value = 0;
                dataGridView1[18, SrNo].Value = 0;
                dataGridView1[19, SrNo].Value = 0;
                dataGridView1[20, SrNo].Value = 0;
                dataGridView1[28, SrNo].Value = txtPcs.Text;
                if (SelectedOrderId > 0|| SelectedGPId>0)
                {
                    dataGridView1[31, SrNo].Value = SRFlag;
                    SRFlag++;
                }
                // Column 31 ends as "P" for every added row; when an order or gate pass id is
                // positive, the branch above still advances SRFlag.
                dataGridView1[31, SrNo].Value = "P";
                dataGridView1[34, SrNo].Value = double.Parse(txtRate.Text);


                // The amount is pieces times rate, as in the edit branch; non-numeric pieces or
                // rate throws here after the row is already inserted and partly filled.
                double q = double.Parse(txtPcs.Text);
                double r = double.Parse(txtRate.Text);
                double amt = q * r;
                dataGridView1[35, SrNo].Value = amt;
                dataGridView1[36, SrNo].Value = false;

                // Assigning CurrentCell moves the grid to that cell; the selection ends on column
                // 0 of the new row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, SrNo];

                // count1 is the row count before the insert, so after adding one row it is the
                // index of the last row; with 20 rows before, index 20 is the last of 21.
                txtP.Text = dataGridView1[28, count1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the same Yes/No duplicate prompt that SetAddItem raises inline; both answers lead
        /// to a plain return, so the caller learns nothing from the reply.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                {
                    return;
                }
                else
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
    }
}
