/*
 * Keeps a payment allocation grid and two text boxes in step as the user checks rows or changes
 * the total. A click on a detail row's check column allocates to that row the smaller of its own
 * balance and the balance held in row 2. A change to the total writes it into rows 1 and 2, and
 * first clears the allocations if the received amount is above the total. The shared flag
 * blnGridChanged decides whether a cell change reruns the grid calculation and copies the last
 * row's result into txtRecAmt. The file also silences some data errors for null cells in
 * dataGridView1.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Web;
using System.Web.Script.Serialization;
using System.Data.SqlTypes;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {
        /// <summary>
        /// Does nothing while blnGridChanged is false, so callers can clear it to make several cell
        /// writes without a recalculation for each one. CellClick also calls this method directly.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    // The last row's FPYMT_11 cell holds the computed total. When that cell is
                    // null, txtRecAmt keeps its old text.
                    if (DataGridView2[InvRcptPymtGridCN.FPYMT_11, (DataGridView2.Rows.Count - 1)].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[InvRcptPymtGridCN.FPYMT_11, (DataGridView2.Rows.Count - 1)].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name read through
                // reflection, and the exception's message and source. It is shown first and then
                // written to the exception log, the same as in the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the check column of one detail row and sets that row's allocated amount in
        /// FPYMT_11.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string chk = "F";

                // Rows 0 to 2 and the last row are never toggled. Row 1, row 2 and the last row
                // are only read below as balance and total values.
                if ((e.RowIndex > 2))
                {
                    if ((DataGridView2.Rows.Count - 1) != e.RowIndex)
                    {
                        if (e.ColumnIndex == InvRcptPymtGridCN.FPYMT_01)
                        {
                            // Set before any cell write below, so those writes count as grid
                            // changes.
                            blnGridChanged = true;

                            double cBalAmt = 0;
                            double sBalAmt = 0;
                            double cFBalAmt = 0;
                            double res = 0;

                            // A null or empty cell counts as 0. Other text that is not a number
                            // makes double.Parse throw, and the catch block handles it.
                            if (((DataGridView2[InvRcptPymtGridCN.FPYMT_11, 1].Value) != null) && (DataGridView2[InvRcptPymtGridCN.FPYMT_11, 1].Value.ToString() != ""))
                            {
                                cBalAmt = double.Parse(DataGridView2[InvRcptPymtGridCN.FPYMT_11, 1].Value.ToString());
                            }

                            if (((DataGridView2[InvRcptPymtGridCN.FPYMT_11, 2].Value) != null) && (DataGridView2[InvRcptPymtGridCN.FPYMT_11, 2].Value.ToString() != ""))
                            {
                                sBalAmt = double.Parse(DataGridView2[InvRcptPymtGridCN.FPYMT_11, 2].Value.ToString());
                            }

                            if (((DataGridView2[InvRcptPymtGridCN.FPYMT_20, e.RowIndex].Value) != null) && (DataGridView2[InvRcptPymtGridCN.FPYMT_20, e.RowIndex].Value.ToString() != ""))
                            {
                                cFBalAmt = double.Parse(DataGridView2[InvRcptPymtGridCN.FPYMT_20, e.RowIndex].Value.ToString());
                            }

                            if (((DataGridView2[InvRcptPymtGridCN.FPYMT_11, (DataGridView2.Rows.Count - 1)].Value) != null) && (DataGridView2[InvRcptPymtGridCN.FPYMT_11, (DataGridView2.Rows.Count - 1)].Value.ToString() != ""))
                            {
                                res = double.Parse(DataGridView2[InvRcptPymtGridCN.FPYMT_11, (DataGridView2.Rows.Count - 1)].Value.ToString());
                            }

                            // When the running total is already above row 1's balance, the row is
                            // cleared rather than toggled. For example, res 120 and cBalAmt 100
                            // zero the row and uncheck it.
                            if (res > cBalAmt)
                            {
                                // Cleared so that the recalculation, which checks this flag, skips
                                // the two writes. It then runs once through the explicit call that
                                // follows.
                                blnGridChanged = false;

                                DataGridView2[InvRcptPymtGridCN.FPYMT_11, e.RowIndex].Value = "0";
                                DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value = false;

                                blnGridChanged = true;
                                DataGridView2_CellValueChanged(sender, e);
                                return;
                            }


                            // The check cell may hold "0" or "1" as well as Boolean text. An
                            // unchecked value becomes true and a checked one becomes false. If row
                            // 2 has no balance left, checking is refused and the row is not
                            // changed.
                            if ((DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value.ToString() == "0"))
                            {
                                if (sBalAmt == 0)
                                {
                                    return;
                                }

                                DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value = true;
                                chk = "T";
                            }
                            else
                            {
                                // If the value is "1", the && stops before Convert.ToBoolean,
                                // which would throw FormatException on "1".
                                if ((DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value.ToString() != "1") && !(Convert.ToBoolean(DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value.ToString())))
                                {
                                    if (sBalAmt == 0)
                                    {
                                        return;
                                    }

                                    DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value = true;
                                    chk = "T";
                                }
                                else if ((DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value.ToString() == "1"))
                                {
                                    DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value = false;
                                    chk = "F";
                                }
                                else if (Convert.ToBoolean(DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value.ToString()))
                                {
                                    DataGridView2[InvRcptPymtGridCN.FPYMT_01, e.RowIndex].Value = false;
                                    chk = "F";
                                }
                            }

                            if (chk == "T")
                            {
                                // The row gets the smaller of the two amounts. For example,
                                // sBalAmt 500 and cFBalAmt 300 write "300", while sBalAmt 200 and
                                // cFBalAmt 300 write "200".
                                if (sBalAmt >= cFBalAmt)
                                {
                                    DataGridView2[InvRcptPymtGridCN.FPYMT_11, e.RowIndex].Value = cFBalAmt.ToString();
                                }
                                else
                                {
                                    DataGridView2[InvRcptPymtGridCN.FPYMT_11, e.RowIndex].Value = sBalAmt.ToString();
                                }
                            }
                            else
                            {
                                // When the row is unchecked, a numeric 0 is written here, not the
                                // string "0" used elsewhere.
                                DataGridView2[InvRcptPymtGridCN.FPYMT_11, e.RowIndex].Value = 0;
                            }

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

        /// <summary>
        /// Writes the new total into the balance cells of rows 1 and 2. Blank text boxes count as
        /// 0, and text that is not a number throws, which the catch block handles.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {

                double cTotal = 0;
                if ((txtTotal.Text != null) && (txtTotal.Text.ToString() != ""))
                {
                    cTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double clAmt = 0;
                if ((txtRecAmt.Text != null) && (txtRecAmt.Text.ToString() != ""))
                {
                    clAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // If the received amount is above the new total, the allocations are reset first.
                // For example, a total of 100 with 150 received clears the allocations and then
                // writes "100" into rows 1 and 2. If clAmt is not positive here, nothing changes.
                if (clAmt > cTotal)
                {
                    if (clAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;

                            // The loop skips row 0 and the last row. Only rows whose FPYMT_00 is
                            // "I" and whose FPYMT_11 is not empty are zeroed and unchecked.
                            for (int i = 1; i < (DataGridView2.Rows.Count - 1); i++)
                            {
                                if (DataGridView2[InvRcptPymtGridCN.FPYMT_00, i].Value.ToString() == "I")
                                {
                                    if ((DataGridView2[InvRcptPymtGridCN.FPYMT_11, i].Value != null) && (DataGridView2[InvRcptPymtGridCN.FPYMT_11, i].Value.ToString() != ""))
                                    {
                                        DataGridView2[InvRcptPymtGridCN.FPYMT_11, i].Value = "0";
                                        DataGridView2[InvRcptPymtGridCN.FPYMT_01, i].Value = false;
                                    }
                                }
                            }

                            // Turned back on before rows 1 and 2 are written, so those two writes
                            // count as grid changes again.
                            blnGridChanged = true;

                            DataGridView2[InvRcptPymtGridCN.FPYMT_11, 1].Value = cTotal.ToString();
                            DataGridView2[InvRcptPymtGridCN.FPYMT_11, 2].Value = cTotal.ToString();
                        }
                    }
                }
                else
                {
                    // Runs when the received amount does not exceed the total: the balances are
                    // updated and the allocations are left as they are.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[InvRcptPymtGridCN.FPYMT_11, 1].Value = cTotal.ToString();
                        DataGridView2[InvRcptPymtGridCN.FPYMT_11, 2].Value = cTotal.ToString();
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
        /// Matches exact framework message text. For any other message, or for a cell that holds a
        /// value, the event args are left as they are.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            // This is a separate if rather than else-if. It is still exclusive in practice,
            // because the message cannot equal both texts.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the components that the designer creates, and is null when there
            // are none. base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
