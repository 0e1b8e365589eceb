/*
 * Prints invoice and agent reports from the rows ticked in dataGridView1, then clears every tick
 * so the next print starts from nothing selected. Column 0 holds the tick, column 2 the numeric ID
 * and column 5 can mark a row as a reference, so each method here relies on that column layout.
 * The print methods build comma-separated ID strings and Y/N flags, hand them by name to a new
 * rptViewer window and show it. Get_Selected_Invoices tells a caller whether none, one or several
 * rows are ticked. Closing the form clears the shared selection IDs and replaces the global form
 * instance, while changing the agent or the payment-days tick refills the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Web;
using ObbeNix;
using Weldano;
using AmisysPeriodL;
using System.Collections.Generic;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        #region form level methods

        /// <summary>
        /// Picks the report file from cmbPrintList and sends the ticked invoice IDs, the header and
        /// payment-days flags, a fixed sort order, the current year and a date-range header as
        /// report parameters.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {

                string strReference = "";
                string strInvoice = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;

                int dgv_rows = dataGridView1.Rows.Count - 1; //-1 to exclude last blank row

                int invoicearycounter = 0;
                int refarycounter = 0;
                long[] InvoiceComplaintIDArray = new long[dgv_rows];
                long[] ReferenceComplaintIDArray = new long[dgv_rows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so rows that were never
                    // ticked are skipped. Hidden rows are ignored even when ticked, so a filtered
                    // grid prints only what the user can see.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ComplaintID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A row counts as a reference only when column 5 holds exactly the
                            // lowercase text reference; a null or any other value sends it to the
                            // invoice list. If column 2 does not hold a whole number, Int64.Parse
                            // throws and the catch below reports it.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                ComplaintID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                // Each ID is followed by a comma. For example, IDs 12 and 15 give
                                // 12,15, and the trailing comma is cut off after the loop.
                                strReference = strReference + ComplaintID.ToString() + ",";

                                ReferenceComplaintIDArray[refarycounter] = ComplaintID;
                                refarycounter += 1;

                            }
                            else
                            {
                                ComplaintID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                strInvoice = strInvoice + ComplaintID.ToString() + ",";

                                InvoiceComplaintIDArray[invoicearycounter] = ComplaintID;
                                invoicearycounter += 1;

                            }

                        }
                    }
                }

                // The empty branch means the method goes on only when at least one visible row was
                // ticked in either group.
                if (invoicearycounter > 0 || refarycounter > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The length check is needed because Substring(0, -1) would throw on an empty
                // string, for example when only reference rows were ticked.
                if (strInvoice.Length > 0)
                {
                    strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                }
                if (strReference.Length > 0)
                {
                    strReference = strReference.Substring(0, strReference.Length - 1);
                }

                // The header flag defaults to Y. optWithoutAdd is tested last, so its N wins if
                // both options are checked, and with neither checked the header stays visible.
                string WithHeader = "Y";
                if (OptWithAddress.Checked)
                {
                    WithHeader = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    WithHeader = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }


                // The report file is chosen by the exact text of cmbPrintList. Any text other than
                // the two summary names keeps the plain invoice list report.
                rptViewer frm = new rptViewer();
                frm.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frm.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frm.ReportName = "rptAgentWiseSummary.rpt";
                }

                // ToShortDateString follows the current culture, so the date format in the report
                // header changes with the machine's regional settings.
                string strHeader = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParList = new List<AmisysItem>();
                // The report reads these parameters by name. strIds1 carries the comma-separated
                // invoice IDs, and OrderBy is always D.
                ParList.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                ParList.Add(new AmisysItem("strIds1", 0, strInvoice, 0));
                ParList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                ParList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParList.Add(new AmisysItem("Header", 0, strHeader, 0));

                frm.ParameterList = ParList;
                // Show is modeless, so the ticks below are cleared right away while the viewer is
                // still open.
                frm.Show();

                // Reset chkselect all
                chkSelectAll.Checked = false;

                // Reset Checkbox value 
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Writing 0 unticks the cell, because Convert.ToBoolean(0) is false. This loop
                    // also touches the last blank row.
                    dataGridView1[0, i].Value = 0;
                }



            }
            catch (Exception ex)
            {

                // The log text joins the form name, the running method name, the exception message
                // and its source, then shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }

        }
        /// <summary>
        /// Works like the invoice list print but uses one report and has no reference split. Ticked
        /// rows whose column 1 background is LightYellow are left out.
        /// </summary>
        public void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int dgv_rows = dataGridView1.Rows.Count - 1;//-1 to exclude last blank row
                DateTime fromdt = amPeriod.FromDate;
                DateTime todt = amPeriod.ToDate;
                int a = 0;
                long[] InvoiceComplaintIDArray = new long[dgv_rows];
                string strInvoice = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ComplaintID = 0;
                        // The colours are compared by their text form, so only a cell whose
                        // background gives the same text as Color.LightYellow is excluded.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ComplaintID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                InvoiceComplaintIDArray[a] = ComplaintID;
                                strInvoice = strInvoice + ComplaintID.ToString() + ",";
                                a++;
                            }
                        }
                    }
                }

                // The method stops here when no visible, non-yellow row is ticked.
                if (!(a > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Trimming needs no length check here, because a > 0 guarantees at least one ID
                // and one trailing comma.
                strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                string WithHeader = "Y";
                if (OptWithAddress.Checked)
                {
                    WithHeader = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    WithHeader = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }

                // This report gets only the header, ID and payment-days parameters. It receives no
                // sort order, year or date header.
                rptViewer frm = new rptViewer();
                frm.ReportName = "rptAgentWiseDueList.rpt";
                string strHeader = "From :  " + fromdt.ToShortDateString() + "   To :  " + todt.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParList = new List<AmisysItem>();
                ParList.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                ParList.Add(new AmisysItem("strIds1", 0, strInvoice, 0));
                ParList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));

                frm.ParameterList = ParList;
                frm.Show();

                // Reset chkselect all
                chkSelectAll.Checked = false;

                // Reset Checkbox value 
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Form events


        /// <summary>
        /// Clearing the shared customer, item, supplier and agent IDs keeps other forms from
        /// reusing this form's selection. A fresh instance replaces Program.frmZInvoiceList because
        /// a form closed after Show is disposed and cannot be shown again.
        /// </summary>
        private void frmListInvoiceZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmListInvoiceZALMEVEL();
        }

        #endregion
        #region control events

        /// <summary>
        /// Picking another agent reloads the grid. Any error is shown and logged instead of being
        /// passed on.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent popup at a fixed offset of 430 by 96 from gbWork, sizes it to 420 by
        /// 350 and fills it from the agent group number.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {

                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";

                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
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
        /// Counts ticked rows, but stops once it reaches two, so a caller can tell none, one or
        /// many apart. For example, ticks on rows 3, 7 and 9 give intSelRecs 2 with intID and
        /// intRow taken from row 7.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                // intID is not reset, so when nothing is ticked it keeps the value the caller
                // passed in.
                intSelRecs = 0;
                for (int i = 0; i < rows - 1; i++)//rows-1 exclude last blank row
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs += 1;
                        // intRow is a form field, so the row index of the last ticked row seen
                        // stays available to other members after the call.
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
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

        #region Other form events

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Ticking or unticking payment days reloads the grid with no try block around the call.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, when it exists, before the base form
        /// releases its own resources.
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
