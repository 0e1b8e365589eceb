/*
 * Handles the invoice list grid's events and builds its printouts. The selection comes from the
 * check box in column 0 of dataGridView1. Each print routine walks the checked rows and collects
 * their IM_Id values. It then either stages them through Program.ObjInvoiceDL inserts for a
 * rptViewerCustomer report keyed by the machine id, or passes them to rptViewer as a
 * comma-separated string or id array in an AmisysItem parameter list. The agent print routines
 * handle rows whose column 1 background is LightYellow apart from the others, and the filter
 * controls refill the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using ClassLibrary1;

using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : Form
    {
        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row, so only the selection check box can change. With 5 rows (RowNo 5), entering column
        /// 0 of row 4, or any cell outside column 0, sets ReadOnly back to true.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell can be null when no cell is current; reading ColumnIndex then
                // throws, and the catch below reports it.
                DataGridViewCell c = dataGridView1.CurrentCell;

                int RowNo = dataGridView1.Rows.Count;
                int colIndex = c.ColumnIndex;
                int rowIndex = c.RowIndex;

                if (colIndex == 0 && rowIndex != RowNo - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

            }
            catch (Exception err)
            {
                // The error text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is stored in LogMessage, shown to the user and then
                // written to the exception log, and every catch block in this file repeats this
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {

                // The grid is refilled only when FilterFlag is "T"; any other value leaves the
                // current rows in place.
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Stages the checked, visible rows for AgentWiseOutstanding.rpt in two passes over every
        /// row, the last one included. When chkShowreference is checked, LightYellow rows go to
        /// Insert_DataFromReference_In_RptInvoice, and the remaining rows always go to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {

            try
            {
                string Ids = "";
                int cnt = 0;

                int rowcnt = dataGridView1.Rows.Count;

                // Delete_rpt_invoice(0) runs before both inserts; its return value is overwritten
                // later and not read.
                long lngiid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Ids = "";

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < rowcnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long intid = 0;
                            // Colours are compared through their string form, so only a cell
                            // styled with the named Color.LightYellow matches; a colour built from
                            // the same ARGB values prints as "Color [A=...]" and does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                // Hidden rows are skipped even when checked, so rows filtered out
                                // of view are never printed.
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    Ids += intid.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }

                    if (cnt > 0)
                    {
                        // Drops the trailing comma: ids 12 and 15 build "12,15," and become
                        // "12,15".
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        lngiid = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // cnt is not reset here, so it counts rows from both passes, and the "Please
                // Select" prompt appears only when neither pass found a row.
                Ids = "";
                for (int i = 0; i < rowcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Ids += intid.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Ids can be empty here when every counted row came from the LightYellow pass;
                    // then the second insert is skipped but the report still opens.
                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        // The second argument is empty here; Print_AgentWiseCustSumary passes "C"
                        // in the same position for its customer list.
                        lngiid = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Ids, "");
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // The viewer receives only the machine id in item[0]; no row ids are passed to the
                // viewer itself.
                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "AgentWiseOutstanding.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Builds the agent-wise due list straight from ids: checked, visible rows that are not
        /// LightYellow are joined into a comma-separated string and sent as the strIds1 report
        /// parameter. Nothing is written through ObjInvoiceDL, and after the viewer opens every
        /// row's check box is cleared.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {

            try
            {
                int rowcnt = dataGridView1.Rows.Count - 1;

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                int i = 0;
                long[] iid = new long[rowcnt];

                string Ids = "";
                long intid;
                string WithAddress;

                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                    {
                        intid = 0;
                        if (dataGridView1[1, i1].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                                iid[i] = intid;
                                Ids += intid.ToString() + ",";
                                // i counts the collected ids and also serves as the next free slot
                                // in iid; it stays 0 when no qualifying row is checked.
                                i++;
                            }
                        }
                    }
                }

                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Because i > 0, at least one id was appended, so Ids ends in a comma that is
                    // removed here.
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    // The initial "Y" is always replaced below: "Y" when ChkWithAddress is
                    // checked, otherwise "N".
                    WithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        WithAddress = "Y";
                    }
                    else
                    {
                        WithAddress = "N";
                    }

                    rptViewer frm = new rptViewer();
                    frm.ReportName = "rptAgentWiseDueList.rpt";

                    string Title = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();

                    frm.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    // The report receives these parameters by name: HeaderVisible carries the Y/N
                    // flag and strIds1 the id list, for example "12,15".
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0.00));

                    frm.ParameterList = ParameterList;

                    frm.Show();

                    // The selection is cleared after the viewer opens, so the next print starts
                    // with no rows checked. Writing 0 into column 0 makes Convert.ToBoolean read
                    // it as false.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Uses the same two-pass staging as Print_AgentWiseOutstanding, but bounded by Rows.Count
        /// - 1, so the last row is never read. With "AgentWise CustList" in cmbPrintList the insert
        /// flag is "C" and the report is AgentCustSummary.rpt; any other text gives "" and
        /// AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strType = cmbPrintList.Text.ToString();

                string Ids = "";
                int cnt = 0;

                long lngiid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Ids = "";
                int rowcnt = dataGridView1.Rows.Count - 1;


                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < rowcnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long intid = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // With "Agent Summary" selected, one checked, visible
                                    // LightYellow row whose column 5 reads "reference" stops the
                                    // whole print. By then Delete_rpt_invoice has already run, but
                                    // nothing has been inserted.
                                    if (strType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    Ids += intid.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }
                    if (cnt > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        lngiid = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // As in Print_AgentWiseOutstanding, cnt keeps the count from the reference pass.
                Ids = "";
                for (int i = 0; i < rowcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Ids += intid.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        // Flag "C" pairs with AgentCustSummary.rpt below and the empty flag with
                        // AgentSummary.rpt, so both combo tests must stay in step.
                        if (cmbPrintList.Text == "AgentWise CustList")
                        {
                            lngiid = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "C");
                        }
                        else
                        {
                            lngiid = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "");
                        }

                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // The report file follows the same cmbPrintList test as the insert flag above.
                rptViewerCustomer frm = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frm.ReportName = "AgentSummary.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// This variant of the agent summary passes ids through ParameterList: an optional check
        /// pass, then the same id collection and viewer setup as Print_AgentWiseOutstandingNew.
        /// strType "Agent Summary" selects AgentSummary1.rpt; any other text selects
        /// AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strType = cmbPrintList.Text.ToString();

                int rowcnt = dataGridView1.Rows.Count - 1;

                int i = 0; int k = 0;

                // This first pass only validates. When strType is exactly "Agent summaryNew", a
                // checked, visible row whose column 5 is "reference" ends the method before any
                // report opens. The pass reads rows up to Rows.Count - 1 and ignores background
                // colour.
                if (chkShowreference.Checked)
                {
                    for (i = 0; i < rowcnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (strType == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                // Both counters are reset after the check pass; from here on only k counts and
                // indexes the collected ids.
                i = 0; k = 0;
                long[] iid = new long[rowcnt];

                string Ids = "";
                long intid;
                string WithAddress;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                iid[k] = intid;
                                Ids += intid.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }

                if (k <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Because k > 0, Ids ends in a comma that is removed here, turning "12,15,"
                    // into "12,15".
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    WithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        WithAddress = "Y";
                    }
                    else
                    {
                        WithAddress = "N";
                    }

                    rptViewer frm = new rptViewer();
                    // The combo text must match exactly: "Agent Summary" gives AgentSummary1.rpt,
                    // and anything else, including "AgentWise CustList", gives
                    // AgentCustSummary1.rpt.
                    if (strType == "Agent Summary")
                    {
                        frm.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        frm.ReportName = "AgentCustSummary1.rpt";
                    }

                    string Title = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();

                    frm.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0.00));

                    frm.ParameterList = ParameterList;

                    frm.Show();

                    // As in Print_AgentWiseOutstandingNew, the selection is cleared once the
                    // viewer is shown.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each toggle sets amPeriod to month-wise with the all-months entry before
                // refilling, whatever period it showed before.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                this.Fill_InviceGridView();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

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
                // Each toggle refills the grid; the print routines also read this box to decide
                // whether LightYellow rows are staged.
                this.Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the current row. It is filled from the row's IM_Id,
        /// IM_InvoiceNo, IM_Date, CustName and IM_BillAmt cells, with TableName
        /// "invoice_transaction", and a double-click on the last row does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();

                // The new DataGridViewRow is replaced at once by CurrentRow; if no row is current,
                // reading Index throws and the catch below reports it.
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                int RowIndex = dgr.Index;

                if (dataGridView1.Rows.Count - 1 == RowIndex)
                {
                    return;
                }
                else
                {
                    long id = Convert.ToInt64(dataGridView1["IM_Id", RowIndex].Value.ToString());

                    frm.Id = id;
                    frm.InvoiceNum = dataGridView1["IM_InvoiceNo", RowIndex].Value.ToString();
                    // IM_Date goes through ToString and back to DateTime, so it must parse under
                    // the current culture; a failure is caught below.
                    frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", RowIndex].Value.ToString());
                    frm.AccName = dataGridView1["CustName", RowIndex].Value.ToString();
                    frm.Amt = dataGridView1["IM_BillAmt", RowIndex].Value.ToString();
                    frm.TableName = "invoice_transaction";

                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();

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

        private void alstagent_SelIndexChanged()
        {
            try
            {
                // Refills the grid with the current filters; any error is shown and logged like
                // the other handlers.
                this.Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // Places alstagent 430 to the right of and 96 below gbWork's top-left corner,
                // sized 420 by 350. With gbWork at (10, 20), the list sits at (440, 116).
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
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
        /// Prints invoices by id array: each checked row among the first Rows.Count - 1 supplies
        /// its IM_Id, with no visibility check, then frmInvoiceMultiTypeNew supplies types and
        /// report names. One viewer opens when there is a single report name or the first two
        /// match; otherwise the chosen type ids are split between two viewers.
        /// </summary>
        public void Print_Invoice()
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int i = 0;
            // iId has one slot per row read; only the first i slots get ids and the rest stay 0,
            // and the whole array is passed to each viewer.
            long[] iId = new long[intRows];
            List<long> ItemIds = new List<long>();

            for (int j = 0; j < intRows; j++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    iId[i] = id;
                    i++;
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string InvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmObj = new Forms.Invoice.frmInvoiceMultiTypeNew();
                frmObj.ShowDialog();
                // itemType and ReportNameInvoice are members of the form, so each print overwrites
                // what an earlier one left in them.
                itemType = frmObj.item;
                ReportNameInvoice = frmObj.ReportNameInvoice;

                // An empty item list from the dialog ends the print without opening a viewer.
                if (itemType.Length == 0)
                {
                    return;
                }

                int Count1 = itemType.Length;
                long[] LtId1 = new long[Count1];
                // The split below reads LtId1 up to index Count1 - 1, so itemid must hold at least
                // as many entries as item.
                LtId1 = frmObj.itemid;

                string WithAddress1 = "N";
                if (ChkWithAddress.Checked == true)
                {
                    WithAddress1 = "Y";
                }
                else
                {
                    WithAddress1 = "N";
                }

                rptViewer ObjViewer1 = new rptViewer();
                // Report names come without an extension, so ".rpt" is appended. With only one
                // name, SeconReportName1 equals the first name, which selects the single-viewer
                // branch.
                ObjViewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string SeconReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    SeconReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (SeconReportName1 == ObjViewer1.ReportName)
                {
                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // DirectPrint is set to "T" only when print preview is unchecked;
                        // otherwise the viewer keeps its own default.
                        ObjViewer1.DirectPrint = "T";
                    }

                    // MaxCounter1 is read from the company INI and passed as DMFactor, defaulting
                    // to "20" when it is missing.
                    string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));

                    ObjViewer1.ParameterList = ParameterList;

                    ObjViewer1.intid = iId;
                    ObjViewer1.Rptid = LtId1;
                    ObjViewer1.Show();
                }
                else
                {
                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjViewer1.DirectPrint = "T";
                    }

                    string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));

                    ObjViewer1.ParameterList = ParameterList;

                    ObjViewer1.intid = iId;
                    long[] intId1 = new long[1];
                    // With itemid {7, 8, 9}, the first report gets {7} and the second {8, 9}; both
                    // receive the same invoice id array iId.
                    intId1[0] = LtId1[0];
                    ObjViewer1.Rptid = intId1;
                    ObjViewer1.Show();

                    ObjViewer1 = new rptViewer();

                    ObjViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjViewer1.DirectPrint = "T";
                    }

                    Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));

                    ObjViewer1.ParameterList = ParameterList;

                    ObjViewer1.intid = iId;
                    intId1 = new long[Count1 - 1];
                    for (int j = 0; j < Count1 - 1; j++)
                    {
                        intId1[j] = LtId1[j + 1];
                    }
                    ObjViewer1.Rptid = intId1;
                    ObjViewer1.Show();
                }
            }
        }
        /// <summary>
        /// Prints invoices by id string and can send the result by email or WhatsApp. Checked rows
        /// among the first Rows.Count - 1 are joined, for example as "12,15", into strIds1, and the
        /// dialog supplies types, report names and a second id string sent as strIds2. A second
        /// viewer opens only when the first two report names differ, and unlike Print_Invoice both
        /// viewers get the same ids.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int i = 0;
            string strId = "";
            string IdTruck = "";
            List<long> ItemIds = new List<long>();

            for (int j = 0; j < intRows; j++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    strId += id.ToString() + ",";
                    i++;
                }
            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strId = strId.Substring(0, strId.Length - 1);
                string InvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                Forms.Invoice.frmInvoiceMultiTypeNew frmObj = new Forms.Invoice.frmInvoiceMultiTypeNew();
                frmObj.SectionName = "DBSalesRGInvoiceList";
                // InvoiceFlag is "0" for "Invoice" and otherwise the last character of strFlag, so
                // "Invoice2" gives "2". An empty strFlag would make Substring throw
                // ArgumentOutOfRangeException.
                if (strFlag == "Invoice")
                {
                    frmObj.InvoiceFlag = "0";
                }
                else
                {
                    frmObj.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                frmObj.ShowDialog();
                itemType = frmObj.item;
                IdTruck = frmObj.Ids;
                ReportNameInvoice = frmObj.ReportNameInvoice;

                if (itemType.Length == 0)
                {
                    return;
                }

                int Count1 = itemType.Length;

                string WithAddress1 = "N";
                if (ChkWithAddress.Checked == true)
                {
                    WithAddress1 = "Y";
                }
                else
                {
                    WithAddress1 = "N";
                }

                rptViewer ObjViewer1 = new rptViewer();
                ObjViewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // As in Print_Invoice, a single name or two equal names mean only one report.
                string SeconReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    SeconReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // Each read uses key MaxCounter1 with default "20"; the other branch and the
                // second report read it again.
                string Counter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ParameterList = new List<AmisysItem>();

                if (SeconReportName1 == ObjViewer1.ReportName)
                {
                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjViewer1.DirectPrint = "T";
                    }

                    // The list holds nine parameters: the Y/N address flag, the invoice id string,
                    // the dialog's Ids string, the counter, the company name, the GST number, the
                    // fixed state "Gujarat" with code "24", and the charges group. The else branch
                    // and the second report build the same list.
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strId, 0.00));
                    ParameterList.Add(new AmisysItem("strIds2", 0, IdTruck, 0.00));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0.00));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0.00));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));

                    ObjViewer1.ParameterList = ParameterList;
                }
                else
                {
                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjViewer1.DirectPrint = "T";
                    }

                    Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strId, 0.00));
                    ParameterList.Add(new AmisysItem("strIds2", 0, IdTruck, 0.00));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0.00));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0.00));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));

                    ObjViewer1.ParameterList = ParameterList;
                }

                // Delivery is chosen in this order: email when chkEmail is checked, otherwise
                // WhatsApp when chkWhatsapp is checked, otherwise Show for on-screen or direct
                // printing. Email and WhatsApp call Load_Function instead of Show, using MailId or
                // WhatsAppNo.
                if (chkEmail.Checked == true)
                {
                    ObjViewer1.blnmail = true;
                    ObjViewer1.ToEmail = MailId;
                    ObjViewer1.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {

                    string fileName = "";
                    // If the save dialog is cancelled, nothing is sent. When a name is chosen,
                    // ".pdf" is added even if it already ends that way.
                    SaveFileDialog myFile = new SaveFileDialog();
                    myFile.Title = "Save PDF Files";
                    if (myFile.ShowDialog() == DialogResult.OK)
                    {
                        fileName = myFile.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    ObjViewer1.FileName = fileName;
                    ObjViewer1.blnwhatapp = true;
                    ObjViewer1.ToNumber = WhatsAppNo;
                    ObjViewer1.Load_Function();
                }
                else
                {
                    ObjViewer1.Show();
                }

                // ObjViewer1 still holds the first viewer here, so this compares the first report
                // name with the second; they differ only when the dialog returned two distinct
                // names.
                if (SeconReportName1 != ObjViewer1.ReportName)
                {
                    // The second viewer reuses strId and IdTruck unchanged; this method does not
                    // split ids between the two reports.
                    ObjViewer1 = new rptViewer();

                    ObjViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    ObjViewer1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjViewer1.DirectPrint = "T";
                    }

                    Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, WithAddress1, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strId, 0.00));
                    ParameterList.Add(new AmisysItem("strIds2", 0, IdTruck, 0.00));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, Counter, 0.00));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0.00));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0.00));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));

                    ObjViewer1.ParameterList = ParameterList;

                    if (chkEmail.Checked == true)
                    {
                        ObjViewer1.blnmail = true;
                        ObjViewer1.ToEmail = MailId;
                        ObjViewer1.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        string fileName = "";
                        SaveFileDialog myFile = new SaveFileDialog();
                        myFile.Title = "Save PDF Files";
                        if (myFile.ShowDialog() == DialogResult.OK)
                        {
                            fileName = myFile.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling here skips only the second report; the first has already
                            // been shown or sent above.
                            return;
                        }
                        ObjViewer1.FileName = fileName;
                        ObjViewer1.blnwhatapp = true;
                        ObjViewer1.ToNumber = WhatsAppNo;
                        ObjViewer1.Load_Function();
                    }
                    else
                    {
                        ObjViewer1.Show();
                    }
                }
            }
        }
    }
}
