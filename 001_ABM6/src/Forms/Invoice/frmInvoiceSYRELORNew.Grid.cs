/*
 * Handles grid clicks and field events for an invoice form defined as a partial class. Clicking
 * the tick column of a detail row toggles it, then fills the row's column 11 from values held in
 * fixed rows of the same grid. If a limit is exceeded, the row is cleared instead and the
 * value-changed handler is called directly. Remarks text is parsed into a sum of products written
 * to txtPcs, and the main date is copied to two other pickers. Closing the form resets shared ids
 * and replaces a static form reference, and errors in the click and remarks handlers are caught
 * and logged.
 */
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : System.Windows.Forms.Form
    {
        private void DataGridView2_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // strCheck records the row's new state: "T" when it ends up ticked, "F" otherwise,
                // and it decides which quantity is written after the toggle.
                string strCheck = "F";

                // Rows 0 to 2 and the last row hold reference values, so only rows between them
                // react; with 10 rows, only indices 3 to 8 are handled.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    // Only clicks on column 1, the tick column, are handled.
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblChallnotqty = 0;
                        double dblRecInvoiceQty = 0;
                        double dblurqty = 0;
                        double dblDiffQty = 0;

                        // A null or blank cell counts as 0, while non-numeric text makes
                        // double.Parse throw, which ends in the catch block below.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblChallnotqty = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblRecInvoiceQty = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblurqty = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblDiffQty = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the last row's column 11 exceeds row 1's column 11 (for example 120
                        // against 100), the clicked row is zeroed and unticked instead of toggled.
                        // blnGridChanged is false during those two writes and true again before
                        // DataGridView2_CellValueChanged is called directly.
                        if (dblDiffQty > dblChallnotqty)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The cell may hold "0" or "1" or a boolean. Both "0" and false count as
                        // unticked and become ticked, but only when row 2's column 11 is nonzero;
                        // otherwise the click changes nothing.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblRecInvoiceQty == 0)
                            {
                                return;
                            }

                            DataGridView2[1, e.RowIndex].Value = true;
                            strCheck = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && !System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (dblRecInvoiceQty == 0)
                            {
                                return;
                            }

                            DataGridView2[1, e.RowIndex].Value = true;
                            strCheck = "T";
                        }
                        else
                        {
                            // Reached when the cell is "1" or true, and either form becomes
                            // unticked. A null cell, or text other than "0", "1", "True" or
                            // "False", throws before this point and is caught below.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strCheck = "F";
                            }
                            else if (System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strCheck = "F";
                            }
                        }

                        if (strCheck == "T")
                        {
                            // A ticked row receives the smaller of row 2's column 11 and its own
                            // column 20. For example, 50 and 30 give "30", and 20 and 30 give
                            // "20".
                            if (dblRecInvoiceQty >= dblurqty)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblurqty.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblRecInvoiceQty.ToString();
                            }
                        }
                        else
                        {
                            // Unticking writes the integer 0, whereas the ticked branch writes
                            // strings.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                // The message holds the form name, method name, exception text and source, and is
                // both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtInvNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and backspace (char 8) get through; any other key, including
            // '-' and '.', is swallowed by setting Handled.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void dtpDate_ValueChanged(object sender, System.EventArgs e)
        {
            // Both pickers follow the main date on every change, overwriting any value chosen for
            // them separately.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmInvoiceSYRELORNew_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Shared ids on Program.oGlobal return to 0. Program.frmZSalesReturnNew then receives
            // a new instance, so it no longer refers to this closed form.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmInvoiceSYRELORNew();
        }

        private void txtRemarks2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Empty or whitespace-only text leaves txtPcs as it was.
                if (txtRemarks2.Text.Trim().Length > 0)
                {
                    // The added comma lets the loop treat the last term like the others, since
                    // each pass cuts off the text up to the first comma.
                    string strPcs = txtRemarks2.Text.ToString() + ",";
                    double dblSum = 0;

                    while (strPcs.Contains(","))
                    {
                        string strSplit = strPcs.Substring(0, strPcs.IndexOf(","));
                        strPcs = strPcs.Substring(strPcs.IndexOf(",") + 1);

                        int indexOfChar = -1;

                        // The separator is picked in the order '*', '/', 'x', 'X'. A '/' also
                        // multiplies, so "12/3" gives 36.
                        if (strSplit.Contains('*'))
                        {
                            indexOfChar = strSplit.IndexOf('*');
                        }
                        else if (strSplit.Contains('/'))
                        {
                            indexOfChar = strSplit.IndexOf('/');
                        }
                        else if (strSplit.Contains('x'))
                        {
                            indexOfChar = strSplit.IndexOf('x');
                        }
                        else if (strSplit.Contains('X'))
                        {
                            indexOfChar = strSplit.IndexOf('X');
                        }

                        // A term without a separator, or one that starts with it, adds nothing.
                        if (indexOfChar > 0)
                        {
                            double dblLeftCnt = 0;
                            double dblRightCnt = 0;
                            string strLeftSplit = "";
                            string strRightSplit = "";

                            strLeftSplit = strSplit.Substring(0, indexOfChar);
                            strRightSplit = strSplit.Substring(indexOfChar + 1);

                            // If either side is empty, as in "3*", both values stay 0 and the term
                            // adds 0. A lone "." is read as zero.
                            if (strLeftSplit.Length > 0 && strRightSplit.Length > 0)
                            {
                                if (strLeftSplit == ".")
                                {
                                    strLeftSplit = "0.00";
                                }

                                if (strRightSplit == ".")
                                {
                                    strRightSplit = "0.00";
                                }

                                dblLeftCnt = System.Convert.ToDouble(strLeftSplit);
                                dblRightCnt = System.Convert.ToDouble(strRightSplit);
                            }

                            double dblSumOneRow = dblLeftCnt * dblRightCnt;

                            // For example, "3*4,2x5" adds 12 and 10, so txtPcs shows "22".
                            dblSum = dblSum + dblSumOneRow;
                        }
                    }

                    txtPcs.Text = dblSum.ToString();
                }
            }
            catch (System.Exception exc)
            {
                // Parse failures such as "a*2" are only logged, with no message box, and txtPcs
                // keeps its previous value.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
