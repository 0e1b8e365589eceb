/*
 * Handles events and printing for the invoice list form, which shows invoices in dataGridView1.
 * Column 0 holds the selection tick, column 1's back colour marks highlighted rows, column 2 holds
 * the invoice id and column 5 can read "reference". Each print method walks the grid and builds a
 * comma-separated id list from the ticked, visible rows. The older variants first run
 * Delete_rpt_invoice(0), write rows through Program.ObjInvoiceDL and open rptViewerCustomer with
 * the machine id. The ...New variants pass the id list straight to rptViewer as the strIds1
 * parameter. Filter handlers refill the grid through Fill_InviceGridView or FillGV_ByRadioButton,
 * and every non-empty method except Print_Invoice1 catches its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using ABM_6.Reports.Master;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using ClassLibrary1;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        #region FUNCTION
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid according to whichever radio button is now selected; the fill
                // logic itself lives in FillGV_ByRadioButton.
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                // Shared error pattern: the message combines the form name, the running method's
                // name (found by reflection, so it names this handler), the exception text and its
                // source, then is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so changing chkSelectAll does not tick or untick rows here; the print
        /// methods reset column 0 themselves after printing.
        /// </summary>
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
        /// Runs the search when focus leaves the search box, and puts the prompt text back if the
        /// box was left empty.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The prompt text doubles as the "no search" marker, so a search runs only on real
                // input or on an empty box; typing the exact prompt text is treated as no search.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Recomputes the bill total after filtering, so the total follows whichever
                    // rows the search left in the grid.
                    Calculate_BillTotal();
                }

                // An empty box still gets searched by the block above before the prompt text is
                // restored, so leaving it empty runs the search with no text.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column, so users can
        /// tick rows but cannot type into data columns.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;

                // The last grid row stays read-only even in column 0. With 5 rows, row indexes 0
                // to 3 can be ticked and row 4 cannot.
                if (columnIndex == 0 && rowIndex != (rowCount - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the invoice list when the user selection changes, but only while FilterFlag is
        /// "T"; with any other value the change is ignored.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent-wise outstanding report. Highlighted rows go through
        /// Insert_DataFromReference_In_RptInvoice, other rows through
        /// Insert_AgentOutsatnding_In_RptInvoiceNew, and rptViewerCustomer then shows
        /// AgentWiseOutstanding.rpt.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string Ids = "";
                int count = 0;
                // Uses the full row count, so the last grid row is included here, unlike the
                // variants that stop at Rows.Count - 1.
                int Rowscount = dataGridView1.Rows.Count;
                // Delete_rpt_invoice(0) runs before either insert, so the inserts below are the
                // only rows written in this call.
                long h = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Ids = "";

                // Highlighted rows are collected only when chkShowreference is ticked; otherwise
                // they are ignored entirely.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Rowscount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // Colours are compared through their string form, which for a named
                            // colour is "Color [LightYellow]"; a cell coloured with the same ARGB
                            // value but not the named colour would not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // Column 2 must hold a value that parses as a 64-bit integer,
                                    // or the parse throws and the whole print ends in the catch
                                    // block.
                                    id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }

                    if (count > 0)
                    {
                        // Drops the trailing comma. Ids 15 and 22 build "15,22," and become
                        // "15,22".
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        h = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // Ids is cleared for the second pass, but count is not, so highlighted rows
                // counted above still count toward the check below.
                Ids = "";
                for (int i = 0; i < Rowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }

                // Because count carries over, ticking only highlighted rows passes this check,
                // skips the second insert and still opens the report.
                if (count <= 0 )
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Ids is non-empty only when the second pass found at least one ticked, visible,
                // non-highlighted row.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    // The second argument is an empty string here; the caller gives it no other
                    // value.
                    h = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Ids, "");
                }
                else
                {
                    Ids = "";
                }


                rptViewerCustomer rptAgentWise = new rptViewerCustomer();
                rptAgentWise.ReportName = "AgentWiseOutstanding.rpt"; ;
                rptAgentWise.ReportPath = Program.oGlobal.RptPath;
                // Only item[0] is filled, with the machine id from Program.oGlobal.MacId; the
                // other parameter slots are left as the viewer has them.
                rptAgentWise.ParameterFieldCount = 3;
                rptAgentWise.item[0] = Program.oGlobal.MacId.ToString();
                rptAgentWise.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt through rptViewer by passing the selected ids as a report
        /// parameter, so no rows are written through Program.ObjInvoiceDL first.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // count is one less than the row count and sizes ids1, while the loop below still
                // visits every row.
                int count = dataGridView1.Rows.Count - 1;
                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;

                int Recordcount = 0;

                long[] ids1 = new long[count];

                long id = 0;

                String Ids = "";

                // Only ticked, visible rows whose column 1 is not LightYellow contribute an id;
                // highlighted rows are never printed by this method.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                ids1[Recordcount] = id;
                                Ids = Ids + id.ToString() + ",";

                                Recordcount++;
                            }
                        }
                    }
                }

                // Nothing qualified, so the user is warned and the report is not opened.
                if (Recordcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Safe to trim here because Recordcount > 0 guarantees at least one "id," piece.
                Ids = Ids.Substring(0, Ids.Length - 1);

                String HeaderFlag;
                // HeaderFlag becomes the HeaderVisible parameter: "Y" when ChkWithAddress is
                // ticked, otherwise "N".
                if (ChkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }

                rptViewer rptPrintListSubDetail = new rptViewer();

                rptPrintListSubDetail.ReportName = "rptAgentWiseDueList.rpt";
                string Strheader = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptPrintListSubDetail.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> itemL = new List<AmisysItem>();
                // Parameter names must match the report's own parameter names: HeaderVisible
                // carries the flag and strIds1 the comma-separated ids.
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));


                rptPrintListSubDetail.ParameterList = itemL;
                rptPrintListSubDetail.Show();

                // After the report opens, every tick in column 0 is cleared so the next print
                // starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentSummary.rpt or AgentCustSummary.rpt through rptViewerCustomer, choosing the
        /// report from the text in cmbPrintList, and writes data rows for the selection first.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                string Ids = "";
                int count = 0;

                int h = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Ids = "";

                // Stops at Rows.Count - 1, so the last grid row is never considered in either
                // pass.
                int Rowscount = dataGridView1.Rows.Count - 1;

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Rowscount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // With "Agent Summary" chosen, one ticked, visible,
                                    // highlighted row whose column 5 reads "reference" aborts the
                                    // whole print before anything is inserted for it.
                                    if(PrintType == "Agent Summary")
                                    {
                                        // A null check comes first because calling ToString on a
                                        // null cell value would throw.
                                        if(dataGridView1[5, i].Value != null)
                                        {
                                            if(dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }
                                    }

                                    id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }

                    if (count > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        // The highlighted rows' data is inserted here, after Delete_rpt_invoice(0)
                        // and before the second pass.
                        h = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // As in Print_AgentWiseOutstanding, count is not reset, so highlighted rows from
                // the first pass satisfy the check below on their own.
                Ids = "";

                for (int i = 0; i < Rowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + id.ToString() + ",";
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

                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    // "C" is passed only for the "AgentWise CustList" choice and an empty string
                    // for every other choice. The same text test picks the report name further
                    // down.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {

                        h = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "C");
                    }
                    else
                    {
                        h = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "");
                    }
                }
                else
                {
                    Ids = "";
                }


                rptViewerCustomer rptAgentCustomerSummary = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptAgentCustomerSummary.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rptAgentCustomerSummary.ReportName = "AgentSummary.rpt";
                }

                rptAgentCustomerSummary.ReportPath = Program.oGlobal.RptPath;
                // item[0] carries the machine id, as in the other rptViewerCustomer prints.
                rptAgentCustomerSummary.ParameterFieldCount = 3;
                rptAgentCustomerSummary.item[0] = Program.oGlobal.MacId.ToString();
                rptAgentCustomerSummary.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based version of the agent summary print: it validates reference rows,
        /// collects the non-highlighted selection and opens AgentSummary1.rpt or
        /// AgentCustSummary1.rpt through rptViewer.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                int count = dataGridView1.Rows.Count - 1;

                // This check runs only when chkShowreference is ticked and only when cmbPrintList
                // reads exactly "Agent summaryNew". It covers ticked, visible rows of any colour.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                if (PrintType == "Agent summaryNew")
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

                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;

                int Recordcount = 0;

                long[] ids1 = new long[count];

                String Ids = "";

                // The collection loop covers every row, but the check loop above stops one short
                // of the last row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                ids1[Recordcount] = id;
                                
                                Ids = Ids + id.ToString() + ",";

                                Recordcount++;
                            }
                        }
                    }
                }

                if (Recordcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Safe because Recordcount > 0 means Ids ends with a comma.
                Ids = Ids.Substring(0, Ids.Length - 1);

                String HeaderFlag;
                if (ChkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }

                rptViewer rptPrintListSubDetail = new rptViewer();

                // "Agent Summary" selects AgentSummary1.rpt and any other combo text selects
                // AgentCustSummary1.rpt.
                if (PrintType == "Agent Summary")
                {
                    rptPrintListSubDetail.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                rptPrintListSubDetail.ReportName = "AgentCustSummary1.rpt";
                }
                string Strheader = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptPrintListSubDetail.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> itemL = new List<AmisysItem>();
                // Same two parameters as Print_AgentWiseOutstandingNew: the address flag and the
                // id list.
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));


                rptPrintListSubDetail.ParameterList = itemL;
                rptPrintListSubDetail.Show();

                // Clears every selection tick once the report is shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// A tick in chkshowLastyer switches the period control to "MONTHWISE" before the reload.
        /// Removing the tick leaves the period unchanged but still reloads the grid.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Reloads the grid whenever chkShowreference changes, so the highlighted rows the print
        /// methods rely on appear or disappear to match.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row as a modal window centred on this form.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmEditReferance = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                // If there is no current row, the Index read below throws and the handler ends in
                // the catch block.
                row = dataGridView1.CurrentRow;
                int index = row.Index;
                // Fixed column positions feed the dialog: 2 is the id, 3 the invoice number, 4 the
                // date, 8 the account name and 17 the amount. Reordering grid columns would send
                // wrong values.
                long id = Convert.ToInt64(dataGridView1[2, index].Value.ToString());
                frmEditReferance.Id = id;
                frmEditReferance.InvoiceNum = dataGridView1[3, index].Value.ToString();
                // The date goes through ToString then Convert.ToDateTime, so column 4's text must
                // parse as a date under the current culture.
                frmEditReferance.InvDate = Convert.ToDateTime(dataGridView1[4, index].Value.ToString());
                frmEditReferance.AccName = dataGridView1[8, index].Value.ToString();
                frmEditReferance.Amt = dataGridView1[17, index].Value.ToString();
                // Tells the dialog which table the transactions belong to; it is fixed to
                // invoice_transaction for this list.
                frmEditReferance.TableName = "invoice_transaction";
                frmEditReferance.StartPosition = FormStartPosition.CenterParent;
                frmEditReferance.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the selection, either straight to the printer or in a
        /// preview window, after writing detail rows through Program.ObjInvoiceDL.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                String TempIds = "";
                List<long> ids1 = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Stores the current row index in the form field intRow; a grid with no current
                // row throws here and nothing prints.
                intRow = row.Index;
                string Ids = "";
                int SelectedCount = 0;
                // Any ticked, visible row whose column 5 reads "reference" stops the print with a
                // warning before anything is written. Colour is not checked here.
                for (int i = 0; i < (count); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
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


                // Get_Selected_Invoices returns the id list and reports through the ref argument
                // how many invoices it chose; that count alone decides whether printing continues.
                Ids = Get_Selected_Invoices(ref SelectedCount);
                if (SelectedCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The delete runs before the insert and only after validation, so a refused print
                // writes nothing.
                int h = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                h = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Ids);

                rptViewerCustomer rptInvoiceListDetail = new rptViewerCustomer();
                rptInvoiceListDetail.ReportName = "InvoiceListDetail.rpt";
                TempIds = "InvoiceListDetail.rpt";
                rptInvoiceListDetail.ReportPath = Program.oGlobal.RptPath;
                rptInvoiceListDetail.ParameterFieldCount = 3;
                // itemA has ten slots but only slot 0, the machine id, is filled for the direct
                // print call.
                string[] itemA = new string[10];
                itemA[0] = Program.oGlobal.MacId.ToString();

                // An unticked preview box sends the report straight to the printer through the
                // static MyDirect_PrintToPrinter. A ticked box opens the viewer with the same
                // machine id instead.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(TempIds, Program.oGlobal.RptPath, 3, itemA);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptInvoiceListDetail.item[0] = Program.oGlobal.MacId.ToString();
                    rptInvoiceListDetail.Show();
                }

                #region Application specific codes

                int RowCount = dataGridView1.Rows.Count;
                // Resets the selection after printing or previewing, so a second click does not
                // reprint the same invoices.
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based invoice detail print: it validates reference rows, then passes ids,
        /// flags, ordering, year and a date-range header to rptInvoiceDetailsList.rpt.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Ids = "";
                int RowCount = dataGridView1.Rows.Count - 1;

                // The reference check stops before the last row, while the collection loop below
                // visits all rows.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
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


                DateTime dtpFrom = amPeriod.FromDate;
                DateTime dtpTo = amPeriod.ToDate;

                int count = 0;


                long[] ids1 = new long[RowCount];

                long id = 0;

                // Unlike the agent prints, this loop ignores column 1's colour, so highlighted
                // rows that pass the reference check are printed too.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            Ids = Ids + id.ToString() + ",";
                            ids1[count] = id;
                            count++;
                        }
                    }
                }

                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // With count > 0 at least one id was appended, so this branch always trims the
                // trailing comma.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                }

                string HeaderFlag;
                if (ChkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }

                string WithPymtDaysflg;
                // PymtDaysFlag is "Y" when chkWithPymtDays is ticked, otherwise "N".
                if (chkWithPymtDays.Checked)
                {
                    WithPymtDaysflg = "Y";
                }
                else
                {
                    WithPymtDaysflg = "N";
                }

                rptViewer rptPrintListSubDetail = new rptViewer();
                rptPrintListSubDetail.ReportName = "rptInvoiceDetailsList.rpt";


                // Builds the header from the period control's short dates, for example "From :
                // 01/04/2023   To :  31/03/2024" under a day-first culture.
                string Strheader = "From :  " + dtpFrom.ToShortDateString() + "   To :  " + dtpTo.ToShortDateString();
                rptPrintListSubDetail.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> itemL = new List<AmisysItem>();
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));
                itemL.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDaysflg, 0));
                // OrderBy is always "D" from this method.
                string Strorderby = "D";
                itemL.Add(new AmisysItem("OrderBy", 0, Strorderby, 0));
                // CurrentYear comes from Program.CurrentYear and Header from the text built above;
                // each parameter name must exist in the report.
                itemL.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                itemL.Add(new AmisysItem("Header", 0, Strheader, 0));

                rptPrintListSubDetail.ParameterList = itemL;
                rptPrintListSubDetail.Show();

                #region Application specific codes

                // Clears every tick in column 0 after the report is shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the invoice grid when the agent list selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent list's popup position and size relative to the gbWork group box, 430
        /// pixels right and 96 down from its location at 420 by 350. Program.MyCmp2, the
        /// "UserAccountList12" section name and the agent group number are passed to it as well.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {

                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices through one or two rptViewer reports chosen in frmInvoiceMultiTypeNew.
        /// It has no catch block, so any exception reaches the caller.
        /// </summary>
        public void Print_Invoice1()
        {
            int count = dataGridView1.Rows.Count - 1;
            int SelectedCount = 0;
            string Ids = "";
            string PrintIds = "";
            List<long> ids1 = new List<long>();
            // Stops one row short of the end and checks only the tick and column 2, not
            // visibility, colour or column 5.
            for (int i = 0; i < count; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                    Ids = Ids + id.ToString() + ",";
                    SelectedCount++;
                }
            }


            // With nothing ticked the user is warned and the dialog is never opened.
            if (SelectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Ids = Ids.Substring(0, Ids.Length - 1);

            string PrintFormatType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
            frm.InvoiceFlag = "New";
            // The dialog runs modally; its item, Ids and ReportNameInvoice values are read only
            // after it closes.
            frm.ShowDialog();

            // itemType, PrintIds and ReportNameInvoice come from the dialog. An empty itemType
            // means nothing was chosen, and the method returns without printing.
            itemType = frm.item;
            PrintIds = frm.Ids;

            ReportNameInvoice = frm.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }

            int cou = itemType.Length;

            String HeaderFlag;
            if (ChkWithAddress.Checked)
            {
                HeaderFlag = "Y";
            }
            else
            {
                HeaderFlag = "N";
            }

            rptViewer rptInvoicePrintMulti = new rptViewer();
            rptInvoicePrintMulti.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String TempReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // TempReportName takes the second name when the dialog returned two or more, otherwise
            // it stays equal to the first. Names {"A"} or {"A","A"} print A.rpt once, and
            // {"A","B"} prints A.rpt then B.rpt.
            if (ReportNameInvoice.Length > 1)
            {
                TempReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (TempReportName == rptInvoicePrintMulti.ReportName)
            {
                rptInvoicePrintMulti.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {

                    // "T" asks the viewer to print directly instead of previewing; a ticked
                    // preview box leaves DirectPrint untouched.
                    rptInvoicePrintMulti.DirectPrint = "T";


                }

                // MaxCounter1 is read from the company INI's SalesInvoiceList section and defaults
                // to "20" when absent, then is passed as DMFactor.
                String MaxCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> itemL = new List<AmisysItem>();
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));
                // strIds1 carries the ids ticked in the grid, while strIds2 carries the Ids value
                // returned by the dialog.
                itemL.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                itemL.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                // FooterName is the company name from Program.CmpName.
                itemL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                rptInvoicePrintMulti.ParameterList = itemL;

                rptInvoicePrintMulti.Show();
            }
            else
            {
                rptInvoicePrintMulti.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {

                    rptInvoicePrintMulti.DirectPrint = "T";


                }

                String MaxCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");


                List<AmisysItem> itemL = new List<AmisysItem>();
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));
                itemL.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                itemL.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                itemL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                rptInvoicePrintMulti.ParameterList = itemL;

                // The first report is shown before the second viewer is built, so both reports
                // open for the same selection.
                rptInvoicePrintMulti.Show();

                // A fresh viewer is needed for the second report. Its parameters, including a
                // second INI read of MaxCounter1, match the first report's.
                rptInvoicePrintMulti = new rptViewer();
                rptInvoicePrintMulti.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rptInvoicePrintMulti.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {

                    rptInvoicePrintMulti.DirectPrint = "T";


                }


                MaxCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");


                itemL = new List<AmisysItem>();
                itemL.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                itemL.Add(new AmisysItem("strIds1", 0, Ids, 0));
                itemL.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                itemL.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                itemL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                rptInvoicePrintMulti.ParameterList = itemL;

                rptInvoicePrintMulti.Show();
            }
        }




    }
}
