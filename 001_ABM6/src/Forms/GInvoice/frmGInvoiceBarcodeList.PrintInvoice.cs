/*
 * Builds and launches the invoice list form's report prints from the rows ticked in dataGridView1,
 * and handles a few of its grid and filter events. btnPrintNew_Click reads the chosen cmbPrintList
 * entry, checks the e-mail prerequisites and hands off to one print routine. The routines here
 * collect the IM_Id values of ticked rows, usually as a comma-joined string, fill a report
 * viewer's name, path and parameter list, and then show it, print it directly or mail it. The
 * invoice routines first open frmInvoiceMultiTypeNew and store its chosen types and report names
 * in the form fields itemType and ReportNameInvoice, splitting the output over two viewers when
 * two different names come back. MailId is set by the e-mail check in btnPrintNew_Click and read
 * by the print routines when the E-mail box is ticked, while filter changes refill the grid
 * through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ABM_6;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.Drawing.Printing;
using System.Data.OleDb;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for ticked rows that are visible and not highlighted,
        /// passing their ids as one comma-joined parameter, then unticks every row. Any exception
        /// is shown and logged, and no report opens.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int i = dataGridView1.Rows.Count - 1;
                DateTime dt = amPeriod.FromDate;
                DateTime dt1 = amPeriod.ToDate;
                int j = 0;
                long[] arr = new long[i];
                string str = "";
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean reads a null cell and the 0
                    // written back at 76 as false, so cleared rows count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        // Compares the colours by their text form, so only a back colour that
                        // prints the same as Color.LightYellow counts as highlighted. Highlighted
                        // rows are left to the reference handling in the other agent prints.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            // Rows hidden in the grid are still in Rows, so visibility has to be
                            // tested explicitly or hidden rows would be printed too.
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arr[j] = lid;
                                // Each id is followed by a comma: ids 12 and 40 build "12,40,",
                                // which the Substring at 54 trims to "12,40".
                                str = str + lid.ToString().ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
                // j counts only accepted rows, so zero covers both nothing ticked and every ticked
                // row being hidden or highlighted.
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Runs only when j > 0, so str holds at least one id and a trailing comma to
                    // drop.
                    str = str.Substring(0, str.Length - 1);
                    string strWithAddress = "Y";
                    // HeaderVisible is sent as Y when the With Address box is ticked and as N
                    // otherwise; the initial Y is always overwritten.
                    if (ChkWithAddress.Checked == true)
                    {
                        strWithAddress = "Y";
                    }
                    else
                    {
                        strWithAddress = "N";
                    }
                    rptViewer oprt = new rptViewer();
                    oprt.ReportName = "rptAgentWiseDueList.rpt";
                    string Agent1 = "From :  " + dt.ToShortDateString() + "   To :  " + dt1.ToShortDateString();
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> items0 = new List<AmisysItem>();
                    // The report receives its filters only through these named parameters, with
                    // strIds1 carrying the id list built above.
                    items0.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items0.Add(new AmisysItem("strIds1", 0, str, 0));
                    oprt.ParameterList = items0;
                    oprt.Show();
                    // After the viewer opens, the selection is cleared: Select All is unticked and
                    // 0 is written to every tick cell, including rows that were skipped above.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : text Source : source". It is
                // shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region CustomerWise Outstanding Report
        /// <summary>
        /// Stages report data in two passes and opens AgentCustSummary.rpt or AgentSummary.rpt.
        /// When references are shown, the first pass sends ticked, visible, highlighted rows to
        /// Insert_DataFromReference_In_RptInvoice. The second pass sends ticked, visible, ordinary
        /// rows to Insert_AgentCustList_In_RptInvoiceNew. The viewer is given only the machine id
        /// as its first parameter, not the id list.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strAgent = cmbPrintList.Text.ToString();
                string str = "";
                int j = 0;
                // Runs before both inserts, so whatever it removes cannot include the rows staged
                // below; its return value is not checked.
                int p = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                str = "";
                // Both loops stop before the last grid row, which the double-click handler also
                // treats as not a data row.
                int iCount = dataGridView1.Rows.Count - 1;
                int i;
                // With references shown, highlighted rows are staged by the reference insert here,
                // and ordinary rows by the later insert.
                if (chkShowreference.Checked == true)
                {
                    for (i = 0; i < iCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lid = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {

                                    // Under "Agent Summary", a highlighted row whose column 5
                                    // reads "reference" stops the whole print. By then
                                    // Delete_rpt_invoice has already run, and no insert happens.
                                    if (strAgent == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    str = str + lid.ToString().ToString() + ",";
                                    j = j + 1;
                                }
                            }
                        }
                    }
                    // j is not reset after this pass, so reference rows alone are enough to pass
                    // the empty check at 152.
                    if (j > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                        p = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(str);
                    }
                    else
                    {
                        str = "";
                    }
                }
                // Only the id list is reset here; j keeps counting across both passes.
                str = "";
                for (i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                str = str + lid.ToString().ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // If only highlighted rows were ticked, j > 0 but str is empty, so no customer
                    // insert runs and the report opens with just the reference rows staged above.
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                        // The second argument is "C" for the "AgentWise CustList" entry and empty
                        // for every other entry.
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
                    rptViewerCustomer oprt = new rptViewerCustomer();
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        oprt.ReportName = "AgentCustSummary.rpt";
                    }
                    else
                    {
                        oprt.ReportName = "AgentSummary.rpt";
                    }
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first, the machine id, is
                    // filled here.
                    oprt.ParameterFieldCount = 3;
                    oprt.item[0] = Program.oGlobal.MacId.ToString();
                    oprt.Show();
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

        #region AgentWise Outstanding Report
        /// <summary>
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt from the same selection rules as
        /// Print_AgentWiseOutstandingNew: ticked rows that are visible and not highlighted, with
        /// ids passed in strIds1. With references shown, it first scans for a reference row and
        /// refuses to print if it finds one. No staging insert is made here.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strAgent = cmbPrintList.Text.ToString();
                int iCount = dataGridView1.Rows.Count - 1;
                int i;
                if (chkShowreference.Checked == true)
                {
                    for (i = 0; i < iCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // Blocks only when the chosen entry is exactly "Agent summaryNew".
                                // This scan ignores highlight colour and covers every ticked,
                                // visible row except the last grid row.
                                if (strAgent == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime dt = amPeriod.FromDate;
                DateTime dt1 = amPeriod.ToDate;
                int j = 0;
                // Uses the rows-less-one count as the array size, while the loop below walks every
                // grid row.
                long[] arr = new long[iCount];
                string str = "";
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arr[j] = lid;
                                str = str + lid.ToString().ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
                // j counts only rows that passed all three tests, so zero means nothing qualified.
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    str = str.Substring(0, str.Length - 1);
                    string strWithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        strWithAddress = "Y";
                    }
                    else
                    {
                        strWithAddress = "N";
                    }
                    rptViewer oprt = new rptViewer();
                    // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other
                    // entry, including "Agent summaryNew", gets AgentCustSummary1.rpt.
                    if (strAgent == "Agent Summary")
                    {
                        oprt.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        oprt.ReportName = "AgentCustSummary1.rpt";
                    }
                    string Agent1 = "From :  " + dt.ToShortDateString() + "   To :  " + dt1.ToShortDateString();
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> items0 = new List<AmisysItem>();
                    items0.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items0.Add(new AmisysItem("strIds1", 0, str, 0));
                    oprt.ParameterList = items0;
                    oprt.Show();
                    // Clears the selection after the viewer opens, writing 0 into every tick cell.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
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
        /// Sets the period picker to month-wise with the "All" month entry before refilling, so the
        /// grid reloads from that period rather than the previous one.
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

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid so that it matches the new state of the show-reference box.
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Open_Tranaction
        /// <summary>
        /// Opens the transaction dialog for the current row as a modal window, passing the id,
        /// invoice number, date, customer name and amount read from named columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Invoice.frmTranaction frminvTran = new Invoice.frmTranaction();
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                int i = dgvr.Index;
                // The last grid row is ignored; the print loops also stop before it.
                if (dataGridView1.Rows.Count - 1 == i)
                {
                    return;
                }
                long lid = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                frminvTran.Id = lid;
                frminvTran.InvoiceNum = dataGridView1["IM_StrInvNo", i].Value.ToString();
                // The date is converted to text and parsed back, so the cell text must parse under
                // the current culture or the catch below reports it.
                frminvTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                frminvTran.AccName = dataGridView1["CustName", i].Value.ToString();
                frminvTran.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                frminvTran.TableName = "invoice_transaction";
                frminvTran.StartPosition = FormStartPosition.CenterParent;
                frminvTran.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                // Refills the grid whenever the agent list selection changes.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // Places alstagent 430 pixels right of and 96 below gbWork's corner at 420 by 350,
                // and sets its company object, section name and agent group number from globals.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420; alstagent.H_Height = 350;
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

        #region New Print_Invoice
        /// <summary>
        /// Prints the ticked invoices through reports chosen in the frmInvoiceMultiTypeNew dialog,
        /// passing the ids as an array rather than as a string. If the dialog returns two different
        /// report names, the work is split over two viewers. There is no try block here, so
        /// exceptions reach the caller.
        /// </summary>
        public void Print_Invoice()
        {
            // Selection here checks only the tick box: visibility and highlight colour are
            // ignored, and the last grid row is skipped.
            int i = dataGridView1.Rows.Count - 1;
            int j = 0;
            long[] arr = new long[i];
            List<long> myLong = new List<long>();
            for (int k = 0; k < i; k++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, k].Value))
                {
                    lid = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                    arr[j] = lid;
                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                string strinvtypeopt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Invoice.frmInvoiceMultiTypeNew oinv = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog is modal. Its chosen types and report names are copied into the form
                // fields itemType and ReportNameInvoice after it closes.
                oinv.ShowDialog();
                itemType = oinv.item;
                ReportNameInvoice = oinv.ReportNameInvoice;
                // An empty type list means nothing was chosen, so nothing prints.
                if (itemType.Length == 0) { return; }
                int length = itemType.Length;
                long[] Rid = new long[length];
                Rid = oinv.itemid;
                string strWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                rptViewer oprt = new rptViewer();
                oprt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // ReportName equals the first name when only one name came back or when both names
                // match. In that case a single viewer handles every report id; otherwise the ids
                // are split.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (ReportName == oprt.ReportName)
                {
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // With Print Preview unticked, the viewer is told to print directly ("T").
                        oprt.DirectPrint = "T";
                    }
                    // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section of the
                    // company INI, and defaults to "20" when the key is missing.
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> items = new List<AmisysItem>();
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oprt.ParameterList = items;
                    // intid carries the selected invoice ids; Rptid carries the report ids
                    // returned by the dialog.
                    oprt.intid = arr;
                    oprt.Rptid = Rid;
                    oprt.Show();
                }
                else
                {
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oprt.DirectPrint = "T";
                    }
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> items = new List<AmisysItem>();
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oprt.ParameterList = items;
                    oprt.intid = arr;
                    // Split case: the first viewer receives only the first report id.
                    long[] Rid1 = new long[1];
                    Rid1[0] = Rid[0];
                    oprt.Rptid = Rid1;
                    oprt.Show();

                    oprt = new rptViewer();
                    oprt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oprt.DirectPrint = "T";
                    }
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    items = new List<AmisysItem>();
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oprt.ParameterList = items;
                    oprt.intid = arr;
                    // The second viewer receives Rid[1] onward: Rid {7,8,9} becomes {8,9}. Both
                    // viewers print the same invoice ids.
                    Rid1 = new long[length - 1];
                    for (int k = 0; k < length - 1; k++)
                    {
                        Rid1[k] = Rid[k + 1];
                    }
                    oprt.Rptid = Rid1;
                    oprt.Show();
                }
            }
        }
        #endregion

        #region Print_Invoice1
        /// <summary>
        /// Prints ticked invoices through the report names chosen in frmInvoiceMultiTypeNew. The
        /// ids go in strIds1, and the dialog's Ids go in strIds2. Depending on the E-mail box, each
        /// viewer mails its report or is shown. There is no try block here; btnPrintNew_Click
        /// catches and logs anything thrown.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int i = dataGridView1.Rows.Count - 1;
            int j = 0;
            string str = "";
            string strorderList = "";
            List<long> myLong = new List<long>();
            // Only the tick box decides selection here, and the final grid row is skipped.
            for (int k = 0; k < i; k++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, k].Value))
                {
                    lid = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                    str = str + lid.ToString().ToString() + ",";
                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                str = str.Substring(0, str.Length - 1);
                string strinvtypeopt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Invoice.frmInvoiceMultiTypeNew oinv = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                oinv.SectionName = "DBSalesGInvoiceList";
                // The flag becomes the dialog's InvoiceFlag: "0" for plain "Invoice", otherwise
                // its last character, so "Invoice3" gives "3".
                if (strFlag == "Invoice") { oinv.InvoiceFlag = "0"; }
                else
                { oinv.InvoiceFlag = strFlag.Substring(strFlag.Length - 1); }
                oinv.ShowDialog();
                itemType = oinv.item;
                strorderList = oinv.Ids;
                ReportNameInvoice = oinv.ReportNameInvoice;
                // An empty type list from the dialog cancels the print.
                if (itemType.Length == 0) { return; }
                int length = itemType.Length;
                string strWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                rptViewer oprt = new rptViewer();
                oprt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // A second, different report name sends the code to the two-viewer branch below.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> items = new List<AmisysItem>();
                if (ReportName == oprt.ReportName)
                {
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oprt.DirectPrint = "T";
                    }
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("strIds1", 0, str, 0));
                    items.Add(new AmisysItem("strIds2", 0, strorderList, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals here, not values read from settings.
                    items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    items.Add(new AmisysItem("StateCode", 0, "24", 0));
                    items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oprt.ParameterList = items;
                    // With E-mail ticked, the viewer sets its mail flag, takes MailId (filled by
                    // btnPrintNew_Click from the customer's account) and calls Load_Function
                    // instead of Show.
                    if (chkEmail.Checked == true)
                    {
                        oprt.blnmail = true;
                        oprt.ToEmail = MailId;
                        oprt.Load_Function();
                    }
                    else
                    {
                        oprt.Show();
                    }
                }
                else
                {
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oprt.DirectPrint = "T";
                    }
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    items = new List<AmisysItem>();
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("strIds1", 0, str, 0));
                    items.Add(new AmisysItem("strIds2", 0, strorderList, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    items.Add(new AmisysItem("StateCode", 0, "24", 0));
                    items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oprt.ParameterList = items;
                    if (chkEmail.Checked == true)
                    {
                        oprt.blnmail = true;
                        oprt.ToEmail = MailId;
                        oprt.Load_Function();
                    }
                    else
                    {
                        oprt.Show();
                    }

                    // Unlike Print_Invoice, both viewers here receive identical parameters and
                    // differ only in their report name.
                    oprt = new rptViewer();
                    oprt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    oprt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oprt.DirectPrint = "T";
                    }
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    items = new List<AmisysItem>();
                    items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    items.Add(new AmisysItem("strIds1", 0, str, 0));
                    items.Add(new AmisysItem("strIds2", 0, strorderList, 0));
                    items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    items.Add(new AmisysItem("StateCode", 0, "24", 0));
                    items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oprt.ParameterList = items;
                    if (chkEmail.Checked == true)
                    {
                        oprt.blnmail = true;
                        oprt.ToEmail = MailId;
                        oprt.Load_Function();
                    }
                    else
                    {
                        oprt.Show();
                    }
                }
            }
        }
        #endregion

        #region Print DelivaryChallan
        /// <summary>
        /// Prints a packing slip for ticked, visible rows, refusing the whole print if any such row
        /// is a reference row. The report is chosen from the combo text, and the ids are passed as
        /// a comma-joined strIds1 string. The report is mailed or shown depending on the E-mail
        /// box.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int i = dataGridView1.Rows.Count - 1;
            int j = 0;
            List<long> myLong = new List<long>();
            string str = "";
            for (int k = 0; k < i; k++)
            {
                long lid = 0;
                if (Convert.ToBoolean(dataGridView1[0, k].Value))
                {
                    if (dataGridView1.Rows[k].Visible == true)
                    {
                        // A ticked, visible row whose column 5 is null or reads "reference" aborts
                        // the print, so every selected row must carry some other value there.
                        if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() != "reference")
                        {
                            lid = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            str = str + lid.ToString().ToString() + ",";
                            j = j + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
            else
            {
                // Reached only with j > 0, so str ends in a comma that can be dropped.
                str = str.Substring(0, str.Length - 1);
                string strWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                string PrintType = "P A C K I N G   S L I P";
                rptViewer oprt = new rptViewer();
                // "Packing Slip-Double" selects the double report; every other entry uses
                // rptPackingSlip.Rpt.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    oprt.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    oprt.ReportName = "rptPackingSlip.Rpt";
                }
                oprt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oprt.DirectPrint = "T";
                }
                // Unlike the invoice prints, MaxCounter1 is read here from the ChallanList
                // section.
                string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> items = new List<AmisysItem>();
                items.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                items.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                items.Add(new AmisysItem("Header", 0, PrintType, 0));
                items.Add(new AmisysItem("strIds1", 0, str, 0));
                oprt.ParameterList = items;
                // For e-mail, Load_Function sends to the customer address in MailId.
                if (chkEmail.Checked == true)
                {
                    oprt.blnmail = true;
                    oprt.ToEmail = MailId;
                    oprt.Load_Function();
                }
                else
                {
                    oprt.Show();
                }
            }
        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches the chosen print entry. E-way bill generation entries run first. With E-mail
        /// ticked, it checks that every ticked row belongs to one customer who has an address, and
        /// fills MailId. The remaining entries are then routed by their exact combo text to one
        /// print routine.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry returns without printing.
                if (cmbPrintList.Text == "-------------") { return; }
                // E-way bill entries other than printing are handled before the e-mail checks, so
                // the E-mail box has no effect on them. Printing runs after the e-mail check.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    Generate_EwayBill();
                    return;
                }
                // Mailing needs one recipient, so every ticked row must share a customer, and that
                // customer's account must supply an address.
                if (chkEmail.Checked)
                {
                    int j = 0;
                    long Cust = 0; ;
                    // This loop checks every row, including hidden and highlighted ones.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first ticked row fixes the customer id. Any later ticked row
                            // with a different IM_CustId stops the print.
                            if (j == 0)
                            {
                                Cust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (Cust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            j = j + 1;

                        }
                    }
                    if (j <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dtAcc = new DataTable();
                    // Rows[0] is read without a count check, so this expects the account read to
                    // return at least one row; otherwise the catch below reports the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Cust, ref dtAcc);
                    // MailId is cleared first, so an address from an earlier customer cannot carry
                    // over to this print.
                    MailId = "";
                    if (dtAcc.Rows[0]["AD_Email"] != null && dtAcc.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtAcc.Rows[0]["AD_Email"].ToString();
                    }
                    // An address made only of whitespace counts as missing.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                string strPrint = cmbPrintList.Text;
                // "Invoice" and its numbered variants go to Print_Invoice1, which turns the
                // trailing digit into the dialog flag.
                if (strPrint == "Invoice" || strPrint == "Invoice1" || strPrint == "Invoice2" || strPrint == "Invoice3" || strPrint == "Invoice4")
                {
                    Print_Invoice1(strPrint);
                }
                else if (strPrint == "GST Summary" || strPrint == "TCS Summary" || strPrint == "GST Summary-HSNDetails"
                   || strPrint == "GST Summary-Details" || strPrint == "CustWise GST Summary" || strPrint == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (strPrint == "Challan" || strPrint == "Challan Trasport" || strPrint == "Challan-Double" || strPrint == "Packing Slip" || strPrint == "Packing Slip-Double"
                    || strPrint == "Packing Slip-Triplicate" || strPrint == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (strPrint == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any entry not matched above falls through to Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // Failures in this handler and in the routines it calls without their own try
                // block end up here, where they are shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
