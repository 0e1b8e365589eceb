/*
 * Handles the events of the form's two grids and the GST controls. In DataGridView2, a click on
 * column 1 ticks or unticks a row and writes an amount into column 11 of that row, capped by the
 * figures in rows 1 and 2 and column 20. Each value change is then recalculated by
 * AmiGridView.RcptPymtGridCalculate while the shared blnGridChanged flag is true, and the last
 * row's column 11 is copied into txtRecAmt. CellEnter keeps the header rows, the last row and the
 * fixed columns read-only. DataError on dataGridView1 swallows a few known errors on empty cells.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Weldano;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew : System.Windows.Forms.Form
    {
        #region Events

        /// <summary>
        /// Only clicks in column 1 of data rows count: rows 0 to 2 and the last row are skipped.
        /// Any parse or conversion error in the cell values lands in the catch, which shows and
        /// logs the message.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strTemp = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        // Missing or empty cells count as 0. Column 11 of row 1 gives the cap,
                        // column 11 of row 2 the balance, column 20 of the clicked row its own
                        // balance, and column 11 of the last row the current total.
                        double dblRowAmt = 0, dblRowBalAmt = 0, dblRowRecBalAmt = 0, dblGridRecAmt = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblRowAmt = Double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblRowBalAmt = Double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblRowRecBalAmt = Double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblGridRecAmt = Double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If the total already exceeds the row 1 amount, the click is undone by
                        // zeroing and unticking the row.
                        if (dblGridRecAmt > dblRowAmt)
                        {
                            // The flag is cleared so these two writes do not each trigger a
                            // recalculation. It is then set again and CellValueChanged is called
                            // once by hand.
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The check cell may hold "0"/"1" or a boolean string, so both forms are
                        // tested. Unticked states become ticked and ticked states become unticked.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // A row cannot be ticked while the row 2 balance is 0; the click then
                            // changes nothing.
                            if (dblRowBalAmt == 0) return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            strTemp = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblRowBalAmt == 0) return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            strTemp = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strTemp = "F";
                            }
                            else if (System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strTemp = "F";
                            }
                        }
                        // A ticked row takes the smaller of the two balances. With a row 2 balance
                        // of 500 and a column 20 value of 300, column 11 becomes 300. An unticked
                        // row gets 0.
                        if (strTemp == "T")
                        {
                            if (dblRowBalAmt >= dblRowRecBalAmt)
                                DataGridView2[11, e.RowIndex].Value = dblRowRecBalAmt.ToString();
                            else
                                DataGridView2[11, e.RowIndex].Value = dblRowBalAmt.ToString();
                        }
                        else
                            DataGridView2[11, e.RowIndex].Value = 0;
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
        /// Editability is set per cell by switching the whole grid's ReadOnly on each entry. The
        /// last value set stays in force until the next cell is entered.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell dgvCell = DataGridView2.CurrentCell;
                int intTotalRows = DataGridView2.Rows.Count;
                int intColumn = dgvCell.ColumnIndex;
                int intRow = dgvCell.RowIndex;

                // Rows 0 to 2 and the last row stay read-only.
                if (intRow == 0 || intRow == 1 || intRow == 2 || intRow == intTotalRows - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                // Columns 0 to 10 and the last column are never editable, so only the columns
                // between them take input.
                if (intColumn <= 10 || intColumn == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                DataGridView2.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Programmatic writes in CellClick also fire this handler, so blnGridChanged is what gates
        /// the recalculation.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by reference for recalculation. The last row's column 11
                    // then becomes the text in txtRecAmt.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Both GST-related controls rerun GST_Fuction and then GST_Fuction_Grid, in that order.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Errors are suppressed only when the cell's value is null and the message matches one of
        /// three exact texts. Any other error keeps its default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridViewCell c;
            // The match is on the exact exception message text, so a differently worded message is
            // not caught.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                c = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (c.Value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                c = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (c.Value == null)
                {
                    e.ThrowException = false;
                }
            }
            // This test is a separate if rather than an else-if. A message can still only equal
            // one of the three texts.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                c = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (c.Value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion Events
    }
}
