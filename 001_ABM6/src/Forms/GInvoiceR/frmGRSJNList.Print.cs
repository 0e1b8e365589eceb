/*
 * Prints reports for the invoice list grid: each print path gathers IM_Id values from the rows
 * ticked in column 0, builds ".rpt" report names and named parameters, and opens a report viewer
 * form. btnPrintNew_Click is the print button's entry point; it runs the WhatsApp customer check
 * first and then uses the print list text to choose Print_Invoice1, Print_GSTSummary or
 * Print_InvoiceListNew. State is shared through form fields: WhatsAppNo is set in
 * btnPrintNew_Click and read in Print_Invoice1, and itemType and ReportNameInvoice are filled from
 * the invoice type dialog. Rows whose column 1 background is LightYellow are treated as a separate
 * group, and column 5 reading "reference" blocks some prints. The event handlers reload the grid
 * or open a transaction form, and most methods report any exception through the same
 * message-and-log pattern.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


using Weldano;
using System.Collections.Generic;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ObbeNix;
using Microsoft.Office.Interop.Excel;
using Microsoft.VisualBasic;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : System.Windows.Forms.Form
    {
        #region AGENT OUTSTANDITG
        /// <summary>
        /// Prints the agent-wise due list for ticked, visible rows that are not LightYellow. The
        /// ids go to the report as one comma-separated string parameter, with no work table filled
        /// first.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // j is one less than the row count and only sizes the id array; the report
                // receives the string id2 that is built in the same loop.
                int j = dataGridView1.Rows.Count - 1;
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int k = 0;
                long[] id = new long[j];
                string id2 = "";
                // A row counts only when its column 0 box is ticked, its column 1 background is
                // not LightYellow and it is visible. Colours are compared by their ToString text.
                // Example: selected ids 12, 15 and 19 give id2 "12,15,19," before trimming.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // A null IM_Id cell throws inside ToString and a non-numeric one
                                // throws in long.Parse; either way the catch below ends the whole
                                // print.
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[k] = lid;
                                id2 = id2 + lid.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }
                // With nothing collected the user is warned and no viewer opens; this check also
                // keeps the Substring below from running on an empty string.
                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma, so "12,15,19," becomes "12,15,19".
                id2 = id2.Substring(0, id2.Length - 1);

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise, so the
                // starting "Y" is always replaced.
                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                rptViewer ReportForm = new rptViewer();
                ReportForm.ReportName = "rptAgentWiseDueList.rpt";
                string header = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> param = new List<AmisysItem>();
                // HeaderVisible and strIds1 are passed to the viewer by name through its
                // ParameterList.
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("strIds1", 0, id2, 0));
                ReportForm.ParameterList = param;
                ReportForm.Show();
                // After the viewer is shown, the select-all box and every row's checkbox are
                // cleared, so the next print needs a fresh selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The shown and logged message has the form name, this method's name, and the
                // exception's message and source; it is shown to the user first and then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion /// for AGENT OUTSTANDING

        #region EXPORT TO EXCEL

        /// <summary>
        /// Fills a work table before showing agent summaries. The table is emptied, reference rows
        /// can be copied in, ordinary rows are inserted, and the viewer gets only the machine id.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();
                string id2 = "";
                int k = 0;
                // The work table is cleared before anything else, so rows from an earlier print do
                // not mix into this one.
                int j1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                id2 = "";
                // Both loops below run to Rows.Count - 1, so they stop before the final grid row.
                int j = dataGridView1.Rows.Count - 1;
                // With the reference option on, a first pass takes only LightYellow rows, which is
                // the opposite of the filter used in the second pass.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lid = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // In "Agent Summary" mode, one ticked row whose column 5 reads
                                    // "reference" cancels the whole print. By then the work table
                                    // has already been emptied.
                                    if (strPrintList == "Agent Summary" &&
                                        dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    id2 = id2 + lid.ToString() + ",";
                                    k++;
                                }
                            }
                        }
                    }
                    // Reference ids are copied into the work table in a single call as a
                    // comma-separated list; when none are selected, nothing is inserted.
                    if (k > 0)
                    {
                        id2 = id2.Substring(0, id2.Length - 1);
                        j1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(id2);
                    }
                    else
                    {
                        id2 = "";
                    }
                }

                // id2 is reset for the ordinary rows, but k keeps its count from the reference
                // pass. A selection of only reference rows therefore passes the check below.
                id2 = "";
                for (int i = 0; i < j; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id2 = id2 + lid.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }

                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // When only reference rows were selected, id2 is empty here, so no agent rows are
                // inserted but the viewer still opens.
                if (id2.Length > 0)
                {
                    id2 = id2.Substring(0, id2.Length - 1);
                    // The "C" flag is passed only for "AgentWise CustList" and every other list
                    // passes an empty flag. The same text test picks the report file below.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(id2, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(id2, "");
                    }
                }
                else
                {
                    id2 = "";
                }
                    // The viewer is told to expect three parameter slots, but only the first is
                    // set here, to the global MacId as text.
                    rptViewerCustomer ReportForm = new rptViewerCustomer();
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        ReportForm.ReportName = "AgentCustSummary.rpt";
                    }
                    else
                    {
                        ReportForm.ReportName = "AgentSummary.rpt";
                    }
                    ReportForm.ReportPath = Program.oGlobal.RptPath;
                    ReportForm.ParameterFieldCount = 3;
                    ReportForm.item[0] = Program.oGlobal.MacId.ToString();
                    ReportForm.Show();
            }
            catch (Exception ex)
            {
                // Same error reporting as above: the message is shown and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Agent summaries built from an id string: no work table is used, the selected ids go
        /// straight to the report as strIds1, and the selection is cleared afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();
                int j = dataGridView1.Rows.Count - 1;

                // This pre-check fires only when the print list text is exactly "Agent summaryNew"
                // and a ticked, visible row has "reference" in column 5. It does not look at row
                // colour, and one such row stops the print.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                if (strPrintList == "Agent summaryNew" &&
                                    dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int k = 0;
                long[] id = new long[j];
                string id2 = "";
                // Uses the same filter as Print_AgentWiseOutstandingNew: ticked, visible, not
                // LightYellow, with ids joined by commas. This loop walks every row, including the
                // last.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[k] = lid;
                                id2 = id2 + lid.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }
                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The k == 0 return above makes sure id2 ends with a comma here, so removing one
                // character is always valid.
                id2 = id2.Substring(0, id2.Length - 1);

                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                rptViewer ReportForm = new rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other list
                // text falls through to AgentCustSummary1.rpt.
                if (strPrintList == "Agent Summary")
                {
                    ReportForm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ReportForm.ReportName = "AgentCustSummary1.rpt";
                }
                
                string header = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("strIds1", 0, id2, 0));
                ReportForm.ParameterList = param;
                ReportForm.Show();
                // The selection is cleared after the viewer opens, the same as in the due list
                // print.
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
        #endregion /// for EXPORT TO EXCEL

        #region CHECKBOX VALUECHANGE
        //To Show Last year
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The period is set to month-wise with all months before the grid reloads, so
                // Fill_InviceGridView reads the new period. This happens whether the box was
                // ticked or cleared.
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

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid whenever the reference option changes; the print methods above
                // read the same checkbox to decide whether the reference pass runs.
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion /// END CHECKBOX ValueChanged


        #region DATA GRID VIEW DOUBLE CLICK
        //double click on gridview
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A new transaction form is created on every double-click, even when the checks
                // below return early.
                ABM_6.Forms.Invoice.frmTranaction FormTranaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow DataRow = new DataGridViewRow();
                DataRow = dataGridView1.CurrentRow;
                int index = DataRow.Index;
                // Double-clicking the grid's last row does nothing. A null CurrentRow makes the
                // Index read throw, and the catch below reports it.
                if ((dataGridView1.Rows.Count - 1) == index)
                {
                    return;
                }
                // Each value is read from the current row by column name, and a null cell throws
                // inside ToString. ShowDialog blocks this form until the transaction form closes.
                long Id = Convert.ToInt64(dataGridView1["IM_Id", index].Value.ToString());
                FormTranaction.Id = Id;
                FormTranaction.InvoiceNum = dataGridView1["IM_InvoiceNo", index].Value.ToString();
                FormTranaction.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", index].Value.ToString());
                FormTranaction.AccName = dataGridView1["CustName", index].Value.ToString();
                FormTranaction.Amt = dataGridView1["IM_BillAmt", index].Value.ToString();
                FormTranaction.TableName = "invoice_transaction";
                FormTranaction.StartPosition = FormStartPosition.CenterParent;
                FormTranaction.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion /// END DATAGRIDVIEW DOUBLECLICK

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        private void alstagent_SelIndexChanged()
        {
            try
            {
                // A change in the agent list selection reloads the grid, so the rows shown follow
                // the chosen agent.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {

            try
            {
                // The popup is placed at a fixed offset of 430 by 96 from the gbWork group box and
                // sized 420 by 350. GrpNo takes the global agent group number as text, and the
                // section name is UserAccountList12.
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


        //PAGE WISE INVOICE PRINT
        public void Print_Invoice()
        {
            // Prints invoices from id arrays: ticked rows before the last grid row are taken, with
            // no visibility or colour test. The report type dialog decides whether one or two
            // viewers open. There is no try/catch here, so errors from parsing or the dialog go to
            // the caller.
            int f = dataGridView1.Rows.Count - 1;
            int k = 0;
            // id has one slot per grid row except the last, and only the first k slots are filled.
            // The whole array, trailing zeros included, is handed to the viewer as intid.
            long[] id = new long[f];
            List<long> ids = new List<long>();
            for (int i = 0; i < f; i++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    id[k] = lid;
                    k++;
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strSection = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objfrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // The modal type dialog fills item, ReportNameInvoice and itemid. An empty item array
            // means nothing was picked, and the print stops.
            objfrm.ShowDialog();
            itemType = objfrm.item;
            ReportNameInvoice = objfrm.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int ItemLeng = itemType.Length;
            long[] iid = new long[ItemLeng];
            iid = objfrm.itemid;

            
            string headervisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                headervisible = "Y";
            }
            else
            {
                headervisible = "N";
            }
            ABM_6.Reports.Master.rptViewer ReportForm = new ABM_6.Reports.Master.rptViewer();
            // Name is the second report name when there is one, otherwise the first. If both name
            // the same file, or only one exists, a single viewer gets every report id; otherwise
            // the work is split across two viewers.
            ReportForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string Name = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                Name = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (Name == ReportForm.ReportName)
            {
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when print preview is off; with preview on, the
                // viewer keeps its own default.
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                // DMFactor comes from MaxCounter1 in the DBSalesRGInvoiceList section of the
                // company INI file, with "20" as the default.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ReportForm.ParameterList = param;
                ReportForm.intid = id;
                ReportForm.Rptid = iid;
                ReportForm.Show();
            }
            else
            {
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ReportForm.ParameterList = param;
                ReportForm.intid = id;
                // The first viewer gets only the first report id. Example: itemid {7, 8, 9} with
                // names {A, B, ...} gives A.rpt with {7} here and B.rpt with {8, 9} below.
                long[] nid = new long[1];
                nid[0] = iid[0];
                ReportForm.Rptid = nid;
                ReportForm.Show();

                // A second, separate viewer is created. It gets the same invoice ids and
                // parameters as the first and differs only in report name and report ids.
                ReportForm = new ABM_6.Reports.Master.rptViewer();
                ReportForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ReportForm.ParameterList = param;
                ReportForm.intid = id;
                // ItemLeng - 1 slots hold every report id after the first, shifted down by one
                // position.
                nid = new long[ItemLeng - 1];
                for (int j = 0; j < ItemLeng - 1; j++)
                {
                    nid[j] = iid[j + 1];
                }
                ReportForm.Rptid = nid;
                 
                ReportForm.Show();

            }
        }
        /// <summary>
        /// Prints invoices from id strings. It is called from btnPrintNew_Click with "Invoice" or
        /// "Invoice1". Selected invoice ids become strIds1 and the report ids from the dialog
        /// become strIds2. Output goes either to a viewer or, in WhatsApp mode, to a PDF file.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int f = dataGridView1.Rows.Count - 1;
            int k = 0;
            string id1 = "";
            string id2 = "";
            List<long> ids = new List<long>();
            // Only ticked rows before the last grid row count; visibility and row colour are not
            // checked here.
            for (int i = 0; i < f; i++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    id1 = id1 + lid.ToString() + ",";
                    k++;
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            id1 = id1.Substring(0, id1.Length - 1);

            string strSection = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objfrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objfrm.SectionName = "DBSalesRGInvoiceList";
            // InvoiceFlag is "0" for "Invoice" and otherwise the flag's last character, so
            // "Invoice1" sends "1". An empty strFlag would make Substring throw, and the caller's
            // catch would report it.
            if (strFlag == "Invoice")
            {
                objfrm.InvoiceFlag = "0";
            }
            else
            {
                objfrm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            objfrm.ShowDialog();
            // itemType and ReportNameInvoice are form fields, so they keep this dialog's answer
            // after the method returns.
            itemType = objfrm.item; //Report Number
            id2 = objfrm.Ids; //Report Ids
            ReportNameInvoice = objfrm.ReportNameInvoice; //Report Name from rptinvoice table
            if (itemType.Length == 0)
            {
                return;
            }
            int ItemLeng = itemType.Length;
            string headervisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                headervisible = "Y";
            }
            else
            {
                headervisible = "N";
            }
            ABM_6.Reports.Master.rptViewer ReportForm = new ABM_6.Reports.Master.rptViewer();
            ReportForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string Name = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                Name = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // DMFactor is read once here for the single-report branch; the two-report branch reads
            // it again for each viewer.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> param = new List<AmisysItem>();
            if (Name == ReportForm.ReportName)
            {
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                // Besides the two id lists and DMFactor, the report gets the company name, the
                // global GST number, the fixed state "Gujarat" with code "24", and the GST charges
                // group.
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("strIds1", 0, id1, 0));
                param.Add(new AmisysItem("strIds2", 0, id2, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                param.Add(new AmisysItem("State", 0, "Gujarat", 0));
                param.Add(new AmisysItem("StateCode", 0, "24", 0));
                param.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                ReportForm.ParameterList = param;
                // In WhatsApp mode nothing is previewed. The file path, the WhatsApp flag and the
                // number fetched in btnPrintNew_Click are set, and Load_Function runs in place of
                // Show.
                if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Save PDF Files";
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // ".pdf" is added to whatever name was chosen. If the dialog is cancelled,
                        // nothing is sent.
                        path = saveFileDialog.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    ReportForm.FileName = path;
                    ReportForm.blnwhatapp = true;
                    ReportForm.ToNumber = WhatsAppNo;
                    ReportForm.Load_Function();
                }
                else
                {
                    ReportForm.Show();
                }
            }
            else
            {
                // When the two report names differ, both viewers get identical parameters,
                // including the full strIds2. Print_Invoice, by contrast, splits report ids
                // between its viewers.
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("strIds1", 0, id1, 0));
                param.Add(new AmisysItem("strIds2", 0, id2, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                param.Add(new AmisysItem("State", 0, "Gujarat", 0));
                param.Add(new AmisysItem("StateCode", 0, "24", 0));
                param.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                ReportForm.ParameterList = param;
                if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Save PDF Files";
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        path = saveFileDialog.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    ReportForm.FileName = path;
                    ReportForm.blnwhatapp = true;
                    ReportForm.ToNumber = WhatsAppNo;
                    ReportForm.Load_Function();
                }
                else
                {
                    ReportForm.Show();
                }

                // The second report is set up only after the first has been shown or Load_Function
                // has run for it. In WhatsApp mode this means a second save dialog, and cancelling
                // it returns after the first PDF has already been processed.
                ReportForm = new ABM_6.Reports.Master.rptViewer();
                ReportForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    ReportForm.DirectPrint = "T";
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                param.Add(new AmisysItem("strIds1", 0, id1, 0));
                param.Add(new AmisysItem("strIds2", 0, id2, 0));
                param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                param.Add(new AmisysItem("State", 0, "Gujarat", 0));
                param.Add(new AmisysItem("StateCode", 0, "24", 0));
                param.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                ReportForm.ParameterList = param;
                if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Save PDF Files";
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        path = saveFileDialog.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    ReportForm.FileName = path;
                    ReportForm.blnwhatapp = true;
                    ReportForm.ToNumber = WhatsAppNo;
                    ReportForm.Load_Function();
                }
                else
                {
                    ReportForm.Show();
                }
            }
        }

        //PAGE WISE PACKING SLIP
        public void Print_DelivaryChallan()
        {
            // Prints packing slips: ids of ticked, visible rows before the last grid row are
            // joined into strIds1, and the spaced slip title is passed as the Header parameter.
            int f = dataGridView1.Rows.Count - 1;
            int k = 0;
            List<long> ids = new List<long>();
            string id = "";
            for (int i = 0; i < f; i++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 must hold a value other than "reference". A reference row, or a
                        // row whose column 5 is null, stops the whole print with a warning, even
                        // if other rows were already collected.
                        if (dataGridView1[5, i].Value != null &&
                         dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            id = id + lid.ToString() + ",";
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Reaching this line means at least one id was added, so the string ends with a comma
            // that can be dropped.
            id = id.Substring(0, id.Length - 1);

            string headervisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                headervisible = "Y";
            }
            else
            {
                headervisible = "N";
            }
            string header = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer ReportForm = new ABM_6.Reports.Master.rptViewer();
            // Only the exact list text "Packing Slip-Double" picks the double layout; any other
            // text prints the single slip.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                ReportForm.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                ReportForm.ReportName = "rptPackingSlip.Rpt";
            }
            ReportForm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked != true)
                ReportForm.DirectPrint = "T";
            // For slips, DMFactor is read from the ChallanList section of the company INI file
            // instead of the invoice list section, again with "20" as the default.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> param = new List<AmisysItem>();
            param.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
            param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            param.Add(new AmisysItem("Header", 0, header, 0));
            param.Add(new AmisysItem("strIds1", 0, id, 0));
            ReportForm.ParameterList = param;
            ReportForm.Show();
        }


        /// <summary>
        /// Handles the print button: the WhatsApp checks run first when that option is on, then the
        /// print list text picks one of three print paths.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strPrintList = cmbPrintList.Text;

                // Whats app

                if (chkWhatsapp.Checked == true)
                {

                    // In WhatsApp mode every ticked row must have the same IM_CustId as the first
                    // ticked row, because only one number is fetched for the whole send. Example:
                    // ticked rows for customers 40, 40 and 52 stop at the third row. This loop
                    // includes the last grid row and ignores visibility.
                    int l = 0;
                    long acid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (l == 0)
                            {
                                acid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (acid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            l++;
                        }
                    }

                    // With WhatsApp on and nothing ticked, the method returns before any print
                    // path runs.
                    if (l <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // WhatsAppNo is stored on the form and read later by Print_Invoice1. It is
                    // fetched for any print list choice while WhatsApp is ticked.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(acid.ToString());
                }

                // End Whats app
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (strPrintList == "GST Summary" || strPrintList == "TCS Summary" || strPrintList == "GST Summary-HSNDetails" ||
                    strPrintList == "GST Summary-Details" || strPrintList == "CustWise GST Summary" ||
                    strPrintList == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                {
                    Print_InvoiceListNew();
                }


            }
            catch (Exception ex)
            {
                // Exceptions from all three print paths end up here, including those from
                // Print_Invoice1, which has no catch of its own.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}
