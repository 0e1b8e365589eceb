/*
 * Collects the ticked, visible rows of dataGridView1 into comma-separated IM_Id lists and hands
 * them to report viewers. The list goes either straight in as the strIds1 parameter, or first into
 * a report table through Program.ObjInvoiceDL, in which case the viewer is given only the machine
 * ID. btnPrintNew_Click picks a print routine from the exact text of cmbPrintList. Each routine
 * checks the selection, turns check boxes into "Y"/"N" flags, sets the report name, path and
 * parameters, then previews or prints. The other handlers refill the grid through
 * Fill_InviceGridView when filters change, restore the search box, limit editing to the tick
 * column, and open a transaction dialog for a double-clicked row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6;
using System.Reflection;
using ABM_6.Forms.Account;
using System.Drawing;
using Weldano;
using static ClassLibrary1.INIAccess;
using ABM_6.Forms.Order;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Voucher;
using System.Data;
using ABM6_Utilites;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;
using System.Data.Common;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARAList : Form
    {
        #region Coustom Classes and structions

        #endregion

        #region Coustom Delegates
        #endregion

        #region Local Controler
        #endregion

        #region Local Varible

        #endregion
        #region Custom Method

        /// <summary>
        /// Prints the invoice list detail report through the report table rather than a parameter.
        /// A ticked, visible row whose column 5 reads "reference" stops the whole print before
        /// anything is written. Get_Selected_Invoices then supplies the ID string and, through
        /// total, the count. The data layer deletes and inserts, and the report is printed or
        /// previewed with only the machine ID as its first item.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int l_i_GridRowCount = dataGridView1.Rows.Count;
                string l_s_IMID = "";

                List<Int64> l_List = new List<Int64>();

                DataGridViewRow l_dr = new DataGridViewRow();
                // A null CurrentRow makes the Index read throw, and the catch block below reports
                // it; intRow keeps the index of the row the user was on.
                l_dr = dataGridView1.CurrentRow;
                intRow = l_dr.Index;

                string strinvoice = "";

                int total = 0;

                // This check runs over every row before any data is touched, so one "reference"
                // row among several valid ones still cancels the print and leaves the report table
                // unchanged.
                for (int i = 0; i < l_i_GridRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString()=="reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // total comes back by reference, and only its value decides whether anything is
                // printed; the returned string is what the insert below receives.
                strinvoice = Get_Selected_Invoices(ref total);


                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The delete runs before the insert, and the report shown next receives no invoice
                // IDs, only the machine ID, so it depends on what these two calls leave in the
                // table.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strinvoice);
                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListDetail.rpt";
                l_s_IMID = "InvoiceListDetail.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // Ten slots are allocated, but only item[0] is filled; the count of 3 is passed to
                // the printer call and set on the viewer as ParameterFieldCount.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static MyDirect_PrintToPrinter prints by report name and
                // path, and the viewer built above is never shown; with preview on, the viewer
                // gets the same machine ID in its own item array and is shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(l_s_IMID, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                int l_i_RowCount = dataGridView1.Rows.Count;

                // Clearing chkSelectAll and every tick cell afterwards means the next print starts
                // from an empty selection; this runs in both the print and the preview branches.
                chkSelectAll.Checked = false;
                for (int i = 0; i < l_i_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Every handler in this form uses this pattern: the message holds the form name,
                // the running method name, the exception text and its source, and is shown and
                // then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the selected IDs to rptInvoiceDetailsList.rpt directly as the strIds1 parameter
        /// instead of filling a report table. It also passes flags for the address header, the
        /// payment-days column and the sort order, plus the current year and a header line built
        /// from the period dates.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string l_s_IMID = "";
                // The reference check stops one row short of the end, so the last grid row is
                // never tested; the collecting loop below runs over all rows.
                int l_i_GridRowCount = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < l_i_GridRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }


                DateTime ld_FromDate = amPeriod.FromDate;
                DateTime ld_Todate = amPeriod.ToDate;

                int total = 0;
                long[] l_index = new long[l_i_GridRowCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long l_IMID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The IM_Id cell is parsed as text, so a null or non-numeric value
                            // throws and ends in the catch block with nothing shown.
                            l_IMID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            l_s_IMID = l_s_IMID + l_IMID.ToString() + ",";
                            l_index[total] = l_IMID;
                            total++;
                        }
                    }
                }

                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma; for example, ticking IDs 12 and 15 builds "12,15," and
                // this gives "12,15".
                if (l_s_IMID.Length > 0)
                {
                    l_s_IMID = l_s_IMID.Substring(0, l_s_IMID.Length - 1);
                }

                // HeaderVisible is "Y" only when ChkWithAddress is ticked; the initial value is
                // always overwritten by one of the two branches.
                string strheader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheader = "Y";
                }
                else
                {
                    strheader = "N";
                }

                string strPayment = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPayment = "Y";
                }
                else
                {
                    strPayment = "N";
                }

                // The text must be exactly "Date" to get "D"; any other text, including an empty
                // combo, sorts by "N".
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                rpt.ReportName = "rptInvoiceDetailsList.rpt";

                // ToShortDateString follows the current culture, so the header's date format
                // depends on the machine's regional settings.
                string strheaded = "From :  " + ld_FromDate.ToShortDateString() + "   To :  " + ld_Todate.ToShortDateString();


                rpt.ReportPath = Program.oGlobal.RptPath;
                // Each AmisysItem pairs a parameter name with a string value; the other two
                // arguments are 0 in every call in this form.
                List<AmisysItem> l_P = new List<AmisysItem>();
                l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                l_P.Add(new AmisysItem("strIds1", 0, l_s_IMID, 0));
                l_P.Add(new AmisysItem("PymtDaysFlag", 0, strPayment, 0));
                l_P.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                l_P.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                l_P.Add(new AmisysItem("Header", 0, strheaded, 0));

                rpt.ParameterList = l_P;
                rpt.Show();

                // The selection is cleared after Show returns, so the viewer must already have
                // taken the ID list from ParameterList.
                chkSelectAll.Checked = false;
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

        #region Event Controlers

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to a new DataView over dt. That shows every row again, not just the last
        /// matches, and Set_Color_CalculateTotal then recolours the rows and recomputes the totals
        /// for the full view.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length == 0)
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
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
        /// Skipping the placeholder text stops the Leave handler, which writes that text back, from
        /// starting a search for the placeholder itself.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and not on the
        /// last row. For example, with 10 rows, cell (0,3) allows editing, while (2,3) and (0,9)
        /// set the grid read-only. Because ReadOnly covers the whole grid, it is switched on every
        /// cell entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell l_Cell = dataGridView1.CurrentCell;
                int l_i_RowCount = dataGridView1.Rows.Count;
                int l_i_Col = l_Cell.ColumnIndex;
                int l_i_Row = l_Cell.RowIndex;

                if (l_i_Col != 0 || l_i_Row == (l_i_RowCount - 1))
                {

                    dataGridView1.ReadOnly = true;
                }
                else
                {

                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid refills on a user change only while FilterFlag is "T"; otherwise the selection
        /// change has no effect here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table with the selected rows, then shows AgentWiseOutstanding.rpt,
        /// which receives only the machine ID. Rows whose column 1 background is LightYellow are
        /// left out even when ticked, along with hidden rows. Unlike the other routines, it leaves
        /// the ticks in place afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string l_s_ACID = "";
                int total = 0;
                int rowcount = dataGridView1.Rows.Count;

                // The table is cleared before the selection is checked, so even a print cancelled
                // for having no rows still runs this delete.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                l_s_ACID = "";
                l_s_ACID = "";

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long l_IMID = 0;

                        // Colours are compared by their ToString text. A named colour gives "Color
                        // [LightYellow]", while the same colour built from ARGB values gives
                        // "Color [A=255, R=…]", so only cells styled with the named colour are
                        // excluded.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == false)
                            {

                            }
                            else
                            {
                                l_IMID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l_s_ACID = l_s_ACID + l_IMID.ToString() + ",";
                                total++;
                            }
                        }
                    }
                }

                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // total above zero means at least one "id," was appended, so this branch is the
                // one taken once the empty check has passed.
                if (l_s_ACID.Length > 0)
                {
                    l_s_ACID = l_s_ACID.Substring(0, l_s_ACID.Length - 1);
                    // The second argument is an empty string here; the summary routine below
                    // passes "C" or "" to a sibling call to choose its data.
                    ret = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(l_s_ACID, "");
                }
                else
                {
                    l_s_ACID = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentWiseOutstanding.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same row rules as Print_AgentWiseOutstanding: ticked, visible, and column 1
        /// not LightYellow. It sends the IDs to rptAgentWiseDueList.rpt as strIds1 with the
        /// HeaderVisible flag, then clears all ticks.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int l_i_GridRowCount = dataGridView1.Rows.Count - 1;

                DateTime ld_FromDate = amPeriod.FromDate;
                DateTime ld_Todate = amPeriod.ToDate;

                int total = 0;
                long[] l_index = new long[l_i_GridRowCount];
                string ss = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long l_IMID = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == false)
                            {

                            }
                            else
                            {
                                l_IMID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l_index[total] = l_IMID;
                                ss = ss + l_IMID.ToString() + ",";
                                total++;
                            }
                        }
                    }
                }

                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Safe to trim without a length test, because the return above guarantees at least
                // one "id," was appended.
                ss = ss.Substring(0, ss.Length - 1);

                string strheader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheader = "Y";
                }
                else
                {
                    strheader = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                rpt.ReportName = "rptAgentWiseDueList.rpt";

                string strheaded = "From :  " + ld_FromDate.ToShortDateString() + "   To :  " + ld_Todate.ToShortDateString();


                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> l_P = new List<AmisysItem>();
                l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                l_P.Add(new AmisysItem("strIds1", 0, ss, 0));

                rpt.ParameterList = l_P;
                rpt.Show();

                chkSelectAll.Checked = false;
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

        /// <summary>
        /// Builds agent summary data in the report table from the selected rows, using the same
        /// colour and visibility rules. One test of the cmbPrintList text chooses both the data
        /// mode and the report, so the two stay paired: "AgentWise CustList" inserts with "C" and
        /// shows AgentCustSummary.rpt, while any other text inserts with "" and shows
        /// AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string l_s_Name = cmbPrintList.Text.ToString();
                string l_s_ACID = "";
                int total = 0;
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                l_s_ACID = "";
                // This loop stops one row short of the end, so the last grid row is never
                // collected, whatever its tick.
                int l_i_GridRowCount = dataGridView1.Rows.Count - 1;

                l_s_ACID = "";

                for (int i = 0; i < l_i_GridRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long l_IMID = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == false)
                            {

                            }
                            else
                            {
                                l_IMID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l_s_ACID = l_s_ACID + l_IMID.ToString() + ",";
                                total++;
                            }
                        }
                    }
                }

                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (l_s_ACID.Length > 0)
                {
                    l_s_ACID = l_s_ACID.Substring(0, l_s_ACID.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        ret = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(l_s_ACID, "C");
                    }
                    else
                    {
                        ret = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(l_s_ACID, "");
                    }
                }
                else
                {
                    l_s_ACID = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rpt.ReportName = "AgentSummary.rpt";
                }
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based counterpart of the summary print. Here the test is reversed: only the
        /// exact text "Agent Summary" picks AgentSummary1.rpt, and any other text, "AgentWise
        /// CustList" included, picks AgentCustSummary1.rpt. The IDs are passed as strIds1 with the
        /// address flag.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string l_s_Name = cmbPrintList.Text.ToString();
                int l_i_GridRowCount = dataGridView1.Rows.Count - 1;
                DateTime ld_FromDate = amPeriod.FromDate;
                DateTime ld_Todate = amPeriod.ToDate;

                int total = 0;
                long[] l_index = new long[l_i_GridRowCount];
                string ss = "";
                // Unlike the older summary routine, this loop reaches the last row, so a ticked
                // last row that passes the colour and visibility tests is included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long l_IMID = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == false)
                            {

                            }
                            else
                            {
                                l_IMID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l_index[total] = l_IMID;
                                ss = ss + l_IMID.ToString() + ",";
                                total++;
                            }
                        }
                    }
                }

                if (total <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ss = ss.Substring(0, ss.Length - 1);

                string strheader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strheader = "Y";
                }
                else
                {
                    strheader = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                if (l_s_Name == "Agent Summary")
                {
                    rpt.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rpt.ReportName = "AgentCustSummary1.rpt";
                }
                string strheaded = "From :  " + ld_FromDate.ToShortDateString() + "   To :  " + ld_Todate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> l_P = new List<AmisysItem>();
                l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                l_P.Add(new AmisysItem("strIds1", 0, ss, 0));

                rpt.ParameterList = l_P;
                rpt.Show();

                chkSelectAll.Checked = false;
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

        /// <summary>
        /// Forces the period control to month-wise with the all-months entry before refilling, so
        /// toggling the box always reloads the full range rather than the month picked before.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Any change to the box refills the grid; what the box filters is decided inside
        /// Fill_InviceGridView.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        /// Opens frmTranaction as a modal dialog for the double-clicked row. It passes the invoice
        /// ID, number, date, customer name and bill amount read from the named columns, and the
        /// table name "invoice_transaction". The dialog is created before the last-row test, so
        /// that early return must dispose it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction l_new = new frmTranaction();
                DataGridViewRow l_dr = new DataGridViewRow();
                l_dr = dataGridView1.CurrentRow;
                int l_i_Index = l_dr.Index;


                // The last grid row is treated as having no invoice data, matching the editing
                // lock in dataGridView1_CellEnter.
                if ((dataGridView1.Rows.Count - 1) == l_i_Index)
                {
                    l_new.Dispose();
                    return;
                }

                long id = Convert.ToInt64(dataGridView1["IM_Id", l_i_Index].Value.ToString());

                l_new.Id = id;

                l_new.InvoiceNum = dataGridView1["IM_InvoiceNo", l_i_Index].Value.ToString();
                // The date cell goes through ToString and back through Convert.ToDateTime, so the
                // conversion uses the current culture; text it cannot parse throws into the catch
                // block.
                l_new.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", l_i_Index].Value.ToString());
                l_new.AccName = dataGridView1["CustName", l_i_Index].Value.ToString();
                l_new.Amt = dataGridView1["IM_BillAmt", l_i_Index].Value.ToString();
                l_new.TableName = "invoice_transaction";
                l_new.StartPosition = FormStartPosition.CenterParent;
                l_new.ShowDialog();
                l_new.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every selection change in the agent list reloads the grid, so the agent choice takes
        /// effect without pressing any button.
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
        /// Sets the agent list's position from gbWork's location plus fixed offsets of 430 and 96,
        /// a 420 by 350 size, the company object, the settings section name and the agent group
        /// number. For example, a group box at (10, 20) places the list at (440, 116).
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

        /// <summary>
        /// Prints sales invoices for the selected rows after the user picks print types in
        /// frmInvoiceMultiTypeNew. The dialog returns item, Ids and one or two report names, and an
        /// empty item means it was cancelled and nothing prints. With one name, or two equal names,
        /// a single report gets the whole Ids string; otherwise each of the two reports gets its
        /// own part of Ids. The method has no try block, so exceptions reach btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice1()
        {
            int l_i_RowCount = dataGridView1.Rows.Count - 1;
            int total = 0;
            string strinvoice = "";
            string strReportID = "";
            List<Int64> l_List = new List<Int64>();

            // Ticked rows hidden by the search are skipped, and a ticked "reference" row stops
            // the print.
            for (int i = 0; i < l_i_RowCount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible)
                {
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strinvoice = strinvoice + id.ToString() + ",";
                    total++;
                }
            }
            // Unlike the list prints, this one warns with "Select Record To Print" and an empty
            // caption.
            if (total == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strinvoice = strinvoice.Substring(0, strinvoice.Length - 1);
                string option = INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew rtd = new frmInvoiceMultiTypeNew();
                rtd.SectionName = "DBSalesInvoiceList";
                rtd.InvoiceFlag = "OLD";
                rtd.ShowDialog();
                // itemType and ReportNameInvoice are form fields, so the dialog's last answer
                // stays on the form after this method returns.
                itemType = rtd.item;
                strReportID = rtd.Ids;
                ReportNameInvoice = rtd.ReportNameInvoice;
                rtd.Dispose();
                if (itemType.Length == 0)
                {
                    return;
                }
                // DMFactor is read from MaxCounter1 under DBSalesInvoiceList and falls back to
                // "20" when the key is missing; it goes to the report as text.
                int itemtype = itemType.Length;
                string strheader = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strheader = "Y";
                }
                else
                {
                    strheader = "N";
                }
                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strname1 = ReportNameInvoice[0].ToString() + ".rpt";
                // strname1 equals the first report name unless a second, different name came back;
                // that equality alone decides between one report and two.
                if (ReportNameInvoice.Length > 1)
                {
                    strname1 = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (strname1 == rpt.ReportName)
                {

                    rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    string DMFactor = INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> l_P = new List<AmisysItem>();
                    l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    l_P.Add(new AmisysItem("strIds1", 0, strinvoice, 0));
                    l_P.Add(new AmisysItem("strIds2", 0, strReportID, 0));
                    l_P.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    l_P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rpt.ParameterList = l_P;
                    rpt.Show();
                }
                else
                {
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    string strDuplicate = "";
                    string strName = "";
                    // The first report gets only the first character of Ids and the second gets
                    // everything from index 2 on; for example, "a,bc" yields "a" and "bc". An Ids
                    // string shorter than two characters makes Substring throw.
                    strDuplicate = strReportID.Substring(0, 1);
                    string DMFactor = INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> l_P = new List<AmisysItem>();
                    l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    l_P.Add(new AmisysItem("strIds1", 0, strinvoice, 0));
                    l_P.Add(new AmisysItem("strIds2", 0, strDuplicate, 0));
                    l_P.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    l_P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rpt.ParameterList = l_P;
                    rpt.Show();
                    strName = strReportID.Substring(2);
                    // A new viewer is created for the second report, so both can be open or
                    // printed one after the other, each with its own parameter list.
                    rpt = new Reports.Master.rptViewer();
                    rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    DMFactor = INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    l_P = new List<AmisysItem>();
                    l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                    l_P.Add(new AmisysItem("strIds1", 0, strinvoice, 0));
                    l_P.Add(new AmisysItem("strIds2", 0, strName, 0));
                    l_P.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    l_P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rpt.ParameterList = l_P;
                    rpt.Show();
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the selected rows. A ticked, visible row stops the print when
        /// column 5 is null as well as when it reads "reference", since only non-null,
        /// non-"reference" values are collected. The report is chosen from the cmbPrintList text:
        /// "Packing Slip-Double", "Packing Slip-Triplicate", or the single slip for any other text.
        /// DMFactor comes from the ChallanList section, defaulting to "20".
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int l_i_RowCount = dataGridView1.Rows.Count - 1;
            int total = 0;
            List<Int64> l_List = new List<Int64>();
            string strinvoice = "";

            // Unlike the invoice list checks, which run before any collecting, this test happens
            // while collecting, but the return still comes before any report is built, so nothing
            // prints.
            for (int i = 0; i < l_i_RowCount; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strinvoice = strinvoice + id.ToString() + ",";
                            total++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (total == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strinvoice = strinvoice.Substring(0, strinvoice.Length - 1);
                string strheader = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strheader = "Y";
                }
                else
                {
                    strheader = "N";
                }
                // This spaced text is passed as the report's Header parameter.
                string strPrintName = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rpt.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    rpt.ReportName = "rptPackingSlipTriplicate.Rpt";
                }
                else
                {
                    rpt.ReportName = "rptPackingSlip.Rpt";
                }
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    rpt.DirectPrint = "T";
                }
                string DMFactor = INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> l_P = new List<AmisysItem>();
                l_P.Add(new AmisysItem("HeaderVisible", 0, strheader, 0));
                l_P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                l_P.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                l_P.Add(new AmisysItem("Header", 0, strPrintName, 0));
                l_P.Add(new AmisysItem("strIds1", 0, strinvoice, 0));
                rpt.ParameterList = l_P;
                rpt.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Sends the print to a routine chosen by the exact, case-sensitive text of cmbPrintList.
        /// "Invoice" goes to Print_Invoice1, "Invoice Trasport" to Print_HasteInvoice, and the four
        /// challan and slip names to Print_DelivaryChallan_Double. "InvoiceDetail" goes to
        /// Print_InvoiceListdetailNew, and any other text falls through to Print_InvoiceListNew.
        /// This catch block also handles exceptions from Print_Invoice1, which has none of its own.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string l_s_Name = cmbPrintList.Text;
                if (l_s_Name == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (l_s_Name == "Challan" || l_s_Name == "Challan-Double" || l_s_Name == "Packing Slip" || l_s_Name == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (l_s_Name == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
                }
                // The combo is reset to its first item after every print attempt, including ones
                // cancelled by a warning. An empty Items collection makes this line throw into the
                // catch block.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
