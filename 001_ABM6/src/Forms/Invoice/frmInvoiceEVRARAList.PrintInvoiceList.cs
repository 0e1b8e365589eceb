/*
 * Builds and launches the invoice-list reports from this form's grid, and also holds the filter
 * and input handlers that refresh that grid. Most print paths follow the same steps: collect the
 * `IM_Id` of every row that is ticked in column 0 and visible, join the ids into a comma-separated
 * string, read the address, payment-days and ordering choices from the form, and open a report
 * viewer with a named parameter list. The `rptViewerCustomer` paths differ: they first call
 * `Delete_rpt_invoice(0)` and then an insert call on `Program.ObjInvoiceDL`. The viewer then gets
 * only the machine id as its first item. The ids reach that report only through those data-layer
 * calls, so the delete must run before the insert. After a successful print, each grid path
 * unticks every row and clears `chkSelectAll`. Every handler catches exceptions, shows the form
 * name, method name and message, and writes the same text to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Item;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARAList : Form
    {
        #region Print Functions

        /// <summary>
        /// Sends the ticked rows to one or two reports. Rows whose column 5 reads exactly
        /// "reference" go to the report in `rptnameRefrence`; all other ticked rows go to the one
        /// in `rptname`. The `cmbPrintList` choice picks both file names. Each report opens only if
        /// it has at least one id, so a selection of only reference rows opens just the reference
        /// report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIds2 = "";
                DateTime FromDT = amPeriod.FromDate;
                DateTime ToDT = amPeriod.ToDate;

                // Both id arrays are sized one less than the grid's row count. They are filled
                // only up to `Count1` and `Count2`, and this method passes neither array to a
                // viewer.
                int CurrentRow = dataGridView1.Rows.Count - 1;

                int Count1 = 0;
                int Count2 = 0;
                long[] intid = new long[CurrentRow];
                long[] intRefId = new long[CurrentRow];
                // A row counts only when its column 0 value converts to true and the row is
                // visible, so rows hidden by a filter are skipped even if still ticked.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long result = 0;

                        if (dataGridView1.Rows[j].Visible)
                        {
                            // The null check comes before `ToString`, so an empty type cell falls
                            // to the non-reference branch instead of throwing. The match is exact
                            // and case-sensitive.
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                // `long.Parse` throws on an empty or non-numeric `IM_Id` cell. The
                                // catch at the end then reports the error and nothing is printed.
                                result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIds2 = strIds2 + result.ToString() + ",";

                                intRefId[Count2] = result;
                                Count2++;
                            }
                            else
                            {
                                result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIds = strIds + result.ToString() + ",";
                                intid[Count1] = result;
                                Count1++;
                            }
                        }
                    }
                }
                // The empty branch is the path that continues. With no qualifying row, the user is
                // warned and the method returns before any report opens or any tick is cleared.
                if (Count1 > 0 || Count2 > 0 )
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // Removes the trailing comma left by the loop. For example, ids 12 and 15 build
                // "12,15," and leave "12,15". The length check keeps `Substring` from running on
                // an empty string.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }


                // `ChkWithAddress` and `chkWithPymtDays` become the "Y"/"N" values of the
                // `HeaderVisible` and `PymtDaysFlag` report parameters.
                string headeflg = "Y";
                if (ChkWithAddress.Checked)
                {
                    headeflg = "Y";
                }
                else
                {
                    headeflg = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                // Only the exact text "Date" gives "D". Any other text, including an empty combo,
                // gives "N".
                string OrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    OrderBy = "D";
                }
                else
                {
                    OrderBy = "N";
                }

                // Starts from a default pair of report files, and each `cmbPrintList` text may
                // replace one or both. Options that set only `rptname`, such as "Customer Sales
                // Register" or "OutStanding", keep the default reference file
                // "OPReferenceList1.rpt". Text matching none of the branches keeps both defaults.
                // "Agent OutStanding Detail" and "OutStandingDetail" lead to the same file.
                string rptname = "";
                string rptnameRefrence = "";
                rptname = "rptInvoiceList.rpt";
                rptnameRefrence = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptname = "rptCustomerWiseSummary.rpt";
                    rptnameRefrence = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptname = "rptAgentWiseSummary.rpt";
                    rptnameRefrence = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptname = "rptCustDueList.rpt";
                    rptnameRefrence = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    rptname = "rptCustomerWiseInvoiceList.rpt";
                }

                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    rptname = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    rptname = "rptCustDueListL.rpt";
                    rptnameRefrence = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    rptname = "rptAgentWiseDueList.rpt";
                    rptnameRefrence ="OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptname = "AgentCustSummary1.rpt";
                     rptnameRefrence = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptname = "AgentSummary1.rpt";
                    rptnameRefrence = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    rptname = "AgentCommOutStanding.rpt";
                     rptnameRefrence = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    rptname = "AgentCommOutStandingAllBills.rpt";
                    rptnameRefrence = "AgentCommOutStandingAllBills.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    rptname = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    rptname = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Transport-Haste")
                {
                    rptname = "rptTransportHaste.rpt";
                }
                else if (cmbPrintList.Text == "Aknowledgement") 
                {
                    rptname = "rptAcknowledgement.rpt";
                }
                else if (cmbPrintList.Text == "Ackn.Receipt")
                {
                    rptname = "rptInvoiceAckList.rpt";
                }


                // `ToShortDateString` follows the current culture, so this printed heading changes
                // format with the machine's regional settings.
                string Header = "From :  " + FromDT.ToShortDateString() + "   To :  " + ToDT.ToShortDateString();



                // One viewer variable serves both reports. Only the first gets the full parameter
                // list.
                ABM_6.Reports.Master.rptViewer rpt2 = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList2 = new List<AmisysItem>();
                if (strIds.Length > 0)
                {
                    // This block runs only when non-reference ids exist, so `rptname` is never
                    // opened with an empty `strIds1`.
                    rpt2.ReportName = rptname;
                    rpt2.ReportPath = Program.oGlobal.RptPath;
                    ParameterList2.Add(new AmisysItem("HeaderVisible", 0, headeflg, 0d));
                    ParameterList2.Add(new AmisysItem("strIds1", 0, strIds, 0d));
                    ParameterList2.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0d));
                    ParameterList2.Add(new AmisysItem("OrderBy", 0, OrderBy, 0d));
                    ParameterList2.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0d));
                    ParameterList2.Add(new AmisysItem("Header", 0, Header, 0d));

                    // `Todate` is always sent as year-month-day digits, whatever the culture,
                    // unlike `Header`, which uses the short date format.
                    string ToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList2.Add(new AmisysItem("Todate", 0, ToDate.ToString(), 0d));
                    // The heading text is fixed here for every `cmbPrintList` choice, not only for
                    // the due-list reports.
                    string HeaderName = "CUSTOMER DUE LIST";
                    ParameterList2.Add(new AmisysItem("HeaderName", 0, HeaderName, 0d));
                    ParameterList2.Add(new AmisysItem("FooterName", 0,Program.CmpName,0d));
                    string tempIds = "";
                    // Passes the bank and cash group ids joined by a comma to `GetIds`. The
                    // returned string is forwarded as `BankAccIds`, beside the single account ids
                    // from `Program.oGlobal` that follow.
                    tempIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList2.Add(new AmisysItem("BankAccIds", 0, tempIds, 0d));
                    ParameterList2.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0d));
                    ParameterList2.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0d));
                    ParameterList2.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0d));

                    ParameterList2.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0d));
                    ParameterList2.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0d));
                    ParameterList2.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0d));
                    rpt2.ParameterList = ParameterList2;
                    rpt2.Show();
                }
                // A new viewer and a new list are created so the first window keeps its own
                // parameters. The reference report gets only the header flag, its ids and the
                // current year.
                if (strIds2.Length > 0)
                {
                    rpt2 = new ABM_6.Reports.Master.rptViewer();
                    rpt2.ReportName = rptnameRefrence;
                    rpt2.ReportPath = Program.oGlobal.RptPath;
                    ParameterList2 = new List<AmisysItem>();
                    ParameterList2.Add(new AmisysItem("HeaderVisible", 0, headeflg, 0d));
                    ParameterList2.Add(new AmisysItem("strIds1", 0, strIds2, 0d));
                    ParameterList2.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0d));
                    rpt2.ParameterList = ParameterList2;
                    rpt2.Show();
                }

                // Unticking happens only after both reports have been launched. Setting a cell to
                // 0 makes `Convert.ToBoolean` read it as false on the next print.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Joins the form name, the running method's name and the exception message and
                // source. The text is shown to the user and appended to the exception log through
                // `Program.oGlobal.objLog`.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens one report for the ticked, visible rows and also hands the viewer both id arrays.
        /// Here the split is the reverse of `Print_InvoiceListNew`. Reference rows go to `strIds`
        /// and `intRefId`, and other rows go to `strIds2` and `intid`. Only `strIds` is sent as the
        /// `strIds1` parameter.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds2 = "";
                DateTime FromDT = amPeriod.FromDate;
                DateTime ToDT = amPeriod.ToDate;

                int CurrentRow = dataGridView1.Rows.Count - 1;

                int Count1 = 0;
                int Count2 = 0;
                long[] intid = new long[CurrentRow];
                long[] intRefId = new long[CurrentRow];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long result = 0;

                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                // `intRefId` is indexed by `Count2` and `intid` by `Count1`, so
                                // each array holds its ids packed from slot 0 in grid order.
                                intRefId[Count2] = result;
                                strIds = strIds + result.ToString() + ",";

                                Count2++;
                            }
                            else
                            {
                                result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                intid[Count1] = result;
                                strIds2 = strIds2 + result.ToString() + ",";
                                Count1++;
                            }
                        }
                    }
                }
                if (Count1 > 0 || Count2 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" rather than an empty string, so the report parameter
                // always holds at least one number. For example, ticking only non-reference rows
                // sends `strIds1` as "0".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                else
                {
                    strIds2 = "0";
                }

                string headeflg = "Y";
                if (ChkWithAddress.Checked)
                {
                    headeflg = "Y";
                }
                else
                {
                    headeflg = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                // Only "CustomerWiseSummary" and "AgentWiseSummary" change the report file; any
                // other choice prints `rptInvoiceList.rpt`. `OrderBy` is fixed at "D" here, so
                // `cmbOrderBy` has no effect on this path.
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                rpt.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }
                string Header = "From :  " + FromDT.ToShortDateString() + "   To :  " + ToDT.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, headeflg, 0d));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0d));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0d));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0d));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0d));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0d));
                rpt.ParameterList = ParameterList;
                // The arrays are passed at their full allocated length. Slots past the filled
                // counts stay 0.
                rpt.intid = intid;
                rpt.intRefid = intRefId;
                rpt.Show();

                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        /// <summary>
        /// Prints the invoice list through the per-machine staging path. Ticked, visible rows are
        /// kept unless their column 1 cell is painted `LightYellow`. Their ids are written through
        /// `Insert_Data_In_RptInvoice`, and the report is then printed directly or previewed.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int CurrentRow = dataGridView1.Rows.Count;

                string RptName = "";

                List<Int64> ints = new List<long>();

                DataGridViewRow grdRow = new DataGridViewRow();
                // Reads the grid's current row and stores its index in the form field `intRow`.
                // With no current row, `grdRow` is null, and reading `Index` throws into the catch
                // below before any printing.
                grdRow = dataGridView1.CurrentRow;
                intRow = grdRow.Index;
                int i = 0;
                string strIds = "";

                int Count = 0;
                strIds = "";
                strIds = "";
                for (int j = 0; j < CurrentRow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long result = 0;

                        // The colour test compares the text form of the two `Color` values. Rows
                        // whose column 1 style is light yellow are left out even when ticked.
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIds = strIds + result.ToString() + ",";
                                Count++;
                            }
                        }
                    }
                }
                // The staging delete and insert run only when at least one id was collected. The
                // delete comes first so that rows from an earlier print are not mixed into this
                // one.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // This test comes after the staging step. When `Count` is 0, `strIds` is empty and
                // no data-layer call has been made, so returning here leaves the stored data as it
                // was.
                if (Count > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                // Only "Cust Due List" selects `InvoiceList.rpt`; every other `cmbPrintList` value
                // prints `CustWiseInvoiceList.rpt`. `RptName` keeps the same name for the
                // direct-print call, which takes a name rather than the viewer.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rpt.ReportName = "InvoiceList.rpt";
                    RptName = "InvoiceList.rpt";
                }
                else
                {
                    rpt.ReportName = "CustWiseInvoiceList.rpt";
                    RptName = "CustWiseInvoiceList.rpt";
                }
                rpt.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told to expect three parameter fields, but only the first slot of
                // the ten-element array, the machine id, is set.
                rpt.ParameterFieldCount = 3;
                string[] strparameter = new string[10];
                strparameter[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static `MyDirect_PrintToPrinter` prints without showing a
                // window, and the unshown `rpt` instance is not used. With preview on, the machine
                // id goes into `item[0]` and the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, strparameter);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                int intcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < intcount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                         + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a customer due list for every ticked, visible row, with no split between
        /// reference and other rows. All ids go into one `strIds1` parameter.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int CurrentRow = dataGridView1.Rows.Count - 1;
                DateTime FromDT = amPeriod.FromDate;
                DateTime ToDT = amPeriod.ToDate; int Count = 0;

                long[] intid = new long[CurrentRow]; string strIds = ""; long result = 0;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        result = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            result = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            // `Count` is the shared write position for both `intid` and the id
                            // string, so the array holds the same ids as the string, in grid
                            // order.
                            intid[Count] = result;
                            strIds = strIds + result.ToString() + ",";
                            Count++;
                        }
                    }
                }
                if (Count > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Reaching this line needs `Count` > 0, so `strIds` always ends with a comma here
                // and the cut removes just that comma.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string headeflg = "Y";
                if (ChkWithAddress.Checked)
                {
                    headeflg = "Y";
                }
                else
                {
                    headeflg = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();

                // Only the exact text "Cust Due List" selects `rptCustDueList.rpt`; any other
                // selection prints `rptCustDueListL.rpt`.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rpt.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rpt.ReportName = "rptCustDueListL.rpt";
                }

                string Header = "From :  " + FromDT.ToShortDateString() + "   To :  " + ToDT.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();

                ParameterList.Add(new AmisysItem("HeaderVisible", 0, headeflg, 0d));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0d));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0d));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0d));
                // The ordering is fixed at "D" and the heading at "CUSTOMER DUE LIST", whatever
                // `cmbOrderBy` shows.
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0d));
                String HeaderName = "CUSTOMER DUE LIST";
                ParameterList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0d));
                rpt.ParameterList = ParameterList;
                rpt.Show();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the sales register. `Get_Selected_Invoices` supplies the id string and sets
        /// `Count` through its `ref` argument. The ids are staged with the same delete-then-insert
        /// calls as `btnInvoiceList1_Click`, and `SalesRegister.rpt` is printed directly or
        /// previewed depending on `chkPrintPreview`.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int CurrentRow = dataGridView1.Rows.Count;
                string RptName = "";
                string ReportName = "";
                List<Int64> ints = new List<long>();
                DataGridViewRow grdRow = new DataGridViewRow();
                // As in `btnInvoiceList1_Click`, a grid with no current row throws here and the
                // catch reports it before anything is staged.
                grdRow = dataGridView1.CurrentRow;
                intRow = grdRow.Index;
                string strIds = "";
                int Count = 0;

                strIds = Get_Selected_Invoices(ref Count);
                // The selection check comes before the delete, so a click with nothing ticked
                // leaves previously staged rows in place.
                if (Count > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                // The value read from the company INI file lands in `RptName`. The report file
                // used below is set separately as `SalesRegister.rpt`.
                RptName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Sets the form field `Originaldup` to "Original" before the report is produced.
                Originaldup = "Original";
                // The insert follows the delete, so the report sees only this selection's ids.
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice( strIds);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                rpt.ReportName = "SalesRegister.rpt";
                ReportName = "SalesRegister.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                string[] strparameter = new string[10];
                strparameter[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strparameter);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                int intcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < intcount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                        + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Rebuilds the grid on a sales-combo change only while `FilterFlag` is "T". Any other
        /// value leaves the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the customer due list from the filter controls instead of the ticked rows.
        /// "Customer" in `cmbFilter` sends "C" with the customer list's selected id; any other text
        /// sends "A" with the agent list's selected id. The rows are inserted for the `amPeriod`
        /// range after the delete, and the report always opens in preview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string tempStr = "";
                long tempId = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    tempStr = "C";
                    tempId = alstFilter.SelId;
                }
                else
                {
                    tempStr = "A";
                    tempId = alstagent.SelId;
                }
                // The staged rows come from the chosen party, the "C"/"A" code and the period
                // dates. The report gets only the machine id.
                i = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(tempId, tempStr, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "CustomerDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                       + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as `cmbSales_SelectedIndexChanged`: the grid refreshes only when `FilterFlag`
        /// is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same customer-or-agent staging as `btnDueList_Click` and differs only in
        /// opening `AgentDueList.rpt`. The choice of party still follows `cmbFilter`, so a
        /// "Customer" filter stages customer data for this agent report.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string tempStr = "";
                long tempId = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    tempStr = "C";
                    tempId = alstFilter.SelId;
                }
                else
                {
                    tempStr = "A";
                    tempId = alstagent.SelId;
                }
                i = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(tempId, tempStr, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the grid on every change to the city text, with no `FilterFlag` check. This
        /// includes the change made when a city is picked in `txtCity_KeyDown`.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the city box opens a modal city picker filled from keyword group 2. A
        /// letter key (key values 65–90, A to Z) is passed as the picker's starting text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keyWords = new List<ABM6_Item.Keyword>();
                keyWords = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keyWords.Count; i++)
                {
                    // Each keyword becomes a picker item built from its key value and group
                    // number.
                    items.Add(new AmisysItem(keyWords[i].KeyValue__Z_KeyValue, keyWords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The picker is placed at a fixed offset from the `gbWork` group box and given a
                // fixed size.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // Copying the chosen text into `txtCity` fires `txtCity_TextChanged`, which
                // refreshes the grid. If the picker returns no item, reading `Text` throws and the
                // catch reports it. The Tab keystroke then moves focus off the box, so the next
                // key does not reopen the picker at once.
                AmisysItem item = frm.SelItem;
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the lower amount box to a numeric format through the shared key-press check.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                       + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same numeric key-press rule to the upper amount box.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits typing to a decimal number by setting `e.Handled` to true for keys that must be
        /// dropped. Digits 0–9 and Backspace are always accepted, and '.' is accepted only while
        /// the text has no point yet. For example, with "12" the '.' key is allowed; with "12.5" it
        /// is blocked. Text pasted in bypasses this check, and so does a minus sign set in code.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The point test uses the whole current text, not the caret position, so a second
                // '.' is rejected wherever the user places it.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid on every change to the transport text, with no `FilterFlag` check.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
