/*
 * Keeps the settlement grid DataGridView2 in step with the total box: whenever txtTotal changes,
 * the total and the received amount are parsed, and if more was received than the total, rows
 * marked "I" have their column 11 amount zeroed and column 1 unticked before the total is written
 * into column 11 of rows 1 and 2. Parse or grid errors are shown to the user and written to the
 * exception log.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : System.Windows.Forms.Form
    {
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double lTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    lTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double lRecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    lRecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (lRecAmt > lTotal)
                {
                    // When the total is negative and the received amount is zero or less, the grid
                    // is left unchanged.
                    if (lRecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged stays false while the rows below are rewritten and
                            // returns to true before rows 1 and 2 get the total.
                            blnGridChanged = false;
                            // The scan starts at row 1 and stops before the last row.
                            for (int nRow = 1; nRow < (DataGridView2.Rows.Count - 1); nRow++)
                            {

                                if (Convert.ToString(DataGridView2[0, nRow].Value) == "I")
                                {
                                    if (DataGridView2[11, nRow].Value != null && DataGridView2[11, nRow].Value.ToString() != "")
                                    {
                                        DataGridView2[11, nRow].Value = "0";
                                        DataGridView2[1, nRow].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Example: with total 100 and received 150, each filled "I" row is
                            // zeroed, then "100" goes here and in row 2; with received 80 only
                            // these two cells get "100".
                            DataGridView2[11, 1].Value = (lTotal).ToString();
                            DataGridView2[11, 2].Value = (lTotal).ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = (lTotal).ToString();
                        DataGridView2[11, 2].Value = (lTotal).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, method name, exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only Dispose(true) frees components, while base disposal runs in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
