/*
 * Turns the rows ticked in dataGridView1 into report runs, a sales register print, and SMS
 * messages, and handles a few filter and input events on the invoice list form. Each print method
 * scans the grid for checked, visible rows, collects their IM_Id values into a comma-separated
 * string, and passes that string plus period, header and account settings to an rptViewer as
 * AmisysItem parameters. Print_InvoiceListNew and Print_InvoiceListWithRefrence also split rows
 * whose column 5 reads "reference" from ordinary invoices. The print methods and the sales
 * register handler clear every row's tick after showing or printing, so each run starts from an
 * empty selection. Every method catches its own exceptions, shows the message and writes it to the
 * exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Quote;
using AmisysPeriodL;
using ClassLibrary1;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Prints ordinary and reference rows as two separate reports: a main report for normal
        /// invoices and a companion report, named by strRptName1, for reference rows. Either report
        /// is opened only if at least one row of its kind is selected, so one call can open zero,
        /// one or two viewer windows.
        /// </summary>
        public void Print_InvoiceListNew()
        {

            try
            {


                // strIds collects normal invoice IDs and strRefIds collects reference IDs, each as
                // "id," pieces that are trimmed after the loop.
                string strIds = "";
                string strRefIds = "";

                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;

                // arrId and arrId1 are filled only up to intcount and intcount1; any slots past
                // those counts keep their default zero.
                int Rows = this.dataGridView1.Rows.Count - 1;

                int intcount = 0;
                int intcount1 = 0;
                long[] arrId = new long[Rows];
                long[] arrId1 = new long[Rows];
                long ID = 0;


                // A row counts only if its checkbox cell converts to true and the row is visible,
                // so rows hidden by a filter are left out even when ticked.
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {

                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value))
                    {
                        ID = 0;
                        if (this.dataGridView1.Rows[j].Visible == true)
                        {
                            // The null test comes before ToString so that an empty column 5 does
                            // not throw and the row falls into the ordinary branch. Only the exact
                            // lower-case text "reference" routes a row to the reference set.
                            if (this.dataGridView1[5, j].Value != null && this.dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                // IM_Id is parsed with long.Parse, so a blank or non-numeric value
                                // throws and lands in the catch block, which stops the whole
                                // print.
                                ID = long.Parse(this.dataGridView1["IM_Id", j].Value.ToString());
                                strRefIds = strRefIds + ID.ToString() + ",";
                                arrId1[intcount1] = ID;
                                intcount1++;
                            }
                            else
                            {
                                ID = long.Parse(this.dataGridView1["IM_Id", j].Value.ToString());
                                strIds = strIds + ID.ToString() + ",";
                                arrId[intcount] = ID;
                                intcount++;
                            }
                        }
                    }

                }

                // Only the else branch does anything: with no qualifying row of either kind the
                // user is warned and nothing is printed.
                if (intcount > 0 || intcount1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, for example "12,15," becomes "12,15". An empty list
                // stays empty, but its report is then skipped by the count checks further down.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }

                // HeaderFlag becomes "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // initial "Y" is always replaced by one of the two branches.
                string HeaderFlag = "Y";
                if (this.ChkWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }


                // The payment-days flag is fixed at "N" here; nothing in this method changes it.
                string strPymtDays = "N";
                string strRptName = "";
                string strRptName1 = "";
                // These defaults are used when cmbPrintList.Text matches no branch. Branches that
                // set only strRptName, such as "Till Date Cust Due List", "OutStanding" or
                // "TransportList", keep "OPReferenceList1.rpt" for the reference report. The
                // matches are exact string comparisons on the combo text, so spelling and case
                // must agree with the combo items.
                strRptName = "rptInvoiceList.rpt";
                strRptName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strRptName = "rptCustomerWiseSummary.rpt";
                    strRptName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strRptName = "rptAgentWiseSummary.rpt";
                    strRptName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {

                    strRptName = "rptCustDueList.rpt";
                    strRptName1 = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strRptName = "rptTillDateCustomerDueList.rpt";

                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strRptName = "rptCustDueListL.rpt";
                    strRptName1 = "OPrptCustomerDueListL.rpt";


                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {

                    strRptName = "rptAgentWiseDueList.rpt";
                    strRptName1 = "OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strRptName = "AgentCustSummary1.rpt";
                    strRptName1 = "OPAgentCustSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Summary")
                {

                    strRptName = "AgentSummary1.rpt";
                    strRptName1 = "OPAgentSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strRptName = "AgentCommOutStanding.rpt";
                    strRptName1 = "AgentCommOutStanding.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {

                    strRptName = "CommissionBillSummary.rpt";
                    strRptName1 = "CommissionBillSummary.rpt";

                }

                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    strRptName = "rptAgentWiseDueDetailList.rpt";
                  
                }

                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strRptName = "rptAgentWiseDueDetailList.rpt";
                   
                }

                else if (cmbPrintList.Text == "OutStanding")
                {
                    strRptName = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "TransportList")
                {
                    strRptName = "TransportList.rpt";

                }

                // The heading uses ToShortDateString, so its date format follows the current
                // culture, for example "From :  01/04/2023   To :  31/03/2024" under an en-GB
                // culture.
                string strdates = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                // The same variable is reused for the reference report, but a new rptViewer is
                // created there, so the first window stays open on its own instance.
                rptViewer view = new rptViewer();
                List<AmisysItem> Item = new List<AmisysItem>();
                // The main report gets the full parameter set, and strIds1 carries the normal
                // invoice IDs only.
                if (intcount > 0)
                {
                    view.ReportName = strRptName;
                    view.ReportPath = Program.oGlobal.RptPath;


                   Item.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    Item.Add(new AmisysItem("strIds1", 0, strIds, 0));

                    Item.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                    Item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    Item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Item.Add(new AmisysItem("Header", 0, strdates, 0));
                    // Unlike the culture-dependent heading, Todate is always sent as yyyy-MM-dd,
                    // for example "2024-03-31", which gives the report a fixed format to parse.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    Item.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));
                    // HeaderName is always "CUSTOMER DUE LIST", whichever report was chosen from
                    // cmbPrintList.
                    string HeaderName = "CUSTOMER DUE LIST";
                    Item.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    string strBankAccIds = "";
                    // The bank and cash group ids are joined with a comma and passed to GetIds in
                    // one call; the string it returns is forwarded unchanged as BankAccIds.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    Item.Add(new AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    // The commission, discount, goods-return and rate-difference account ids are
                    // converted to strings, like every other parameter value in this list.
                    Item.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    Item.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    Item.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    Item.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    Item.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    Item.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    view.ParameterList = Item;
                    view.Show();
                }
                // The reference report gets only HeaderVisible, strIds1 (now the reference IDs)
                // and CurrentYear, without the date and account parameters the main report
                // receives.
                if (intcount1 > 0)
                {
                    view = new rptViewer();
                    view.ReportName = strRptName1;
                    view.ReportPath = Program.oGlobal.RptPath;
                    Item = new List<AmisysItem>();
                    Item.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    Item.Add(new AmisysItem("strIds1", 0, strRefIds, 0));
                    Item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    view.ParameterList = Item;
                    view.Show();
                }
                // Unticks select-all and writes 0 into every checkbox cell; Convert.ToBoolean(0)
                // is false, so the next scan sees no selection.
                this.chkSelectAll.Checked = false;
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception er)
            {

                // The message combines the form Name, the current method name from reflection, and
                // the exception's Message and Source. It is both shown to the user and written to
                // the log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints ordinary and reference rows together in one viewer: the reference IDs go in as
        /// the strIds1 parameter and both ID arrays are handed to the viewer through intid and
        /// intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {

            try
            {
                string strIds = "";
                string strIds1 = "";

                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;

                int Rows = this.dataGridView1.Rows.Count - 1;

                int intcount = 0;
                int intcount1 = 0;
                long[] arrId = new long[Rows];
                long[] arrId1 = new long[Rows];
                long ID = 0;


                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {

                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value))
                    {
                        ID = 0;
                        if (this.dataGridView1.Rows[j].Visible == true)
                        {
                            // In this method the reference rows fill arrId and strIds, and the
                            // ordinary rows fill arrId1 and strIds1, which is the reverse of the
                            // naming in Print_InvoiceListNew.
                            if (this.dataGridView1[5, j].Value != null && this.dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                ID = long.Parse(this.dataGridView1["IM_Id", j].Value.ToString());
                                arrId[intcount1] = ID;
                                strIds = strIds + ID.ToString() + ",";
                                intcount1++;

                            }
                            else
                            {
                                ID = long.Parse(this.dataGridView1["IM_Id", j].Value.ToString());
                                arrId1[intcount] = ID;
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intcount++;

                            }
                        }
                    }

                }
                if (intcount > 0 || intcount1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list is replaced by "0" so the parameter is never blank. For example,
                // two reference rows and no ordinary rows give strIds "7,9" and strIds1 "0".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                string HeaderFlag = "Y";
                if (this.ChkWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }
                string strPymtDays = "N";

                // Only three report choices apply here: "CustomerWiseSummary", "AgentWiseSummary",
                // or rptInvoiceList.rpt for any other combo text.
                rptViewer view = new rptViewer();
                view.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    view.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    view.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strdates = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                view.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Item = new List<AmisysItem>();


                Item.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                // strIds holds the reference IDs, so only the reference list travels as a report
                // parameter; strIds1 is built but not added to the parameter list.
                Item.Add(new AmisysItem("strIds1", 0, strIds, 0));

                Item.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                Item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Item.Add(new AmisysItem("Header", 0, strdates, 0));
                view.ParameterList = Item;
                // intid receives the ordinary-row array and intRefid the reference-row array, each
                // with zeros in the slots past its count.
                view.intid = arrId1;
                view.intRefid = arrId;
                view.Show();

                this.chkSelectAll.Checked = false;
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints one customer due list from all checked, visible rows, without splitting out
        /// reference rows.
        /// </summary>
        private void Print_CustDueList()
        {

            try
            {
                int Rows = this.dataGridView1.Rows.Count - 1;
                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;

                int intcount = 0;
                long[] arrId = new long[Rows];
                string strIds = "";
                long ID = 0;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {

                    // Every qualifying row goes into one list, whatever column 5 contains.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        ID = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            arrId[intcount] = ID;
                            strIds = strIds + ID.ToString() + ",";
                            intcount++;
                        }
                    }
                }
                if (intcount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim needs no length check because the early return guarantees at least one
                // "id," piece, for example "4,8," becomes "4,8".
                strIds = strIds.Substring(0, strIds.Length - 1);
                string HeaderFlag = "Y";
                if (this.ChkWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }
                string strPymtDays = "N";

                rptViewer view = new rptViewer();
                // "Cust Due List" selects rptCustDueList.rpt; any other combo text, including when
                // this method is reached from other options, selects rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    view.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    view.ReportName = "rptCustDueListL.rpt";
                }
                string strdates = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                view.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Item = new List<AmisysItem>();
                Item.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                Item.Add(new AmisysItem("strIds1", 0, strIds, 0));

                Item.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));

                Item.Add(new AmisysItem("Header", 0, strdates, 0));
                Item.Add(new AmisysItem("OrderBy", 0, "D", 0));

                string HeaderName = "CUSTOMER DUE LIST";
                Item.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                view.ParameterList = Item;
                view.Show();

                this.chkSelectAll.Checked = false;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the sales register for the selected invoices, either straight to the printer or
        /// through a preview window, depending on chkPrintPreview.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string rptOption = "";
                string RptName = "";
                List<Int64> arr = new List<Int64>();
                DataGridViewRow cur = new DataGridViewRow();
                cur = dataGridView1.CurrentRow;
                // The index of the grid's current row is stored in intRow before anything else; if
                // the grid has no current row, cur is null and the Index read throws into the
                // catch block.
                intRow = cur.Index;
                string strSelctedInv = "";
                int intSel = 0;
                // Get_Selected_Invoices returns the selected invoice list as a string and reports
                // how many rows were selected through intSel; a count of zero or less aborts with
                // a warning.
                strSelctedInv = Get_Selected_Invoices(ref intSel);
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete call runs before the selected invoices are inserted through
                // Insert_Data_In_RptInvoice, so the two calls must stay in this order ahead of
                // printing.
                int retValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                rptOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                retValue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strSelctedInv);
                rptViewerCustomer View = new rptViewerCustomer();
                View.ReportName = "SalesRegister.rpt";
                RptName = "SalesRegister.rpt";
                View.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, and only item[0], the machine id, is filled
                // in the ten-slot array passed to the direct print.
                View.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static MyDirect_PrintToPrinter prints at once and the View
                // instance is never shown. With preview on, the machine id is set on the viewer's
                // own item array instead.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    View.item[0] = Program.oGlobal.MacId.ToString();
                    View.Show();
                }
                // Clears every row's checkbox, as the print methods do, once printing or preview
                // has been started.
                int Rows = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled only when FilterFlag is "T"; with any other value a change in the
        /// sales combo has no effect.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                switch (FilterFlag)
                {

                    case "T":

                        Fill_InviceGridView();
                        break;

                }
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Follows the same rule as the sales combo: a new paid-type choice refills the grid only
        /// while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {

                switch (FilterFlag)
                {
                    case "T":

                        Fill_InviceGridView();
                        break;
                }
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens a modal pick list of city keywords positioned near gbWork and copies the chosen
        /// text into txtCity, then moves focus onward.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                Weldano.AmisysItem SelItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // KeyValue 65 to 90 covers the letter keys A to Z; the pressed letter's key name
                // is passed as the list's starting input, while other keys open the list with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frm.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> List = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                List = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    Item.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Item;
                // The popup is placed relative to gbWork's location (710 px right, 30 px up) with
                // a fixed 300 by 350 size.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has made a choice or closed it.
                frm.ShowDialog();
                SelItem = frm.SelItem;
                this.txtCity.Text = SelItem.Text;

                // Sending TAB moves focus to the next control, as if the user had tabbed out of
                // the city box.
                SendKeys.Send("{TAB}");

            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Restricts the lower amount box to numeric input through KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same numeric key filter to the upper amount box.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {

                KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets only digits, backspace and a single decimal point through. The ASCII codes 48 to 57
        /// are '0' to '9', 8 is backspace and 46 is '.'. Setting e.Handled to true discards the
        /// key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // When the text already holds a '.', a second point is rejected. For example, with
                // "12.5" in the box, pressing '.' sets Handled to true, while '7' or backspace is
                // accepted.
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
                    // Without a point yet, '.' is allowed along with digits and backspace. The
                    // check looks only at the key and the current text, so text pasted into the
                    // box is not filtered here.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 46 && e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends an SMS for each invoice or contact record returned for the checked rows. The
        /// return value is true when the user was warned (no selection or no number) or an error
        /// occurred, and false after a normal run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool pblReadData = false;
                int Rows = this.dataGridView1.Rows.Count;
                string strIds = "";
                int intcount = 0;
                int i;

                long ID1 = 0;
                // Unlike the print methods, this loop does not check row visibility, so checked
                // rows hidden by a filter are included.
                for (i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        ID1 = 0;
                        ID1 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + ID1.ToString() + ",";
                        intcount++;
                    }
                }
                // At least one ID exists on this path, so the trailing comma can be cut safely,
                // for example "3,5," becomes "3,5".
                if (intcount > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true with an information message when nothing is checked, which
                    // matches the warning result the caller also gets later.
                    return true;
                }

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                // With intcount above zero, strIds is never empty at this point, so this block
                // always runs.
                if (strIds != "")
                {
                    // strFlag "A" reads records by agent; any other value, including "S", reads
                    // them by customer. Both calls fill AccList by reference alongside the
                    // returned invoice list.
                    if (strFlag == "A")
                    {
                        InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccList, strIds);
                    }
                    else
                    {
                        InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, strIds);
                    }


                    // AccList[k] is read for the same k as InvoiceList[k], so the data layer must
                    // return an account entry at every invoice index; a shorter AccList throws
                    // into the catch block.
                    for (int k = 0; k < InvoiceList.Count; k++)
                    {

                        // The company's own number is the starting value. For strFlag "S" it is
                        // the only number used; for other flags it is replaced or extended by the
                        // account's numbers below.
                        string strMobileNo = Program.oGlobal.SelfMobileNo;
                        // Here Mob1 replaces the default number, and Mob2 to Mob5 are appended
                        // with no separator. The combined string is only tested for emptiness; the
                        // send block below reassigns the number for each call.
                        if (strFlag != "S")
                        {
                            if (AccList[k].AccDetails.CtMob1__AD_CtMob1 != null)
                            {
                                if (AccList[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    strMobileNo = AccList[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                                }
                            }
                            if (AccList[k].AccDetails.CtMob2__AD_CtMob2 != null)
                            {
                                if (AccList[k].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    strMobileNo = strMobileNo + AccList[k].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                            if (AccList[k].AccDetails.CtMob3__AD_CtMob3 != null)
                            {
                                if (AccList[k].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    strMobileNo = strMobileNo + AccList[k].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                            if (AccList[k].AccDetails.CtMob4__AD_CtMob4 != null)
                            {
                                if (AccList[k].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                                {
                                    strMobileNo = strMobileNo + AccList[k].AccDetails.CtMob4__AD_CtMob4.ToString();
                                }
                            }
                            if (AccList[k].AccDetails.CtMob5__AD_CtMob5 != null)
                            {
                                if (AccList[k].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                                {
                                    strMobileNo = strMobileNo + AccList[k].AccDetails.CtMob5__AD_CtMob5.ToString();
                                }
                            }
                        }
                        // An empty result stops the whole method right away, so messages already
                        // sent for earlier records stay sent and later records get none.
                        if (strMobileNo == "")
                        {
                            MessageBox.Show("Enter Number First");
                            pblReadData = true;
                            return true;
                        }
                        // One SmsVariable is filled per invoice with its prefix, numbers, dates,
                        // LR details, amount and names, and the same object is reused for every
                        // number of that invoice.
                        Weldano.SmsVariable sms = new Weldano.SmsVariable();


                        sms.Prefix = InvoiceList[k].Prefix__IM_Prefix;
                        sms.InvNo = InvoiceList[k].InvNo__IM_InvNo;
                        sms.InvoiceNo = InvoiceList[k].InvoiceNumber__IM_InvoiceNo;
                        sms.InvDate = InvoiceList[k].Date__IM_Date;
                        sms.LrNo = InvoiceList[k].LRNo__IM_LRNo;
                        sms.LrDate = InvoiceList[k].LRDate__IM_LRDate;
                        sms.Amount = InvoiceList[k].BillAmt__IM_BillAmt;

                        sms.TransportName = InvoiceList[k].TransportName;
                        sms.CustName = InvoiceList[k].CustName;
                        sms.AgentName = InvoiceList[k].AgentName;
                        // Outside the "S" flag, Send_Message runs once for each non-empty Mob1 to
                        // Mob5, in that order, so an account with three numbers gets three
                        // messages. Under "S" one message goes to the self number.
                        if (strFlag != "S")
                        {
                            if (AccList[k].AccDetails.CtMob1__AD_CtMob1 != null)
                            {
                                if (AccList[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    strMobileNo = AccList[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                                    Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);
                                }
                            }
                            if (AccList[k].AccDetails.CtMob2__AD_CtMob2 != null)
                            {
                                if (AccList[k].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    strMobileNo = AccList[k].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);
                                }
                            }
                            if (AccList[k].AccDetails.CtMob3__AD_CtMob3 != null)
                            {
                                if (AccList[k].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    strMobileNo = AccList[k].AccDetails.CtMob3__AD_CtMob3.ToString();
                                    Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);
                                }
                            }
                            if (AccList[k].AccDetails.CtMob4__AD_CtMob4 != null)
                            {
                                if (AccList[k].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                                {
                                    strMobileNo = AccList[k].AccDetails.CtMob4__AD_CtMob4.ToString();
                                    Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);
                                }
                            }
                            if (AccList[k].AccDetails.CtMob5__AD_CtMob5 != null)
                            {
                                if (AccList[k].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                                {
                                    strMobileNo=AccList[k].AccDetails.CtMob5__AD_CtMob5.ToString();
                                    Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);
                                }
                            }
                        }
                        else
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[k].InvNo__IM_InvNo.ToString(), sms);


                    }



                }



                // Reached only after every record was processed, so it returns false, the initial
                // value of pblReadData.
                return pblReadData;
            }
            catch (Exception er)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception returns true, so the caller gets the same result it receives for
                // the warning exits.
                return true;
            }
        }


    }
}
