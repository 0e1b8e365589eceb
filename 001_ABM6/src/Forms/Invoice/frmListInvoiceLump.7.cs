using System;
using System.Windows.Forms;

using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.Shared;
using System.Reflection;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : System.Windows.Forms.Form
    {
        public void SumOfLastRow()
        {

            // The last grid row is treated as the totals row, so every sum and colour below lands
            // there; the only guard is that the grid has at least one row.
            if (dataGridView1.Rows.Count > 0)
            {
                // Compute sums every row of dt, whether or not it is shown in the grid. When the
                // column holds no values the sum comes back empty, its text is "", and the totals
                // cell is left as it was.
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    // Only the bill amount is formatted, so its total becomes text with two
                    // decimals, for example 1234.5 becomes "1234.50". The other totals keep the
                    // raw sum.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = string.Format("{0:0.00}", dt.Compute("Sum(IM_BillAmt)", ""));
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }

                if (dt.Compute("Sum(IM_CommAmt)", "") != null && dt.Compute("Sum(IM_CommAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAmt)", "");
                }

                dataGridView1.Focus();
                // Gives the totals row its own colours so it stands apart from the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
        }
        private void dataGridView1_RowLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke reloads the grid.
            Fill_InviceGridView();
        }

        private void btnSelf_Click(object sender, EventArgs e)
        {
            int intSelRecs = 0;
            String strBillNos = Get_Selected_Invoices_ForSMS(ref intSelRecs);
            // A count of zero means nothing usable was ticked, so no dialog opens.
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record any record", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dataGridView1.Focus();
                return;
            }
            else
            {
                frmSelfsms frmselfsms = new frmSelfsms();
                frmselfsms.StrMessage = strBillNos;
                frmselfsms.ShowDialog();
                String strMessage = "";
                strMessage = frmselfsms.SMSFlag;
                // The dialog reports its outcome through SMSFlag, and the text "Cancel" means
                // there is nothing to show.
                if (strMessage != "Cancel")
                {
                    MessageBox.Show(strMessage);
                }

            }
        }
        /// <summary>
        /// Builds a comma list of the IM_Id values of ticked, visible rows and returns the message
        /// text read for those bills. intSelRecs comes back holding the count. If there are no rows
        /// it returns "", and on any error it returns null.
        /// </summary>
        public String Get_Selected_Invoices_ForSMS(ref int intSelRecs)
        {
            try
            {
                int rows_cnt = dataGridView1.Rows.Count;
                String strBillNos = "";
                intSelRecs = 0;
                String strbillings = "";
                for (int rws = 0; rws < rows_cnt; rws++)
                {

                    // Column 0 is the tick box, and an unset value counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, rws].Value) == true)
                    {
                        long billid = 0;

                        // Rows that are ticked but hidden by the filters are left out of the
                        // message and of the count.
                        if (dataGridView1.Rows[rws].Visible == true)
                        {
                            // IM_Id must hold a whole number. Otherwise the parse throws, the
                            // catch returns null, and intSelRecs keeps the rows counted so far.
                            billid = long.Parse(dataGridView1["IM_Id", rws].Value.ToString());
                            strBillNos = strBillNos + billid.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma, for example "12,15," becomes "12,15".
                    strBillNos = strBillNos.Substring(0, strBillNos.Length - 1);

                }
                else
                {
                    strBillNos = "";
                }
                // With nothing selected the invoice data layer is not called and "" is returned.
                if (strBillNos.Length > 0)
                {
                    strbillings = Program.ObjInvoiceDL.Read_AllBill_SMS(strBillNos);
                }

                return strbillings;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Reloads the grid with the new option setting.
            Fill_InviceGridView();
        }

        private void frmListInvoiceLump_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void rdgeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

    }




}
