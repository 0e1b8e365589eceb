/*
 * Builds and opens the customer-due, agent-wise outstanding, agent summary and invoice print
 * reports from the rows ticked in dataGridView1, and also handles form close, selection lookup and
 * disposal. Each print method scans the grid's checkbox column (column 0), collects the id in
 * column 2 of qualifying rows, reads the address and payment-days options, then fills a rptViewer
 * with a report file name, the global report path and an AmisysItem parameter list before showing
 * it. Three of the print methods join the ids into a comma-separated string and untick every row
 * afterwards. Print_DelivaryChallan1 passes an id array instead and leaves the ticks as they are.
 */
using ABM_6.Reports.Master;
using Weldano;

using System;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Drawing;
using AmisysPeriodL;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : Form
    {
        private void Print_CustDueList()
        {
            try
            {
                // The array is sized to the row count minus one, and only its first intcnt1 slots
                // are filled by the loop below.
                int intcnt = dataGridView1.Rows.Count - 1;
                DateTime dtfrm = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intcnt1 = 0;
                long[] uintid = new long[intcnt];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only when its checkbox cell converts to true and the row is
                    // visible, so rows hidden by filtering are left out even if ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intid = long.Parse(dataGridView1[2, i].Value.ToString());
                            uintid[intcnt1] = intid;
                            // Ids build up with a trailing comma, for example rows with ids 12 and
                            // 45 give "12,45,".
                            strIds1 = strIds1 + intid.ToString() + ",";
                            intcnt1 = intcnt1 + 1;

                        }
                    }
                }

                // Stops before any report is created when nothing qualified, which also keeps the
                // Substring below from running on an empty string.
                if (intcnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the final comma, turning "12,45," into "12,45" for the strIds1 report
                // parameter.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                /////////whether to print header or not
                string strHeader = "Y";
                // The header flag defaults to "Y", so only a checked optWithoutAdd changes it to
                // "N". With neither option checked, the header is still shown.
                if (OptWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }

                if (optWithoutAdd.Checked == true)
                {
                    strHeader = "N";
                }

                /////////Whether to print Payment Days Bracket or not
                string strPmyntDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPmyntDays = "Y";
                }
                else
                {
                    strPmyntDays = "N";
                }

                ABM_6.Reports.Master.rptViewer fsd = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Cust Due List" picks rptCustDueList.rpt. Any other combo
                // text falls through to rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    fsd.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    fsd.ReportName = "rptCustDueListL.rpt";
                }

                // Produces a caption such as "From :  01/04/2023   To :  31/03/2024", using the
                // current culture's short date format for both period dates.
                string strHeaderName = "From :  " + dtfrm.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                fsd.ReportPath = Program.oGlobal.RptPath;
                // The parameter names here are the ones the report file receives. This report gets
                // six entries, including a fixed "D" for OrderBy and a fixed master title.
                List<AmisysItem> paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                paraList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                paraList.Add(new AmisysItem("PymtDaysFlag", 0, strPmyntDays, 0));
                paraList.Add(new AmisysItem("Header", 0, strHeaderName, 0));
                paraList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                //Header Region
                string strMasterName = "CUSTOMER DUE LIST";
                paraList.Add(new AmisysItem("HeaderName", 0, strMasterName, 0));
                //Header Region


                fsd.ParameterList = paraList;
                fsd.Show();
                // Once the viewer has its parameters, the select-all box and every row's checkbox
                // cell are reset to 0, so the next print starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // The log line combines the form name, the current method name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log, and the method then returns normally.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int intcnt = dataGridView1.Rows.Count - 1;
                DateTime dtfrm = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intcnt1 = 0;
                long[] uintid = new long[intcnt];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;


                        // Rows whose column-1 cell has a LightYellow background are skipped even
                        // when ticked and visible. The check compares the colour strings, not the
                        // colour values.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1[2, i].Value.ToString());
                                uintid[intcnt1] = intid;
                                strIds1 = strIds1 + intid.ToString() + ",";
                                intcnt1 = intcnt1 + 1;
                            }
                        }


                    }
                }

                if (intcnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                /////////whether to print header or not
                string strHeader = "Y";
                if (OptWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }

                if (optWithoutAdd.Checked == true)
                {
                    strHeader = "N";
                }

                /////////Whether to print Payment Days Bracket or not
                string strPmyntDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPmyntDays = "Y";
                }
                else
                {
                    strPmyntDays = "N";
                }


                ABM_6.Reports.Master.rptViewer fsd = new ABM_6.Reports.Master.rptViewer();
                // This report file is fixed and receives only three parameters. The period caption
                // built below is not added to the list.
                fsd.ReportName = "rptAgentWiseDueList.rpt";
                
                string strHeaderName = "From :  " + dtfrm.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                fsd.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                paraList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                paraList.Add(new AmisysItem("PymtDaysFlag", 0, strPmyntDays, 0));

                fsd.ParameterList = paraList;
                fsd.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrintData = cmbPrintList.Text.ToString();


                int intcnt = dataGridView1.Rows.Count - 1;
                // This check runs only when chkShowreference is ticked, and it stops the whole
                // print if any ticked, visible row has "reference" in column 5. The loop stops
                // before the grid's final row.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intcnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The check also requires the combo text to be exactly "Agent
                                // summaryNew", so with any other choice, reference rows can still
                                // be printed.
                                if (strPrintData == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime dtfrm = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intcnt1 = 0;
                long[] uintid = new long[intcnt];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1[2, i].Value.ToString());
                                uintid[intcnt1] = intid;
                                strIds1 = strIds1 + intid.ToString() + ",";
                                intcnt1 = intcnt1 + 1;
                            }
                        }


                    }
                }

                if (intcnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                /////////whether to print header or not
                string strHeader = "Y";
                if (OptWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }

                if (optWithoutAdd.Checked == true)
                {
                    strHeader = "N";
                }

                ABM_6.Reports.Master.rptViewer fsd = new ABM_6.Reports.Master.rptViewer();
                // The exact text "Agent Summary" selects AgentSummary1.rpt, and every other choice
                // uses AgentCustSummary1.rpt. Both receive only the header flag and the id list.
                if (strPrintData == "Agent Summary")
                {
                    fsd.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    fsd.ReportName = "AgentCustSummary1.rpt";
                }

                string strHeaderName = "From :  " + dtfrm.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                fsd.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                paraList.Add(new AmisysItem("strIds1", 0, strIds1, 0));


                fsd.ParameterList = paraList;
                fsd.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Unlike the other print methods, this one has no try/catch, so a non-numeric id in column
        /// 2 throws to the caller. It also keeps the grid's ticks after printing.
        /// </summary>
        public void Print_DelivaryChallan1()
        {

            int intcnt = dataGridView1.Rows.Count - 1;
            int int_SelRec = 0; long[] intId1 = new long[intcnt];

            // This loop skips the final grid row and does not check visibility, so ticked hidden
            // rows are included.
            for (int i = 0; i < intcnt; i++)
            {
                long intid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {

                    intid = long.Parse(dataGridView1[2, i].Value.ToString());
                    // Selected ids are packed from index 0. Slots after int_SelRec stay 0 in the
                    // array handed to the viewer.
                    intId1[int_SelRec] = intid;

                    int_SelRec = int_SelRec + 1;
                }
            }
            if (int_SelRec == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A single-element report id array holding 1 is passed alongside the invoice ids.
            long[] rptid = new long[1];
            rptid[0] = 1;

            /////////whether to print header or not
            string strHeader = "N";
            if (OptWithAddress.Checked == true)
            {
                strHeader = "Y";
            }
            else if (optWithoutAdd.Checked == true)
            {
                strHeader = "N";
            }

            ABM_6.Reports.Master.rptViewer fsd = new ABM_6.Reports.Master.rptViewer();
            fsd.ReportName = "InvoiceD1Report.rpt";

            fsd.ReportPath = Program.oGlobal.RptPath;
            // With print preview unticked, the viewer is told to print directly by setting
            // DirectPrint to "T".
            if (chkPrintPreview.Checked == false)
            {
                fsd.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the SalesInvoiceList section of the company INI file, falling
            // back to "20". The value is passed unchanged as the DMFactor report parameter.
            string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> paraList = new List<AmisysItem>();
            paraList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            paraList.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));

            fsd.ParameterList = paraList;
            fsd.intid = intId1;
            fsd.Rptid = rptid;
            fsd.Show();
        }

        /// <summary>
        /// Closing the form clears the four global selected ids to 0 and stores a new instance in
        /// Program.frmZInvoiceList, so the next use of that reference gets a fresh form rather than
        /// this closed one.
        /// </summary>
        private void frmInvoiceWGTList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new ABM_6.Forms.Invoice.frmInvoiceWGTList();
        }

        /// <summary>
        /// Counts ticked rows (excluding the last grid row) and returns the id of the last one seen
        /// through intID, also recording its row index in intRow. Scanning stops once a second
        /// ticked row is found, so intSelRecs ends as 0, 1 or 2. For example, ticks on rows 3, 7
        /// and 9 give 2, with intID and intRow taken from row 7. On 0, intID keeps the caller's
        /// value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                
                int intRows = dataGridView1.Rows.Count;
                // Only the count is reset at the start. intID is overwritten only when a ticked
                // row is found.
                intSelRecs = 0;

                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // A parse failure on column 2 ends up here. Any counts already set through the ref
                // parameters are left as they were at the point of failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clicking the payment-days box re-runs the grid fill rather than waiting for a print, so
        /// the grid refreshes as soon as the option changes.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Designer-pattern disposal: the components container is disposed only on an explicit
        /// Dispose call, and the base Form always runs its own cleanup afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
