/*
 * Prints reports from a list form whose grid rows hold a tick box in column 0 and an invoice id in
 * the IM_Id column. Most print methods walk the grid, take the ids of ticked, visible rows (some
 * also filter on the LightYellow back color of column 1 or on the text "reference" in column 5),
 * join them into a comma-separated string and pass that, with flags read from the form's check
 * boxes and the company INI file, to a report viewer as named parameters before calling Show.
 * btnPrintNew_Click routes the cmbPrintList text to invoice, GST summary or list printing. Filter
 * handlers refill the grid through Fill_InviceGridView, a double-click opens a transaction dialog,
 * and closing clears shared selection ids in Program.oGlobal. The fields LogMessage, itemType and
 * ReportNameInvoice are shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;

using ClassLibrary1;
using ABM_6.Reports;
using AmisysPeriodL;

using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList :Form
    {

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt for the ticked, visible rows whose column-1 back color is
        /// not LightYellow, then unticks every row. Any exception is shown and written to the
        /// exception log rather than thrown.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int gridCount = dataGridView1.Rows.Count - 1;
                DateTime dt1 = amPeriod.FromDate;
                DateTime dt2 = amPeriod.ToDate;
                int j = 0;
                long[] Id = new long[gridCount];

                string str = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Convert.ToBoolean turns an unset (null) tick cell into false, and the 0
                    // written when unticking below also reads as false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngid = 0;
                        // The color test compares ToString forms, which for a named color is
                        // "Color [LightYellow]"; a cell whose back color has the same ARGB value
                        // but was not set by name does not match and is treated as a normal row.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // A null IM_Id cell makes ToString throw, and a non-numeric one
                                // makes long.Parse throw; either lands in the catch below and no
                                // report opens.
                                lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Id[j] = lngid;
                                // Ids build up with a trailing comma: ticked rows with ids 12 and
                                // 15 give "12,15,", which the Substring below trims to "12,15".
                                str = str + lngid.ToString() + ",";
                                j = j + 1;
                            }
                        }

                    }
                }
                // j counts the ids that passed every filter; the trim below runs only when j is
                // above zero, because on an empty string Substring(0, -1) would throw.
                if (j > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                    // The address check box becomes the "Y"/"N" value sent to the report as
                    // HeaderVisible.
                    string stWithAddress = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        stWithAddress = "Y";
                    }
                    else
                    {
                        stWithAddress = "N";
                    }
                    // The viewer is given its report name, path and parameter list before Show, so
                    // it opens with the id list in strIds1.
                    ABM_6.Reports.Master.rptViewer c = new ABM_6.Reports.Master.rptViewer();
                    c.ReportName = "rptAgentWiseDueList.rpt";
                    String HDr = "From :  " + dt1.ToShortDateString() + "   To :  " + dt2.ToShortDateString();
                    c.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> item = new List<AmisysItem>();

                    item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                    item.Add(new AmisysItem("strIds1", 0, str, 0));
                    c.ParameterList = item;
                    c.Show();


                    // Clearing chkSelectAll and every tick cell right after Show means the next
                    // print starts with nothing selected.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", and the same text is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Stages rows in two passes before opening a customer report viewer. When chkShowreference
        /// is ticked, ticked LightYellow rows are first passed to
        /// Insert_DataFromReference_In_RptInvoice. Then ticked non-LightYellow rows are passed to
        /// Insert_AgentCustList_In_RptInvoiceNew, and AgentSummary.rpt or AgentCustSummary.rpt
        /// opens with MacId as its item.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strType = cmbPrintList.Text.ToString();
                string str = "";
                int j = 0;
                // Delete_rpt_invoice(0) runs before both insert calls below, so whatever it does
                // to the staged data happens ahead of them; its return value is overwritten later.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                str = "";

                // Both loops in this method stop at gridCount, one short of Rows.Count, so the
                // last grid row is never examined here.
                int gridCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < gridCount; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lngid = 0;
                            // This first pass takes only rows whose column 1 is LightYellow, the
                            // reverse of the second pass below.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // With "Agent Summary" selected, one ticked LightYellow row
                                    // marked "reference" in column 5 aborts the whole print, after
                                    // the delete call above has already run.
                                    if (strType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    str = str + lngid.ToString() + ",";
                                    j = j + 1;
                                }
                            }

                        }
                    }
                    if (j > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(str);
                    }
                    else
                    {
                        str = "";
                    }
                }
                // str is reset here but j is not, so j counts ids from both passes. For example,
                // if only one LightYellow row is ticked, j is 1 and str stays empty, so no warning
                // appears, the insert below is skipped and the report still opens.
                str = "";
                for (int i = 0; i < gridCount; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                str = str + lngid.ToString() + ",";
                                j = j + 1;
                            }
                        }

                    }
                }
                if (j > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }
                // This length check, not j, guards the trim, because j can be above zero while str
                // is still empty.
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                    // The same combo text picks both the flag passed to the insert ("C" for
                    // AgentWise CustList, empty otherwise) and the report name below.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(str, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(str, "");
                    }
                }
                else
                {
                    str = "";
                }
                // This viewer takes a positional item array and a ParameterFieldCount rather than
                // a named parameter list; only item[0] is set here, to MacId as text.
                ABM_6.Reports.Master.rptViewerCustomer objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    objRpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objRpt.ReportName = "AgentSummary.rpt";
                }

                objRpt.ReportPath = Program.oGlobal.RptPath;
                objRpt.ParameterFieldCount = 3;
                objRpt.item[0] = Program.oGlobal.MacId.ToString();
                objRpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks ticked rows for "reference" entries, then opens AgentSummary1.rpt or
        /// AgentCustSummary1.rpt for ticked, visible, non-LightYellow rows through named
        /// parameters, and unticks every row afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strType = cmbPrintList.Text.ToString();

                int gridCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    // This check pass ignores the column-1 color, so any ticked, visible row
                    // marked "reference" stops an Agent Summary print before any ids are
                    // collected.
                    for (int i = 0; i < gridCount; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // This test matches only the exact text "Agent Summary"; the
                                // case of the words must agree with the combo entry for the block
                                // to take effect.
                                if (strType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime dt1 = amPeriod.FromDate;
                DateTime dt2 = amPeriod.ToDate;


                int j = 0;
                long[] Id = new long[gridCount];
                string strId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Id[j] = lngid;
                                strId = strId + lngid.ToString() + ",";
                                j = j + 1;
                            }
                        }

                    }
                }
                // The empty check comes before the trim on purpose: Substring(0, -1) on an empty
                // strId would throw.
                if (j == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }
                strId = strId.Substring(0, strId.Length - 1);

                string stWithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    stWithAddress = "Y";
                }
                else
                {
                    stWithAddress = "N";
                }
                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other combo
                // text opens AgentCustSummary1.rpt.
                if (strType == "Agent Summary")
                {
                    objRpt.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    objRpt.ReportName = "AgentCustSummary1.rpt";
                }
                String HDr = "From :  " + dt1.ToShortDateString() + "   To :  " + dt2.ToShortDateString();
                objRpt.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("strIds1", 0, strId, 0));
                objRpt.ParameterList = item;
                objRpt.Show();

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
        /// Sets the period control to MONTHWISE with the all-months entry before refilling, so the
        /// refill runs after the period has been switched.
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
        /// Toggling the check box refills the grid at once; the print methods read chkShowreference
        /// again when printing.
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
        /// Opens frmTranaction as a modal dialog for the current row, passing its id, invoice
        /// number, date, customer name and bill amount, and the table name "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objfrm = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow dr = new DataGridViewRow();
                // The new row made above is replaced at once; if no row is current, dr is null,
                // dr.Index throws, and the catch below reports it.
                dr = dataGridView1.CurrentRow;
                int j = dr.Index;

                // A double-click on the last grid row does nothing, the same row that the
                // gridCount bound leaves out elsewhere.
                if ((dataGridView1.Rows.Count - 1) == j)
                {
                    return;
                }
                long lngId = Convert.ToInt64(dataGridView1["IM_Id", j].Value.ToString());
                objfrm.Id = lngId;
                objfrm.InvoiceNum = dataGridView1["IM_InvoiceNo", j].Value.ToString();
                // The date cell is converted through its string form, so it is parsed with the
                // current culture's date format.
                objfrm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());
                objfrm.AccName = dataGridView1["CustName", j].Value.ToString();
                objfrm.Amt = dataGridView1["IM_BillAmt", j].Value.ToString();
                objfrm.TableName = "invoice_transaction";
                objfrm.StartPosition = FormStartPosition.CenterParent;
                objfrm.ShowDialog();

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
        /// Any selection change in alstagent refills the grid; errors are shown and logged rather
        /// than thrown.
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
        /// Places alstagent relative to the gbWork group box and sets its size, section name and
        /// group. For example, with gbWork at (10, 20) it goes to (440, 116) with a size of 420 by
        /// 350.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the user pick invoice report types in a modal dialog, then opens one or two viewers
        /// over the ticked rows' ids. This method has no try block, so any exception reaches its
        /// caller.
        /// </summary>
        public void Print_Invoice()
        {
            int gridCount = dataGridView1.Rows.Count - 1;
            int j = 0;
            // The id array has one slot per row up to gridCount and is passed whole as intid. With
            // 5 data rows and 2 ticked, it holds the two ids followed by three zeros.
            long[] lngIdList = new long[gridCount];
            List<long> lngIdList1 = new List<long>();
            for (int i = 0; i < gridCount; i++)
            {
                long Lngid = 0;
                // Unlike the other print methods, this loop does not check row visibility or back
                // color; every ticked row counts.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    lngIdList[j] = Lngid;

                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objMulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

            // ShowDialog blocks until the picker closes, so its item, ReportNameInvoice and itemid
            // values are read only afterwards; an empty item array ends the print.
            objMulti.ShowDialog();
            itemType = objMulti.item;
            ReportNameInvoice = objMulti.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }
            int len = itemType.Length;
            long[] rptId = new long[len];
            rptId = objMulti.itemid;
            string stWithAddress = "N";
            if (ChkWithAddress.Checked)
            {
                stWithAddress = "Y";
            }
            else
            {
                stWithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();

            // ReportNameInvoice[0] needs at least one entry; an empty array throws here.
            objRpt.ReportName = ReportNameInvoice[0]+ ".rpt";

            // tmpname equals the first report's name when there is only one name or the first two
            // are the same. For example, {"A"} or {"A","A"} opens one viewer, while {"A","B"}
            // opens two.
            string tmpname = ReportNameInvoice[0]+ ".rpt";
            if (ReportNameInvoice.Length>1)
            {
                tmpname = ReportNameInvoice[1] + ".rpt";
            }
            if (tmpname== objRpt.ReportName)
            {
                objRpt.ReportPath = Program.oGlobal.RptPath;


                if (chkPrintPreview.Checked == false)
                {
                    // "T" in DirectPrint is set only when the preview box is clear, so with
                    // preview ticked the property is left at the viewer's own value.
                    objRpt.DirectPrint = "T";
                }
                // MaxCounter1 from the DBSalesRGInvoiceList section, defaulting to "20", is passed
                // on as the DMFactor parameter.
                string stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRpt.ParameterList = item;
                // In the one-viewer path, the full rptId array from the picker goes to Rptid.
                objRpt.intid = lngIdList;
                objRpt.Rptid = rptId;
                objRpt.Show();
            }
            else
            {

                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }
                string stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRpt.ParameterList = item;
                objRpt.intid = lngIdList;
                // The first viewer gets only rptId[0].
                long[] tmprptId = new long[1];
                tmprptId[0] = rptId[0];
                objRpt.Rptid = tmprptId;
                objRpt.Show();

                 objRpt = new ABM_6.Reports.Master.rptViewer();

                objRpt.ReportName = ReportNameInvoice[1] + ".rpt";
                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }
                 stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                 item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRpt.ParameterList = item;
                objRpt.intid = lngIdList;
                 // The second viewer gets the remaining ids, rptId[1] to rptId[len-1]. For
                 // example, with len 3 and ids {7, 8, 9}, the first viewer shows {7} and the
                 // second {8, 9}; len comes from itemType, so itemid must be at least that long.
                 tmprptId = new long[len-1];

                for(int i1=0;i1<(len-1);i1++)
                {
                    tmprptId[i1] = rptId[i1+1];
                }
                objRpt.Rptid = tmprptId;
                 objRpt.Show();

            }
        }
        /// <summary>
        /// Like Print_Invoice, but passes ids as comma-joined text. It tells the type picker which
        /// section and invoice flag to use, and sends strIds1 (grid ids), strIds2 (the picker's
        /// Ids), GST number, a fixed state and state code, and the charges group to each viewer.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int gridCount = dataGridView1.Rows.Count - 1;
            int j = 0;
            String strID ="", strID1="";
            List<long> lngIdList1 = new List<long>();
            for (int i = 0; i < gridCount; i++)
            {
                long Lngid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strID = strID + Lngid.ToString() + ",";
                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strID = strID.Substring(0, strID.Length - 1);
            string strOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
            
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objMulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objMulti.SectionName = "DBSalesRGInvoiceList";
            // "Invoice" maps to flag "0"; any other text gives its last character, so "Invoice1"
            // gives "1". An empty strFlag would make Substring throw.
            if (strFlag == "Invoice")
                objMulti.InvoiceFlag = "0";
            else
                objMulti.InvoiceFlag = strFlag.Substring(strFlag.Length -1);

            objMulti.ShowDialog();
            itemType = objMulti.item;
            strID1= objMulti.Ids;
            ReportNameInvoice = objMulti.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int len = itemType.Length;
           
            string stWithAddress = "N";
            if (ChkWithAddress.Checked)
            {
                stWithAddress = "Y";
            }
            else
            {
                stWithAddress = "N";
            }
           
            ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();            
            objRpt.ReportName = ReportNameInvoice[0] + ".rpt";

            string tmpname = ReportNameInvoice[0] + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                tmpname = ReportNameInvoice[1] + ".rpt";
            }
            string stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> item = new List<AmisysItem>();
            // When the names match, the list built above goes to one viewer. Otherwise two viewers
            // each get their own list with the same values, including the full strID, since report
            // ids are not split here.
            if (tmpname == objRpt.ReportName)
            {
                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }
                

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("strIds1", 0, strID, 0));
                item.Add(new AmisysItem("strIds2", 0, strID1, 0));
                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                item.Add(new AmisysItem("State", 0, "Gujarat", 0));
                item.Add(new AmisysItem("StateCode", 0, "24", 0));
                item.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
               
                objRpt.ParameterList = item;
                objRpt.Show();
            }
            else
            {                
                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }
                stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("strIds1", 0, strID, 0));
                item.Add(new AmisysItem("strIds2", 0, strID1, 0));
                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                item.Add(new AmisysItem("State", 0, "Gujarat", 0));
                item.Add(new AmisysItem("StateCode", 0, "24", 0));
                item.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objRpt.ParameterList = item;
              
                objRpt.Show();

                objRpt = new ABM_6.Reports.Master.rptViewer();

                objRpt.ReportName = ReportNameInvoice[1] + ".rpt";
                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }
                stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                item = new List<AmisysItem>();

                item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
                item.Add(new AmisysItem("strIds1", 0, strID, 0));
                item.Add(new AmisysItem("strIds2", 0, strID1, 0));

                item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                item.Add(new AmisysItem("State", 0, "Gujarat", 0));
                item.Add(new AmisysItem("StateCode", 0, "24", 0));
                item.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objRpt.ParameterList = item;
                
                objRpt.Show();

            }


        }
        /// <summary>
        /// Prints a packing slip for ticked, visible rows, with a header text, footer name,
        /// DMFactor from ChallanList/MaxCounter1 and the id list. Any ticked, visible row whose
        /// column 5 is null or "reference" stops the print with a message.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int gridCount = dataGridView1.Rows.Count - 1;
            int j = 0;
            List<long> lngIdList = new List<long>();
            string str = "";
            for (int i = 0; i < gridCount; i++)
            {
                long Lngid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A null column 5 falls into the else branch as well, so such a row blocks
                        // printing just as a "reference" row does.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            Lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            str = str + Lngid.ToString() + ",";
                            j = j + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            str = str.Substring(0, str.Length - 1);
            string stWithAddress = "N";
            if (ChkWithAddress.Checked)
            {
                stWithAddress = "Y";
            }
            else
            {
                stWithAddress = "N";
            }
            string strHeader = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
            // Only the exact combo text "Packing Slip-Double" picks the double layout; any other
            // text uses rptPackingSlip.Rpt.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objRpt.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                objRpt.ReportName = "rptPackingSlip.Rpt";
            }
            objRpt.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
            {
                objRpt.DirectPrint = "T";
            }


            string stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> item = new List<AmisysItem>();

            item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
            item.Add(new AmisysItem("Header", 0, strHeader, 0));
            item.Add(new AmisysItem("strIds1", 0, str, 0));
            objRpt.ParameterList = item;

            objRpt.Show();
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Routes printing by the combo text. "Invoice" and "Invoice1" go to Print_Invoice1, the
        /// six GST and TCS summary names go to Print_GSTSummary, and anything else goes to
        /// Print_InvoiceListNew. Exceptions from these, including the print methods that have no
        /// try block, are shown and logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string stType = cmbPrintList.Text;
                if(cmbPrintList.Text== "Invoice"
                    || cmbPrintList.Text=="Invoice1")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (stType == "GST Summary" || stType == "TCS Summary"
                     || stType == "GST Summary-HSNDetails" || stType == "GST Summary-Details"
                     || stType == "CustWise GST Summary" || stType == "CustWise GST Summary-Details")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Same selection rules as Print_DelivaryChallan, but it always opens
        /// rptInvoiceChallan.Rpt, reads the ChallanList key MaxCounter rather than MaxCounter1, and
        /// uses the combo text itself as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {

            int gridCount = dataGridView1.Rows.Count - 1;
            int j = 0;
            List<long> lngIdList = new List<long>();
            string str = "";
            for (int i = 0; i < gridCount; i++)
            {
                long Lngid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            Lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str = str + Lngid.ToString() + ",";
                            j = j + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            str = str.Substring(0, str.Length - 1);
            string stWithAddress = "N";
            if (ChkWithAddress.Checked)
            {
                stWithAddress = "Y";
            }
            else
            {
                stWithAddress = "N";
            }
            
            
            
                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
            objRpt.ReportName = "rptInvoiceChallan.Rpt";




            objRpt.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
                {
                    objRpt.DirectPrint = "T";
                }

                string stMaxcountervalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<AmisysItem> item = new List<AmisysItem>();


            item.Add(new AmisysItem("HeaderVisible", 0, stWithAddress, 0));
            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, stMaxcountervalue, 0));
            item.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            item.Add(new AmisysItem("strIds1", 0, str, 0));
            objRpt.ParameterList = item;
            objRpt.Show();

        }

        /// <summary>
        /// Zeros the four selected ids in the shared global state so later forms do not start from
        /// this form's selection.
        /// </summary>
        private void frmGRBarcodeList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared field gets a fresh instance, so later code reading
            // Program.frmZGSalesReturnList finds a new form rather than this closed one.
            Program.frmZGSalesReturnList = new ABM_6.Forms.GInvoiceR.frmGRBarcodeList();
        }
    }
}
