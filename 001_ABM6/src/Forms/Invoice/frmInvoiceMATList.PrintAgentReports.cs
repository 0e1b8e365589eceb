/*
 * Prints invoice and agent reports from the rows ticked in dataGridView1, and handles the grid's
 * filter, search and cell events. Most print methods read the grid the same way: column 0 is the
 * tick box, only visible rows count, and column 2 is parsed as a long id. The ids are joined into
 * a comma list and the trailing comma is cut off. The older print variants stage data through
 * Program.ObjInvoiceDL and give rptViewerCustomer only the machine id. The New variants pass the
 * id list and flags straight to rptViewer as an AmisysItem parameter list. Every catch block
 * reports the error through the shared LogMessage field, a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ABM_6.Forms;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        /// <summary>
        /// Refills the grid through FillGV_ByRadioButton when this radio button is clicked. Any
        /// exception is shown and logged, so it does not escape the handler.
        /// </summary>
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                // The log line reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>", so each logged error names the form and the handler it came from.
                // LogMessage is a form field that every handler in this class overwrites.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Prints the InvoiceListDetail report for the ticked invoices, either straight to the
        /// printer or in a preview window, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string Ids = "";
                List<long> id = new List<long>();
                DataGridViewRow crow = new DataGridViewRow();
                // The index of the row under the cursor when printing starts is kept in the form
                // field intRow.
                crow = dataGridView1.CurrentRow;
                intRow = crow.Index;
                string strIds = "";
                int Count = 0;


                // Scans all rows first. One ticked, visible row whose column 5 reads "reference"
                // cancels the whole print before any report data is written. Example: rows 2 and 4
                // are ticked and row 4's column 5 is "reference", so the warning appears and
                // nothing is staged.
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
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

                // Get_Selected_Invoices returns the id string and sets Count through ref. A count
                // of zero or less means nothing was selected, and the method stops with a warning.
                strIds = Get_Selected_Invoices(ref Count);

                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice_Details receives the
                // selected id string, so both calls finish before the report is printed or shown.
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);

                Reports.Master.rptViewerCustomer fSelectData = new Reports.Master.rptViewerCustomer();
                fSelectData.ReportName = "InvoiceListDetail.rpt";
                // Ids is reused here to hold the report file name for the direct-print call.
                Ids = "InvoiceListDetail.rpt";

                fSelectData.ReportPath = Program.oGlobal.RptPath;
                fSelectData.ParameterFieldCount = 3;
                string[] field;

                // Only field[0] is filled, with the machine id. The array has ten slots, and the
                // direct-print call is told to use three parameters.
                field = new string[10];
                field[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static MyDirect_PrintToPrinter prints and the fSelectData
                // window is never shown. With preview on, the machine id goes into item[0] and the
                // viewer opens instead.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Ids, Program.oGlobal.RptPath, 3, field);
                }

                else if (chkPrintPreview.Checked == true)
                {
                    fSelectData.item[0] = Program.oGlobal.MacId.ToString();
                    fSelectData.Show();

                }
                // Clears every tick and unticks chkSelectAll after printing, so the next print
                // starts with no selection.
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptInvoiceDetailsList.rpt for the ticked invoices, passing the id list and option
        /// flags as report parameters. No rows are staged through ObjInvoiceDL here.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Ids = "";
                // Rows is one less than the grid's row count, so this reference check skips the
                // final row. The id loop below walks every row.
                int Rows = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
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

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int count = 0;
                // The id array is filled alongside Ids, but only the Ids string is handed to the
                // report.
                long[] id = new long[Rows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ids = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The text in column 2 must parse as a long. Any other value ends in
                            // the catch block and no report opens.
                            ids = long.Parse(dataGridView1[2, i].Value.ToString());
                            Ids = Ids + ids.ToString() + ",";
                            id[count] = ids;
                            count++;
                        }
                    }
                }
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Trims the trailing comma: ids 12 and 15 build "12,15,", which becomes "12,15".
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                // strPymtDaysFlag follows chkWithPymtDays the same way.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer fSelectData = new Reports.Master.rptViewer();
                fSelectData.ReportName = "rptInvoiceDetailsList.rpt";
                // Header reads "From :  <from>   To :  <to>". Both dates come from amPeriod and
                // are formatted as short dates in the current culture.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                fSelectData.ReportPath = Program.oGlobal.RptPath;


                // Parameters are matched by name. strIds1 carries the comma list, OrderBy is fixed
                // at "D", and CurrentYear comes from Program.CurrentYear.
                System.Collections.Generic.List<AmisysItem> li = new System.Collections.Generic.List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li.Add(new AmisysItem("strIds1", 0, Ids, 0));
                li.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                li.Add(new AmisysItem("OrderBy", 0, "D", 0));
                li.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                li.Add(new AmisysItem("Header", 0, Header, 0));
                fSelectData.ParameterList = li;
                fSelectData.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {


        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// txtSerch shows "type what you looking" as a placeholder. The search and total
        /// recalculation run for any other text, including an empty box. An empty box then gets the
        /// placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    // Both controls are passed by ref to AmiGridView.Serch. Calculate_BillTotal
                    // runs right after, so the totals are recomputed against the searched grid.
                    AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Makes the grid editable only while the cursor is in column 0 of any row except the final
        /// one. Example: with 10 rows, entering cell (0, 3) unlocks the grid, while entering (0, 9)
        /// or (4, 3) locks it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int nRows = dataGridView1.Rows.Count;

                int nCol = oCell.ColumnIndex;
                int row = oCell.RowIndex;
                if ((nCol == 0) && row != (nRows - 1))
                {

                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Reloads the grid when the user selection changes, but only while FilterFlag is "T". Any
        /// other value leaves the grid as it is.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Stages the ticked rows for AgentWiseOutstanding.rpt in two passes, split by the back
        /// colour of column 1. Each group goes to a different ObjInvoiceDL insert before the viewer
        /// opens.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string Ids = "";
                int iSelCount = 0;
                int rows = dataGridView1.Rows.Count;
                // The delete call runs before either insert.
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Ids = "";
                // The first pass runs only when chkShowreference is ticked. It collects ticked,
                // visible rows whose column 1 back colour is LightYellow and sends them to
                // Insert_DataFromReference_In_RptInvoice. Colours are compared by their ToString
                // text.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ids = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + ids.ToString() + ",";
                                    iSelCount++;
                                }
                            }

                        }
                    }

                    if (iSelCount > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        Res = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }
                // The second pass collects every ticked, visible row that is not coloured
                // LightYellow. iSelCount is not reset, so the empty-selection check below passes
                // if either pass found rows.
                Ids = "";
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ids = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + ids.ToString() + ",";
                                iSelCount++;
                            }
                        }

                    }
                }

                if (iSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If only LightYellow rows were ticked, Ids is empty here and the outstanding
                // insert is skipped, but the report still opens.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    // The outstanding insert receives the comma list with an empty string as its
                    // second argument.
                    Res = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Ids, "");
                }
                else
                {
                    Ids = "";
                }


                Reports.Master.rptViewerCustomer fSelectData = new Reports.Master.rptViewerCustomer();
                fSelectData.ReportName = "AgentWiseOutstanding.rpt";
                fSelectData.ReportPath = Program.oGlobal.RptPath;

                fSelectData.ParameterFieldCount = 3;

                // Only the machine id is handed to the viewer; no id list is passed, unlike
                // Print_AgentWiseOutstandingNew. The ticks are left as they are after this print.
                fSelectData.item[0] = Program.oGlobal.MacId.ToString();

                fSelectData.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt with the ticked, visible, non-LightYellow rows passed as
        /// the strIds1 parameter. Rows coloured LightYellow are left out, and no data is staged.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count - 1;

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int count = 0;
                long[] id = new long[Rows];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ids = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                id[count] = ids;
                                Ids = Ids + ids.ToString() + ",";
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


                // A count above zero means Ids ends in a comma, so cutting the last character
                // always leaves a list such as "3,8".
                Ids = Ids.Substring(0, Ids.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer fSelectData = new Reports.Master.rptViewer();
                fSelectData.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                fSelectData.ReportPath = Program.oGlobal.RptPath;


                System.Collections.Generic.List<AmisysItem> li = new System.Collections.Generic.List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li.Add(new AmisysItem("strIds1", 0, Ids, 0));
                fSelectData.ParameterList = li;
                fSelectData.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked rows in the same two colour-based passes as
        /// Print_AgentWiseOutstanding. It then opens AgentCustSummary.rpt when cmbPrintList reads
        /// "AgentWise CustList", and AgentSummary.rpt otherwise.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintName = cmbPrintList.Text.ToString();
                string Ids = "";
                int iSelCount = 0;
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Ids = "";
                // rows is one less than the grid's row count, so both passes skip the final row.
                int rows = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ids = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The "reference" block in column 5 applies only to
                                    // LightYellow rows, and only when the print choice is "Agent
                                    // Summary".
                                    if (PrintName == "Agent Summary")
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
                                    ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + ids.ToString() + ",";
                                    iSelCount++;
                                }
                            }

                        }
                    }

                    if (iSelCount > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        // LightYellow rows go to Insert_DataFromReference_In_RptInvoice, as in
                        // Print_AgentWiseOutstanding.
                        Res = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }
                Ids = "";

                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ids = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + ids.ToString() + ",";
                                iSelCount++;
                            }
                        }

                    }
                }

                // iSelCount still holds the first pass's count, so rows from either pass satisfy
                // this check.
                if (iSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    // The list choice sets the second argument: "C" for "AgentWise CustList" and
                    // an empty string otherwise.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "C");

                    }
                    else
                    {
                        Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "");
                    }
                }
                else
                {
                    Ids = "";
                }


                Reports.Master.rptViewerCustomer fSelectData = new Reports.Master.rptViewerCustomer();
                // The report is chosen by the same text test as the insert above, so the report
                // file matches the argument used for staging.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    fSelectData.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    fSelectData.ReportName = "AgentSummary.rpt";
                }
                fSelectData.ReportPath = Program.oGlobal.RptPath;

                fSelectData.ParameterFieldCount = 3;

                fSelectData.item[0] = Program.oGlobal.MacId.ToString();

                fSelectData.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens AgentSummary1.rpt when cmbPrintList reads "Agent Summary" and
        /// AgentCustSummary1.rpt for any other choice. The ticked, visible, non-LightYellow ids are
        /// passed as strIds1, and nothing is staged.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintName = cmbPrintList.Text.ToString();

                int Rows = dataGridView1.Rows.Count - 1;

                // This reference check runs only when chkShowreference is ticked and the print
                // choice text is exactly "Agent summaryNew". Any other text skips it.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < Rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (PrintName == "Agent summaryNew")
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
                int count = 0;
                long[] id = new long[Rows];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ids = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The ids are gathered over every row, including the final one
                                // that the check above skips.
                                ids = long.Parse(dataGridView1[2, i].Value.ToString());
                                id[count] = ids;
                                Ids = Ids + ids.ToString() + ",";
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

                
                // A positive count means Ids ends in a comma, so dropping the last character
                // leaves a list such as "3,8".
                Ids = Ids.Substring(0, Ids.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer fSelectData = new Reports.Master.rptViewer();
                if (PrintName == "Agent Summary")
                {
                    fSelectData.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    fSelectData.ReportName = "AgentCustSummary1.rpt";
                }
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                fSelectData.ReportPath = Program.oGlobal.RptPath;


                System.Collections.Generic.List<AmisysItem> li = new System.Collections.Generic.List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li.Add(new AmisysItem("strIds1", 0, Ids, 0));
                fSelectData.ParameterList = li;
                fSelectData.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches amPeriod to "MONTHWISE" when the box is ticked and reloads the grid either way.
        /// Unticking keeps whatever period is already set.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Any change reloads the grid. The agent print methods read this box directly when
        /// deciding whether to run their reference pass.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens frmTranaction modally for the current row. Id, InvoiceNum, InvDate, AccName and
        /// Amt are filled from columns 2, 3, 4, 8 and 17, and the form is disposed once the dialog
        /// closes.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                frmTranaction ab = new frmTranaction();

                DataGridViewRow crow = new DataGridViewRow();
                crow = dataGridView1.CurrentRow;
                int rowindex = crow.Index;

                long id = Convert.ToInt64(dataGridView1[2, rowindex].Value.ToString());
                ab.Id = id;
                ab.InvoiceNum = dataGridView1[3, rowindex].Value.ToString();
                // Column 4 must hold text that Convert.ToDateTime can parse in the current
                // culture; otherwise the catch block reports the error and no dialog opens.
                ab.InvDate = Convert.ToDateTime(dataGridView1[4, rowindex].Value.ToString());
                ab.AccName = dataGridView1[8, rowindex].Value.ToString();
                ab.Amt = dataGridView1[17, rowindex].Value.ToString();
                ab.TableName = "invoice_transaction";
                ab.StartPosition = FormStartPosition.CenterParent;
                ab.ShowDialog();
                ab.Dispose();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid whenever the agent list selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places alstagent 430 px right of and 96 px below gbWork's top-left corner and sizes it
        /// 420 by 350. It also points the list at Program.MyCmp2, the section "UserAccountList12"
        /// and the agent group number.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                this.alstagent.X_Axis = gbWork.Location.X + 430;
                this.alstagent.Y_Axis = gbWork.Location.Y + 96;

                this.alstagent.objCmp = Program.MyCmp2;
                this.alstagent.W_Width = 420;
                this.alstagent.H_Height = 350;
                this.alstagent.strSectionName = "UserAccountList12";
                this.alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices for the ticked rows. A type-selection dialog chooses report names and
        /// report ids, then one viewer, or two when the dialog returns two different names,
        /// receives the invoice ids.
        /// </summary>
        public void Print_Invoice()
        {
            // Rows excludes the final row, and row visibility is not checked here, so ticked rows
            // hidden by a search are included.
            int Rows = dataGridView1.Rows.Count - 1;
            int Count = 0;
            long[] id = new long[Rows];
            List<long> invid = new List<long>();
            for (int i = 0; i < (Rows); i++)
            {
                long ids = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    ids = long.Parse(dataGridView1[2, i].Value.ToString());

                    id[Count] = ids;
                    Count++;
                }
            }


            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string PrintOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew fold = new frmInvoiceMultiTypeNew();
            fold.ShowDialog();
            // itemType and ReportNameInvoice are form fields set from the dialog. An empty
            // itemType means nothing was chosen, and the method stops after disposing the dialog.
            itemType = fold.item;
            ReportNameInvoice = fold.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                fold.Dispose();
                return;
            }
            int size = itemType.Length;
            long[] idcollection = new long[size];
            // idcollection becomes the dialog's itemid array. The split below reads up to size
            // entries of it, so it must be at least as long as itemType.
            idcollection = fold.itemid;
            fold.Dispose();
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
                HeaderVisible = "Y";
            else
                HeaderVisible = "N";

            ABM_6.Reports.Master.rptViewer fSelectData = new Reports.Master.rptViewer();
            fSelectData.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // ReportName equals the first name unless a second name exists. When both names match,
            // or only one name is returned, a single viewer gets every report id.
            string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                ReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (ReportName == fSelectData.ReportName)
            {
                fSelectData.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    // DirectPrint is "T" when preview is off. DMFactor comes from the ini key
                    // MaxCounter1 under SalesInvoiceList and defaults to "20", and FooterName
                    // carries Program.CmpName.
                    fSelectData.DirectPrint = "T";

                }
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                System.Collections.Generic.List<AmisysItem> li = new System.Collections.Generic.List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                fSelectData.ParameterList = li;
                fSelectData.intid = id;
                fSelectData.Rptid = idcollection;
                fSelectData.Show();
            }
            else
            {
                fSelectData.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    fSelectData.DirectPrint = "T";

                }
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                System.Collections.Generic.List<AmisysItem> li = new System.Collections.Generic.List<AmisysItem>();
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                fSelectData.ParameterList = li;
                fSelectData.intid = id;
                // With two different names the report ids are split, and the first viewer gets
                // only idcollection[0]. Example: names {"A","B"} and ids {7,8,9} give A.rpt with
                // Rptid {7}.
                long[] reportid = new long[1];
                reportid[0] = idcollection[0];
                fSelectData.Rptid = reportid;
                fSelectData.Show();

                fSelectData = new Reports.Master.rptViewer();
                fSelectData.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                fSelectData.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    fSelectData.DirectPrint = "T";

                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                System.Collections.Generic.List<AmisysItem> li1 = new System.Collections.Generic.List<AmisysItem>();
                li1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                li1.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                li1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                fSelectData.ParameterList = li1;
                fSelectData.intid = id;
                // The second viewer gets every remaining id. For size 3, reportid1 is
                // {idcollection[1], idcollection[2]} = {8,9}, shown with B.rpt. Both viewers
                // receive the same invoice ids in intid.
                long[] reportid1 = new long[size - 1];
                for (int i1 = 0; i1 < (size - 1); i1++)
                {
                    reportid1[i1] = idcollection[i1 + 1];
                }
                fSelectData.Rptid = reportid1;
                fSelectData.Show();
            }
        }       

        
    }
}
