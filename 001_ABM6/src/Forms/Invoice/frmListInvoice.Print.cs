/*
 * Prints reports for the rows ticked in column 0 of dataGridView1, using the record id held in
 * column 2 of each row. Each routine collects those ids, either as a comma-separated string or as
 * a long array, and hands them to a report viewer. The older agent routines first stage data
 * through Program.ObjInvoiceDL. Rows whose column 1 cell is painted LightYellow are reference
 * rows; the agent reports treat them apart from ordinary rows. btnPrintNew_Click picks a routine
 * from the text of cmbPrintList, and ChkWithAddress and chkPrintPreview set the header flag and
 * direct-print switch for the rptViewer-based reports. Several check-box and agent-list handlers
 * reload the grid through Fill_InviceGridView, and a double-click opens the current invoice's
 * transactions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM_6;
using ClassLibrary1;
using System.Resources;
using Weldano;
using MySql.Data.MySqlClient;
using ABM_6.Forms.Order;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        /// <summary>
        /// Prints the agent-wise outstanding report by staging rows through Program.ObjInvoiceDL
        /// and then opening rptViewerCustomer. Reference rows and ordinary rows are collected in
        /// two separate passes and fed to two different insert calls. The viewer receives only the
        /// machine id, not the ids themselves.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int count = 0;
                long id = 0;
                // Runs before both Insert_ calls below, whose output feeds the report opened at
                // the end, so it has to stay first.
                Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // Reference rows are gathered only when the reference check box is on. With it
                // off, LightYellow rows are skipped entirely.
                if (chkShowreference.Checked == true)
                {

                    // Loops over every grid row, including the last. A row qualifies only if it is
                    // ticked, painted LightYellow in column 1 and currently visible.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            id = 0;
                            // Colours are compared by their string forms, so a cell matches only
                            // when its BackColor prints the same text as Color.LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The id in column 2 is parsed as a long. A blank or
                                    // non-numeric cell throws, which the catch block below reports
                                    // and logs.
                                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    // count is above zero only if at least one id plus comma was appended, so the
                    // Substring that follows always has a trailing comma to drop. For example
                    // "12,15," becomes "12,15".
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

                // count is deliberately not reset here. It keeps the reference rows found above,
                // so the warning below fires only when nothing at all was ticked.
                strIds = "";
                // Second pass with the opposite colour test: ticked, visible rows whose column 1
                // is not LightYellow.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                // Example: if only reference rows are ticked, count is above zero but strIds stays
                // empty. The ordinary-row insert is then skipped and the report still opens on the
                // reference data alone.
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    // The second argument is passed as an empty string here, unlike the "C" flag
                    // used by the agent customer list.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");                    
                }
                else
                {
                    strIds = "";
                }
                // The viewer is given the report file name, the report folder and the machine id
                // as item[0]. ParameterFieldCount is set to 3 but only the first item is filled
                // here.
                ABM_6.Reports.Master.rptViewerCustomer Form = new ABM_6.Reports.Master.rptViewerCustomer();
                Form.ReportName = "AgentWiseOutstanding.rpt";
                Form.ReportPath = Program.oGlobal.RptPath;
                Form.ParameterFieldCount = 3;
                Form.item[0] = Program.oGlobal.MacId.ToString();
                Form.Show();
            }
            catch (Exception ex)
            {
                // Error text combines the form name, the running method's name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log. Every handler in this file formats it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the agent-wise due list without staging anything. The ordinary ticked ids travel
        /// straight to the report as the strIds1 parameter, and reference rows are never included.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                //---------------------------------------Row Count
                int TotalRecords = dataGridView1.Rows.Count - 1;
                DateTime ptrDateFrm = amPeriod.FromDate;
                DateTime ptrDateTo = amPeriod.ToDate;
                int PostedRecCnt = 0;

                long[] lidNos = new long[TotalRecords];
                string strIds1 = "";

                long id;
                // Walks every row, including the last. It keeps ticked, visible rows whose column
                // 1 is not LightYellow, in grid order.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                lidNos[PostedRecCnt] = id;
                                strIds1 = strIds1 + id.ToString() + ",";
                                PostedRecCnt++;
                            }
                        }
                    }
                }
                // Stops before any viewer is created when nothing qualified. That guarantees
                // strIds1 ends with a comma for the trim that follows.
                if (PostedRecCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);


                // HeaderVisible is "Y" when ChkWithAddress is checked and "N" otherwise. It is
                // passed to the report as a text parameter.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                // rptViewer takes named parameters through ParameterList, in contrast to
                // rptViewerCustomer, which takes the positional item array used by the older
                // routines.
                ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();
                Form.ReportName = "rptAgentWiseDueList.rpt";
                string Parameter = "From :  " + ptrDateFrm.ToShortDateString() + "   To :  " + ptrDateTo.ToShortDateString();
                Form.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                Form.ParameterList = ParameterList;               
                Form.Show();
                // After the viewer is shown, all ticks are cleared so the next print starts empty.
                // A value of 0 converts to false in the Convert.ToBoolean checks used by every
                // loop.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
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
        /// Prints either the agent customer list or the agent summary through the staging path. The
        /// report chosen depends on cmbPrintList. Reference and ordinary rows are staged by
        /// separate insert calls, as in Print_AgentWiseOutstanding.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strPrintType = cmbPrintList.Text.ToString();

                string strIds = "";
                int count = 0;
                long id = 0;

                // Runs before the loops. If the reference guard further down returns early, this
                // clear has already happened and nothing is re-staged.
                Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                // Both loops in this method stop one row short of Rows.Count, so the final grid
                // row is never read. Print_AgentWiseOutstanding does read that row.
                int rowcount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rowcount; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            id = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // Only for the exact text "Agent Summary": a ticked, visible
                                    // reference row whose column 5 reads "reference" aborts the
                                    // whole print. Rows already collected are not staged.
                                    if (strPrintType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }

                    // Stages the reference ids only when at least one was found. The trailing
                    // comma is trimmed first, as in the outstanding report.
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

                // As in Print_AgentWiseOutstanding, count carries over from the reference pass.
                // Ticked reference rows alone therefore satisfy the selection check below.
                strIds = "";
                for (int i = 0; i < rowcount; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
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


                    // The "C" flag goes with "AgentWise CustList" and an empty flag with every
                    // other print type. The report chosen below follows the same test, so the
                    // staged data and the layout stay paired.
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
                // "AgentWise CustList" opens AgentCustSummary.rpt. Any other combo text, including
                // "Agent Summary", opens AgentSummary.rpt.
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
                // Only the machine id is handed over. The report works from whatever was staged
                // above, not from an id list.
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
        /// Prints the agent summary or agent customer summary by passing the ordinary ticked ids as
        /// a parameter, with no staging step. It then clears the grid's ticks.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                int TotRecUpd = dataGridView1.Rows.Count - 1;

                // A validation-only pass. It does not test the LightYellow colour, so any ticked,
                // visible row whose column 5 reads "reference" blocks the print, but only when the
                // combo text is exactly "Agent summaryNew".
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotRecUpd; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (PrintType == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime ptrDateFrm = amPeriod.FromDate;
                DateTime ptrDateTo = amPeriod.ToDate;

                //---------------------------------------Row Count
                int TotalRecords = dataGridView1.Rows.Count - 1;
                int PostedRecCnt = 0;

                long[] lidNos = new long[TotalRecords];
                string strIds1 = "";
                long id;
                // Collects ticked, visible, non-LightYellow rows from all grid rows into a
                // comma-separated string. Reference rows never reach this report even when they
                // passed the check above.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                lidNos[PostedRecCnt] = id;
                                strIds1 = strIds1 + id.ToString() + ",";
                                PostedRecCnt++;
                            }
                        }
                    }
                }
                // Returning here guarantees the trim that follows has at least one id and a
                // trailing comma.
                if (PostedRecCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();

                // Exactly "Agent Summary" opens AgentSummary1.rpt. Every other text, including
                // "Agent summaryNew", opens AgentCustSummary1.rpt.
                if (PrintType == "Agent Summary")
                {
                    Form.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    Form.ReportName = "AgentCustSummary1.rpt";
                }

                string Parameter = "From :  " + ptrDateFrm.ToShortDateString() + "   To :  " + ptrDateTo.ToShortDateString();
                Form.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                Form.ParameterList = ParameterList;                
                Form.Show();
                // Untick every row once the viewer is open, so the selection does not carry into
                // the next print.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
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
        /// Reloads the grid whenever this check box changes, so the rows shown follow its state.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Reloading here keeps the visible grid consistent with chkShowreference. The agent print
        /// routines also read this box to decide whether reference rows are staged.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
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
        /// Opens the transaction form modally for the grid's current row. It passes the id (column
        /// 2), invoice number (3), date (4), account name (8) and amount (17), all read as text.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try

            {
                ABM_6.Forms.Invoice.frmTranaction FrmTransaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                // If there is no current row, dr is null and reading its Index throws. The catch
                // block below turns that into a logged message instead of a crash.
                dr = dataGridView1.CurrentRow;
                int i = dr.Index;
                long lid = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                FrmTransaction.Id = lid;
                FrmTransaction.InvoiceNum = dataGridView1[3, i].Value.ToString();
                // The date is parsed from the cell's text with the current culture. Text that does
                // not parse throws and is caught below.
                FrmTransaction.InvDate = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                FrmTransaction.AccName = dataGridView1[8, i].Value.ToString();
                FrmTransaction.Amt = dataGridView1[17, i].Value.ToString();
                FrmTransaction.TableName = "invoice_transaction";
                FrmTransaction.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the transaction form closes, so the list form cannot be
                // used while it is open.
                FrmTransaction.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the agent list selection changes. It refills the grid so the rows shown
        /// match the chosen agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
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
        /// Configures the agent popup list before it is shown. It is placed at an offset from the
        /// gbWork group box (430 across, 96 down) with a 420 by 350 size. The values are set here
        /// only and do not open the list.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The position follows gbWork's current location, so moving that group box moves
                // the popup with it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints invoices with one or two report layouts chosen in frmInvoiceMultiTypeNew. It
        /// passes the selected ids as a long array. There is no try block here, so exceptions
        /// propagate to the caller; btnPrintNew_Click catches and logs them.
        /// </summary>
        public void Print_Invoice()
        {
            int TotalRecords = dataGridView1.Rows.Count - 1;
            int PostedRecCnt = 0;
            // Sized to Rows.Count - 1 and filled from the front, so unused slots stay 0. Example:
            // with 5 grid rows it has 4 slots, and ticking rows 0 and 2 yields [id0, id2, 0, 0].
            // That whole array is what the viewer receives.
            long[] lints = new long[TotalRecords];
            List<Int64> ActiveIndex = new List<Int64>();
            // Checks only the tick and visibility. Reference rows and LightYellow rows are
            // included, and the final grid row is never read.
            for (int i = 0; i < TotalRecords; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible == true)
                {
                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                    lints[PostedRecCnt] = id;
                    PostedRecCnt++;
                }
            }
            // Returns before the type dialog is shown, so the user is asked for invoice types only
            // when something is ticked.
            if (PostedRecCnt == 0) //No any record found to post
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //----------------------------------------------------Only Invotype selection
            string strOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew fMultiInvoice = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

            // Modal, so item, itemid and ReportNameInvoice are read only after the dialog closes.
            fMultiInvoice.ShowDialog();
            // itemType and ReportNameInvoice are form-level fields. Each call overwrites them with
            // the latest dialog result.
            itemType = fMultiInvoice.item;
            ReportNameInvoice = fMultiInvoice.ReportNameInvoice;
            // An empty item array means no type was chosen, so nothing is printed.
            if (itemType.Length == 0)
            {
                return;
            }

            int cnt = itemType.Length;
            long[] InoviceIds = new long[cnt];
            // The array allocated on the line before is replaced by the dialog's own itemid array.
            // Its length is whatever the dialog produced.
            InoviceIds = fMultiInvoice.itemid;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();

            Form.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportMatch = ReportNameInvoice[0].ToString() + ".rpt";
            // Only the first two report names are compared. A third or later name is never opened.
            if (ReportNameInvoice.Length > 1)
            {
                ReportMatch = ReportNameInvoice[1].ToString() + ".rpt";
            }

            string strCounter;
            // Example: names ["Inv"] or ["Inv","Inv"] open one viewer with every type id. Names
            // ["Inv","Tax","Tax"] with ids [7,8,9] take the else branch: Inv.rpt gets [7] and
            // Tax.rpt gets [8,9].
            if (ReportMatch == Form.ReportName)
            {
                Form.ReportPath = Program.oGlobal.RptPath;

                // Direct printing is switched on only when preview is unchecked. With preview on,
                // DirectPrint is left at the viewer's default.
                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }

                // The counter is read from the company INI on each call and falls back to "20"
                // when the key is missing. It is passed as the DMFactor parameter.
                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Form.ParameterList = ParameterList;
                
                // Both branches pass the full set of selected invoice ids in intid. Only the Rptid
                // array is split between the two viewers.
                Form.intid = lints;
                Form.Rptid = InoviceIds;
                Form.Show();
            }
            else
            {
                Form.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }
                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Form.ParameterList = ParameterList;
                
                Form.intid = lints;
                // The first layout receives only the first chosen type id.
                long[] invids1 = new long[1];
                invids1[0] = InoviceIds[0];
                Form.Rptid = invids1;
                Form.Show();


                // A fresh viewer instance is created, so the second report opens in its own window
                // alongside the first.
                Form = new ABM_6.Reports.Master.rptViewer();

                Form.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Form.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }

                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                ParameterList1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList1.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Form.ParameterList = ParameterList1;
                
                Form.intid = lints;
                // The remaining cnt - 1 type ids are copied in order. Example: cnt 3 with ids
                // [7,8,9] gives invids [8,9].
                long[] invids = new long[cnt - 1];
                for (int i = 0; i < cnt - 1; i++)
                {
                    invids[i] = InoviceIds[i + 1];

                }
                Form.Rptid = invids;
                Form.Show();
            }
        }
        /// <summary>
        /// Prints invoices by passing text parameters rather than arrays. strIds1 holds the ticked
        /// invoice ids, and strIds2 holds the type ids returned by the dialog when it is opened
        /// with InvoiceFlag "New".
        /// </summary>
        public void Print_Invoice1()
        {
            int TotalRecords = dataGridView1.Rows.Count - 1;
            int PostedRecCnt = 0;
            List<Int64> ActiveIndex = new List<Int64>();
            string strIds1 = "";
            string Ids = "";
            // Unlike Print_Invoice, this loop ignores row visibility, so rows ticked and then
            // hidden by a filter are still printed. The final grid row is skipped.
            for (int i = 0; i < TotalRecords; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                    strIds1 = strIds1 + id.ToString() + ",";
                    PostedRecCnt++;
                }
            }
            // Returning when nothing is ticked also ensures strIds1 ends with a comma for the
            // Substring trim that follows.
            if (PostedRecCnt == 0) //No any record found to post
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //----------------------------------------------------Only Invotype selection
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);

            string strOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew fMultiInvoice = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // The "New" flag is set before ShowDialog, and the comma-separated Ids are read after
            // it closes.
            fMultiInvoice.InvoiceFlag = "New";
            fMultiInvoice.ShowDialog();
            itemType = fMultiInvoice.item;
            Ids = fMultiInvoice.Ids;

            ReportNameInvoice = fMultiInvoice.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }

            int cnt = itemType.Length;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();

            Form.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportMatch = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                ReportMatch = ReportNameInvoice[1].ToString() + ".rpt";
            }

            string strCounter;
            // Both branches pass identical parameter lists. The split only opens a second viewer
            // with ReportNameInvoice[1], and each report receives the same invoice and type id
            // strings.
            if (ReportMatch == Form.ReportName)
            {
                Form.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }

                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));               
                Form.ParameterList = ParameterList;
                Form.Show();
            }
            else
            {
                Form.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }
                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Form.ParameterList = ParameterList;
                
                Form.Show();


                Form = new ABM_6.Reports.Master.rptViewer();

                Form.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Form.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Form.DirectPrint = "T";
                }

                strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                ParameterList1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList1.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                ParameterList1.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList1.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
                ParameterList1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Form.ParameterList = ParameterList1;
                
                Form.Show();
            }
        }
        /// <summary>
        /// Prints the delivery challan or packing slip layout for ticked, visible rows, passing the
        /// ids as a long array. Any ticked, visible row that is not an ordinary document cancels
        /// the whole print.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int TotalRecords = dataGridView1.Rows.Count - 1;
            int PostedRecCnt = 0;
            List<Int64> ActiveIndex = new List<Int64>();
            // Sized to Rows.Count - 1 and filled from the front, so unused slots are 0, as in
            // Print_Invoice.
            long[] lints = new long[TotalRecords];
            long[] InoviceIds = new long[TotalRecords];
            for (int i = 0; i < TotalRecords; i++)
            {
                long id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A null column 5 also falls into the else branch. Ticked rows therefore
                        // need a non-null, non-"reference" value there, or nothing prints.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1[2, i].Value.ToString());
                            lints[PostedRecCnt] = id;
                            PostedRecCnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (PostedRecCnt == 0) //No any record found to post
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            // Only the first slot of the Rptid array is set, to 1. Every other slot stays 0.
            InoviceIds[0] = 1;

            ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();

            Form.ReportName = "DeliveryChallanReport.Rpt";

            Form.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                Form.DirectPrint = "T";
            }
            // The counter comes from the ChallanList section, not SalesInvoiceList, with "20" as
            // the fallback.
            string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
            // The combo text becomes the report's Header parameter. When reached from
            // btnPrintNew_Click it is "Delivery Challan New" or "Packing Slip New", so one layout
            // serves both titles.
            ParameterList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));           
            Form.ParameterList = ParameterList;
            Form.intid = lints;
            Form.Rptid = InoviceIds;
            Form.Show();


        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches printing on cmbPrintList's exact text. When Program.OSFlag is "XP",
        /// btnPrint_Click handles every print type.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                }
                else
                {
                    string Type = cmbPrintList.Text;
                    // The comparisons are exact and case-sensitive. Text that matches no branch
                    // falls through to Print_InvoiceListNew at the end of the chain.
                    if (Type == "Invoice")
                    {
                        // "Invoice" goes to btnPrint_Click1, while "Invoice1" and "InvoiceNew" go
                        // to the two routines in this file that use the type dialog.
                        btnPrint_Click1(sender, e);
                    }
                    else if (Type == "Invoice1")
                    {
                        Print_Invoice1();
                    }
                    else if (cmbPrintList.Text == "InvoiceNew")
                    {
                        Print_Invoice();
                    }
                    else if (cmbPrintList.Text == "Haste Invoice")
                    {
                        Print_HasteInvoice();
                    }

                    else if (Type == "Delivery Challan New" || Type == "Packing Slip New")
                    {
                        // Both the new challan and new packing slip share Print_DelivaryChallan.
                        // The title they print comes from the combo text passed as its Header
                        // parameter.
                        Print_DelivaryChallan();
                    }
                    else if (Type == "InvoiceDetail")
                    {
                        Print_InvoiceListdetailNew();
                    }
                    else if (Type == "Delivery Challan")
                    {
                        Print_Challan();
                    }
                    else if (Type == "Transport")
                    {
                        btnTransport_Click(sender, e);
                    }
                    else if (Type == "Packing Slip")
                    {
                        btnPackingSlip_Click(sender, e);
                    }
                    else if (Type == "Cust DueList AgentWise")
                    {
                        btnInvoiceList1_Click(sender, e);
                    }
                    else
                    {
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also covers the Print_ routines in this file that have no try block
                // of their own, such as Print_Invoice and Print_Challan.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()" +
                    "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for ticked, visible rows, passing their ids as the
        /// comma-separated strIds1 parameter. A ticked row that is not an ordinary document aborts
        /// the print.
        /// </summary>
        public void Print_Challan()
        {
            // The loop runs to Rows.Count - 1, so the final grid row is never examined.
            int TotalRecords = dataGridView1.Rows.Count - 1;
            int PostedRecCnt = 0;
            List<Int64> ActiveIndex = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < TotalRecords; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // As in Print_DelivaryChallan, a null or "reference" value in column 5
                        // stops the whole print rather than skipping that row.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1[2, i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            PostedRecCnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (PostedRecCnt == 0) //No any record found to post
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // At least one id was appended once the zero check passes, so dropping the last
            // character removes exactly the trailing comma.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            ABM_6.Reports.Master.rptViewer Form = new ABM_6.Reports.Master.rptViewer();

            Form.ReportName = "rptInvoiceChallan.Rpt";
            Form.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                Form.DirectPrint = "T";
            }
            // The counter setting is shared with Print_DelivaryChallan through the ChallanList
            // section of the company INI.
            string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, strCounter, 0));
            ParameterList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            // Unlike Print_DelivaryChallan, no intid or Rptid arrays are set. The ids reach the
            // report only through this text parameter.
            ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));


            Form.ParameterList = ParameterList;
            Form.Show();
        }
    }
}
