/*
 * Print routines for the invoice list form. Each one scans dataGridView1 for rows whose first
 * column is checked, joins their IM_Id values into a comma-separated string, picks a .rpt file
 * from cmbPrintList or from a selection dialog, builds an AmisysItem parameter list and opens an
 * rptViewer with it. They share the grid, the address option buttons, the preview, payment-days
 * and last-year check boxes, the amPeriod dates, the company INI file and the LogMessage field.
 * Five of the methods run inside try/catch, log any error and clear the grid selection after
 * printing; Print_Invoice and Print_DelivaryChallan do neither.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using ABM_6.Reports.Master;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : Form
    {
        /// <summary>
        /// Prints the checked invoices through one or two report files chosen in a
        /// frmInvoiceMultiTypeNew dialog. It reads every checked row before the last grid row,
        /// visible or not. It passes the joined IM_Id list as strIds1 and the dialog's Ids as
        /// strIds2. There is no try/catch, so a parse or index failure leaves the method and
        /// reaches its caller.
        /// </summary>
        public void Print_Invoice()
        {
            // Rows.Count - 1 leaves the final grid row out of the scan and also sizes intID, so
            // intID has room for every row this loop can pick.
            int RecCnt = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            long[] intID = new long[RecCnt];
            List<long> intIDList = new List<long>();
            string ids = "";
            string Ids = "";
            for (int i = 0; i < RecCnt; i++)
            {
                long intItemID = 0;
                // Column 0 holds the selection check box; Convert.ToBoolean turns a null cell
                // value into false, so rows never touched are skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // long.Parse throws if the IM_Id cell is null or not a whole number, and
                    // nothing here catches it.
                    intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intID[cnt] = intItemID;
                    // Each id is followed by a comma: rows with ids 12 and 15 give "12,15,", and
                    // the trailing comma is cut once the scan is done.
                    ids = ids + intItemID.ToString() + ",";
                    ++cnt;
                }
            }

            // With no checked row the dialog is never shown and only the warning appears.
            if (cnt > 0)
            {
                // cnt > 0 means ids ends in a comma, so dropping the last character turns "12,15,"
                // into "12,15".
                ids = ids.Substring(0, ids.Length - 1);
                // The dialog is modal; SectionName is set before ShowDialog, and its item, Ids,
                // itemid and ReportNameInvoice values are read only after ShowDialog returns.
                frmInvoiceMultiTypeNew multiType = new frmInvoiceMultiTypeNew();
                multiType.SectionName = "SalesInvoiceList";
                multiType.ShowDialog();
                // itemType and ReportNameInvoice are form fields, so the values taken from this
                // dialog stay on the form after the method returns.
                itemType = multiType.item;
                Ids = multiType.Ids;
                ReportNameInvoice = multiType.ReportNameInvoice;
                // An empty item array from the dialog ends the method without printing anything.
                if (itemType.Length == 0)
                {
                    return;
                }
                int un = itemType.Length;
                long[] itemTypeId = new long[un];
                itemTypeId = multiType.itemid;
                // WithAdd starts as "N" here, as in Print_DelivaryChallan, so with neither address
                // option checked the report gets "N"; the other methods start at "Y".
                string WithAdd = "N";
                if (OptWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    WithAdd = "N";
                }
                rptViewer viewer = new rptViewer();
                // ReportNameInvoice must hold at least one name; an empty array throws
                // IndexOutOfRangeException here.
                viewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // M becomes the second report name when the dialog returned two or more, otherwise
                // the first. Comparing it with the viewer's name picks one viewer or two: names
                // {"A"} or {"A","A"} print A once, {"A","B"} print A then B. Names after the
                // second are ignored.
                string M = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    M = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (M == viewer.ReportName)
                {
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // DirectPrint is set to "T" only when print preview is unchecked;
                        // otherwise the property keeps whatever value rptViewer starts with.
                        viewer.DirectPrint = "T";
                    }
                    // DMFactor is read from the company INI under DBSalesInvoiceList /
                    // MaxCounter1, falls back to "20" when the key is absent, and is passed to the
                    // report as a string.
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> paramList = new List<AmisysItem>();
                    // The report gets five parameters: the address flag, the company name as
                    // footer, DMFactor, the grid ids as strIds1 and the dialog's Ids as strIds2.
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paramList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    viewer.ParameterList = paramList;

                    viewer.Show();
                }
                else
                {
                    // This branch builds the same parameter set twice, once for each viewer, so
                    // the two reports receive identical values and differ only in ReportName.
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        viewer.DirectPrint = "T";
                    }
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paramList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    viewer.ParameterList = paramList;

                    viewer.Show();

                    // A fresh rptViewer is created so the first one, already shown, keeps its own
                    // report name and parameters.
                    viewer = new rptViewer();
                    viewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        viewer.DirectPrint = "T";
                    }
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paramList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    viewer.ParameterList = paramList;
                    viewer.Show();
                }
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Prints a list or summary report of the checked, visible rows. The period comes from
        /// amPeriod, or from spans in the INI when the last-year box is checked. The report file
        /// follows cmbPrintList. The selection is cleared once the viewer is shown, and any
        /// exception is shown in a message box and written to the exception log.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string ids = "";
                string ids1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // When the last-year box is checked, INI Common / Year picks the span. Year 1
                // keeps the picker dates. For any other n, the start year is the first four
                // characters of Year1 and the end year is characters 5 to 8 of Year{n}: Year=3,
                // Year1="2019-2020" and Year3="2021-2022" give 1 April 2019 to 31 March 2022.
                if (chkshowLastyer.Checked == true)
                {
                    int year = 0;
                    // The fallback "F" is not a number, so a missing Year key makes int.Parse
                    // throw, and the catch block reports it.
                    year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                    if (year == 1)
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                    }
                    else
                    {
                        string F = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                        string T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + year, "F");
                        // Substring throws if Year1 is shorter than 4 characters or Year{n}
                        // shorter than 9, and Convert.ToDateTime throws if the extracted text is
                        // not a year; both end in the catch block.
                        F = F.Substring(0, 4);
                        T = T.Substring(5, 4);
                        FromDate = Convert.ToDateTime(F + "-04-01");
                        ToDate = Convert.ToDateTime(T + "-03-31");
                    }
                }
                int RecCnt = dataGridView1.Rows.Count - 1;
                int invCnt = 0;
                int referCount = 0;
                long[] intID = new long[RecCnt];
                long[] refIds = new long[RecCnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    long intItemID = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Only visible rows count, so a checked row that is hidden in the grid is
                        // left out.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 marks reference rows: they go to ids1 and refIds, and all
                            // other rows go to ids and intID. A null column 5 counts as an
                            // ordinary invoice row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids1 = ids1 + intItemID.ToString() + ",";
                                refIds[referCount] = intItemID;
                                referCount++;
                            }
                            else
                            {
                                intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids = ids + intItemID.ToString() + ",";
                                intID[invCnt] = intItemID;
                                invCnt++;
                            }
                        }
                    }
                }

                // Either kind of row passes this check, so a selection made only of reference rows
                // goes on to print with an empty strIds1.
                if (invCnt > 0 || referCount > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The trim is guarded because ids is empty when only reference rows were checked.
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                }

                // WithAdd starts at "Y", so with neither address option checked the report gets
                // "Y".
                string WithAdd = "Y";
                if (OptWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    WithAdd = "N";
                }
                // PymtDaysFlag mirrors chkWithPymtDays as "Y" or "N".
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                rptViewer viewer = new rptViewer();
                // rptInvoiceList.rpt is used for any cmbPrintList text not matched below; the
                // comparisons are exact and case-sensitive.
                viewer.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    viewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    viewer.ReportName = "rptAgentWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "Transport Slip")
                {
                    viewer.ReportName = "TransportSlip.rpt";
                }
                else if (cmbPrintList.Text == "Agent Commission")
                {
                    viewer.ReportName = "rptInvoiceAgentCommList.rpt";
                }
                // The Header text shows the chosen span in the short date format of the current
                // culture.
                string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new AmisysItem("Header", 0, str, 0));
                string agcIds = "";
                // BankAccIds comes from Program.ObjAccountDL.GetIds, called with the bank and cash
                // group values joined by a comma; CommIds is the commission account as text.
                agcIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                paramList.Add(new AmisysItem("BankAccIds", 0, agcIds, 0));
                paramList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                // No DirectPrint is set in this method, so chkPrintPreview has no effect on this
                // report.
                viewer.ParameterList = paramList;
                viewer.Show();

                // After the viewer is shown the selection is cleared: the select-all box is
                // unchecked and every row's column 0 is set to 0, which Convert.ToBoolean reads as
                // false on the next print.
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                // LogMessage is a form field shared by every catch block here; it joins the form's
                // Name, the current method's name, the exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail invoice list for the checked, visible rows. It makes two passes: the
        /// first refuses the whole print if any checked, visible row is a reference row, and the
        /// second collects the ids. The period, address flag and payment-days flag are worked out
        /// as in Print_InvoiceListNew.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string ids = "";
                int tempcnt = dataGridView1.Rows.Count - 1;

                // A single reference row among the checked, visible ones ends the method with a
                // warning, before any date or id work is done.
                for (int i = 0; i < tempcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // The last-year span rule here is the same as in Print_InvoiceListNew, with the
                // same INI keys and the same exceptions on bad values.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                if (chkshowLastyer.Checked == true)
                {
                    int year = 0;
                    year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                    if (year == 1)
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                    }
                    else
                    {
                        string F = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                        string T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + year, "F");
                        F = F.Substring(0, 4);
                        T = T.Substring(5, 4);
                        FromDate = Convert.ToDateTime(F + "-04-01");
                        ToDate = Convert.ToDateTime(T + "-03-31");
                    }
                }
                int invCnt = 0;
                long[] intID = new long[tempcnt];

                // Every checked, visible row is taken here, whatever column 5 holds, since
                // reference rows were already refused.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intItemID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids = ids + intItemID.ToString() + ",";
                            intID[invCnt] = intItemID;
                            invCnt++;
                        }
                    }
                }

                if (invCnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // invCnt > 0 already means ids ends in a comma; the guard only repeats that.
                if (ids.Length > 0)
                    ids = ids.Substring(0, ids.Length - 1);

                string WithAdd = "Y";
                if (OptWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    WithAdd = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                rptViewer viewer = new rptViewer();
                // Only this one report file is used, since cmbPrintList is not read in this
                // method. Its parameters match Print_InvoiceListNew without BankAccIds and
                // CommIds.
                viewer.ReportName = "rptInvoiceDetailsList.rpt";

                string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new AmisysItem("Header", 0, str, 0));
                viewer.ParameterList = paramList;
                viewer.Show();

                this.chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a delivery challan, packing slip or metre challan for the checked, visible rows,
        /// choosing the layout from cmbPrintList. A checked, visible row that is a reference row,
        /// or has no value in column 5, stops the method with a warning, and nothing is printed.
        /// There is no try/catch, and the selection is left as it was.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int RecCnt = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            long[] intID = new long[RecCnt];
            List<long> intIDList = new List<long>();
            string ids = "";

            // reportDelvMemo goes to the viewer as Rptid; only its first slot is set, to 1, and
            // the rest stay 0.
            long[] reportDelvMemo = new long[RecCnt];

            // This scan stops before the last grid row, since RecCnt is Rows.Count - 1.
            for (int i = 0; i < RecCnt; i++)
            {
                long intItemID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Only a non-null column 5 other than "reference" is accepted. The else
                        // branch covers both reference rows and rows whose column 5 is null, and
                        // it returns at the first such row.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids = ids + intItemID.ToString() + ",";
                            intID[cnt] = intItemID;
                            ++cnt;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

            }


            if (cnt > 0)
            {
                ids = ids.Substring(0, ids.Length - 1);
                string WithAdd = "N";
                if (OptWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    WithAdd = "N";
                }
                reportDelvMemo[0] = 1;
                rptViewer viewer = new rptViewer();
                string str = "";
                // Mtrs Challan uses its own layout with an empty Header. Packing Slip and every
                // other choice share DeliveryChallanReport.Rpt and differ only in the Header title
                // passed in.
                if (cmbPrintList.Text == "Mtrs Challan")
                {
                    viewer.ReportName = "DeliveryChallanMReport.Rpt";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    viewer.ReportName = "DeliveryChallanReport.Rpt";
                    str = "P A C K I N G   S L I P";
                }
                else
                {
                    viewer.ReportName = "DeliveryChallanReport.Rpt";
                    str = "D E L I V E R Y   C H A L L A N";
                }
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    viewer.DirectPrint = "T";
                }
                // DMFactor here comes from the ChallanList section instead of DBSalesInvoiceList,
                // still defaulting to "20".
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                paramList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                paramList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                paramList.Add(new AmisysItem("Header", 0, str, 0));
                paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                viewer.ParameterList = paramList;
                // Besides the strIds1 string, the viewer also gets the ids as the intID array: its
                // first cnt slots hold the ids in grid order and any remaining slots stay 0.
                viewer.intid = intID;
                viewer.Rptid = reportDelvMemo;
                viewer.Show();
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Prints a customer due list for the checked, visible rows over the period, choosing
        /// rptCustDueList.rpt or rptCustDueListL.rpt from cmbPrintList. Reference rows get no
        /// special handling here. The selection is cleared after printing, and errors go to the
        /// message box and the exception log.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int RecCnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // The last-year span rule is the same as in Print_InvoiceListNew.
                if (chkshowLastyer.Checked == true)
                {
                    int year = 0;
                    year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                    if (year == 1)
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                    }
                    else
                    {
                        string F = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                        string T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + year, "F");
                        F = F.Substring(0, 4);
                        T = T.Substring(5, 4);
                        FromDate = Convert.ToDateTime(F + "-04-01");
                        ToDate = Convert.ToDateTime(T + "-03-31");
                    }
                }
                int cnt = 0;
                long[] intID = new long[RecCnt];
                string ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intItemID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            intID[cnt] = intItemID;
                            ids = ids + intItemID.ToString() + ",";
                            ++cnt;
                        }
                    }
                }
                // The period is computed before this check but is used only when at least one row
                // was picked.
                if (cnt > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    string WithAdd = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        WithAdd = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        WithAdd = "N";
                    }
                    string PymtDaysFlag = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        PymtDaysFlag = "Y";
                    }
                    else
                    {
                        PymtDaysFlag = "N";
                    }
                    rptViewer viewer = new rptViewer();

                    // Any text other than "Cust Due List" selects the L variant.
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        viewer.ReportName = "rptCustDueList.rpt";
                    }
                    else
                    {
                        viewer.ReportName = "rptCustDueListL.rpt";
                    }

                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                    paramList.Add(new AmisysItem("Header", 0, str, 0));
                    paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    // HeaderName is fixed text. This report also gets Header, OrderBy "D" and
                    // PymtDaysFlag, but not CurrentYear.
                    string HeadName = "CUSTOMER DUE LIST";
                    paramList.Add(new AmisysItem("HeaderName", 0, HeadName, 0));
                    viewer.ParameterList = paramList;
                    viewer.Show();

                    this.chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the checked, visible rows whose column 1 cell is not
        /// shaded light yellow. It passes the period and the address and payment-days flags. The
        /// selection is cleared once the viewer is shown, and errors are shown and logged.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int RecCnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                if (chkshowLastyer.Checked == true)
                {
                    int year = 0;
                    year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                    if (year == 1)
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                    }
                    else
                    {
                        string F = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                        string T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + year, "F");
                        F = F.Substring(0, 4);
                        T = T.Substring(5, 4);
                        FromDate = Convert.ToDateTime(F + "-04-01");
                        ToDate = Convert.ToDateTime(T + "-03-31");
                    }
                }
                int cnt = 0;
                long[] intID = new long[RecCnt];
                string ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intItemID = 0;
                        // Rows are filtered by the back color of their column 1 cell, and those
                        // painted LightYellow are left out even when checked. The test compares
                        // the colors' ToString text, so it matches cells whose style color was set
                        // from Color.LightYellow. A cell with no style color has Color.Empty and
                        // is kept.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intID[cnt] = intItemID;
                                ids = ids + intItemID.ToString() + ",";
                                ++cnt;
                            }
                        }
                    }
                }

                // If every checked row is yellow or hidden, cnt stays 0 and only the warning is
                // shown.
                if (cnt > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    string WithAdd = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        WithAdd = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        WithAdd = "N";
                    }
                    string PymtDaysFlag = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        PymtDaysFlag = "Y";
                    }
                    else
                    {
                        PymtDaysFlag = "N";
                    }
                    // This report gets only four parameters: no OrderBy, CurrentYear or footer is
                    // passed.
                    rptViewer viewer = new rptViewer();
                    viewer.ReportName = "rptAgentWiseDueList.rpt";
                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                    paramList.Add(new AmisysItem("Header", 0, str, 0));
                    viewer.ParameterList = paramList;
                    viewer.Show();

                    this.chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints an agent summary or an agent-customer summary for the checked, visible rows that
        /// are not yellow, using the same row filter as Print_AgentWiseOutstandingNew. The
        /// cmbPrintList text is read once at the start into flag, which later picks the report
        /// file.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string flag = cmbPrintList.Text.ToString();
                int RecCnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                if (chkshowLastyer.Checked == true)
                {
                    int year = 0;
                    year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                    if (year == 1)
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                    }
                    else
                    {
                        string F = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                        string T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + year, "F");
                        F = F.Substring(0, 4);
                        T = T.Substring(5, 4);
                        FromDate = Convert.ToDateTime(F + "-04-01");
                        ToDate = Convert.ToDateTime(T + "-03-31");
                    }
                }
                int cnt = 0;
                long[] intID = new long[RecCnt];
                string ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intItemID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intItemID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intID[cnt] = intItemID;
                                ids = ids + intItemID.ToString() + ",";
                                ++cnt;
                            }
                        }
                    }
                }

                if (cnt > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    string WithAdd = "Y";
                    if (OptWithAddress.Checked == true)
                    {
                        WithAdd = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        WithAdd = "N";
                    }
                    rptViewer viewer = new rptViewer();
                    // Only the exact text "Agent Summary" picks AgentSummary1.rpt; anything else
                    // gives AgentCustSummary1.rpt.
                    if (flag == "Agent Summary")
                    {
                        viewer.ReportName = "AgentSummary1.rpt";
                    }
                    else { viewer.ReportName = "AgentCustSummary1.rpt"; }
                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    // This report gets just the address flag, the ids and the period header; the
                    // payment-days box is not read in this method.
                    List<AmisysItem> paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, ids, 0));
                    paramList.Add(new AmisysItem("Header", 0, str, 0));
                    viewer.ParameterList = paramList;
                    viewer.Show();

                    this.chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
