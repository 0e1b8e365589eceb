/*
 * Prints reports for the rows ticked in the first column of dataGridView1, and handles several
 * small events of the list form. Each print method walks the grid and keeps the ticked rows, in
 * most cases only the visible ones, and in some methods filtered by the column-1 back colour or by
 * a "reference" value in column 5. It joins their IM_Id values into a comma-separated string or an
 * id array, then sets up a report viewer with a report name under Program.oGlobal.RptPath and its
 * parameters. btnPrintNew_Click chooses among Print_Invoice1, Print_GSTSummary and
 * Print_InvoiceListNew by the text of cmbPrintList. The invoice prints store the report picker's
 * results in the form's itemType and ReportNameInvoice fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using Weldano;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using ABM_6.Reports.Master;
using System.Collections.Generic;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
        /// <summary>
        /// Opens rptAgentWiseDueList.rpt for the ticked, visible rows whose column-1 cell is not
        /// LightYellow. Their ids go in one comma-separated strIds1 parameter, and HeaderVisible is
        /// Y or N from ChkWithAddress; afterwards every row is unticked.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Cnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int i = 0;

                long[] LedId = new long[Cnt];
                string ids = "";

                for (int n = 0; n < dataGridView1.Rows.Count; n++)
                {
                    // Column 0 holds the tick, and Convert.ToBoolean turns its value into the
                    // selection test; the 0 written back at the end reads as false.
                    if (Convert.ToBoolean(dataGridView1[0, n].Value))
                    {
                        long myId = 0;
                        // Colours are compared through ToString, which gives text such as "Color
                        // [LightYellow]" for a named colour, so only a back colour that prints
                        // that same name counts as LightYellow. Rows with that colour are left out
                        // here.
                        if (dataGridView1[1, n].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            // Hidden rows stay out of the report even when ticked.
                            if (!dataGridView1.Rows[n].Visible) continue;
                            myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                            LedId[i] = myId;
                            // Each id is followed by a comma; e.g. ids 12 and 15 give "12,15,",
                            // and the trailing comma is removed after the loop.
                            ids = ids + myId.ToString() + ",";
                            i++;
                        }
                    }
                }

                // i counts the kept rows; with none, the user is warned and no report opens.
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Runs only after i > 0, so ids ends in at least one comma to drop: "12,15,"
                // becomes "12,15".
                ids = ids.Substring(0, ids.Length - 1);

                string HeaderVis = "Y";

                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }


                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();

                ViewReport.ReportName = "rptAgentWiseDueList.rpt";

                string str2 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ViewReport.ReportPath = Program.oGlobal.RptPath;

                // The report receives two named parameters: HeaderVisible and strIds1, the joined
                // id string.
                List<AmisysItem> item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                item.Add(new AmisysItem("strIds1", 0, ids, 0));

                ViewReport.ParameterList = item;

                ViewReport.Show();
                // After the viewer opens, the tick column is set to 0 on every row, including
                // hidden and LightYellow ones, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int n = 0; n < dataGridView1.Rows.Count; n++)
                {
                    dataGridView1[0, n].Value = 0;
                }

            }
            
            catch (Exception er)
            {
                // Any exception in the steps above is shown to the user and written to the
                // exception log as "Err ~ form name ~ method() : message Source : source", and it
                // is not rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills report data through Program.ObjInvoiceDL and then opens AgentCustSummary.rpt or
        /// AgentSummary.rpt in an rptViewerCustomer. Ticked LightYellow rows, taken only when
        /// chkShowreference is ticked, go to Insert_DataFromReference_In_RptInvoice; the other
        /// ticked rows go to Insert_AgentCustList_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string TypeName = cmbPrintList.Text.ToString();
                string ids = "";
                int cnt = 0;
                // Delete_rpt_invoice(0) is called before any checks, so it runs even when the
                // method later stops with a warning; the later insert call replaces its result in
                // x.
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ids = "";
                // Cnt1 keeps the last grid row out of both passes below.
                int Cnt1 = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Cnt1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long myId = 0;
                            // This first pass takes only LightYellow rows, the opposite of the
                            // second pass, so each ticked row is handled by at most one pass.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (!dataGridView1.Rows[i].Visible) continue;

                                // For the Agent Summary choice, a ticked row whose column 5 reads
                                // "reference" stops the whole print with a warning;
                                // Delete_rpt_invoice has already run by then.
                                if (TypeName == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                myId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids = ids + myId.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                    // The reference ids go to the data layer in one call as a comma-joined string;
                    // with none, nothing is inserted.
                    if (cnt > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                        x = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ids);
                    }
                    else
                    {
                        ids = "";
                    }
                }

                // ids is cleared for the second pass but cnt is not, so cnt totals the rows from
                // both passes.
                ids = "";

                for (int i = 0; i < Cnt1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long myId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (!dataGridView1.Rows[i].Visible) continue;

                            myId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids = ids + myId.ToString() + ",";
                            cnt++;
                        }
                    }
                }

                // Because cnt spans both passes, the warning appears only when neither pass kept a
                // row. For example, two LightYellow rows and no others give cnt = 2: the warning
                // is skipped, ids stays empty, and the report opens without the second insert.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    // The "C" argument is passed only for the AgentWise CustList choice; every
                    // other choice passes an empty string.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ids, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ids, "");
                    }
                }
                else
                {
                    ids = "";
                }
                // This viewer is an rptViewerCustomer, set up through ParameterFieldCount and its
                // item slots rather than a ParameterList.
                Reports.Master.rptViewerCustomer ViewReport = new Reports.Master.rptViewerCustomer();
                // The same text test picks the report, so the insert flag and the report stay
                // paired: AgentWise CustList uses AgentCustSummary.rpt, and any other text uses
                // AgentSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ViewReport.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    ViewReport.ReportName = "AgentSummary.rpt";
                }

                ViewReport.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, and only item[0] is set here, to
                // Program.oGlobal.MacId as text.
                ViewReport.ParameterFieldCount = 3;
                ViewReport.item[0] = Program.oGlobal.MacId.ToString();
                ViewReport.Show();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the ticked rows for reference entries, then opens AgentSummary1.rpt or
        /// AgentCustSummary1.rpt for the ticked, visible, non-LightYellow rows, passing
        /// HeaderVisible and strIds1. It calls no data-layer method first, and it unticks all rows
        /// afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string TypeName = cmbPrintList.Text.ToString();
                int Cnt1 = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    // This pass only checks. Unlike Print_AgentWiseCustSumary it does not test the
                    // back colour, so any ticked, visible row marked "reference" blocks the Agent
                    // Summary print.
                    for (int i = 0; i < Cnt1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (!dataGridView1.Rows[i].Visible) continue;

                            // The text compared here is the same Agent Summary text checked
                            // when choosing the report name below, so the two tests match the
                            // same selection.
                            if (TypeName == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                System.DateTime Fdate = amPeriod.FromDate;
                System.DateTime TDate = amPeriod.ToDate;
                int Cnt = dataGridView1.Rows.Count - 1;
                int j = 0;

                long[] LedId = new long[Cnt];
                string ids = "";

                // This collecting loop covers every row, while the check above stopped before the
                // last row.
                for (int n = 0; n < dataGridView1.Rows.Count; n++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, n].Value))
                    {
                        long myId = 0;
                        if (dataGridView1[1, n].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (!dataGridView1.Rows[n].Visible) continue;
                            myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                            LedId[j] = myId;
                            ids = ids + myId.ToString() + ",";
                            j++;
                        }
                    }
                }

                // j counts the kept rows; with none, the user is warned before any report is set
                // up.
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ids = ids.Substring(0, ids.Length - 1);

                string HeaderVis = "Y";

                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }

                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other
                // cmbPrintList text, AgentWise CustList included, gets AgentCustSummary1.rpt.
                if (TypeName == "Agent Summary")
                {
                    ViewReport.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ViewReport.ReportName = "AgentCustSummary1.rpt";
                }

                string str2 = "From :  " + Fdate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();

                ViewReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                item.Add(new AmisysItem("strIds1", 0, ids, 0));

                ViewReport.ParameterList = item;

                ViewReport.Show();
                // Unticks every row after the viewer opens, as Print_AgentWiseOutstandingNew does.
                chkSelectAll.Checked = false;
                for (int n = 0; n < dataGridView1.Rows.Count; n++)
                {
                    dataGridView1[0, n].Value = 0;
                }

            }
            
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Whatever the new checked state is, resets amPeriod to Period MONTHWISE with the
        /// all-months entry and then reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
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
        /// Reloads the grid whenever chkShowreference changes; the two agent summary prints read
        /// this box to decide whether reference rows are handled.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Opens frmTranaction as a dialog centred on this form for the current row. It is filled
        /// from the row's IM_Id, IM_InvoiceNo, IM_Date, CustName and IM_BillAmt cells, with
        /// TableName invoice_transaction.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction Tran = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow SelectedRow = new DataGridViewRow();
                // The new DataGridViewRow is replaced at once by CurrentRow; with no current row,
                // reading Index throws and the catch below reports it.
                SelectedRow = dataGridView1.CurrentRow;
                int SelectedIndex = SelectedRow.Index;

                // Double-clicking the last grid row does nothing; e.g. with 6 rows, index 5
                // returns here.
                if (dataGridView1.Rows.Count - 1 == SelectedIndex) return;

                // IM_Id is read through ToString and Convert.ToInt64, so a null or empty cell
                // throws here and is caught below.
                long id = Convert.ToInt64(dataGridView1["IM_Id", SelectedIndex].Value.ToString());

                Tran.Id = id;
                Tran.InvoiceNum = dataGridView1["IM_InvoiceNo", SelectedIndex].Value.ToString();
                // The date is parsed from the cell's text by Convert.ToDateTime, using the current
                // culture.
                Tran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", SelectedIndex].Value.ToString());
                Tran.AccName = dataGridView1["CustName", SelectedIndex].Value.ToString();
                Tran.Amt = dataGridView1["IM_BillAmt", SelectedIndex].Value.ToString();

                Tran.TableName = "invoice_transaction";
                
               
                Tran.StartPosition = FormStartPosition.CenterParent;
                Tran.ShowDialog();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid through Fill_InviceGridView; any error is shown and logged.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // The list is placed relative to gbWork. For example, with gbWork at (10, 20) it
                // opens at (440, 116), 420 wide and 350 high.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                // strSectionName is fixed, and GrpNo is Program.oGlobal.GrpAgent as text.
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices by id array: the ticked rows' IM_Id values go to rptViewer.intid, and
        /// frmInvoiceMultiTypeNew supplies the report names and report ids. It has no try/catch, so
        /// exceptions reach the caller.
        /// </summary>
        public void Print_Invoice()
        {
            int Cnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            long[] LedId = new long[Cnt];
            List<long> ID2 = new List<long>();


            // Only the first Cnt rows are read, and neither visibility nor back colour is tested,
            // so hidden ticked rows are printed too.
            for (int n = 0; n < Cnt; n++)
            {
                long myId = 0;
                if (Convert.ToBoolean(dataGridView1[0, n].Value))
                {
                    myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                    // LedId has Cnt slots; only the first i are filled, the rest stay 0, and the
                    // whole array is handed to the viewer.
                    LedId[i] = myId;
                    i++;
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                string SectionName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                // The picker dialog is modal, so its results are read only after it closes.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew FrmRpt = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                 FrmRpt.ShowDialog();

                // itemType and ReportNameInvoice are form fields, so the picker's last choice
                // stays on the form after this method returns.
                itemType = FrmRpt.item;
                ReportNameInvoice = FrmRpt.ReportNameInvoice;

                // An empty item list from the picker cancels the print without a message.
                if (itemType.Length == 0)
                {
                    return;
                }

                // The array allocated here is replaced at once by FrmRpt.itemid, so reportId's
                // length follows the picker rather than Len.
                int Len = itemType.Length; long[] reportId = new long[Len]; reportId = FrmRpt.itemid;

                string HeaderVis = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }

                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();
                 ViewReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // ReportName2 is the second picked name, or the first again when only one was
                // picked, so the equality test below covers both a single choice and two identical
                // names.
                string ReportName2 = ReportNameInvoice[0].ToString() + ".rpt";
                if(ReportNameInvoice.Length>1)
                {
                    ReportName2 = ReportNameInvoice[1].ToString()  + ".rpt";
                }

                // When the names match, one viewer prints all the report ids.
                if (ReportName2 == ViewReport.ReportName)
                {
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // DirectPrint "T" is set only when chkPrintPreview is unticked.
                        ViewReport.DirectPrint = "T";
                    }
                    // DMFactor is read from the company INI, section DBSalesRGInvoiceList, key
                    // MaxCounter1, with "20" passed as the default.
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ViewReport.ParameterList = ParameterList;

                    ViewReport.intid = LedId;
                    ViewReport.Rptid = reportId;

                    ViewReport.Show();
                }
                else
                {
                    // When the names differ, two viewers open: the first gets reportId[0] alone
                    // and the second gets the rest. For example, with Len 3 and ids {7, 8, 9}, the
                    // first prints {7} and the second {8, 9}.
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ViewReport.DirectPrint = "T";
                    }
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ViewReport.ParameterList = ParameterList;

                    ViewReport.intid = LedId;
         
                     long[] repotid1 = new long[1];
                     repotid1[0] = reportId[0];
                     ViewReport.Rptid = repotid1;
                    ViewReport.Show();

                    ViewReport = new Reports.Master.rptViewer();
                    // Reached only when ReportNameInvoice has more than one entry, because with
                    // one entry ReportName2 equals the first name.
                    ViewReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ViewReport.DirectPrint = "T";
                    }
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ViewReport.ParameterList = ParameterList;

                    ViewReport.intid = LedId;

                    long[] repotid = new long[Len-1];

                    for (int z = 0; z < Len-1; z++)
                    {
                        repotid[z] = reportId[z+1];
                    }
                    ViewReport.Rptid = repotid;

                    ViewReport.Show();
                }
            }
        }

        /// <summary>
        /// Prints invoices by id string: the ticked rows' IM_Id values are joined as strIds1, and
        /// frmInvoiceMultiTypeNew, set to section DBSalesRGInvoiceList, supplies strIds2 and the
        /// report names. Unlike Print_Invoice it sends no intid or Rptid, and both viewers get the
        /// same parameters.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int Cnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            string ids = "";
            string idsCopy = "";
            List<long> ID2 = new List<long>();

            // As in Print_Invoice, the loop stops before the last row and does not test visibility
            // or colour.
            for (int n = 0; n < Cnt; n++)
            {
                long myId = 0;
                if (Convert.ToBoolean(dataGridView1[0, n].Value))
                {
                    myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                   
                    ids = ids + myId.ToString() + ",";

                    i++;
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ids = ids.Substring(0, ids.Length - 1);
                string SectionName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew FrmRpt = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                FrmRpt.SectionName = "DBSalesRGInvoiceList";
                // InvoiceFlag is "0" for Invoice, otherwise the last character of strFlag; e.g.
                // "Invoice1" gives "1". On that path strFlag must be non-empty, or Substring
                // throws.
                if (strFlag == "Invoice")
                {
                    FrmRpt.InvoiceFlag = "0";
                }
                else
                {
                    FrmRpt.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                FrmRpt.ShowDialog();
                

                itemType = FrmRpt.item;
                // The Ids returned by the picker are sent unchanged as strIds2, beside this form's
                // own strIds1.
                idsCopy = FrmRpt.Ids;
                ReportNameInvoice = FrmRpt.ReportNameInvoice;
                
                if (itemType.Length == 0)
                {
                    return;
                }

                int Len = itemType.Length;
               
                string HeaderVis = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }

                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();
                ViewReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportName2 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName2 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // DMFactor is read once here for the single-report path; the two-report path reads
                // it again with the same section, key and default.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                if (ReportName2 == ViewReport.ReportName)
                {
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ViewReport.DirectPrint = "T";
                    }
                    

                    // The GST parameters pass Program.oGlobal.GSTNo, the fixed State and StateCode
                    // strings, and GSTChargesGroup as text.
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, idsCopy, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ViewReport.ParameterList = ParameterList;

                    
                    ViewReport.Show();
                }
                else
                {
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ViewReport.DirectPrint = "T";
                    }
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, idsCopy, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                  
                    ViewReport.ParameterList = ParameterList;

                    ViewReport.Show();

                    // The second viewer is a new rptViewer for ReportNameInvoice[1]; this branch
                    // opens only with at least two names, since with one name ReportName2 equals
                    // the first.
                    ViewReport = new Reports.Master.rptViewer();
                    ViewReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    ViewReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ViewReport.DirectPrint = "T";
                    }
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, idsCopy, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                                    
                    ViewReport.ParameterList = ParameterList;
                    ViewReport.Show();
                }
            }
        }
       
        /// <summary>
        /// Prints a packing slip for the ticked, visible rows whose column 5 is set and is not
        /// "reference". Their ids go in strIds1, beside a fixed Header text.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int Cnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            List<long> ID2 = new List<long>();
            // ids gathers the kept IM_Id values comma-joined and is trimmed after the loop, as in
            // the other prints.
            string ids = "";
            for (int n = 0; n < Cnt; n++)
            {
                long myId = 0;
                if (Convert.ToBoolean(dataGridView1[0, n].Value))
                {
                    if (!dataGridView1.Rows[n].Visible) continue;
                    // A ticked, visible row whose column 5 is null or "reference" aborts the whole
                    // print with a warning, even when the other rows are valid.
                    if (dataGridView1[5, n].Value != null && dataGridView1[5, n].Value.ToString() != "reference")
                    {
                        myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                        ids = ids + myId.ToString() + ",";
                        i++;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ids = ids.Substring(0, ids.Length - 1);
                string HeaderVis = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }
                string Description = "P A C K I N G   S L I P";

                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();
                // Packing Slip-Double selects rptPackingSlipDouble.Rpt; any other text selects
                // rptPackingSlip.Rpt.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    ViewReport.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    ViewReport.ReportName = "rptPackingSlip.Rpt";
                }

                ViewReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    ViewReport.DirectPrint = "T";
                }
                // DMFactor here comes from section ChallanList, key MaxCounter1, default "20".
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                ParameterList.Add(new AmisysItem("Header", 0, Description, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, ids, 0));

                ViewReport.ParameterList = ParameterList;
                
                ViewReport.Show();
          }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on the cmbPrintList text. Invoice and Invoice1 go to Print_Invoice1 with that
        /// text as the flag, the six GST and TCS summary names go to Print_GSTSummary, and any
        /// other text goes to Print_InvoiceListNew. Print_Invoice1 has no handler of its own, so
        /// its exceptions are shown and logged by the catch here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string ActionName = cmbPrintList.Text;
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")
                {
                   Print_Invoice1(cmbPrintList.Text);
                }
                else if (ActionName == "GST Summary" || ActionName == "TCS Summary" || ActionName == "GST Summary-HSNDetails" || ActionName == "GST Summary-Details" || ActionName == "CustWise GST Summary" || ActionName == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                {
                    Print_InvoiceListNew();
                }

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like Print_DelivaryChallan, but always opens rptInvoiceChallan.Rpt and reads
        /// DMFactor from key MaxCounter rather than MaxCounter1 in section ChallanList.
        /// </summary>
        public void Print_Challan()
        {
            int Cnt = dataGridView1.Rows.Count - 1;
            int i = 0;
            List<long> ID2 = new List<long>();
            string ids = "";
            for (int n = 0; n < Cnt; n++)
            {
                long myId = 0;
                if (Convert.ToBoolean(dataGridView1[0, n].Value))
                {
                    if (!dataGridView1.Rows[n].Visible) continue;
                    // Same rule as the packing slip: one ticked, visible row with column 5 null or
                    // "reference" stops the print.
                    if (dataGridView1[5, n].Value != null && dataGridView1[5, n].Value.ToString() != "reference")
                    {
                        myId = long.Parse(dataGridView1["IM_Id", n].Value.ToString());
                        ids = ids + myId.ToString() + ",";
                        i++;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ids = ids.Substring(0, ids.Length - 1);
                string HeaderVis = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVis = "Y";
                }
                else
                {
                    HeaderVis = "N";
                }

                Reports.Master.rptViewer ViewReport = new Reports.Master.rptViewer();
                ViewReport.ReportName = "rptInvoiceChallan.Rpt";

                ViewReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    ViewReport.DirectPrint = "T";
                }
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                // Header receives the cmbPrintList text itself, where the packing slip sends a
                // fixed string.
                ParameterList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, ids, 0));

                ViewReport.ParameterList = ParameterList;

                ViewReport.Show();
            }
        }

        /// <summary>
        /// On close, sets the four shared selected ids in Program.oGlobal to 0 and puts a new,
        /// unshown frmGSRMGMList into Program.frmZGSalesReturnList. Code that next uses that field
        /// gets a fresh instance rather than the closed one.
        /// </summary>
        private void frmGSRMGMList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGSRMGMList();
        }
    }
}
