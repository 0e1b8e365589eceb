/*
 * Builds and opens report previews for invoice rows ticked in the grid of the invoice agency list,
 * and sends SMS messages for the grid's current row. Most print methods follow one path: scan
 * dataGridView1 for rows whose first-column checkbox is ticked, read each row's IM_Id, join the
 * ids into a comma-separated string, pick a .rpt file name, fill a parameter list and show a
 * Reports.Master.rptViewer. btnPrintNew_Click is the entry point that routes the text chosen in
 * cmbPrintList to one of these methods. After a report is shown, most methods untick Select All
 * and clear every row's checkbox, so the next print starts with no selection. Errors inside the
 * guarded methods are shown in a message box and written to the exception log with the form and
 * method name.
 */
using System;
using System.Data.SqlClient;



using System.Windows.Forms;
using System.Data.OleDb;
using Weldano;
using System.Collections.Generic;

using ClassLibrary1;


using Microsoft.Win32;

using ABM_6.Forms.Voucher;

using Microsoft.Office.Interop.Excel;

using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList : Form
    {
        /// <summary>
        /// Prints the bills-and-payments report for ticked visible rows over the period in
        /// amPeriod, passing along the ids returned for the bank account group.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                // n is one less than the row count and only sizes L; the ids that reach the report
                // travel in strIds1.
                int n = this.dataGridView1.Rows.Count - 1;
                int i;
                DateTime D1 = amPeriod.FromDate;
                DateTime D2 = amPeriod.ToDate;

                i = 0;
                long[] L = new long[n];
                string strIds1 = "";
                // A row is taken only if it is both ticked in column 0 and visible, so ticked rows
                // hidden from view are left out; Convert.ToBoolean turns an empty cell into false.
                int k = 0; for (k = 0; k < dataGridView1.Rows.Count; k++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        long ID = 0;

                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            // i counts the ids taken and is also the next free slot in L.
                            L[i] = ID;
                            strIds1 = strIds1 + ID + ",";
                            i = i + 1;
                        }
                    }
                }
                // With nothing taken the method stops before any report is built, which also keeps
                // the Substring below from running on an empty string.
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma: ticking rows with ids 12 and 15 builds "12,15," and
                // this leaves "12,15".
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string IsHeader = "Y";


                IsHeader = "Y";

                string strBanktIds = "";

                // Fetches the ids for the bank group held in Program.oGlobal.GrpBank as one
                // string, passed on unchanged as BankAccIds.
                strBanktIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                string subhead = "";
                // The sub-header names the agent only when one is chosen (SelId above 0);
                // otherwise it stays empty.
                if (this.alstAgent.SelId > 0)
                {
                    subhead = "Agent : " + alstAgent.SelText;
                }
                frm.ReportName = "BillAgainPayment1.rpt";//print payment details


                // Header reads "From :  <from date>   To :  <to date>", with each date in the
                // current culture's short date format.
                string Header = "From :  " + D1.ToShortDateString() + "   To :  " + D2.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                // Each AmisysItem carries a parameter name and its text value; the names are the
                // keys the viewer receives for this report.
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                ParameterList.Add(new Weldano.AmisysItem("subHeader", 0, subhead, 0));
                ParameterList.Add(new Weldano.AmisysItem("BankAccIds", 0, strBanktIds, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                // Clearing the ticks after the viewer opens means a second click warns "Please
                // Select Any Record." until rows are ticked again; 0 reads back as false in the
                // scan.
                chkSelectAll.Checked = false;
                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception e)
            {
                // The message names the form and the running method, taken by reflection, followed
                // by the exception text and source; the same text is shown to the user and written
                // to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes the report chosen in cmbPrintList by its exact text; the comparisons are case
        /// sensitive, so an entry that matches none of these falls to the final else and prints
        /// through Invoice_ListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string STR = cmbPrintList.Text.ToString();
                // The dashed entry is a separator in the list and selects no report.
                if ((STR) == "-----------")
                {
                    MessageBox.Show("Select Report to Print");
                    cmbPrintList.Focus();
                    return;
                }
                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    print_InvoiceAgency();
                }
                else if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text == "InvoiceList-Signature")
                {
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // The covering letter needs a customer from either customer list;
                    // Invoice_ListNew then adds the chosen names to the sub-header.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    // The agent list needs an agent chosen; the check reads the shown text, not
                    // the selected id.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    // Transport is a free text box, so any non-empty text passes this check.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The due lists without the New suffix reuse the click handlers of their own
                    // buttons, passing this click's sender and arguments.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-DueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Supp-DueListNew" || cmbPrintList.Text == "Supp-DueListTotal")
                {
                    // Both entries share one method, which reads cmbPrintList again to pick the
                    // total or the detailed report.
                    Print_SuppDueList();
                }
                else if (cmbPrintList.Text == "Cust-DueListNew" || cmbPrintList.Text == "Cust-DueListNew1" || cmbPrintList.Text == "Cust-DueListTotal")
                {
                    // Cust-DueListNew1 has no test of its own in Print_CustDueList and so takes
                    // its final else.
                    Print_CustDueList();
                }
                else if (cmbPrintList.Text == "Agent-dueListNew")
                {
                    Print_AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
                }
                else if (cmbPrintList.Text == "Bills & Payments New")
                {
                    Print_BillWisepayment();
                }
                else
                {
                    // Any other entry, such as SalesSummary_Supplier or GST Details Report, is
                    // resolved by the name lookup in Invoice_ListNew, which falls back to
                    // TransportStatementListNew.rpt when no name matches.
                    Invoice_ListNew();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the InvoiceDReport report for ticked rows by handing their ids to the viewer as
        /// an array, not as a string parameter as the other methods do; with no try block, an
        /// exception here reaches its caller.
        /// </summary>
        public void print_Invoice()
        {
            int n = this.dataGridView1.Rows.Count - 1;
            int i;
            i = 0;
            long[] L = new long[n];
            List<long> ids = new List<long>();
            // The scan stops before the last grid row and does not check row visibility, unlike
            // the methods that test Rows[k].Visible.
            for (int k = 0; k < n; k++)
            {
                long ID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                {
                    ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                    // L keeps its full length n; slots past the i ids taken stay 0 and go to the
                    // viewer with the rest.
                    L[i] = ID;
                    i = i + 1;
                }
            }

            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // A single report id of 1 goes to the viewer alongside the invoice ids.
                long[] Rptid = new long[1];
                Rptid[0] = 1;
                // With neither address radio button checked the flag stays "N".
                string IsFooter = "N";
                if (rbtnWithAdd.Checked)
                {
                    IsFooter = "Y";
                }
                else if (rbtnWithoutAdd.Checked)
                {
                    IsFooter = "N";
                }
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = "InvoiceDReport.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";

                // Reads MaxCounter1 from the InvoiceAgencyList section of the company INI file,
                // with "20" as the default passed to the read, and sends it as DMFactor.
                string InvoiceMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsFooter, 0));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, InvoiceMaxCounter, 0));
                frm.ParameterList = ParameterList;
                frm.intid = L;
                frm.Rptid = Rptid;
                frm.Show();

            }
        }


        /// <summary>
        /// Prints invoices for ticked rows through report files chosen in the
        /// frmInvoiceMultiTypeNew dialog, opening one viewer when the dialog yields one report name
        /// and two viewers when it yields two different names. With no try block, exceptions go
        /// back to btnPrintNew_Click, which shows and logs them. itemType and ReportNameInvoice are
        /// form fields, so the dialog's choice stays on the form after this method returns.
        /// </summary>
        public void print_InvoiceAgency()
        {
            int n = this.dataGridView1.Rows.Count - 1;
            int i;
            string strIds = "";
            string strIds1 = "";


            i = 0;
            long[] L = new long[n];
            List<long> ids = new List<long>();
            // Like print_Invoice, the scan skips the last grid row and does not check visibility.
            for (int k = 0; k < n; k++)
            {
                long ID = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                {
                    ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                    L[i] = ID;
                    strIds = strIds + ID + ",";
                    i = i + 1;
                }
            }

            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Trims the trailing comma; i is above 0 in this branch, so strIds is not empty.
                strIds = strIds.Substring(0, strIds.Length - 1);
                frmInvoiceMultiTypeNew f1 = new frmInvoiceMultiTypeNew();
                // SectionName is handed to the dialog before it opens; ShowDialog is modal, so its
                // results are read only after it closes.
                f1.SectionName = "InvoiceAgencyList";
                f1.ShowDialog();
                itemType = f1.item;
                strIds1 = f1.Ids;//ids of other bill which are not to be printed in invoicelist
                // ReportNameInvoice holds names without extension; ".rpt" is appended when each
                // viewer is set up.
                ReportNameInvoice = f1.ReportNameInvoice;
                // An empty item array ends the method without opening any viewer.
                if (itemType.Length == 0) return;


                int length1 = itemType.Length;
                // itemRptId1 is sized from itemType and then replaced by the dialog's itemid
                // array, so only the dialog's array is kept.
                long[] itemRptId1 = new long[length1];

                //Report Id 
                itemRptId1 = f1.itemid;


                string IsFooter = "N";
                if (rbtnWithAdd.Checked) IsFooter = "Y"; else if (rbtnWithoutAdd.Checked) IsFooter = "N";


                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // ReportName3 starts as the first name and becomes the second only when the dialog
                // returns two or more; so equal names mean either a single name or the same name
                // twice.
                string ReportName3 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName3 = ReportNameInvoice[1].ToString() + ".rpt";
                }


                if (ReportName3 == frm.ReportName)
                {
                    // Single-report case: one viewer gets the ticked ids as strIds1 together with
                    // the header flag, company name and DMFactor.
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.DirectPrint = "F";

                    string InvoiceMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsFooter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, InvoiceMaxCounter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds.ToString(), 0));
                    frm.ParameterList = ParameterList;
                    frm.Show();
                }
                else
                {

                    // Two different reports: the first viewer gets the same parameters as the
                    // single case.
                    frm.ReportPath = Program.oGlobal.RptPath;

                    string InvoiceMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsFooter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, InvoiceMaxCounter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds.ToString(), 0));
                    frm.ParameterList = ParameterList;
                    frm.Show();

                    // A new viewer instance holds the second report, so the first one stays open
                    // with its own settings.
                    frm = new Reports.Master.rptViewer();
                    frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.DirectPrint = "F";

                    // The INI value is read again for the second report, with the same section,
                    // key and default.
                    InvoiceMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                    ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsFooter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, InvoiceMaxCounter, 0));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds.ToString(), 0));
                    // Only the second report receives strIds2, holding the ids the dialog
                    // returned, beside the ticked ids in strIds1.
                    ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, strIds1.ToString(), 0));
                    frm.ParameterList = ParameterList;
                    frm.Show();

                }


            }
        }
        /// <summary>
        /// Prints the list-style reports for ticked visible rows: the report file comes from the
        /// text in cmbPrintList, and the sub-header names every filter set on the form.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {
                System.DateTime FromDate = amPeriod.FromDate;
                System.DateTime ToDate = amPeriod.ToDate;

                int n = this.dataGridView1.Rows.Count - 1;
                int i;

                i = 0;
                long[] L = new long[n];
                List<long> ids = new List<long>();
                string strIds1 = "";
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        long ID = 0;

                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            L[i] = ID;
                            strIds1 = strIds1 + ID + ",";
                            i = i + 1;
                        }
                    }
                }
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma; the count check above keeps strIds1 from being empty
                // here.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                // Starts at "Y"; only a checked rbtnWithoutAdd turns it to "N", since its test
                // runs last.
                string IsHeader = "Y";
                if (rbtnWithAdd.Checked) IsHeader = "Y";
                if (rbtnWithoutAdd.Checked) IsHeader = "N";

                // Default file, used when none of the texts tested below matches cmbPrintList.
                string ReportName = "TransportStatementListNew.rpt";

                if (cmbPrintList.Text == "InvoiceList")
                {
                    ReportName = "InvoiceAgencyList1.Rpt";
                    // Any party selected switches the plain list to a customer or supplier
                    // variant; with none selected InvoiceAgencyList1.Rpt stays.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        // && binds tighter than ||, so this reads as CustParty set, or Customer
                        // set with both supplier lists empty; for example CustParty 5 with
                        // Supplier1 0 picks the customer report, while Customer 7 with Supplier1 3
                        // does not.
                        if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {

                            ReportName = "InvoiceAgencyListCust1.Rpt";
                        }
                        // Same grouping for suppliers: SupplierParty set, or Supplier1 set with
                        // both customer lists empty. This test runs after the customer one, so
                        // when both match the supplier file is kept; CustParty 5 with
                        // SupplierParty 8 ends on InvoiceAgencyListSupp1.Rpt.
                        if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            ReportName = "InvoiceAgencyListSupp1.Rpt";
                        }

                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    ReportName = "CoveringLetter1.rpt";

                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    ReportName = "LetterForLRNew1.rpt";

                }
                else if (cmbPrintList.Text == "Transport")
                {
                    ReportName = "TransportStatementList1.rpt";

                }
                else if (cmbPrintList.Text == "InvoiceList-Signature")
                {
                    ReportName = "rptInvoiceAgencyListSignature.rpt";
                }
                else if (cmbPrintList.Text == "SalesSummary_Supplier")
                {
                    ReportName = "rptSalesSummary_Supplier.rpt";
                }
                else if (cmbPrintList.Text == "SalesSummary_Customer")
                {
                    ReportName = "rptSalesSummary_Customer.rpt";
                }
                else if (cmbPrintList.Text == "GST Details Report")
                {
                    ReportName = "rptAgencyGSTDetailsReport.rpt";
                }
                // Each set filter appends its own label in this fixed order; customer "ABC" and
                // agent "XYZ" give " Cust - ABC  Agent - XYZ", starting with one space.
                string subhead = "";
                if (this.alstCustomer.SelId > 0)
                {
                    subhead = subhead + " Cust - " + alstCustomer.SelText;
                }
                if (this.alstCustParty.SelId > 0)
                {
                    subhead = subhead + "  Cust - " + alstCustParty.SelText;
                }
                if (this.alstSupplier1.SelId > 0)
                {
                    subhead = subhead + "  Supp - " + alstSupplier1.SelText;
                }
                if (this.alstSupplierParty.SelId > 0)
                {
                    subhead = subhead + "  Supp - " + alstSupplierParty.SelText;
                }
                if (this.alstAgent.SelId > 0)
                {
                    subhead = subhead + "  Agent - " + alstAgent.SelText;
                }

                // Transport and city come from text boxes, so any non-empty text is added exactly
                // as typed.
                if (txtTransport.Text != "")
                {
                    subhead = subhead + "  Transport - " + txtTransport.Text.ToString();
                }
                if (txtCity.Text != "")
                {
                    subhead = subhead + "  City - " + txtCity.Text.ToString();
                }
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = ReportName;


                // The period from amPeriod is sent as Header, in the same "From :  ...   To :
                // ..." form as the other methods.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                ParameterList.Add(new Weldano.AmisysItem("SubHeader", 0, subhead, 0));
                // The same id list goes out under both names, strIds1 and StrIds, alongside the
                // company name as FooterName.
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                ParameterList.Add(new Weldano.AmisysItem("StrIds", 0, strIds1, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                // Unticks Select All and every row, so the next print needs a fresh selection.
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a customer due list for ticked visible rows; only the id string and a fixed
        /// header flag reach the report.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int n = this.dataGridView1.Rows.Count - 1;
                int i;
                DateTime D1 = amPeriod.FromDate;
                DateTime D2 = amPeriod.ToDate;

                i = 0;
                long[] L = new long[n];
                string strIds1 = "";
                int k = 0; for (k = 0; k < dataGridView1.Rows.Count; k++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        long ID = 0;

                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            L[i] = ID;
                            strIds1 = strIds1 + ID + ",";
                            i = i + 1;
                        }
                    }
                }
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma after the count check has ruled out an empty list.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                // HeaderVisible is always "Y" here; the address radio buttons are not read.
                string IsHeader = "Y";
                IsHeader = "Y";
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                // Cust-DueListNew and Cust-DueListTotal have their own files; every other text,
                // which from the dispatcher means Cust-DueListNew1, uses CustomerDueListNew2.rpt.
                if (cmbPrintList.Text == "Cust-DueListNew")
                    frm.ReportName = "CustomerDueListNew1.rpt";
                else if (cmbPrintList.Text == "Cust-DueListTotal")
                    frm.ReportName = "CustomerDueListTotal.rpt";
                else
                    frm.ReportName = "CustomerDueListNew2.rpt";
                string Header = "From :  " + D1.ToShortDateString() + "   To :  " + D2.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                // The ids go out under the name StrIds, not strIds1 as in the invoice list
                // methods.
                ParameterList.Add(new Weldano.AmisysItem("StrIds", 0, strIds1, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                // Clears the selection after the viewer opens, as the other print methods do.
                chkSelectAll.Checked = false;
                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;

                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a supplier due list for ticked visible rows, adding a flag taken from
        /// chkWithPymtDays.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int n = this.dataGridView1.Rows.Count - 1;
                int i;
                DateTime D1 = amPeriod.FromDate;
                DateTime D2 = amPeriod.ToDate;

                i = 0;
                long[] L = new long[n];
                string strIds1 = "";
                int k = 0; for (k = 0; k < dataGridView1.Rows.Count; k++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        long ID = 0;

                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            L[i] = ID;
                            strIds1 = strIds1 + ID + ",";
                            i = i + 1;
                        }
                    }
                }
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma; the count check above ensures at least one id.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string IsHeader = "Y";
                IsHeader = "Y";
                // PymtDaysFlag is "Y" only when chkWithPymtDays is ticked, and "N" otherwise.
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                    PymtDaysFlag = "Y";
                else
                    PymtDaysFlag = "N";
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                // Supp-DueListTotal has its own file; Supp-DueListNew, the other text routed here,
                // uses rptSupplierDueListA.rpt.
                if (cmbPrintList.Text == "Supp-DueListTotal")
                    frm.ReportName = "SupplierDueListTotal.rpt";
                else
                    frm.ReportName = "rptSupplierDueListA.rpt";

                string Header = "From :  " + D1.ToShortDateString() + "   To :  " + D2.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                // The report receives the header flag, the ids as StrIds and the payment-days
                // flag.
                ParameterList.Add(new Weldano.AmisysItem("StrIds", 0, strIds1, 0));
                ParameterList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                chkSelectAll.Checked = false;
                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;

                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the agent-wise due list for ticked visible rows; it follows Print_SuppDueList
        /// step for step but always uses one report file.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                int n = this.dataGridView1.Rows.Count - 1;
                int i;
                DateTime D1 = amPeriod.FromDate;
                DateTime D2 = amPeriod.ToDate;

                i = 0;
                long[] L = new long[n];
                string strIds1 = "";
                int k = 0; for (k = 0; k < dataGridView1.Rows.Count; k++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        long ID = 0;

                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            L[i] = ID;
                            strIds1 = strIds1 + ID + ",";
                            i = i + 1;
                        }
                    }
                }
                if (i <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string IsHeader = "Y";
                IsHeader = "Y";
                // The same chkWithPymtDays box drives the flag here as in the supplier due list.
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                    PymtDaysFlag = "Y";
                else
                    PymtDaysFlag = "N";
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();

                frm.ReportName = "rptAgentWiseDueListA.rpt";
                string Header = "From :  " + D1.ToShortDateString() + "   To :  " + D2.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                // Parameter names match those of the supplier due list: HeaderVisible, StrIds and
                // PymtDaysFlag.
                ParameterList.Add(new Weldano.AmisysItem("StrIds", 0, strIds1, 0));
                ParameterList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                chkSelectAll.Checked = false;
                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;

                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the detailed invoice list for ticked visible rows.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                int n = this.dataGridView1.Rows.Count - 1;
                int i;
                int i1;

                System.DateTime FromDate = amPeriod.FromDate;
                System.DateTime ToDate = amPeriod.ToDate;

                i = 0;
                i1 = 0;
                long[] L = new long[n];
                List<long> ids = new List<long>();
                // Here i walks the grid rows and i1 counts the ids taken, so the emptiness check
                // below has to test i1, since i ends at the row count.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            L[i1] = ID;
                            i1 = i1 + 1;
                        }

                    }
                }
                if (i1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    // Trims the trailing comma from the joined ids.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // Starts at "Y"; a checked rbtnWithoutAdd turns it to "N" because its test runs
                // last.
                string IsHeader = "Y";
                if (rbtnWithAdd.Checked) IsHeader = "Y";
                if (rbtnWithoutAdd.Checked) IsHeader = "N";

                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();

                frm.ReportName = "InvoiceListDetailAgencyNew.rpt";

                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, IsHeader, 0));
                // Only two parameters go to this report: the header flag and the ids under
                // strIds1.
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                frm.ParameterList = ParameterList;
                frm.Show();
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends SMS messages for the grid's current row, using the kinds and texts picked in the
        /// frmsms dialog. Customer-side picks (Item paired with SMSDescription) are handled first,
        /// then agent-side picks (ItemA paired with SMSAgentDescriptionAgent); each pair of arrays
        /// is matched by index.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvr;
                dgvr = dataGridView1.CurrentRow;
                // intRow is a form field, so the row index is kept on the form beyond this
                // handler.
                intRow = dgvr.Index;
                // A current row with no IM_Id value ends the handler before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;
                string[] StrArray;
                string[] strarray;
                string[] strarray11;
                string[] strarray1;
                frmsms frm = new frmsms();
                Boolean flag = false;
                // The dialog is modal; its arrays are read after it closes and may be null, which
                // the null and length tests below allow for.
                frm.ShowDialog();
                StrArray = frm.Item;
                strarray = frm.SMSDescription;
                strarray1 = frm.ItemA;
                strarray11 = frm.SMSAgentDescriptionAgent;
                int i; int j;
                if ((StrArray != null && StrArray.Length > 0))
                {
                    // Kinds other than "L.R." and "Due" are skipped without sending.
                    for (i = 0; i < StrArray.Length; i++)
                    {
                        if (StrArray[i] == "L.R.")
                        {
                            flag = sendSMS_LRNo(strarray[i]);
                            // A true result from any sender ends the whole handler, so later
                            // picks, including every agent-side one, are not sent.
                            if (flag == true)
                            {
                                return;
                            }
                        }
                        else if (StrArray[i] == "Due")
                        {
                            flag = sendSMS_Due(strarray[i]);
                            if (flag == true)
                            {
                                return;
                            }
                        };
                    };
                };
                // Agent-side picks are reached only when every customer-side send returned false
                // or there were none.
                if ((strarray1 != null && strarray1.Length > 0))
                {
                    for (j = 0; j < strarray1.Length; j++)
                    {
                        if (strarray1[j] == "L.R.")
                        {
                            // The agent text is taken from strarray11 at the same index j as the
                            // kind in strarray1.
                            flag = sendSMS_LRNo_Agent(strarray11[j]);
                            if (flag == true)
                            {
                                return;
                            }
                        }
                        else if (strarray1[j] == "Due")
                        {
                            flag = sendSMS_Due_Agent(strarray11[j]);
                            if (flag == true)
                            {
                                return;
                            }
                        };
                    };
                };

            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
