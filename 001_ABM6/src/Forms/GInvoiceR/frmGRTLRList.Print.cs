/*
 * Builds and launches printed reports from the rows ticked in the invoice grid, and handles a few
 * grid and filter events of the same form. Each print routine scans dataGridView1 for rows whose
 * column 0 checkbox is set, reads their IM_Id values, and joins them into a comma-separated string
 * or an id array. That value, together with flags read from form controls and company INI
 * settings, is handed to a report viewer as a parameter list before the viewer is shown.
 * btnPrintNew_Click picks the routine from the text of cmbPrintList. Some agent reports first fill
 * a reporting table through Program.ObjInvoiceDL and then open a viewer that reads from it.
 * Closing the form resets the shared selection ids in Program.oGlobal and puts a fresh form
 * instance in Program.frmZGSalesReturnList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;
using Weldano;
using ClassLibrary1;
using ObbeNix;
using Excel=Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {
        #region User Defined Functions

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the ticked rows that are visible and whose column 1
        /// cell does not have a LightYellow back colour. The rows the filter keeps are passed to
        /// the report as one string in the strIds1 parameter. Afterwards every tick in the grid is
        /// cleared, so the next print starts from an empty selection.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // Sizes the id array. The loop below runs over every row, while the array leaves
                // room for one row fewer.
                int NoOfRows = dataGridView1.Rows.Count - 1;
                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;

                int RecordCount = 0;
                long[] intid = new long[NoOfRows];
                string strIds = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long iId = 0;

                        // LightYellow rows are the ones Print_AgentWiseCustSumary sends to the
                        // reference insert, so leaving them out here keeps this report to the
                        // other rows. The colours are compared by their string form, not as Color
                        // values.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                intid[RecordCount] = iId;
                                strIds = strIds + iId + ",";
                                RecordCount++;
                            }
                        }
                    }
                }
                // Nothing collected: warn and stop before any report is built, so the
                // trailing-comma trim below never runs on an empty string.
                if (RecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma left by the loop. For example, ids 5 and 9 build "5,9,"
                // and become "5,9".
                strIds = strIds.Substring(0, strIds.Length - 1);

                // The report receives "Y" when ChkWithAddress is ticked and "N" otherwise.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();
                crptviewer.ReportName = "rptAgentWiseDueList.rpt";
                string PeriodText = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();

                crptviewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
                // Each AmisysItem pairs a parameter name with its string value. The report reads
                // the selection only through "strIds1".
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));

                crptviewer.ParameterList = oList;

                crptviewer.Show();

                // Unticks Select All and sets column 0 of every row back to 0, so ticks do not
                // carry over to the next print.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    this.dataGridView1[0, i].Value = 0;
            }
            catch (Exception er)
            {
                // Every handler in this file that catches errors builds the same text, "Err ~ form
                // ~ method() : message Source : source". It shows that text to the user and then
                // writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rpt_invoice staging table in up to two passes, then opens AgentCustSummary.rpt
        /// or AgentSummary.rpt through rptViewerCustomer. When chkShowreference is ticked, the
        /// first pass inserts the ticked, visible LightYellow rows with
        /// Insert_DataFromReference_In_RptInvoice. The second pass inserts the ticked, visible rows
        /// of any other colour with Insert_AgentCustList_In_RptInvoiceNew. Unlike the other
        /// routines, the viewer gets no id list; its only value is Program.oGlobal.MacId.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();

                string strIds = "";
                int RecordCount = 0;
                // Clears the staging table first, so rows from an earlier print do not mix with
                // this one. The return value is overwritten later and is not checked.
                int iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // Both scans stop one row short of Rows.Count, so the final grid row is never
                // read.
                int NoOfRows = dataGridView1.Rows.Count - 1;

                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < NoOfRows; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                        {
                            long iId = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // With "Agent Summary" selected, a ticked reference row whose
                                    // column 5 reads "reference" stops the whole print. The table
                                    // has already been cleared at this point, but nothing new has
                                    // been inserted.
                                    if (strPrintList == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + iId + ",";
                                    RecordCount++;
                                }
                            }
                        }
                    }

                    // Only calls the reference insert when at least one yellow row was collected.
                    if (RecordCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        iResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }

                }

                // Resets the id string but not RecordCount, so the count keeps growing across both
                // passes.
                strIds = "";

                for (int i = 0; i < NoOfRows; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long iId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + iId + ",";
                                RecordCount++;
                            }
                        }
                    }
                }

                // Because RecordCount includes the first pass, a selection of only yellow rows
                // gets past this check with an empty strIds. The Length test below then skips the
                // second insert.
                if (RecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    // "C" is passed only for "AgentWise CustList". Every other choice passes an
                    // empty string. The same test picks the report file below.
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

                ABM_6.Reports.Master.rptViewerCustomer crptviewer = new ABM_6.Reports.Master.rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    crptviewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    crptviewer.ReportName = "AgentSummary.rpt";
                }
                crptviewer.ReportPath = Program.oGlobal.RptPath;

                // Declares three parameter fields but fills only item[0], with
                // Program.oGlobal.MacId.
                crptviewer.ParameterFieldCount = 3;
                crptviewer.item[0] = Program.oGlobal.MacId.ToString();

                crptviewer.Show();

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt, with the selected ids passed as
        /// strIds1 instead of being staged in a table. The guard on reference rows runs before any
        /// ids are collected. Rows that are not LightYellow are then gathered the same way as in
        /// Print_AgentWiseOutstandingNew, and the ticks are cleared after the viewer opens.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrintList = cmbPrintList.Text.ToString();


                int NoOfRows = dataGridView1.Rows.Count - 1;

                // This pre-check ignores row colour. It looks at every ticked, visible row, and
                // aborts on any row whose column 5 is "reference", but only while chkShowreference
                // is ticked and the combo text is exactly "Agent summaryNew".
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < NoOfRows; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                if (strPrintList == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                        }
                    }
                }

                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;

                int RecordCount = 0;
                long[] intid = new long[NoOfRows];
                string strIds = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long iId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                    intid[RecordCount] = iId;
                                    strIds = strIds + iId + ",";
                                    RecordCount++;
                                }
                            }
                        }
                    }
                }
                // An empty selection stops here, before the substring trim needs at least one
                // character.
                if (RecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);


                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();

                // The file is chosen by an exact match on "Agent Summary". Any other combo text,
                // including "Agent summaryNew", opens AgentCustSummary1.rpt.
                if (strPrintList == "Agent Summary")
                {
                    crptviewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    crptviewer.ReportName = "AgentCustSummary1.rpt";
                }
                
                string PeriodText = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();

                crptviewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                crptviewer.ParameterList = oList;

                crptviewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    this.dataGridView1[0, i].Value = 0;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

     

        /// <summary>
        /// Runs on every check change, ticked or unticked. It switches the period picker to month
        /// mode with the all-months entry, then reloads the grid, which throws away any date range
        /// chosen earlier.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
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
        /// Reloads the grid whenever the reference option changes, so the rows on show match the
        /// new setting.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked row, passing that row's id,
        /// invoice number, date, customer name and bill amount.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                ABM_6.Forms.Invoice.frmTranaction uifprodlist = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow thisrow = new DataGridViewRow();
                thisrow = dataGridView1.CurrentRow;
                int i = thisrow.Index;

                // The last row of the grid is ignored, the same row the print scans leave out.
                if (dataGridView1.Rows.Count - 1 == i)
                    return;

                long  iId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());

                uifprodlist.Id = iId;
                uifprodlist.InvoiceNum = dataGridView1["IM_InvoiceNo", i].Value.ToString(); 
                // The date is turned into a string and parsed back, so a cell whose text is not a
                // valid date throws, and the catch below shows and logs the error.
                uifprodlist.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString()); 
                uifprodlist.AccName = dataGridView1["CustName", i].Value.ToString(); ;
                uifprodlist.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                // TableName tells the dialog which table to read. Here it is always
                // "invoice_transaction".
                uifprodlist.TableName = "invoice_transaction";
                uifprodlist.StartPosition = FormStartPosition.CenterParent;
                uifprodlist.ShowDialog();

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid when the agent list selection changes, so the rows follow the chosen
        /// agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the agent pick list before it is shown. It is placed at a fixed offset from the
        /// gbWork group box, given a fixed size, and limited to the account group in
        /// Program.oGlobal.GrpAgent under the "UserAccountList12" section.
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
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints invoices by id array. Ticked rows are collected, whether visible or not, and the
        /// user picks report types in frmInvoiceMultiTypeNew. The invoice ids go to the viewer in
        /// intid and the chosen type ids in Rptid. This method has no try/catch of its own, so any
        /// exception goes back to its caller.
        /// </summary>
        public void Print_Invoice()
        {
            int NoOfRows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;
            // The array has one slot per scanned row. Viewers later receive the whole array, so
            // the slots after RecordCount keep their default of 0.
            long[] id = new long[NoOfRows];

           
            List<long> iIdList = new List<long>();

            for (int i = 0; i < NoOfRows; i++)
            {
                long iId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {

                    iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                    id[RecordCount] = iId;

                    RecordCount++;
                }
            }

            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            string FormText = INIAccess.INIRead (Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objfrmInvoiceMultiTypeNew = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // The dialog's item array is empty when the user made no choice. The method then
            // returns without printing.
            objfrmInvoiceMultiTypeNew.ShowDialog();
            itemType = objfrmInvoiceMultiTypeNew.item;
            ReportNameInvoice = objfrmInvoiceMultiTypeNew.ReportNameInvoice;
            if (itemType.Length == 0)
                return;

            int ItemLength = itemType.Length;
            long[] MultiRptId = new long[ItemLength];
            // The array made on the line above is replaced at once by the dialog's own itemid
            // array.
            MultiRptId = objfrmInvoiceMultiTypeNew.itemid;

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();
            crptviewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // ReportName holds the second chosen report if there is one, otherwise the first. If
            // only one report was picked, or both names are the same, the single-viewer branch
            // runs.
            string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                ReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // One viewer prints every chosen type, using the whole type-id array.
            if (ReportName == crptviewer.ReportName)
            {
                crptviewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                // MaxCounter1 in the DBSalesRGInvoiceList section is passed to the report as
                // DMFactor. It defaults to "20" when the key is missing.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));                              
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));               

                crptviewer.ParameterList = oList;
                crptviewer.intid = id;
                crptviewer.Rptid = MultiRptId;
                crptviewer.Show();
            }
            else
            {
                crptviewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                crptviewer.ParameterList = oList;
                crptviewer.intid = id;
                long[] Copy1 = new long[1];
                Copy1[0] = MultiRptId[0];
                crptviewer.Rptid = Copy1;
                crptviewer.Show();

                //===================================================
                crptviewer = new Reports.Master.rptViewer();
                crptviewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                crptviewer.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                crptviewer.ParameterList = oList;
                crptviewer.intid = id;





                // Copies every type id after the first. When ItemLength is 1 this would be an
                // empty array, but that case always takes the single-viewer branch above.
                long[] Copy2 = new long[ItemLength - 1];
                for (int i = 0; i < ItemLength - 1; i++)
                {
                    Copy2[i] = MultiRptId[i + 1];
                }
                crptviewer.Rptid = Copy2;
                crptviewer.Show();
            }
        }

        /// <summary>
        /// Prints invoices by comma-separated id strings instead of arrays. It collects the ticked
        /// rows and asks frmInvoiceMultiTypeNew for report types along with a second id string.
        /// Both strings go to the report with the GST settings. Called from btnPrintNew_Click with
        /// "Invoice" or "Invoice1", whose catch handles any exception thrown here.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int NoOfRows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;
            string strInvoiceIds = "";
            string strInvoiceIds2 = "";
            List<long> iIdList = new List<long>();

            for (int i = 0; i < NoOfRows; i++)
            {
                long iId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {

                    iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());                   
                    // For example, ticked ids 3 and 8 build "3,8,", which the trim below turns
                    // into "3,8".
                    strInvoiceIds = strInvoiceIds + iId.ToString() + ",";
                    RecordCount++;
                }
            }

            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
          

            strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);

            string FormText = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objfrmInvoiceMultiTypeNew = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objfrmInvoiceMultiTypeNew.SectionName = "DBSalesRGInvoiceList";
            // "Invoice" maps to flag "0". Any other value passes its last character, so "Invoice1"
            // gives "1". An empty strFlag would throw on Substring.
            if (strFlag == "Invoice")
            {
                objfrmInvoiceMultiTypeNew.InvoiceFlag = "0";
            }
            else
            {
                objfrmInvoiceMultiTypeNew.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            objfrmInvoiceMultiTypeNew.ShowDialog();
            itemType = objfrmInvoiceMultiTypeNew.item;
            // Ids is a second id string supplied by the dialog. It is passed to the report
            // unchanged as strIds2.
            strInvoiceIds2 = objfrmInvoiceMultiTypeNew.Ids;
            ReportNameInvoice = objfrmInvoiceMultiTypeNew.ReportNameInvoice;
            // No report type chosen in the dialog means no print.
            if (itemType.Length == 0)
                return;

            int ItemLength = itemType.Length;

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }


            ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();
            crptviewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                ReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // Read once here for the single-report branch. The two-report branch reads the same
            // key again for each viewer.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
            if (ReportName == crptviewer.ReportName)
            {
                crptviewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                oList.Add(new Weldano.AmisysItem("strIds2", 0, strInvoiceIds2, 0));
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                //GST
                oList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                oList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                oList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));                
                oList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                //GST

                crptviewer.ParameterList = oList;
                crptviewer.Show();
            }
            else
            {
               

                crptviewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                oList = new List<Weldano.AmisysItem>();

                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                oList.Add(new Weldano.AmisysItem("strIds2", 0, strInvoiceIds2, 0));
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                //GST
                oList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                oList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                oList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));                
                oList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                //GST

                crptviewer.ParameterList = oList;
               
                crptviewer.Show();

                //===================================================
                crptviewer = new Reports.Master.rptViewer();
                crptviewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                crptviewer.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                    crptviewer.DirectPrint = "T";

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                oList.Add(new Weldano.AmisysItem("strIds2", 0, strInvoiceIds2, 0));
                oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                //GST
                oList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                oList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                oList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));                
                oList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                //GST

                crptviewer.ParameterList = oList;
                
                crptviewer.Show();
            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows and passes their ids as strIds1. A
        /// ticked, visible row whose column 5 is null or "reference" aborts the whole print with a
        /// warning, even if other rows are valid. Invisible ticked rows are skipped without any
        /// message. No try/catch here, so errors go to the caller.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int NoOfRows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;

            List<long> iIdList = new List<long>();
            string strInvoiceIds = "";
            for (int i = 0; i < NoOfRows; i++)
            {
                long iId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + iId.ToString() + ",";
                            RecordCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            // The heading is passed as a fixed string, unlike Print_Challan, which passes the
            // combo text.
            string Header = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();

            // "Packing Slip-Double" picks the double layout. Any other text picks the single one.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                crptviewer.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                crptviewer.ReportName = "rptPackingSlip.Rpt";
            }

            crptviewer.ReportPath = Program.oGlobal.RptPath;
            // Unless preview is ticked, DirectPrint is set to "T" so the viewer prints without
            // showing a preview.
            if (!chkPrintPreview.Checked)
                crptviewer.DirectPrint = "T";

            // The counter here is MaxCounter1 from the ChallanList section, again defaulting to
            // "20".
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
            oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            oList.Add(new Weldano.AmisysItem("Header", 0, Header, 0));

            oList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));

            crptviewer.ParameterList = oList;
            crptviewer.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

   

        /// <summary>
        /// Sends the print request to a routine chosen by the exact combo text. The dashed
        /// separator does nothing. Every text not listed here goes to Print_InvoiceListNew, so a
        /// new report name falls through to it unless a branch is added. Errors thrown by any
        /// routine it calls are caught, shown and logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strPrintList = cmbPrintList.Text;
                if (cmbPrintList.Text == "-------------")
                    return;
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                }
                else if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (strPrintList == "GST Summary" || strPrintList == "TCS Summary" ||
                    strPrintList == "GST Summary-HSNDetails" || strPrintList == "GST Summary-Details" ||
                    strPrintList == "CustWise GST Summary" || strPrintList == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (strPrintList == "Export SR")
                {
                    ExportInToExcel();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the ticked, visible rows. It uses the same reference
        /// check and abort as Print_DelivaryChallan. The differences are that the current combo
        /// text becomes the Header parameter and the counter is read from the MaxCounter key.
        /// </summary>
        public void Print_Challan()
        {
            int NoOfRows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;


            List<long> iIdList = new List<long>();
            string strInvoiceIds = "";
            for (int i = 0; i < NoOfRows; i++)
            {
                long iId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A null column 5 counts the same as "reference": the row is refused and
                        // nothing prints.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {


                            iId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + iId.ToString() + ",";
                            RecordCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }                    
                }
            }

            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            ABM_6.Reports.Master.rptViewer crptviewer = new Reports.Master.rptViewer();
            crptviewer.ReportName = "rptInvoiceChallan.Rpt";
            crptviewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
                crptviewer.DirectPrint = "T";

            // The key here is MaxCounter, not the MaxCounter1 read by Print_DelivaryChallan, so
            // the two challan reports can have different factors.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
            oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            oList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            oList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
            oList.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));

            oList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));

            crptviewer.ParameterList = oList;
            crptviewer.Show();
        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections so other forms do not
        /// pick up this form's ids. It also stores a new, unshown instance in
        /// Program.frmZGSalesReturnList, so the next open gets a fresh form rather than the
        /// disposed one.
        /// </summary>
        private void frmGRTLRList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGRTLRList();
        }

    }
}
