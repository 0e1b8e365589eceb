/*
 * Adds or replaces item lines in the invoice grid dataGridView1 from the item, group, unit, size,
 * bale, quantity and rate inputs, and lets the user pick an order for the chosen customer and
 * supplier. AddItem is the entry point: it works only while SaveFlag is "New" or "Edit", and uses
 * Flag to choose between appending through SetAddItem ("N") and overwriting row Introw in place
 * ("E"). Both paths fill the same column layout: 10 is the "I" line marker, 11 the serial number
 * and 35 the amount, quantity times rate. After either path, txtP and txtTotal show the grid's
 * last row. Every method catches its own exceptions, shows the message and writes it to the global
 * exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        #region " AddItem "
  
        public void AddItem(long Id)
        {
            try
            {
                // An empty item shows a message and the method returns without adding.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                    return;
                }

                // Any other SaveFlag value leaves the grid and Flag untouched.
                if ( SaveFlag=="New"|| SaveFlag == "Edit")
                {
                   
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {

                        // The edit path writes straight into row Introw without the duplicate or
                        // zero-value prompts that SetAddItem asks; row indexes above 22 are
                        // refused.
                        int c;
                        c = Introw;
                        if (c > 22)
                            MessageBox.Show("Record Can Not Be Added");
                        else
                        {
                            dataGridView1[0, c].Value = c;
                            dataGridView1[1, c].Value = alstCustParty.SelId;

                            AmisysItem o = (AmisysItem)cmbGroup.SelectedItem;
                            int gId = Int32.Parse(o.Value.ToString());
                            string gText = o.Text;
                            dataGridView1[2, c].Value = gId;
                            dataGridView1[3, c].Value = gText;

                            dataGridView1[4, c].Value = alstItem.SelId;
                            dataGridView1[5, c].Value = alstItem.SelText;

                            o = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, c].Value = o.Value;

                            // Re-saving the item the row already held keeps its stored serial
                            // UpdateSrNo, while switching to a different item takes a fresh number
                            // from GetMaxNo_GroupBy_ItemId.
                            if (alstItem.SelId == ItemId)
                            { dataGridView1[11, c].Value = UpdateSrNo; }
                            else
                            {
                                int MaxNo = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                                dataGridView1[11, c].Value = MaxNo.ToString();
                            }

                            dataGridView1[12, c].Value = txtItemRemarks.Text;
                            dataGridView1[13, c].Value = txtItemRemarks2.Text;
                            dataGridView1[10, c].Value = "I";

                            dataGridView1[25, c].Value = txtSize.Text;
                            dataGridView1[26, c].Value = txtbaleno.Text;
                            dataGridView1[27, c].Value = txtItemBale.Text;
                            dataGridView1[28, c].Value = txtQty.Text;
                            dataGridView1[30, c].Value = txtBales.Text;
                            dataGridView1[31, c].Value = "P";
                            // Columns 32 and 33 both get the quantity as a number, and 35 gets the
                            // product; for example, quantity 5 and rate 12.5 store 62.5. A blank
                            // or non-numeric quantity or rate makes double.Parse throw, and the
                            // catch then ends the method. Cells written before that point keep
                            // their new values, and Flag is not reset.
                            dataGridView1[32, c].Value = double.Parse(txtQty.Text);
                            dataGridView1[33, c].Value = double.Parse(txtQty.Text);
                            dataGridView1[34, c].Value = double.Parse(txtRate.Text);
                            double d = double.Parse(txtQty.Text);
                            double e = double.Parse(txtRate.Text);
                            double a = d * e;
                            dataGridView1[35, c].Value = a;
                            // These fields read the grid's last row, which is not necessarily row
                            // c.
                            txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                            txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        }
                        // Runs even when the row was refused, so the form always returns to add
                        // mode after an edit attempt.
                        Flag = "N";
                        btnAdd.Text = "&Add";
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the current method name, the exception message
                // and its source. The same format is used in every handler here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Asks the same duplicate-item question as SetAddItem, but the answer is not returned; a
        /// No only moves focus back to the item list.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult d1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d1 == DialogResult.No)
                {
                    alstItem.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItem()
        {
            try
            {
                int c;

                c = 0;
                int IntRowCount = 1;

                string TRow;
                TRow = "";
                // r is the row count before the insert below, so after one row is inserted it is
                // the index of the last row.
                int r = dataGridView1.Rows.Count;

                // Marks a duplicate when any "I" row already holds the selected item id in column
                // 4. A cell with a null value in column 10 or 4 makes ToString throw, which ends
                // the method in the catch.
                for (int j = 0; j < r; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == (alstItem.SelId).ToString())
                        {
                            TRow = "T";
                        }
                    }

                }
                if (TRow == "T")
                {
                    DialogResult d1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult d1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // IntRowCount starts at 1 and gains one per "I" row; for example, three item rows
                // give 4. The new row goes in at that index and column 0 gets that value as its
                // line number. Rows.Insert throws if the index exceeds the current row count.
                for (c = 0; c <= dataGridView1.Rows.Count - 1; c++)
                {
                    if (dataGridView1[10, c].Value.ToString() == "I")
                    {
                        IntRowCount = IntRowCount + 1;
                    }
                }

                dataGridView1.Rows.Insert(IntRowCount, 1);
                dataGridView1[0, IntRowCount].Value = IntRowCount;
                dataGridView1[1, IntRowCount].Value = alstCustParty.SelId;

                AmisysItem o = (AmisysItem)cmbGroup.SelectedItem;
                int gId = Int32.Parse(o.Value.ToString());
                string gText = o.Text;
                dataGridView1[2, IntRowCount].Value = gId;
                dataGridView1[3, IntRowCount].Value = gText;

                dataGridView1[4, IntRowCount].Value = alstItem.SelId;
                dataGridView1[5, IntRowCount].Value = alstItem.SelText;

                o = (AmisysItem)cmbUnit.SelectedItem;
                dataGridView1[6, IntRowCount].Value = o.Value;

                // Unlike the edit path, a new line always takes its serial from
                // GetMaxNo_GroupBy_ItemId.
                int MaxNo = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
		        dataGridView1[11, IntRowCount].Value = MaxNo.ToString();

                dataGridView1[12, IntRowCount].Value = txtItemRemarks.Text;
                dataGridView1[13, IntRowCount].Value = txtItemRemarks2.Text;
                dataGridView1[10, IntRowCount].Value = "I";

                dataGridView1[25, IntRowCount].Value = txtSize.Text;
                dataGridView1[26, IntRowCount].Value = txtbaleno.Text;
                dataGridView1[27, IntRowCount].Value = txtItemBale.Text;
                dataGridView1[28, IntRowCount].Value = txtQty.Text;
                dataGridView1[30, IntRowCount].Value = txtBales.Text;
                dataGridView1[31, IntRowCount].Value = "P";
                dataGridView1[32, IntRowCount].Value = double.Parse(txtQty.Text);
                dataGridView1[33, IntRowCount].Value = double.Parse(txtQty.Text);
                
                dataGridView1[34, IntRowCount].Value = double.Parse(txtRate.Text);

                double A = double.Parse(txtQty.Text);
                double B = double.Parse(txtRate.Text);
                double C = A * B;
                dataGridView1[35, IntRowCount].Value = C;
                

                // The current cell is moved to the last row first and then to the inserted row,
                // which leaves the new row selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, IntRowCount];
                // Row r is the last row after the insert, so txtP and txtTotal show that row's
                // quantity and amount. That row is the new one only when IntRowCount equals r.
                txtP.Text = dataGridView1[28, r].Value.ToString();
                txtTotal.Text = dataGridView1[35, r].Value.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        
        #endregion
        /// <summary>
        /// Opens the order picker modally with the current customer and supplier ids, then reads
        /// back its selection.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            try
            {
                frm.CustId = alstCustParty.SelId;
                frm.SuppId = alstSupplierParty.SelId;
                frm.ShowDialog();
                // The order box is cleared first, so an exception in the following lines leaves it
                // empty.
                txtOrderNo.Text = "";
                SelectedOrderId = frm.SelectedOrderId;
                // If SelectedOrderNo is not a whole number, TryParse stores 0, and the box then
                // shows "0".
                int.TryParse(frm.SelectedOrderNo, out SelectedOrderNo);
                txtOrderNo.Text = SelectedOrderNo.ToString();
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
