/*
 * Totals the invoice grid into its last row, collects the ids of ticked invoices, and sends them
 * either to an SMS dialog or into agent report tables before a Crystal report viewer opens. Grid
 * column 0 is the tick box, the IM_Id column holds each invoice id, and SumOfLastRow writes column
 * sums into the final row. Each selection routine joins the ids of ticked rows into a
 * comma-separated string and passes it to Program.ObjInvoiceDL. The print routines call
 * Delete_rpt_invoice(0) first. If chkShowreference is ticked, they load the rows whose column-1
 * cell is LightYellow, then load the other ticked rows and open rptViewerCustomer with the machine
 * id. Changing txtDeliveryAt or clicking chkWithPymtDays reloads the grid through
 * Fill_InviceGridView.
 */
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
        /// <summary>
        /// Each column is summed with DataTable.Compute over every row of dt, because the filter is
        /// empty, and the result goes into the matching cell of the grid's last row. For example,
        /// Pcs values 3 and 5 give 8. When a column has no non-null values, Compute yields DBNull,
        /// whose text is empty, so that column's total cell is left as it was.
        /// </summary>
        public void SumOfLastRow()
        {

            // An empty grid gets no totals, no focus and no row colouring.
            if (dataGridView1.Rows.Count > 0)
            {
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
                    // Only the bill amount is formatted, to two decimals, so 1234.5 shows as
                    // "1234.50". The other columns receive the raw Compute value.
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
                // The last row takes the program-wide total-row colours, which set it apart from
                // the invoice rows above it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
        }
        private void dataGridView1_RowLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, so each keystroke in the box reloads the grid.
            Fill_InviceGridView();
        }

        private void btnSelf_Click(object sender, EventArgs e)
        {
            int intSelRecs = 0;
            // Despite its name, strBillNos holds the SMS text returned by Read_AllBill_SMS, not
            // the ids. On an error the method returns null and sets intSelRecs to 0, so the error
            // case also ends in the warning below.
            String strBillNos = Get_Selected_Invoices_ForSMS(ref intSelRecs);
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record any record", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dataGridView1.Focus();
                return;
            }
            else
            {
                // The dialog is modal, so SMSFlag is read only after the user closes it. Any value
                // other than "Cancel" is shown to the user as a message.
                frmSelfsms frmselfsms = new frmSelfsms();
                frmselfsms.StrMessage = strBillNos;
                frmselfsms.ShowDialog();
                String strMessage = "";
                strMessage = frmselfsms.SMSFlag;
                if (strMessage != "Cancel")
                {
                    MessageBox.Show(strMessage);
                }

            }
        }
        /// <summary>
        /// Walks every grid row, including the last, and keeps rows that are both ticked and
        /// visible. Their ids are joined with commas, so ids 12 and 40 give "12,40". That string is
        /// passed to Read_AllBill_SMS and its result is returned. When nothing is selected the
        /// result is an empty string.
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

                    // A null cell converts to false, so rows whose tick cell was never set are
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, rws].Value) == true)
                    {
                        long billid = 0;

                        // Rows hidden by filtering are ignored even if they are still ticked.
                        if (dataGridView1.Rows[rws].Visible == true)
                        {
                            // IM_Id must hold a whole number. Otherwise the parse throws, the
                            // catch returns null, and intSelRecs is set back to zero.
                            billid = long.Parse(dataGridView1["IM_Id", rws].Value.ToString());
                            strBillNos = strBillNos + billid.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop, so "12,40," becomes "12,40".
                    strBillNos = strBillNos.Substring(0, strBillNos.Length - 1);

                }
                else
                {
                    strBillNos = "";
                }
                if (strBillNos.Length > 0)
                {
                    strbillings = Program.ObjInvoiceDL.Read_AllBill_SMS(strBillNos);
                }

                return strbillings;
            }
            catch (Exception Ex)
            {
                // The same message is shown to the user and written to the exception log, tagged
                // with the form name and method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                intSelRecs = 0;
                return null;
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void frmListInvoiceLump_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void rdgeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Counts the ticked rows (the totals row at the end left out) and hands back the id of
        /// the ticked one in intID; callers accept exactly one.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // intID is only written when a ticked row is found. With no ticks, the caller's
                // value is left unchanged and intSelRecs comes back as 0.
                int intAllRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // Stopping one short of the count leaves out the totals row. Row visibility is not
                // tested here, so a ticked hidden row still counts.
                for (int iRow = 0; iRow < intAllRecs - 1; iRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = iRow;
                        // The scan stops as soon as a second tick is found. With ticks on rows 1,
                        // 4 and 7, the loop ends at row 4 with intSelRecs = 2, and intID and the
                        // form's intRow both point at row 4.
                        if (intSelRecs > 1)
                            break;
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
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int count = 0;
                long id = 0;
                // This is called before either insert below, so whatever it removes is gone before
                // this run's rows are written.
                Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // The first pass runs only when references are shown. It covers ticked, visible
                // rows whose column-1 background is LightYellow, and every grid row, including the
                // last, is scanned.
                if (chkShowreference.Checked == true)
                {

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            id = 0;
                            // The check compares colour names as strings, so it matches only when
                            // the cell style was set to exactly System.Drawing.Color.LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    // count is not reset before the second pass, so the check after that pass uses
                    // the total from both passes.
                    if (count > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // The second pass takes the ticked, visible rows that are not LightYellow. If
                // chkShowreference is off and only yellow rows are ticked, both passes find
                // nothing and the warning appears.
                strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                // A selection made only of reference rows passes this check with count 1 or more
                // while strIds stays empty. The outstanding insert is then skipped, but the report
                // still opens.
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");                    
                }
                else
                {
                    strIds = "";
                }
                ABM_6.Reports.Master.rptViewerCustomer Form = new ABM_6.Reports.Master.rptViewerCustomer();
                // The report file name is looked up under Program.oGlobal.RptPath.
                Form.ReportName = "AgentWiseOutstanding.rpt";
                Form.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first is filled here, with the
                // machine id.
                Form.ParameterFieldCount = 3;
                Form.item[0] = Program.oGlobal.MacId.ToString();
                Form.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Follows the same two-pass flow as the outstanding print, except that rowcount stops one
        /// short so the totals row is never read. The cmbPrintList text selects both the insert
        /// flag and the report file.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // strPrintType is used only for the "Agent Summary" test. The later branches read
                // cmbPrintList.Text again directly.
                string strPrintType = cmbPrintList.Text.ToString();

                string strIds = "";
                int count = 0;
                long id = 0;

                // This has already run by the time the reference check below can abort, so an
                // aborted print still leaves this call's effect in place.
                Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                int rowcount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rowcount; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            id = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // For "Agent Summary", one ticked yellow row whose column-5
                                    // text is "reference" stops the whole print before any insert
                                    // runs. The null test guards the ToString call.
                                    if (strPrintType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }

                    // As in the outstanding print, count carries into the second pass, so
                    // reference rows alone satisfy the selection check further down.
                    if (count > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }

                }

                strIds = "";
                for (int i = 0; i < rowcount; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }

                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);


                    // "AgentWise CustList" passes flag "C" and pairs with AgentCustSummary.rpt.
                    // Any other text passes an empty flag and opens AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }
                ABM_6.Reports.Master.rptViewerCustomer Form = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    Form.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    Form.ReportName = "AgentSummary.rpt";
                }
                Form.ReportPath = Program.oGlobal.RptPath;
                Form.ParameterFieldCount = 3;
                // The machine id goes in as the first report parameter, just as in the outstanding
                // print.
                Form.item[0] = Program.oGlobal.MacId.ToString();
                Form.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }




}
