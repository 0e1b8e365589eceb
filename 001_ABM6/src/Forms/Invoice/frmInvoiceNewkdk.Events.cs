/*
 * Event handlers that turn what is typed or chosen on the invoice form into values in other
 * fields. A remark such as "3x4" is multiplied into the piece count. A dialog edits the meter list
 * and returns pieces and meters. Grid cells get key filters by column and row. Invoice number keys
 * are limited to digits, and the invoice date is copied to the challan and LR dates. On close,
 * shared selections are reset and the global form reference is replaced. Handlers with a try block
 * show and log failures in one common message format.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewkdk : Form
    {
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string st = txtItemRemarks.Text;
                // The separator is chosen in a fixed order ('*', then '/', then 'X', then 'x') and
                // only its first occurrence is used. For "3x4", star1 is 1, qty1 is 3, qty2 is 4,
                // and txtPcs becomes "12". For "3x4*2", star1 is the index of '*', so the left
                // side "3x4" fails to parse and nothing changes.
                if (st.Contains('X') || st.Contains('x') || st.Contains('*') || st.Contains('/'))
                {
                    int star1 = 0;
                    int len = st.Length;

                    if (st.Contains('*'))
                    {
                        star1 = st.IndexOf('*');
                    }
                    else if (st.Contains('/'))
                    {
                        star1 = st.IndexOf('/');
                    }
                    else if (st.Contains('X'))
                    {
                        star1 = st.IndexOf('X');
                    }
                    else if (st.Contains('x'))
                    {
                        star1 = st.IndexOf('x');
                    }

                    int qty1 = 0, qty2 = 0;

                    // Both sides must be plain integers with no spaces or units. Text like "x5",
                    // "12x" or "2.5x4" is kept as a plain remark and txtPcs is not changed.
                    if (!int.TryParse(st.Substring(0, star1), out qty1) ||
                        !int.TryParse(st.Substring(star1 + 1, len - (star1 + 1)), out qty2))
                    {
                        return;
                    }

                    txtPcs.Text = (qty1 * qty2).ToString();
                }
            }
            catch (Exception ex)
            {
                // The log text holds the form name, the handler name, and the exception message
                // and source. It is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void btnAddmetes_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Challan.AddNewPcs oAddPcksForm = new ABM_6.Forms.Challan.AddNewPcs();
                // The current meter text is passed in so the dialog starts from what is already
                // entered.
                oAddPcksForm.strTotalMeters = txtstrmtrs.Text.ToString();
                oAddPcksForm.ShowDialog();
                // Fields are only overwritten when the dialog was not cancelled.
                if (!oAddPcksForm.CancelFlag)
                {
                    if (oAddPcksForm.strTotalMeters != "")
                    {
                        // Drops the last character of the returned total. The empty case is
                        // handled separately because Substring with length -1 would throw.
                        txtstrmtrs.Text = oAddPcksForm.strTotalMeters.Substring(0, oAddPcksForm.strTotalMeters.Length - 1);
                    }
                    else
                    {
                        txtstrmtrs.Text = "";
                    }
                    txtPcs.Text = oAddPcksForm.Pcs;
                    txtmtrs.Text = oAddPcksForm.Meters;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int colId = cell.ColumnIndex;
                int rowId = cell.RowIndex;

                // The editing control can be reused across cells, so both filters are detached
                // first. Detaching a handler that is not attached does nothing.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // If last Row is selected.. allow all the intems to edit.
                if ((colId == 34) || (rowId == (rows - 1) || (dataGridView1[10, rowId].Value.ToString() != "I")))
                {
                    // Reached for column 34 in any row, or for any column on the last row or on a
                    // row whose column 10 is not "I". Only columns 3 and 34 get a filter, so other
                    // cells edit without one, as do rows marked "I" that are not the last row.
                    if (colId == 3)
                    {
                        // Earlier handlers are removed above, so a reused control holds only
                        // this one.
                        e.Control.KeyPress += new
                             KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colId == 34)
                    {
                        // Column 34 gets the CheckKeyDigitForInvoice filter on every row, since
                        // the condition above always passes for it.
                        e.Control.KeyPress += new
                             KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the keys 0 to 9 and backspace (char code 8) get through; Handled = true
            // suppresses every other key.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Each change to the invoice date overwrites both dependent dates, so any separate
            // edit to them is lost on the next change.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmInvoiceNewkdk_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared selection ids so the next form does not start with this form's
            // customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the shared reference with a new instance, so a later open does not reuse
            // this closed form.
            Program.frmZInvoiceNew = new frmInvoiceNewkdk();
        }

    }
}
