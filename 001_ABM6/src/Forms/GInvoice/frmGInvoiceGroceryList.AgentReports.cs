/*
 * Builds and launches report viewers for invoices picked in the form's grid, and handles a few
 * grid, search and filter events. Each print method walks dataGridView1 and treats a row as picked
 * when its first cell converts to true, in most methods also requiring the row to be visible. It
 * then joins the IM_Id values of the picked rows into a comma-separated string or an id array. The
 * selection reaches the viewer in one of two ways: as a named parameter list on rptViewer, or by
 * staging rows through Program.ObjInvoiceDL and passing only the machine id to rptViewerCustomer.
 * Rows whose column 1 is painted LightYellow are handled apart from the others in the agent
 * reports. Filter handlers refill the grid through Fill_InviceGridView, and several print paths
 * clear every checkbox after the report opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using System.Drawing.Printing;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using ABM_6.Reports.Master;
using Weldano;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using static System.Net.Mime.MediaTypeNames;
using ABM_6.Forms.Account;
using MySql.Data.MySqlClient;
using ABM_6.Forms.GInvoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        /// <summary>
        /// Prints the sales GST or TCS summary chosen in cmbPrintList for the picked, visible rows.
        /// It passes the ids, header flag, sort order, current year and period to the viewer as
        /// named parameters.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int counter1 = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int counter = 0;
                int i;
                long val1;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean gives false for a null or 0 cell value, so unchecked cells
                    // and cells never touched are both skipped. A checked row hidden by the search
                    // filter is not counted.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        val1 = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Ids build up with a trailing comma. For example, picked IM_Id 12 and
                            // 15 give "12,15,", which the trim below turns into "12,15".
                            strIds = strIds + val1.ToString() + ",";
                            counter++;
                        }
                    }
                }
                // This runs before any report setup, so no viewer opens when no visible row is
                // picked.
                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // HeaderVisible becomes "Y" when ChkWithAddress is ticked and "N" otherwise.
                string strheadervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheadervisible = "Y";
                }
                else
                {
                    strheadervisible = "N";
                }
                // Any sort choice other than the exact text "Date" sends "N".
                string OrderByType = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    OrderByType = "D";
                }
                else
                {
                    OrderByType = "N";
                }
                rptViewer objrptView = new rptViewer();
                // The report file is chosen by exact match on the combo text. If the text matches
                // none of these branches, no report name is assigned before the viewer is used.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objrptView.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objrptView.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objrptView.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objrptView.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objrptView.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objrptView.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objrptView.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // The dates are formatted with ToShortDateString, so the header and the
                // FromDate/ToDate parameters follow the current culture's short date format.
                string header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objrptView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));
                list.Add(new AmisysItem("OrderBy", 0, OrderByType, 0));
                list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                list.Add(new AmisysItem("Header", 0, header, 0));
                list.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                list.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // "--ALL--" is sent as an empty SubHeader, so the heading shows no registration
                // filter; any other choice is sent as its text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    list.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    list.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                objrptView.ParameterList = list;
                // When email is ticked, the viewer gets the mail flag and MailId and is driven
                // through Load_Function instead of being shown on screen.
                if (chkEmail.Checked == true)
                {
                    objrptView.blnmail = true;
                    objrptView.ToEmail = MailId;
                    objrptView.Load_Function();
                }
                else
                    objrptView.Show();
                // After launching, the select-all box and every row's checkbox are cleared.
                // Setting 0 reads back as false in the selection test, so the next print starts
                // with nothing picked.
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The error text names the form, the method, the message and the source. It is
                // shown to the user and written to the exception log, and the method then returns
                // without opening a report.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// When the search box is left empty, restores the placeholder text and rebinds the grid to
        /// a fresh view of the full dt table, then recolours and retotals it.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {


                    // Assigning the placeholder raises TextChanged, which skips searching for
                    // exactly this text. Because of that, the full table is rebound here without
                    // being filtered by the placeholder.
                    txtSerch.Text = "type what you looking";
                    DataView dv;
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();

                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Placeholder text is ignored so that restoring it does not filter the grid. Any other
            // text goes to Serch_New, with the grid, the box and the table passed by ref.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the whole grid editable only while the current cell is in column 0 and not on the
        /// last row, so only the checkboxes of record rows can be toggled.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int counter1 = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                // The last row stays read-only. DoubleClick and most print loops also leave out
                // that row.
                if (col == 0 && row != counter1 - 1)
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
                return;
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refills the grid on a user change only while FilterFlag is "T". Otherwise the new
        /// selection does not affect the grid until the next refill.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the agent-wise outstanding report from staged data. Picked LightYellow rows go
        /// through the reference insert, the other picked rows go through the outstanding insert,
        /// and the customer viewer receives the machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int counter = 0;
                // Unlike most of the other print loops, counter1 here is the full row count, so
                // the last row is also tested.
                int counter1 = dataGridView1.Rows.Count;
                // This data-layer call with 0 runs before either insert; its return value is
                // overwritten by the later calls.
                int exe = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                int i;
                long val1;
                // Reference rows are gathered only when chkShowreference is ticked; otherwise
                // LightYellow rows are never sent.
                if (chkShowreference.Checked == true)
                {

                    for (i = 0; i < counter1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            val1 = 0;

                            // Colours are compared by their string form, so only a style set to
                            // the named LightYellow matches. A colour built from the same ARGB
                            // values prints differently and falls into the non-reference pass
                            // instead.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {

                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + val1.ToString() + ",";
                                    counter++;
                                }

                            }
                        }
                    }

                    if (counter > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        exe = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }

                    else
                    {
                        strIds = "";
                    }
                }
                // counter is not reset here, so the check below also passes when only reference
                // rows were picked. In that case strIds stays empty, the second insert is skipped,
                // and the report still opens.
                strIds = "";
                for (i = 0; i < counter1; i++) //////for others
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        val1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + val1.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }
                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    exe = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");

                }
                else
                {
                    strIds = "";
                }

                // The customer viewer takes no id list. item[0] is set to the machine id, and it
                // is the only one of the three parameter slots filled here.
                rptViewerCustomer objrptView = new rptViewerCustomer();
                objrptView.ReportName = "AgentWiseOutstanding.rpt";
                objrptView.ReportPath = Program.oGlobal.RptPath;
                objrptView.ParameterFieldCount = 3;
                objrptView.item[0] = Program.oGlobal.MacId.ToString();
                objrptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the agent-wise due list from named parameters instead of staged rows. Only
        /// picked, visible rows that are not LightYellow are included, and chkShowreference plays
        /// no part.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {

                int counter1 = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int counter = 0;
                long[] val = new long[counter1];
                string strIds = "";
                int i;
                long val1;
                for (i = 0; i < dataGridView1.Rows.Count; i++) //////for others
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        val1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                val[counter] = val1;
                                strIds = strIds + val1.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }
                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A counter above zero means at least one id with its trailing comma was appended,
                // so this trim needs no length check.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string strheadervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheadervisible = "Y";
                }
                else
                {
                    strheadervisible = "N";
                }

                rptViewer objrptView = new rptViewer();
                objrptView.ReportName = "rptAgentWiseDueList.rpt";

                string header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objrptView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                // Only HeaderVisible and the id list are passed to this report.
                list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objrptView.ParameterList = list;
                objrptView.Show();
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the agent summary or the agent-wise customer list from staged data. It follows
        /// the two-pass flow of Print_AgentWiseOutstanding, adds a guard against reference entries,
        /// and passes a flag to the insert.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string rpt = cmbPrintList.Text.ToString();
                string strIds = "";
                int counter = 0;
                int exe = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // counter1 leaves out the last row in both passes.
                int counter1 = dataGridView1.Rows.Count - 1;

                int i;
                long val1;
                if (chkShowreference.Checked == true)
                {
                    for (i = 0; i < counter1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            val1 = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // For "Agent Summary", a picked LightYellow row whose column 5
                                    // reads "reference" stops the whole print with a warning. This
                                    // happens after the data-layer call with 0 and before any
                                    // insert.
                                    if (rpt == "Agent Summary")
                                    {
                                        if (dataGridView1[5, i].Value != null)
                                        {
                                            if (dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }

                                    }
                                    val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + val1.ToString() + ",";
                                    counter++;
                                }

                            }
                        }
                    }

                    if (counter > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        exe = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // As in Print_AgentWiseOutstanding, counter carries over from the reference pass,
                // so reference rows alone satisfy the check below.
                strIds = "";
                for (i = 0; i < counter1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        val1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + val1.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }
                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The same combo text selects both the insert flag and the report file below:
                    // "AgentWise CustList" sends "C" and uses AgentCustSummary, and any other text
                    // sends an empty flag and uses AgentSummary.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        exe = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        exe = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }

                }
                else
                {
                    strIds = "";
                }

                rptViewerCustomer objrptView = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    objrptView.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objrptView.ReportName = "AgentSummary.rpt";
                }
                objrptView.ReportPath = Program.oGlobal.RptPath;
                objrptView.ParameterFieldCount = 3;
                objrptView.item[0] = Program.oGlobal.MacId.ToString();
                objrptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based version of the agent summaries. A first pass only checks for reference
        /// entries; then picked, visible, non-LightYellow rows form the id list for AgentSummary1
        /// or AgentCustSummary1.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string rpt = cmbPrintList.Text.ToString();
                int counter1 = dataGridView1.Rows.Count - 1;
                int i;
                if (chkShowreference.Checked == true)
                {
                    // The guard pass looks at picked, visible rows of any colour, leaves out the
                    // last row, and stops at the first column-5 "reference" value before any id is
                    // collected.
                    for (i = 0; i < counter1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                // This check compares against "Agent Summary", the same name the
                                // report choice below uses.
                                if (rpt == "Agent Summary")
                                {
                                    if (dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int counter = 0;
                long[] val = new long[counter1];
                string strIds = "";
                i = 0;
                long val1;
                // The collecting pass runs over every row, including the last one that the guard
                // pass leaves out.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        val1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                val[counter] = val1;
                                strIds = strIds + val1.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }
                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);

                string strheadervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheadervisible = "Y";
                }
                else
                {
                    strheadervisible = "N";
                }
                rptViewer objrptView = new rptViewer();
                // Any choice other than "Agent Summary" gets the customer summary report.
                if (rpt == "Agent Summary")
                {
                    objrptView.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    objrptView.ReportName = "AgentCustSummary1.rpt";
                }

                string header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objrptView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objrptView.ParameterList = list;
                objrptView.Show();
                // As in the other parameter-based prints, the select-all box and every checkbox
                // are cleared once the viewer is open.
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling the last-year box resets the period control to month-wise with all months
        /// before refilling, so any narrower period chosen earlier is dropped.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on each toggle of chkShowreference; errors are shown and logged.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction form modally for the double-clicked row, passing its id, invoice
        /// number, date, customer name and bill amount, and targets the invoice_transaction table.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The form is created before the last-row check, so a double-click on the last row
                // builds it but never shows it.
                Forms.Invoice.frmTranaction objFrmInvoice = new Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int rowNo = dr.Index;
                if (dataGridView1.Rows.Count - 1 == rowNo)
                {
                    return;
                }
                long Id = Convert.ToInt64(dataGridView1["IM_Id", rowNo].Value.ToString());

                objFrmInvoice.Id = Id;
                objFrmInvoice.InvoiceNum = dataGridView1["IM_StrInvNo", rowNo].Value.ToString();
                // The date passes through a string and is parsed back under the current culture.
                objFrmInvoice.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowNo].Value.ToString());
                objFrmInvoice.AccName = dataGridView1["CustName", rowNo].Value.ToString();
                objFrmInvoice.Amt = dataGridView1["IM_BillAmt", rowNo].Value.ToString();
                objFrmInvoice.TableName = "invoice_transaction";
                objFrmInvoice.StartPosition = FormStartPosition.CenterParent;
                objFrmInvoice.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid whenever the agent list selection changes; errors are shown and logged.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the agent list popup: its position is offset from gbWork's location, and its
        /// company object, settings section name and account group number are assigned.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices for the picked rows using report types chosen in a dialog. When two
        /// different report names come back, the chosen types are split across two viewers.
        /// </summary>
        public void Print_Invoice()
        {
            // The last row is left out. Unlike the other prints, hidden rows are not skipped here,
            // because Visible is not tested.
            int counter1 = dataGridView1.Rows.Count - 1;

            int counter = 0;
            // val has counter1 slots. Only the first counter slots are filled, the rest stay 0,
            // and the whole array is handed to the viewer.
            long[] val = new long[counter1];
            List<long> val_EWmte = new List<long>();

            for (int i = 0; i < counter1; i++)
            {
                long val1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    val1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    val[counter] = val1;
                    counter++;
                }

            }
            // No dialog opens when nothing is picked, so the type choice always applies to at
            // least one id.
            if (counter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                string dmfactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                Forms.Invoice.frmInvoiceMultiTypeNew objselInvType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog supplies the chosen items, their report names and their ids. An empty
                // item list ends printing before any viewer is created.
                objselInvType.ShowDialog();
                itemType = objselInvType.item;
                ReportNameInvoice = objselInvType.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int count1 = itemType.Length;
                long[] itemIndx = new long[count1];
                itemIndx = objselInvType.itemid;

                string strheadervisible = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strheadervisible = "Y";
                }
                else
                {
                    strheadervisible = "N";
                }


                rptViewer objrptView = new rptViewer();
                // The first name always drives the first viewer. Onereport becomes the second name
                // when two or more exist, so the equality test below means either one name or two
                // identical names.
                objrptView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string Onereport = ReportNameInvoice[0].ToString() + ".rpt";

                if (ReportNameInvoice.Length > 1)
                {
                    Onereport = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (Onereport == objrptView.ReportName)
                {
                    objrptView.ReportPath = Program.oGlobal.RptPath;
                    // With preview unticked, DirectPrint is set to "T"; with preview ticked, it is
                    // left unset.
                    if (chkPrintPreview.Checked == false)
                    {
                        objrptView.DirectPrint = "T";
                    }

                    // DMFactor is read from the company INI under section DBSalesGInvoiceList, key
                    // MaxCounter1, defaulting to "20", and is passed to the report as text.
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> list = new List<AmisysItem>();

                    list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objrptView.ParameterList = list;
                    objrptView.intid = val;
                    // In the single-report case, the one viewer receives every chosen id together
                    // with the full selection.
                    objrptView.Rptid = itemIndx;
                    objrptView.Show();
                }
                else
                {
                    objrptView.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objrptView.DirectPrint = "T";
                    }
                    #region
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> list = new List<AmisysItem>();

                    list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objrptView.ParameterList = list;
                    objrptView.intid = val;
                    // In the split case, the first viewer gets only the first chosen id and the
                    // second viewer gets the rest. For example, ids {4,7,9} with names {A,B,C}
                    // give A.rpt {4} and B.rpt {7,9}; name C is not used.
                    long[] itemIndx1 = new long[1];
                    itemIndx1[0] = itemIndx[0];
                    objrptView.Rptid = itemIndx1;

                    objrptView.Show();
                    #endregion
                    // A separate viewer instance carries the second report, with the same path and
                    // print mode. It gets the same three parameters and the same invoice id array.
                    objrptView = new rptViewer();
                    objrptView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objrptView.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objrptView.DirectPrint = "T";
                    }
                    #region
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    list = new List<AmisysItem>();

                    list.Add(new AmisysItem("HeaderVisible", 0, strheadervisible, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objrptView.ParameterList = list;
                    objrptView.intid = val;

                    // itemIndx2 copies itemIndx from index 1 onward, so its length is count1 - 1.
                    long[] itemIndx2 = new long[count1 - 1];
                    for (int i = 0; i < count1 - 1; i++)
                    {
                        itemIndx2[i] = itemIndx[i + 1];
                    }
                    objrptView.Rptid = itemIndx2;
                    objrptView.Show();
                    #endregion
                }
            }

        }

    }
}
