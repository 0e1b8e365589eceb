/*
 * Printing and SMS actions of the invoice agency list form, all driven by the rows ticked in the
 * first column of dataGridView1, whose IM_Id values identify the invoices. Each print routine
 * collects those ids, picks a report file, builds AmisysItem parameters such as HeaderVisible and
 * the id list, and opens a Reports.Master.rptViewer. All but print_Invoice pass the ids as a
 * comma-joined string, and the list and due-list routines untick the grid afterwards. The SMS
 * button opens frmsms, then runs sendSMS_LRNo or the other senders for each chosen kind, stopping
 * as soon as one returns true. sendSMS_LRNo loads the invoices with their customer accounts, fills
 * the message template's @ tokens and sends one message per invoice. Errors in the try-wrapped
 * methods are formatted into the shared LogMessage field, shown, and written to the exception log.
 */
using System;
using System.Collections.Generic;


using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ExpandableGridView;
using Microsoft.Win32;
using ClassLibrary1;
using ABM6_Account;
using System.Security.Cryptography;

namespace ABM_6.Forms.Invoice
{
    using Account = ABM6_Account.Account;
    public partial class frmInvoiceAgencyMList1 : Form
    {
        #region functions

        /// <summary>
        /// Prints the ticked invoices through InvoiceDReport.rpt. The viewer gets the ids as a long
        /// array via intid, together with a one-element Rptid array, instead of the comma-joined id
        /// string the other routines send. Only rows 0 to Rows.Count - 2 are scanned, so the grid's
        /// last row is never read, and hidden rows are not skipped. There is no try/catch, so an
        /// IM_Id that long.Parse cannot read propagates to the caller. Nothing here clears the
        /// ticks afterwards.
        /// </summary>
        public void print_Invoice()
        {



            // Get Record For Selected Rows 
            int RcStart = dataGridView1.Rows.Count - 1;
            int RcEnd = 0;
            // ids is sized to the scanned row count and filled from index 0. RcEnd is both the
            // count of ticked rows and the next free slot. With rows 0 and 2 ticked out of four,
            // ids becomes [id0, id2, 0, 0] and the unused tail stays zero.
            long[] ids = new long[RcStart];
            List<long> idList = new List<long>();
            for (int i = 0; i < RcStart; i++)
            {
                long lngId = 0;
                // Convert.ToBoolean turns the checkbox cell into a flag; a null cell and the
                // integer 0 written by the reset loops both read as false, so those rows count as
                // unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ids[RcEnd] = lngId;
                    RcEnd++;
                }

            }
            // With nothing ticked the user is warned and no viewer is opened.
            if (RcEnd == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                long[] tRptId = new long[1];
                tRptId[0] = 1;

                /// Set Parameters 
                string HeaderVisible = "N";
                // rbtnWithAdd selects "Y" for the HeaderVisible report parameter; if neither radio
                // button is checked the value stays "N".
                if (rbtnWithAdd.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else if (rbtnWithoutAdd.Checked == true)
                {
                    HeaderVisible = "N";
                }

                // ReportName is a bare file name and ReportPath comes from the shared
                // Program.oGlobal settings; DirectPrint gets "F", the same flag the due-list
                // routines pass.
                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "InvoiceDReport.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";
                // DMFactor is read as text from the InvoiceAgencyList section of the company INI
                // file, with "20" as the fallback argument, and is forwarded to the report
                // unparsed. Print_Invoice1 reads the same key from the DBInvoiceAgencyList section
                // instead.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");


                // Each AmisysItem carries a parameter name and a string value; every routine in
                // this form passes 0 for the two numeric arguments.
                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                rptView.ParameterList = Param;


                // intid receives the whole ids array, trailing zero slots included.
                rptView.intid = ids;
                rptView.Rptid = tRptId;
                rptView.Show();
            }

        }


        /// <summary>
        /// Prints ticked invoices after the user chooses, in a modal frmInvoiceMultiTypeNew dialog,
        /// which invoice types and report files to use. The ticked ids go to the report as a
        /// comma-joined string in strIds1, and the dialog's own Ids string goes as strIds2. One
        /// viewer is opened, or two when the dialog returns two different report names, and both
        /// get identical parameters. Like print_Invoice, it skips the grid's last row and leaves
        /// the ticks in place.
        /// </summary>
        public void Print_Invoice1()
        {




            /// Get Record For Selected Rows 
            int RcStart = dataGridView1.Rows.Count - 1;
            int RcEnd = 0;
            // strIdList gathers ids as text with a comma after each. For example, ticked ids 12
            // and 15 give "12,15,", and the last comma is cut once at least one row is known to be
            // ticked.
            string strIdList = "";
            string secondlist = "";
            List<long> idList = new List<long>();


            /// --- Enumrate Datagridview
            for (int i = 0; i < RcStart; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIdList = strIdList + lngId.ToString() + ",";
                    RcEnd++;
                }

            }
            //// -------- Check RcEnd 
            if (RcEnd == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                /// Set Record Id For Report 
                strIdList = strIdList.Substring(0, strIdList.Length - 1);

                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "InvTypeOption", "");
                // The results item, Ids and ReportNameInvoice are read only after the modal dialog
                // closes; SectionName matches the INI section this method reads DMFactor from.
                frmInvoiceMultiTypeNew objfrmInvoiceMulti = new frmInvoiceMultiTypeNew();
                objfrmInvoiceMulti.InvoiceFlag = "New";
                objfrmInvoiceMulti.SectionName = "DBInvoiceAgencyList";
                objfrmInvoiceMulti.ShowDialog();
                // itemType and ReportNameInvoice are fields of this form, so the dialog's choices
                // stay on the form after this call returns.
                itemType = objfrmInvoiceMulti.item;
                secondlist = objfrmInvoiceMulti.Ids;
                this.ReportNameInvoice = objfrmInvoiceMulti.ReportNameInvoice;

                // An empty type selection from the dialog ends the print with no report and no
                // message.
                if (itemType.Length == 0)
                    return;
                else if (itemType.Length > 0) {
                    int tlen = itemType.Length;

                    string HeaderVisible = "N";
                    if (rbtnWithAdd.Checked == true) {
                        HeaderVisible = "Y";
                    }
                    else {
                        HeaderVisible = "N";
                    }

                    Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                    // ReportNameInvoice[0] names the first report, and the .rpt extension is
                    // appended here.
                    rptView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                    // ReportNameTemp equals the first name unless a second entry exists, so a
                    // one-element array or two identical names fall into the single-viewer branch.
                    // For example, {"A","A"} prints A.rpt once, while {"A","B"} opens A.rpt and
                    // then B.rpt.
                    string ReportNameTemp = ReportNameInvoice[0].ToString() + ".rpt";
                    if (ReportNameInvoice.Length > 1) {
                        ReportNameTemp = ReportNameInvoice[1].ToString() + ".rpt";
                    }

                    if (ReportNameTemp == rptView.ReportName) {
                        rptView.ReportPath = Program.oGlobal.RptPath;
                        string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                        List<AmisysItem> Param = new List<AmisysItem>();
                        Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        Param.Add(new AmisysItem("strIds1", 0, strIdList, 0));
                        Param.Add(new AmisysItem("strIds2", 0, secondlist, 0));
                        Param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                        Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        rptView.ParameterList = Param;

                        rptView.Show();
                    }
                    else {
                        rptView.ReportPath = Program.oGlobal.RptPath;
                        string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                        List<AmisysItem> Param = new List<AmisysItem>();
                        Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        Param.Add(new AmisysItem("strIds1", 0, strIdList, 0));
                        Param.Add(new AmisysItem("strIds2", 0, secondlist, 0));
                        Param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                        Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        rptView.ParameterList = Param;

                        rptView.Show();


                        // A fresh viewer is created for the second report so the first one stays
                        // open; DMFactor is re-read and the parameter list is rebuilt with the
                        // same values.
                        rptView = new Reports.Master.rptViewer();
                        rptView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        rptView.ReportPath = Program.oGlobal.RptPath;
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                        Param = new List<AmisysItem>();
                        Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        Param.Add(new AmisysItem("strIds1", 0, strIdList, 0));
                        Param.Add(new AmisysItem("strIds2", 0, secondlist, 0));
                        Param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                        Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        rptView.ParameterList = Param;

                        rptView.Show();
                    }
                }
            }
        }



        /// <summary>
        /// Prints a list-style report of the ticked visible rows. The report file is chosen from
        /// the cmbPrintList text and, for the plain invoice list, from which party filters are set.
        /// The period dates become the Header parameter and the active filter captions become
        /// SubHeader. After showing the report it unticks chkSelectAll and writes 0 into every
        /// row's checkbox cell. Any exception is shown to the user and written to the exception log
        /// instead of propagating.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {
                string HeaderVisible = "N";
                int tCount = 0;

                // subheader joins one caption per active filter in a fixed order. For example,
                // customer A and agent B selected give " Cust - A  Agent - B". The first caption
                // starts with one space and the others with two. Both customer pickers use the
                // "Cust -" label, as both supplier pickers use "Supp -".
                string subheader = "";

                // SelId > 0 is the test for a filter being set here, while the report selection
                // below uses SelId != 0.
                if (alstCustomer.SelId > 0) {
                    subheader = subheader + " Cust - " + alstCustomer.SelText;
                }
                if (alstCustParty.SelId > 0) {
                    subheader = subheader + "  Cust - " + alstCustParty.SelText;
                }
                if (alstSupplier1.SelId > 0) {
                    subheader = subheader + "  Supp - " + alstSupplier1.SelText;
                }
                if (alstSupplierParty.SelId > 0) {
                    subheader = subheader + "  Supp - " + alstSupplierParty.SelText;
                }
                if (alstAgent.SelId > 0) {
                    subheader = subheader + "  Agent - " + alstAgent.SelText;
                }
                if (txtTransport.Text != "") {
                    subheader = subheader + "  Transport - " + txtTransport.Text.ToString();
                }
                if (txtCity.Text != "") {
                    subheader = subheader + "  City - " + txtCity.Text.ToString();
                }

                // amPeriod supplies only the period text of the Header parameter; it does not
                // decide which ids are sent.
                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;

                int count = dataGridView1.Rows.Count - 1;
                int tEnd = 0;
                long[] tIds = new long[count];

                List<long> tIdsList = new List<long>();


                string strIdList = "";

                /// --- Enumrate Datagridview
                for (int tStart = 0; tStart < dataGridView1.Rows.Count; tStart++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, tStart].Value) == true)
                    {
                        long tId = 0;
                        if (dataGridView1.Rows[tStart].Visible == true)
                        {
                            tId = long.Parse(dataGridView1["IM_Id", tStart].Value.ToString());
                            tIds[tEnd] = tId;

                            strIdList = strIdList + tId.ToString() + ",";
                            tEnd += 1;


                        }
                    }
                }
                // The trim is guarded because Substring(0, -1) on an empty list would throw; the
                // empty case is reported just below.
                if (tEnd > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);

                }

                if (tEnd == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int64 nEnterpriseVal = 0;

                /// Set Parameters 
                string HeaderVisible1 = "Y";
                // HeaderVisible1 defaults to "Y" and only rbtnWithoutAdd changes it to "N", so
                // with neither radio button checked the flag stays "Y".
                if (rbtnWithAdd.Checked == true)
                {
                    HeaderVisible1 = "Y";
                }
                if (rbtnWithoutAdd.Checked == true)
                {
                    HeaderVisible1 = "N";
                }
                // This block always runs; report selection and display live inside it.
                if (0 == 0)
                {
                    // TransportStatementListNew.rpt is used when cmbPrintList.Text matches none of
                    // the captions below. The comparisons are exact and case-sensitive, so the
                    // text must match the combo item character for character.
                    string tRptName = "TransportStatementListNew.rpt";

                    if (cmbPrintList.Text == "InvoiceList")
                    {
                        tRptName = "InvoiceAgencyList1.Rpt";
                        // For InvoiceList, the party filters pick the variant. Only customer-side
                        // filters set gives the Cust1 report, and only supplier-side filters set
                        // gives Supp1. Both sides set, or none, keeps InvoiceAgencyList1.Rpt. For
                        // example, alstCustomer set with both supplier pickers at 0 gives
                        // InvoiceAgencyListCust1.Rpt.
                        if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                        {
                            if ((alstCustParty.SelId != 0 || alstCustomer.SelId != 0) && (alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0))
                            {
                                tRptName = "InvoiceAgencyListCust1.Rpt";
                            }
                            if ((alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0) && (alstCustParty.SelId == 0 && alstCustomer.SelId == 0))
                            {
                                tRptName = "InvoiceAgencyListSupp1.Rpt";
                            }
                        }
                    }
                    else if (cmbPrintList.Text == "Coverting Letter")
                    {
                        tRptName = "CoveringLetter1.rpt";
                    }
                    else if (cmbPrintList.Text == "Agentwise List")
                    {
                        tRptName = "LetterForLRNew1.rpt";
                    }
                    else if (cmbPrintList.Text == "Transport")
                    {
                        tRptName = "TransportStatementList1.rpt";
                    }
                    else if (cmbPrintList.Text == "InvoiceList-Signature")
                    {
                        tRptName = "rptInvoiceAgencyListSignature.rpt";
                    }

                    Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                    rptView.ReportName = tRptName;
                    List<AmisysItem> Param = new List<AmisysItem>();
                    // Dates use ToShortDateString, so their format follows the current culture.
                    string SubHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible1, 0));
                    Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Param.Add(new AmisysItem("Header", 0, SubHeader, 0));
                    Param.Add(new AmisysItem("SubHeader", 0, subheader, 0));
                    Param.Add(new AmisysItem("strIds1", 0, strIdList, 0));

                    rptView.ParameterList = Param;

                    rptView.Show();
                }


                /// --- Set Grid 
                chkSelectAll.Checked = false;
                // The reset runs only after Show returns, and writes integer 0, which
                // Convert.ToBoolean reads as unticked on the next print.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                // LogMessage is a form field, so the same text is both shown and written to the
                // exception log; it names the form and, through reflection, the failing method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }


        #region CustDueList

        /// <summary>
        /// Opens the customer due list report for the ticked visible rows and then clears the
        /// ticks. It passes the ids as StrIds and a fixed "Y" for HeaderVisible, ignoring the radio
        /// buttons, and sends no period or caption parameters. Selection, trimming, the
        /// empty-selection warning and error logging work as in Invoice_ListNew.
        /// </summary>
        void Print_CustDueList()
        {

            try
            {
                int RcStart = dataGridView1.Rows.Count - 1;

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int RcEnd = 0;
                long[] ids = new long[RcStart];
                string strIdList = "";

                /// --- Enumrate Datagridview
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids[RcEnd] = lngId;
                            strIdList = strIdList + lngId.ToString() + ",";
                            RcEnd += 1;
                        }
                    }
                }
                if (RcEnd > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                }
                //// -------- Check RcEnd 
                if (RcEnd == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // HeaderVisible is always "Y" for this report.
                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "CustomerDueListNew1.rpt";
                string SubHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";


                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                // The id parameter is named StrIds here and in the other due lists, not strIds1 as
                // in the invoice reports; the name is handed to the viewer as written.
                Param.Add(new AmisysItem("StrIds", 0, strIdList, 0));

                rptView.ParameterList = Param;
                rptView.Show();

                /// --- Set Grid 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }
        #endregion CustDueList


        #region SuppDueList

        /// <summary>
        /// Opens the supplier due list report for the ticked visible rows and then clears the
        /// ticks. It sends StrIds, a fixed HeaderVisible of "Y", and a PymtDaysFlag taken from
        /// chkWithPymtDays. Selection and error handling match Print_CustDueList; only the report
        /// file and the extra flag differ.
        /// </summary>
        void Print_SuppDueList()
        {

            try
            {
                int RcStart = dataGridView1.Rows.Count - 1;

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int RcEnd = 0;
                long[] ids = new long[RcStart];
                string strIdList = "";

                /// --- Enumrate Datagridview
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids[RcEnd] = lngId;
                            strIdList = strIdList + lngId.ToString() + ",";
                            RcEnd += 1;
                        }
                    }
                }
                if (RcEnd > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                }
                //// -------- Check RcEnd 
                if (RcEnd == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                // PymtDaysFlag is "Y" exactly when chkWithPymtDays is ticked, otherwise "N".
                string strPymtDay = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDay = "Y";
                }
                else
                {
                    strPymtDay = "N";
                }

                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "rptSupplierDueListA.rpt";
                string SubHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";


                List<AmisysItem> lstItems = new List<AmisysItem>();
                lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstItems.Add(new AmisysItem("StrIds", 0, strIdList.ToString(), 0));
                lstItems.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDay, 0));

                rptView.ParameterList = lstItems;
                rptView.Show();

                /// --- Set Grid 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }
        #endregion SuppDueList

        #region AgentDueList

        /// <summary>
        /// Same flow as Print_SuppDueList, sending the same StrIds and PymtDaysFlag parameters to
        /// rptAgentWiseDueListA.rpt. chkWithPymtDays is read by both methods, so one tick affects
        /// both due lists.
        /// </summary>
        void Print_AgentDueList()
        {

            try
            {
                int RcStart = dataGridView1.Rows.Count - 1;

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int RcEnd = 0;
                long[] ids = new long[RcStart];
                string strIdList = "";

                /// --- Enumrate Datagridview
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids[RcEnd] = lngId;
                            strIdList = strIdList + lngId.ToString() + ",";
                            RcEnd += 1;
                        }
                    }
                }
                if (RcEnd > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                }
                //// -------- Check RcEnd 
                if (RcEnd == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                string strPymtDay = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDay = "Y";
                }
                else
                {
                    strPymtDay = "N";
                }

                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "rptAgentWiseDueListA.rpt";
                string SubHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";


                List<AmisysItem> lstItems = new List<AmisysItem>();
                lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstItems.Add(new AmisysItem("StrIds", 0, strIdList, 0));
                lstItems.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDay, 0));

                rptView.ParameterList = lstItems;
                rptView.Show();

                /// --- Set Grid 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }
        #endregion AgentDueList

        #region InvoiceListdetail
        /// <summary>
        /// Prints invoice details for the ticked visible rows through
        /// InvoiceListDetailAgencyNew.rpt and then clears the ticks. It sends strIds1 and a
        /// HeaderVisible flag taken from the radio buttons, defaulting to "Y". Unlike the due
        /// lists, it sets no DirectPrint value.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                int RcStart = dataGridView1.Rows.Count - 1;

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int RcEnd = 0;
                long[] ids = new long[RcStart];
                string strIdList = "";

                /// --- Enumrate Datagridview
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids[RcEnd] = lngId;
                            strIdList = strIdList + lngId.ToString() + ",";
                            RcEnd += 1;
                        }
                    }
                }
                if (RcEnd > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                }
                //// -------- Check RcEnd 
                if (RcEnd == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same header rule as Invoice_ListNew: "N" only when rbtnWithoutAdd is checked.
                string HeaderVisible = "Y";
                if (rbtnWithAdd.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                if (rbtnWithoutAdd.Checked == true)
                {
                    HeaderVisible = "N";
                }




                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "InvoiceListDetailAgencyNew.rpt";
                string SubHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                rptView.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstParamItem = new List<AmisysItem>();
                lstParamItem.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstParamItem.Add(new AmisysItem("strIds1", 0, strIdList, 0));

                rptView.ParameterList = lstParamItem;


                rptView.Show();

                /// --- Set Grid 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }
        #endregion InvoiceListdetail

        #endregion




        #region SMSSending
        // Sending sms clicked
        private void btnSMSSeviceNew_Click(System.Object sender, System.EventArgs e) {
            // The user picks SMS kinds in a modal frmsms dialog, and one sender runs per pick,
            // customer picks first and then agent picks. Item and SMSDescription are parallel
            // arrays, as are ItemA and SMSAgentDescriptionAgent: entry i names the kind ("L.R." or
            // "Due") and supplies its message template. A sender that returns true stops the whole
            // handler, so later picks, including all agent picks, are skipped. sendSMS_LRNo
            // returns true on an empty selection, a customer without a usable number, or an error.
            try {
                System.Windows.Forms.DataGridViewRow dRow = new System.Windows.Forms.DataGridViewRow();
                dRow = dataGridView1.CurrentRow;
                intRow = dRow.Index;
                // Only the current row is checked for a non-null IM_Id; the senders themselves
                // work on the ticked rows, not the current one.
                if (dataGridView1["IM_Id", intRow].Value == null) {
                    return;
                }

                // Invoice
                string[] SelectItem = null;
                string[] SMSItemDescription = null;

                // Table Agent
                string[] SelectItemAgent = null;
                string[] SMSItemDescriptionAgent = null;

                frmsms p = new frmsms();
                bool SMSsend = false;
                // ShowDialog blocks until frmsms closes, and its arrays are read afterwards; the
                // null checks below let either array be absent.
                p.ShowDialog();

                SelectItem = p.Item;
                SMSItemDescription = p.SMSDescription;
                SelectItemAgent = p.ItemA;
                SMSItemDescriptionAgent = p.SMSAgentDescriptionAgent;

                // For Customer
                if (SelectItem != null) {
                    if (SelectItem.Length > 0) {
                        // Entries other than "L.R." and "Due" are ignored.
                        for (int i = 0; i <= SelectItem.Length - 1; i++) {
                            if (SelectItem[i] == "L.R.") {
                                SMSsend = sendSMS_LRNo(SMSItemDescription[i]);
                                if (SMSsend) {
                                    return;
                                }
                            } else if (SelectItem[i] == "Due") {
                                SMSsend = sendSMS_Due(SMSItemDescription[i]);
                                if (SMSsend) {
                                    return;
                                }
                            }
                        }
                    }
                }

                // For Agent
                if (SelectItemAgent != null) {
                    if (SelectItemAgent.Length > 0) {
                        for (int i = 0; i <= SelectItemAgent.Length - 1; i++) {
                            if (SelectItemAgent[i] == "L.R.") {
                                SMSsend = sendSMS_LRNo_Agent(SMSItemDescriptionAgent[i]);
                                if (SMSsend) {
                                    return;
                                }
                            } else if (SelectItemAgent[i] == "Due") {
                                SMSsend = sendSMS_Due_Agent(SMSItemDescriptionAgent[i]);
                                if (SMSsend) {
                                    return;
                                }
                            }
                        }
                    }
                }
            } catch (System.Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        // Send Message for LR No
        public bool sendSMS_LRNo(string SMSDesc) {
            // Sends one SMS per invoice among the ticked rows, filling the template SMSDesc from
            // that invoice and sending to the enabled mobile numbers of its customer. It scans
            // every row, hidden ones included, unlike the print routines. The result tells the
            // caller whether to stop: true for no selection, a customer without a usable number,
            // or an exception, and false once every invoice has been sent.
            try {
                bool retValue = false;

                // Total Selected Row
                int count1 = dataGridView1.Rows.Count;
                string strIdList = "";
                int treccount = 0;
                for (int tStart = 0; tStart < count1; tStart++) {
                    if (Convert.ToBoolean(dataGridView1[0, tStart].Value) == true) {
                        long tId = 0;
                        tId = long.Parse(dataGridView1["IM_Id", tStart].Value.ToString());
                        strIdList = strIdList + tId.ToString() + ",";
                        treccount++;
                    }
                }
                if (treccount > 0) {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                } else {
                    strIdList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here stops the click handler after this warning, so no other
                    // SMS kinds are attempted.
                    return true;
                }

                // Retive Customer id
                List<Account> alstCust = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> alstInv3 = new List<ABM6_Invoice.Defination.Invoice>();

                // Get Invoice List
                if (strIdList != "") {
                    // ReadAll_SelectedCustomerNum returns the invoices and fills alstCust through
                    // ref. The loop below pairs alstCust[i] with alstInv3[i] by index, so the two
                    // lists must line up entry for entry.
                    alstInv3 = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref alstCust, strIdList);

                    // Cpmpose Message
                    for (int i = 0; i < alstInv3.Count; i++) {

                        string MsgText = SMSDesc;
                        string MsgList = "";
                        string strMobileNum = "";

                        // Each of the three contact slots counts only when its check flag is 'T'
                        // and its number is non-empty, and the numbers are joined with commas in
                        // slot order. For example, slot 1 'T' with X, slot 2 not 'T', and slot 3
                        // 'T' with Z give "X,Z".
                        if (((baseAccount)(alstCust[i])).AccDetails.CtChk1__AD_CtChk1 == 'T') {
                            if (((baseAccount)(alstCust[i])).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)(alstCust[i])).AccDetails.CtMob1__AD_CtMob1.ToString() != "") {
                                strMobileNum = ((baseAccount)(alstCust[i])).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (((baseAccount)(alstCust[i])).AccDetails.CtChk2__AD_CtChk2 == 'T') {
                            if (((baseAccount)(alstCust[i])).AccDetails.CtMob2__AD_CtMob2 != null && ((baseAccount)(alstCust[i])).AccDetails.CtMob2__AD_CtMob2.ToString() != "") {
                                if (strMobileNum != "") {
                                    strMobileNum = strMobileNum + "," + ((baseAccount)(alstCust[i])).AccDetails.CtMob2__AD_CtMob2.ToString();
                                } else {
                                    strMobileNum = ((baseAccount)(alstCust[i])).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (((baseAccount)(alstCust[i])).AccDetails.CtChk3__AD_CtChk3 == 'T') {
                            if (((baseAccount)(alstCust[i])).AccDetails.CtMob3__AD_CtMob3 != null && ((baseAccount)(alstCust[i])).AccDetails.CtMob3__AD_CtMob3.ToString() != "") {
                                if (strMobileNum != "") {
                                    strMobileNum = strMobileNum + "," + ((baseAccount)(alstCust[i])).AccDetails.CtMob3__AD_CtMob3.ToString();
                                } else {
                                    strMobileNum = ((baseAccount)(alstCust[i])).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }

                        // Check Mobile Num 
                        if (strMobileNum == "") {
                            // One customer without a number aborts the rest of the run: invoices
                            // earlier in the list have already been sent, and later ones are not.
                            MessageBox.Show("Enter Customer Number First");
                            retValue = true;
                            return true;
                        }

                        // for While
                        bool bTempValue = MsgText.Contains("@");
                        int strStartWith = 0;


                        // Cpmpose Message
                        while (bTempValue) {
                            string Message1 = "";

                            // Get Spl Word For SMS @ Sign 
                            int startIndex = MsgText.IndexOf("@");
                            string sNewMessage = MsgText.Substring(0, startIndex);

                            // Each literal piece is kept with its own spacing.
                            MsgList = MsgList + sNewMessage;
                            MsgText = MsgText.Substring(startIndex);

                            // srach for a space 
                            int strSpace = MsgText.IndexOf(" ");

                            // Space Found Perform Here SomeOther 
                            if (strSpace > 0) {
                                // A token ends at the first space; since MsgText starts with '@',
                                // strSpace is either -1 (the token runs to the end) or positive,
                                // never 0.
                                Message1 = MsgText.Substring(0, strSpace);

                                // Get Transport One
                                if (Message1 == "@trana") {
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).TransportName__IM_Transport.ToString();
                                    // The token is dropped but the space after it stays, and is
                                    // kept with the next literal piece.
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get L.R.No
                                else if (Message1 == "@L.R.No") {
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).LRNo__IM_LRNo.ToString();
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get L.R.Date
                                else if (Message1 == "@LRDate") {
                                    // The LR date is written as two-digit day, month and year
                                    // separated by dashes.
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get Agent
                                else if (Message1 == "@Agent") {
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).AgentName.ToString();
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get Customer
                                else if (Message1 == "@CustName") {
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).CustName.ToString();
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get Supplier
                                else if (Message1 == "@SuppName") {
                                    MsgList = MsgList + ((BaseInvoice)alstInv3[i]).SuppName.ToString();
                                    MsgText = MsgText.Substring(strSpace);
                                }
                                // Get #
                                else if (Message1 == "@#") {
                                    // @# inserts a line break instead of invoice data.
                                    MsgList = MsgList + Environment.NewLine;
                                    MsgText = MsgText.Substring(strSpace);
                                }

                                // @Cmpname. is recognised only as the exact tail of the template,
                                // with its period, either after a space here or as the whole
                                // remainder below, and becomes " ~ " followed by Program.CmpName.
                                // Anywhere else it falls to the unknown-token rule.
                                if (MsgText == " @Cmpname.") {
                                    MsgText = "";
                                    MsgList = MsgList + " ~ " + Program.CmpName.ToString();
                                }
                            } else {
                                if (MsgText == "@Cmpname.") {
                                    MsgText = "";
                                    MsgList = MsgList + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A remainder that still starts with '@' held no recognised token, so
                            // the token is copied as written and skipped. Without this step
                            // MsgText would not shrink and the loop would never end. strSpace
                            // still applies because nothing was consumed. For example, "@foo bar"
                            // adds "@foo" and leaves " bar".
                            if (MsgText.StartsWith("@")) {
                                int TagEnd = strSpace > 0 ? strSpace : MsgText.Length;
                                MsgList = MsgList + MsgText.Substring(0, TagEnd);
                                MsgText = MsgText.Substring(TagEnd);
                            }

                            // Check For 
                            bTempValue = MsgText.Contains("@");
                        }
                        // Text after the last token, or the whole template if it had no '@', is
                        // appended here.
                        MsgList = MsgList + MsgText;

                        // Print Send SMS
                        Send_Message(MsgList, strMobileNum, ((BaseInvoice)alstInv3[i]).InvNo__IM_InvNo.ToString());
                    }
                }

                // Reached only when every invoice was processed, so false lets the click handler
                // go on to the next selected SMS kind.
                return retValue;

            } catch (System.Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true after logging stops the click handler from trying further SMS
                // kinds.
                return true;

            }

        }
        #endregion

    }

}
