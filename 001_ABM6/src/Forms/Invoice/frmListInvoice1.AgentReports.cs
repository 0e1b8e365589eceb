/*
 * Prints from, and works with, the invoice list grid. Column 0 holds each row's tick box, IM_Id
 * gives the invoice id, and a LightYellow back colour in column 1 marks a reference row. The older
 * agent reports first empty a report table through Program.ObjInvoiceDL, then insert rows for the
 * ticked ids, then open rptViewerCustomer with Program.oGlobal.MacId as item 0. The "New" variants
 * skip that table and pass a comma-joined id list and a header flag straight to rptViewer as named
 * parameters. Filter controls and check boxes refresh the grid through Fill_InviceGridView, and
 * btnPrintNew_Click picks the print routine from the text of cmbPrintList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Data.SqlClient;
using System.Drawing;
using System.Data.OleDb;
using ABM_6.Reports;
using CrystalDecisions.Shared;
using ClassLibrary1;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice1 : Form
    {
        #region "UDF"

       

        /// <summary>
        /// Sets the whole grid read-only on every cell entry, except in column 0 on rows other than
        /// the last. Only the tick box column can be edited. With 5 rows, entering column 0 of row
        /// 3 leaves the grid editable. Entering column 0 of row 4 (the last index), or any cell in
        /// column 2, makes it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell curCell = dataGridView1.CurrentCell;

                int rowCnt = dataGridView1.Rows.Count;
                int clmIndex = curCell.ColumnIndex;
                int rowIndex = curCell.RowIndex;

                if (clmIndex != 0 || rowIndex == (rowCnt - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception err)
            {
                // The message joins the form name, the method name found by reflection, the
                // exception text and its source. It is shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Refreshes the grid on a selection change only while FilterFlag is "T". With any other
        /// value the change has no effect on the grid.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the agent-wise outstanding report from a report table. The table is cleared, then
        /// reference rows (when shown) and ordinary rows are inserted through separate calls.
        /// Finally the viewer opens AgentWiseOutstanding.rpt.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string invid = "";
                int selrecs = 0;
                // Both loops below run over every grid row, including the last one.
                int cnt = dataGridView1.Rows.Count;


                // Empties the report table before any insert, so the rows added below are the only
                // ones this call puts there.
                int print1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                invid = "";
                // Reference rows are gathered only while chkShowreference is ticked. They go
                // through Insert_DataFromReference_In_RptInvoice, not the agent insert.
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < cnt; j = j + 1)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            Int64 invid1 = 0;
                            // Rows are sorted by comparing the Color string form of column 1. The
                            // string of a named colour contains its name, so only cells set to the
                            // named Color.LightYellow match.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    // IM_Id must hold an integer. A null value or non-numeric text
                                    // throws, the catch reports it, and the viewer is not opened.
                                    invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    invid = invid + invid1+",";
                                    selrecs = selrecs + 1;
                                }
                            }
                        }
                    }
                    if (selrecs > 0)
                    {
                        // Drops the trailing comma. Ids 12 and 15 build "12,15," and become
                        // "12,15".
                        invid = invid.Substring(0, invid.Length - 1);
                        print1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(invid);
                    }
                    else {invid = ""; }
                }

                // selrecs is not reset here, so reference rows counted above also count toward the
                // check below. If only reference rows are ticked, invid stays empty and the
                // ordinary insert is skipped.
                invid = "";
                for (int j = 0; j < cnt; j = j + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 invid1 = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString()) 
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                invid = invid + invid1 + ",";
                                selrecs = selrecs + 1;
                            }
                        }
                    }
                }
                            
               
                // With nothing ticked the user is warned and no viewer opens. The report table has
                // already been emptied by then.
                if (selrecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (invid.Length > 0)
                {
                    invid = invid.Substring(0, invid.Length - 1);
                    // Inserts the ordinary invoices with an empty second argument. The
                    // customer-list report passes "C" in that place instead.
                    print1 = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(invid, "");
                }
                else { invid = ""; }

                // No id list is given to this viewer. It receives only the report file, the report
                // path and Program.oGlobal.MacId as item 0.
                rptViewerCustomer fr = new rptViewerCustomer();
                                     
                fr.ReportName = "AgentWiseOutstanding.rpt";
                fr.ReportPath = Program.oGlobal.RptPath;
                fr.ParameterFieldCount = 3;
                fr.item[0] = Program.oGlobal.MacId.ToString();
                                              
                fr.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt without the report table. The ticked ordinary invoice ids
        /// are joined into one comma list and passed with the header flag as named parameters.
        /// Afterwards every tick is cleared.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                
                int cnt = dataGridView1.Rows.Count-1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int selrecs = 0;
                Int64[] val = new Int64[cnt];
                string invids = "";
                


                for (int j = 0; j < dataGridView1.Rows.Count; j = j + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 invid1 = 0;
                        // Rows with a LightYellow column 1 are skipped, because this report has no
                        // reference path.
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                val[selrecs] = invid1;
                                invids = invids + invid1 + ",";
                                selrecs = selrecs + 1;
                            }
                            
                        }
                    }
                }
                
                if (selrecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Reached only when at least one id was added, so the string is sure to end with a
                // comma that can be stripped.
                invids = invids.Substring(0, invids.Length - 1);
                
                string Header = "N";
                // HeaderVisible is "Y" when chkWithAddress is ticked and "N" otherwise.
                if (chkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }

                rptViewer fr = new rptViewer();

                fr.ReportName = "rptAgentWiseDueList.rpt";
                string strDates = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                fr.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> p = new List<AmisysItem>();
                p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                // The whole selection goes into one string parameter, for example "12,15".
                p.Add(new AmisysItem("strIds1", 0, invids, 0));
                fr.ParameterList = p;
                

                fr.Show();

                // After the viewer opens, the select-all box and each row's tick are reset to 0. A
                // second print needs a fresh selection.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j = j + 1)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same report-table flow as Print_AgentWiseOutstanding, with the report picked by
        /// cmbPrintList. "AgentWise CustList" inserts with "C" and opens AgentCustSummary.rpt. Any
        /// other text inserts with an empty flag and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PList = cmbPrintList.Text.ToString();

                string invid = "";
                int selrecs = 0;
                // Both loops stop before the last grid row. That row is never collected here.
                int cnt = dataGridView1.Rows.Count - 1;

                int print1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                invid = "";
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < cnt; j = j + 1)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            Int64 invid1 = 0;
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    invid = invid + invid1 + ",";
                                    selrecs = selrecs + 1;
                                }
                            }
                        }
                    }
                    if (selrecs > 0)
                    {
                        invid = invid.Substring(0, invid.Length - 1);
                        print1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(invid);
                    }
                    else { invid = ""; }
                }

                invid = "";
                for (int j = 0; j < cnt; j = j + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 invid1 = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString()) 
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                invid = invid + invid1 + ",";
                                selrecs = selrecs + 1;
                            }
                        }
                    }
                }


                if (selrecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (invid.Length > 0)
                {
                    invid = invid.Substring(0, invid.Length - 1);
                    // The same cmbPrintList test picks the insert flag here and the report file
                    // below, so the two always agree.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        print1 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(invid, "C");
                    }
                    else
                    {
                        print1 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(invid, "");
                    }

                }
                else { invid = ""; }

                rptViewerCustomer fr = new rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    fr.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    fr.ReportName = "AgentSummary.rpt";
                }
                fr.ReportPath = Program.oGlobal.RptPath;

                fr.ParameterFieldCount = 3;
                fr.item[0] = Program.oGlobal.MacId.ToString();
              
                fr.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counterpart of Print_AgentWiseCustSumary that passes parameters instead of using the
        /// report table. Its test is the other way round. Only the exact text "Agent Summary" gives
        /// AgentSummary1.rpt, and any other text, including "AgentWise CustList", gives
        /// AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PList = cmbPrintList.Text.ToString();

                int cnt = dataGridView1.Rows.Count -1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int selrecs = 0;
                Int64[] val = new Int64[cnt];
                string invids = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j = j + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 invid1 = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());

                                val[selrecs] = invid1;
                                invids = invids + invid1 + ",";
                                selrecs = selrecs + 1;
                            }
                        }
                    }
                }
                
                if (selrecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                invids = invids.Substring(0, invids.Length - 1);
                
                string Header = "N";
                if (chkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }

                rptViewer fr = new rptViewer();

                // PList was read from cmbPrintList at entry, so this test uses the text as it
                // stood when printing began.
                if (PList == "Agent Summary")
                {
                    fr.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    fr.ReportName = "AgentCustSummary1.rpt";
                }
                string strDates = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                fr.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> p = new List<AmisysItem>();
                p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                p.Add(new AmisysItem("strIds1", 0, invids, 0));
                fr.ParameterList = p;

               fr.Show();

                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j = j + 1)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region "Events"

        /// <summary>
        /// Ticking the box forces amPeriod to MONTHWISE before the grid is refilled. Unticking
        /// refills with whatever period is already set.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid so reference rows appear or disappear with the box. The agent print
        /// methods read the same box to decide whether to collect those rows.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the current row, but only when its IM_Id is neither null
        /// nor empty text.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction ft = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int rowno = dr.Index;
                if (dataGridView1["IM_Id", rowno].Value != null)
                {
                    if (dataGridView1["IM_Id", rowno].Value.ToString() != "")
                    {
                        Int64 id = Convert.ToInt64(dataGridView1["IM_Id", rowno].Value.ToString());
                        ft.Id = id;
                        ft.InvoiceNum = dataGridView1["IM_InvoiceNo", rowno].Value.ToString();
                        // Column 4 is read as the invoice date. Its text must parse with
                        // Convert.ToDateTime, or the catch reports the error and no dialog opens.
                        ft.InvDate= System.Convert.ToDateTime(dataGridView1[4, rowno].Value.ToString());

                        ft.AccName = dataGridView1["CustName", rowno].Value.ToString();
                        ft.Amt = dataGridView1["IM_BillAmt", rowno].Value.ToString();

                        ft.TableName ="invoice_transaction";
                        ft.StartPosition = FormStartPosition.CenterParent;
                        ft.ShowDialog();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on any agent list selection change, with no FilterFlag check.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list 430 right and 96 down from gbContainer's position, sized 420 by
        /// 350. It also hands the list Program.MyCmp2, a section name and Program.oGlobal.GrpAgent
        /// as its group number.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbContainer.Location.X + 430;
                alstagent.Y_Axis = gbContainer.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Prints ticked invoices using a layout chosen in frmInvoiceMultiTypeNew. The ids of
        /// ticked, visible rows fill val in row order, and unused slots stay 0. The dialog returns
        /// item ids and report names. If the first two names match, or there is only one, a single
        /// viewer gets all item ids. Otherwise two viewers open: report 0 with item id 0, and
        /// report 1 with the remaining ids.
        /// </summary>
        public void Print_Invoice()
        {

            
            // The last grid row is not scanned, and val has one slot per scanned row.
            int cnt = dataGridView1.Rows.Count-1;
            int selrecs = 0;
            Int64[] val = new Int64[cnt];
            List<long> x = new List<long>();
            // Unlike the agent reports, this loop does not check the LightYellow reference colour,
            // so every ticked visible data row is printed.
            for (int j = 0; j < cnt; j = j + 1)
            {
                Int64 invid1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true && dataGridView1.Rows[j].Visible == true)
                {
                        invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        val[selrecs] = invid1;
                        selrecs = selrecs + 1;
                }
                
            }

            if (selrecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                frmInvoiceMultiTypeNew f11 = new frmInvoiceMultiTypeNew();
                f11.ShowDialog();
                itemType = f11.item;
                ReportNameInvoice = f11.ReportNameInvoice;
               
                // An empty item array from the dialog ends the method without printing anything.
                if (itemType.Length == 0) { return; }
                int leng = itemType.Length;

                Int64[] val1 = new Int64[leng];
                val1 = f11.itemid;


                string Header = "N";
                if (chkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }               
                rptViewer f2 = new rptViewer();

                // ".rpt" is appended to each name returned by the dialog.
                f2.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string rpt2 = ReportNameInvoice[0].ToString() + ".rpt";
                // With a single report name, rpt2 stays equal to the first name, so the
                // single-viewer branch runs.
                if (ReportNameInvoice.Length > 1)
                {
                    rpt2 = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // Example with names {A, B, B} and item ids {7, 8, 9}. The first two names differ,
                // so A.rpt gets {7} and B.rpt gets {8, 9}. With names {A, A} and ids {7, 8}, one
                // A.rpt viewer gets {7, 8}.
                if (rpt2 == f2.ReportName)
                {
                    f2.ReportPath = Program.oGlobal.RptPath;
                    
                    if (chkPrintPreview.Checked == false)
                    {
                        // When preview is unticked, the viewer is set to print directly.
                        f2.DirectPrint = "T";
                    }
                    // DMFactor comes from the MaxCounter1 key in the SalesInvoiceList section of
                    // the company ini file, and is "20" when the key is absent.
                    string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> p = new List<AmisysItem>();
                    p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    p.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    f2.ParameterList = p;

                    // intid gets the whole val array, including zero slots left for rows that were
                    // not ticked.
                    f2.intid = val;
                    f2.Rptid = val1;
                    f2.Show();
                }
                else
                {
                    f2.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        f2.DirectPrint = "T";
                    }
                    string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> p = new List<AmisysItem>();
                    p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    p.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    f2.ParameterList = p;

                    f2.intid = val;
                    long[] val2;
                     val2 = new Int64[1];
                    val2[0] = val1[0];
                    f2.Rptid = val2;
                    f2.Show();




                    // A new viewer is created for the second report, since the first one has
                    // already been shown with its own report and item id.
                    f2 = new rptViewer();
                    f2.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    
                    f2.ReportPath = Program.oGlobal.RptPath;
                    
                    if (chkPrintPreview.Checked == false)
                    {
                        f2.DirectPrint = "T";
                    }
                    MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    p = new List<AmisysItem>();
                    p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    p.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    f2.ParameterList = p;
                    f2.intid = val;

                    long[] val3;
                    // Copies item ids 1 to leng-1, skipping the one given to the first viewer.
                    // With leng 3, val3 is {val1[1], val1[2]}.
                    val3 = new Int64[leng-1];
                    for (int j = 0; j < leng - 1; j = j + 1)
                    {
                        val3[j] = val1[j + 1];
                    }
                    f2.Rptid = val3;
                    f2.Show();
                }               
            }
        }

        /// <summary>
        /// Prints DeliveryChallanReport.Rpt for ticked, visible rows. Any ticked row whose column 5
        /// text is "IO" stops the whole print with a warning, even if other rows were already
        /// collected. The Header parameter carries the cmbPrintList text, so "Delivery Challan" and
        /// "Packing Slip" use this same report with a different Header value.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int cnt = dataGridView1.Rows.Count - 1;
            int selrecs = 0;
            Int64[] val = new Int64[cnt];
            List<long> x = new List<long>();
            Int64[] val1 = new Int64[cnt];
            for (int j = 0; j < cnt; j = j + 1)
            {
                Int64 invid1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        // Column 5 must hold a value here, since ToString is called on it.
                        if (dataGridView1[5, j].Value.ToString()!="IO")
                        {
                            invid1 = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            val[selrecs] = invid1;
                            selrecs = selrecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }                            
                }               
            }

            if (selrecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string Header = "N";
                if (chkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }


                // Only slot 0 of val1 is set, to 1. Every other slot stays 0.
                val1[0] = 1;
                rptViewer fr = new rptViewer();

                fr.ReportName = "DeliveryChallanReport.Rpt";

                
                fr.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    fr.DirectPrint = "T";
                }
                // The counter is read from the ChallanList section, not SalesInvoiceList, and
                // defaults to "20".
                string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> p = new List<AmisysItem>();
                p.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                p.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                p.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                p.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                fr.ParameterList = p;

                fr.intid = val;
                fr.Rptid = val1;
                fr.Show();
            }
        }
        
        /// <summary>
        /// Picks the print routine by the exact text of cmbPrintList. Any text not named here goes
        /// to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string PrintList = cmbPrintList.Text;
                if (PrintList == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (PrintList == "Delivery Challan" || PrintList == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (PrintList == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (PrintList == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept on Program.oGlobal. It then puts
        /// a new, unshown instance into Program.frmZInvoiceList, because a form closed after Show
        /// is disposed and cannot be shown again.
        /// </summary>
        private void frmListInvoice1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmListInvoice1();
        }
        #endregion

        /// <summary>
        /// Places the list 650 right and 20 down from gbContainer's position, sized 300 by 350. Its
        /// items are loaded from the accounts of the Program.oGlobal.GrpHaste group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbContainer.Location.X + 650;
                alstHaste.Y_Axis = gbContainer.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills on every selection change, with no FilterFlag check and no catch of its own.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts ticked rows, stopping at two. intSelRecs ends as 0, 1 or 2, intID holds the last
        /// ticked id seen, and the intRow field holds that row's index. With rows 2 and 5 ticked,
        /// it returns at row 5 with intSelRecs 2 and intID from row 5. With none ticked, intID and
        /// intRow keep their earlier values. Visibility is not checked, and the last row is not
        /// scanned.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count-1;
                intSelRecs = 0;

                for (int j = 0; j < intRows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        intSelRecs += 1;
                        intRow = j;
                        if (intSelRecs > 1) { return; }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag "T" gate as the user combo box.
        /// </summary>
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills on click rather than on a check change. There is no catch here, so an error in
        /// Fill_InviceGridView leaves this handler unhandled.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the designer's container. It is disposed only on an explicit Dispose
            // call, while base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
