/*
 * Prints, previews or mails documents for the invoices ticked in the grid's first column. Most
 * print routines join the IM_Id values of the ticked rows into a comma-separated string. They then
 * build a list of named AmisysItem parameters from the form's checkboxes, radio buttons and INI
 * settings, and pass it to an rptViewer. Print picks one routine from the text of cmbPrintList and
 * catches and logs their exceptions. The Transport path differs: it writes each selected invoice
 * through Program.ObjInvoiceDL and then opens rptViewerCustomer. The remaining handlers position
 * the lookup lists and call Fill_InviceGridView again after a filter or dialog changes the data;
 * blnMailFlag and MailId carry a pending mail request into Print_Invoice1, which clears them when
 * it finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.Defination;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Asks frmInvoiceMultiTypeNew which invoice types to print and gets one or two report
        /// names back. If both names are the same it opens one viewer; otherwise it opens one
        /// viewer per name, both with identical parameters.
        /// </summary>
        public void Print_Invoice1()
        {
            // The last grid row is the placeholder row with no invoice behind it, so the loop
            // stops before it; hidden rows are not filtered out here, unlike Print_Challan.
            int rowcount = dataGridView1.Rows.Count - 1;
            int count = 0;
            string IDs = "";
            string IDsInv = "";
            List<long> SelIDs = new List<long>();
            for (int i = 0; i < rowcount; i++)
            {
                long GetValue = 0;
                // Convert.ToBoolean returns false for a null cell, so rows whose check cell was
                // never touched count as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // long.Parse throws on an empty or non-numeric IM_Id; there is no try block
                    // here, so when reached through Print the exception is caught and logged
                    // there.
                    GetValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ticking invoices 12 and 15 builds "12,15,", and the trailing comma is cut
                    // off below to give "12,15".
                    IDs = IDs + GetValue.ToString() + ",";
                    count = count + 1;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // count is at least one here, so the string ends in a comma and the Substring length
            // is never negative.
            IDs = IDs.Substring(0, (IDs.Length) - 1);
            string inv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
            frmInvoiceMultiTypeNew.InvoiceFlag = "New";
            frmInvoiceMultiTypeNew.SectionName = "DBSalesInvoiceList";
            // The dialog is modal, so item, Ids and ReportNameInvoice are read only after the user
            // has closed it.
            frmInvoiceMultiTypeNew.ShowDialog();
            itemType = frmInvoiceMultiTypeNew.item;

            IDsInv = frmInvoiceMultiTypeNew.Ids;
            ReportNameInvoice = frmInvoiceMultiTypeNew.ReportNameInvoice;
            // An empty item array means no type was chosen; returning here skips the reset at the
            // end, so blnMailFlag and MailId keep their values.
            if (itemType.Length == 0)
            {
                return;
            }
            int cnt = itemType.Length;

            // The report receives single-letter flags: HeaderVisible is Y or N from
            // ChkWithAddress, AddressFlag is 1 or 2 from radioButton2, and CustAddressFlag is T or
            // F from chkHideAddress.
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string AddressFlag = "1";
            if (radioButton2.Checked)
            {
                AddressFlag = "2";
            }
            string CustomerAddressFlag = "F";
            if (chkHideAddress.Checked)
            {
                CustomerAddressFlag = "T";
            }

            ABM_6.Reports.Master.rptViewer RorarOnly = new ABM_6.Reports.Master.rptViewer();
            // Indexing [0] needs at least one report name from the dialog; an empty array throws
            // IndexOutOfRangeException.
            RorarOnly.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string RorarOnlySI = ReportNameInvoice[0].ToString() + ".rpt";
            // The second name defaults to the first. With names ["A"] or ["A","A"] both become
            // "A.rpt" and one viewer opens; with ["A","B"] the else branch opens A.rpt and then
            // B.rpt.
            if (ReportNameInvoice.Length > 1)
            {
                RorarOnlySI = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (RorarOnlySI == RorarOnly.ReportName)
            {
                RorarOnly.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    // Leaving print preview unticked sets DirectPrint to "T", so the viewer sends
                    // the report to the printer instead of showing it.
                    RorarOnly.DirectPrint = "T";
                }

                // MaxCounter1 in section DBSalesInvoiceList is passed as DMFactor, and "20" is
                // used when the key is absent.
                string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> P = new List<AmisysItem>();
                P.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                P.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                // strIds1 carries the invoice ids ticked in the grid, and strIds2 carries the ids
                // string returned by the type dialog.
                P.Add(new AmisysItem("strIds1", 0, IDs, 0));
                P.Add(new AmisysItem("strIds2", 0, IDsInv, 0));
                P.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                P.Add(new AmisysItem("CustAddressFlag", 0, CustomerAddressFlag, 0));

                // The four sales-company values from the global settings are passed to the report
                // as strings.
                P.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                RorarOnly.ParameterList = P;
                // For a mail request the viewer is given the address and Load_Function is called
                // in place of Show.
                if (blnMailFlag)
                {
                    RorarOnly.blnmail = true;
                    RorarOnly.ToEmail = MailId;
                    RorarOnly.Load_Function();
                }
                else
                {
                    RorarOnly.Show();
                }
            }
            else
            {
                // Both reports get the same parameter values, built a second time below for the
                // second viewer.
                RorarOnly.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    RorarOnly.DirectPrint = "T";
                }

                string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> P = new List<AmisysItem>();
                P.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                P.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                P.Add(new AmisysItem("strIds1", 0, IDs, 0));
                P.Add(new AmisysItem("strIds2", 0, IDsInv, 0));
                P.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                P.Add(new AmisysItem("CustAddressFlag", 0, CustomerAddressFlag, 0));

                P.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));


                RorarOnly.ParameterList = P;

                if (blnMailFlag)
                {
                    RorarOnly.blnmail = true;
                    RorarOnly.ToEmail = MailId;
                    RorarOnly.Load_Function();
                }
                else
                {
                    RorarOnly.Show();
                }


                // A new viewer and a fresh parameter list are created, so the second report does
                // not share an object with the first.
                RorarOnly = new ABM_6.Reports.Master.rptViewer();
                RorarOnly.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                RorarOnly.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    RorarOnly.DirectPrint = "T";
                }

                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                P = new List<AmisysItem>();
                P.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                P.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                P.Add(new AmisysItem("strIds1", 0, IDs, 0));
                P.Add(new AmisysItem("strIds2", 0, IDsInv, 0));
                P.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                P.Add(new AmisysItem("CustAddressFlag", 0, CustomerAddressFlag, 0));

                P.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                P.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));

                RorarOnly.ParameterList = P;


                if (blnMailFlag)
                {
                    RorarOnly.blnmail = true;
                    RorarOnly.ToEmail = MailId;
                    RorarOnly.Load_Function();
                }
                else
                {
                    RorarOnly.Show();
                }
            }
            // Clearing the mail request here means the next print starts as a normal print unless
            // a caller sets blnMailFlag again.
            blnMailFlag = false;
            MailId = "";
        }
        /// <summary>
        /// Prints a delivery challan or packing slip for the ticked rows that are visible. The
        /// report file is fixed, and only the heading text depends on the combo. It never mails; it
        /// previews or, with preview unticked, prints directly.
        /// </summary>
        public void Print_Challan()
        {
            int rowcount = dataGridView1.Rows.Count - 1;
            int count = 0;
            List<long> IDs = new List<long>();
            string IDsInv = "";
            for (int i = 0; i < rowcount; i++)
            {
                long GetValue = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Rows hidden by filtering are left out even when ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        GetValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        IDsInv = IDsInv + GetValue.ToString() + ",";
                        count = count + 1;

                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // count is greater than zero here, so there is at least one trailing comma to remove.
            IDsInv = IDsInv.Substring(0, (IDsInv.Length) - 1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string CustomerAddressFlag = "F";
            if (chkHideAddress.Checked)
            {
                CustomerAddressFlag = "T";
            }
            ABM_6.Reports.Master.rptViewer RorarOnly = new ABM_6.Reports.Master.rptViewer();
            RorarOnly.ReportName = "DeliveryChallanReport.Rpt";
            RorarOnly.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                RorarOnly.DirectPrint = "T";
            }

            string Header = cmbPrintList.Text;
            // Only the exact text "Delivery Challan" gives the challan heading; any other text,
            // including "Packing Slip", gives the packing-slip heading.
            if (cmbPrintList.Text == "Delivery Challan")
            {
                Header = "D E L I E V R Y  C H A L L A N";
            }
            else
            {
                Header = "P A C K I N G  S L I P";
            }
            string AddressFlag = "1";
            if (radioButton2.Checked)
            {
                AddressFlag = "2";
            }
            // The challan uses its own key, MaxCounterD, so its DMFactor can differ from the
            // invoice's MaxCounter1; the default is also "20".
            string DMFactormara = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounterD", "20");
            List<AmisysItem> PDJN = new List<AmisysItem>();
            PDJN.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            PDJN.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            PDJN.Add(new AmisysItem("DMFactor", 0, DMFactormara, 0));
            PDJN.Add(new AmisysItem("Header", 0, Header, 0));
            // The challan report receives only strIds1, holding the ticked invoice ids.
            PDJN.Add(new AmisysItem("strIds1", 0, IDsInv, 0));
            PDJN.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
            PDJN.Add(new AmisysItem("CustAddressFlag", 0, CustomerAddressFlag, 0));
            RorarOnly.ParameterList = PDJN;
            RorarOnly.Show();
        }
        /// <summary>
        /// Clearing blnMailFlag first makes a button press print or preview rather than mail.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            blnMailFlag = false;
            Print();
        }
        /// <summary>
        /// Chooses a print routine by an exact, case-sensitive match on the combo text; any text
        /// not listed falls through to Print_InvoiceListNew.
        /// </summary>
        public void Print()
        {
            try
            {
                string ReportFlag = cmbPrintList.Text;

                if (ReportFlag == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (ReportFlag == "Delivery Challan" || ReportFlag == "Packing Slip")
                {
                    Print_Challan();
                }
                else if (ReportFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (ReportFlag == "Transport")
                {
                    btnTransport_Click();
                }
                else if (ReportFlag == "AgentWise OutStanding")
                {
                    Print_DueList();
                }
                else
                {
                    Print_InvoiceListNew();
                }


            }
            catch (Exception ex)
            {
                // MethodBase.GetCurrentMethod names this method, Print, so an error raised inside
                // a routine it called is logged under Print.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the agent-wise outstanding report for the ticked, visible rows. The report
        /// receives the period dates and the two SQL strings built by Set_Query_DueList as
        /// parameters.
        /// </summary>
        public void Print_DueList()
        {
            try
            {
                int AvailableIds = 0;
                string Ids = "";
                long GetValue;
                int i;
                // This loop runs to Rows.Count, including the placeholder row; that row is left
                // out only while its check cell is unticked.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        GetValue = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            GetValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + GetValue.ToString() + ",";
                            AvailableIds++;
                        }
                    }
                }

                if (AvailableIds == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {

                }
                // At least one id was added above, so this trim always runs.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, (Ids.Length) - 1);
                }
                string ReportName = "rptMISAgentOutStanding.rpt";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                string Header = "Agent Wise OutStanding";

                string StrQuery1 = "";
                string StrQuery = "";

                // The main query comes back as the return value, and the voucher query is appended
                // to StrQuery1 through the ref argument.
                StrQuery = Set_Query_DueList(ref StrQuery1, Ids);

                ABM_6.Reports.Master.rptViewer RorarOnly = new ABM_6.Reports.Master.rptViewer();
                RorarOnly.ReportName = ReportName;
                RorarOnly.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> P = new List<AmisysItem>();
                P.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                // Dates are formatted as yyyy-MM-dd, matching the date literals MySQL accepts.
                P.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                P.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                P.Add(new AmisysItem("Header", 0, Header, 0));
                P.Add(new AmisysItem("StrQuery", 0, StrQuery, 0));
                P.Add(new AmisysItem("StrQuery1", 0, StrQuery1, 0));
                RorarOnly.ParameterList = P;
                RorarOnly.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds two MySQL query strings for the outstanding report. The returned one lists the
        /// given references with customer and agent details, the amount received against each, and
        /// a due date. StrSql1 receives a union of vouchers that still carry an unallocated
        /// on-account amount. StrSql1 is appended to, so callers pass an empty string to get only
        /// this query.
        /// </summary>
        public string Set_Query_DueList(ref string StrSql1, string RefIds)
        {
            string CmpCode = Program.oGlobal.CmpCode;
            // Doubling single quotes keeps a company name such as O'Neil a valid SQL string
            // literal.
            string CmpNme = (Program.oGlobal.CmpName ?? "").Replace("'", "''");

            // When wrapped in quotes this becomes ('I','IO'), an IN list of two type codes.
            string IN = "I','IO";
            string RE = "RCPT";
            string StrSql = "";
            string Format = "";

            // DueDate is R_Date plus IM_PymtDays days: 30 payment days gives a date 30 days after
            // R_Date, and a null gives R_Date itself.
            StrSql = StrSql + " select A.*,IM.*,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,DATE_ADD(R_Date,INTERVAL ifnull(IM.IM_PymtDays,0) Day) DueDate,'" + CmpNme + "'  Cmpname,'" + CmpCode + "'  DBName from ( " + Environment.NewLine;
            StrSql = StrSql + " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity  ,AD.AD_Mobile1 CustMobile   ,ADG.AD_Mobile1 AMobile  " + Environment.NewLine;
            // Every table is prefixed with the company code, so the query reads that company's own
            // database.
            StrSql = StrSql + "  from " + CmpCode + ".reference IM ," + CmpCode + ".account_master AM , " + CmpCode + ".account_master AM1 ," + CmpCode + ".account_detail AD," + CmpCode + ".account_detail ADG  " + Environment.NewLine;
            StrSql = StrSql + "   where  IM.R_AccId = AM.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  and IM.R_AgentId = AM1.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "   and IM.R_AccId = AD.AD_AccId " + Environment.NewLine;
            StrSql = StrSql + "   and IM.R_AgentId = ADG.AD_AccId " + Environment.NewLine;
            StrSql = StrSql + " and AM1.AM_DeleteFlag != 'T' and AM.AM_DeleteFlag != 'T' ";
            StrSql = StrSql + " AND AM.AM_GrpNo  = '" + Program.oGlobal.GrpCustomer + "' " + Environment.NewLine;
            // RefIds is inserted as written, so it must be a non-empty comma-separated list of
            // numbers; Print_DueList only calls this after at least one id was collected.
            StrSql = StrSql + " AND IM.R_Id in (" + RefIds + ") " + Environment.NewLine;
            StrSql = StrSql + "  and IM.R_Type  in  ('" + IN + "' )" + Environment.NewLine;
            StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A " + Environment.NewLine;
            StrSql = StrSql + "  left join " + Environment.NewLine;
            StrSql = StrSql + "  ( " + Environment.NewLine;
            // The subquery inner-joins sub-agent, salesman and sub-salesman. An invoice missing
            // any of these matches gets no row, so its columns come back null through the left
            // join.
            StrSql += "  select IM_PymtDays,IM_Id,SA.AM_AccName SubAgentname ,S.AM_AccName SalesMan,SS.AM_AccName SubSalesMan";
            StrSql = StrSql + "  from " + CmpCode + ".invoice_master IM," + CmpCode + ".account_master SA," + CmpCode + ".account_master S," + CmpCode + ".account_master SS  " + Environment.NewLine;
            StrSql = StrSql + "  where IM.IM_SubAgentId = SA.AM_AccId and IM.IM_SalesManId = S.AM_AccId and IM.IM_SubSalesManId = SS.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  ) IM on A.R_Id = IM.IM_Id " + Environment.NewLine;
            StrSql = StrSql + " left join " + Environment.NewLine;
            // B totals R_Amt per referenced id and type, and the join keeps references with no
            // receipts; ifnull in the outer select turns their missing total into 0.
            StrSql = StrSql + " (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType " + Environment.NewLine;
            StrSql = StrSql + " from " + CmpCode + ".reference  " + Environment.NewLine;
            StrSql = StrSql + " where R_RefType  in  ('" + IN + "') " + Environment.NewLine;
            StrSql = StrSql + "  group by R_RefId,R_RefType ) B On " + Environment.NewLine;
            StrSql = StrSql + "  A.R_Id = B.R_RefId and A.R_Type = B.R_RefType " + Environment.NewLine;

            // The first part takes receipt vouchers (entry type RCPT, serial 9) whose extra2 flag
            // is not 'T' and that still have a positive on-account amount.
            StrSql1 = StrSql1 + " (select A.V_AccId AccId,A.V_VoucherNo VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
            StrSql1 = StrSql1 + " '" + CmpNme + "'  Cmpname,'" + CmpCode + "'  DBName from " + Environment.NewLine;
            StrSql1 = StrSql1 + " " + CmpCode + ".vouchers A where   V_EntryType = '" + RE + "' and V_SrNo = 9 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;

            // RE is fixed to RCPT above, so Format becomes SR here.
            if (RE == "RCPT")
            {
                Format = "SR";
            }
            else
            {
                Format = "PR";
            }
            // UNION drops rows that are identical in both parts; the second part shows the voucher
            // number as prefix-number.
            StrSql1 = StrSql1 + " Union " + Environment.NewLine;
            StrSql1 = StrSql1 + " (select A.V_AccId AccId,concat(A.V_Prefix,'-',A.V_VoucherNo) VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
            StrSql1 = StrSql1 + " '" + CmpNme + "'  Cmpname,'" + CmpCode + "'  DBName from " + Environment.NewLine;
            StrSql1 = StrSql1 + " " + CmpCode + ".vouchers A where   V_EntryType = '" + Format + "' and V_SrNo = 1 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;


            return (StrSql);
        }
        /// <summary>
        /// Prints the transport report for the ticked rows and then unticks every row and the
        /// select-all box, so the next action starts with nothing selected.
        /// </summary>
        private void btnTransport_Click()
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int CheckRow = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < CheckRow; i++)
                {
                    // A value of 0 reads as false through Convert.ToBoolean, the same test the
                    // print loops use.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Writes each ticked invoice into the report data through the invoice data layer, then
        /// prints or previews Transport.rpt. The report is fed the machine id and not an id list.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int CheckRow = dataGridView1.Rows.Count;
                string PdfFileNo1 = "";
                List<long> SelIDs = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current; the Index access then throws, and
                // the catch below reports it.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int i = 0; i < CheckRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        SelIDs.Add(long.Parse(dataGridView1["iM_ID", i].Value.ToString()));
                    }
                }
                Originaldup = "Original";

                if (SelIDs.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int TaxFormCount = SelIDs.Count;

                int i1 = 0;

                ABM6_Invoice.Defination.Invoice pFields = new ABM6_Invoice.Defination.Invoice();
                // The report data is cleared before any invoice is written, so the deletion has to
                // stay ahead of the loop.
                i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                char blnHeader = 'T';
                for (int i = 0; i < TaxFormCount; i++)
                {
                    long TaxFormId = Convert.ToInt64(SelIDs[i].ToString());
                    // Each invoice is read in full by its id and written with the Original copy
                    // label, the Y or N header flag and the caller's PrintFlag.
                    pFields = Program.ObjInvoiceDL.Read_InvoiceNew(TaxFormId);

                    if (ChkWithAddress.Checked)
                    {
                        blnHeader = 'Y';
                    }
                    else
                    {
                        blnHeader = 'N';
                    }
                    i1 = Program.ObjInvoiceDL.Print(pFields, Originaldup, blnHeader, PrintFlag);
                }
                if (TaxFormCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (TaxFormCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer RorarOnly2 = new ABM_6.Reports.Master.rptViewerCustomer();
                    RorarOnly2.ReportName = "Transport.rpt";
                    PdfFileNo1 = "Transport.rpt";
                    RorarOnly2.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first slot of the
                    // ten-element item array is filled, with the machine id.
                    RorarOnly2.ParameterFieldCount = 3;

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (!chkPrintPreview.Checked)
                    {
                        // With preview unticked the static helper prints straight to the printer
                        // and no viewer window is opened.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PdfFileNo1, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        RorarOnly2.item[0] = Program.oGlobal.MacId.ToString();
                        RorarOnly2.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids, and puts a fresh form
        /// instance in Program.frmZInvoiceList so later code does not reach the closed one.
        /// </summary>
        private void frmInvoiceZENVATECList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceZENVATECList();
        }

        /// <summary>
        /// Counts ticked rows, stopping once a second one is found, so intSelRecs ends as 0, 1 or
        /// 2. With 1, GvId and intRow describe the only ticked row; with 2, they describe the
        /// second ticked row. The intID argument is left as passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rowcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        GvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Prints InvoiceHDReport.rpt for the ticked rows. strIds1 holds their ids, and strIds2 is
        /// the fixed string "1".
        /// </summary>
        public void Print_HasteInvoice()
        {
            int rowcount = dataGridView1.Rows.Count - 1;
            int count = 0;
            // count can never exceed rowcount, so filling ID[count] stays inside the array.
            long[] ID = new long[rowcount];
            List<long> IDsInv = new List<long>();
            string IDs = "";
            string IDsI = "";
            for (int i = 0; i < rowcount; i++)
            {
                long GetValue = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    GetValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ID[count] = GetValue;
                    IDs = IDs + GetValue.ToString() + ",";
                    count = count + 1;
                }
            }
            if (count > 0)
            {

            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The early return above guarantees a trailing comma to remove.
            IDs = IDs.Substring(0, (IDs.Length) - 1);

            int CountInvoice = 1;
            long[] InvID = new long[CountInvoice];
            InvID[0] = 1;
            IDsI = "1";


            string HeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            ABM_6.Reports.Master.rptViewer RorarOnly = new ABM_6.Reports.Master.rptViewer();
            RorarOnly.ReportName = "InvoiceHDReport.rpt";
            RorarOnly.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                RorarOnly.DirectPrint = "T";
            }

            string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> P = new List<AmisysItem>();
            P.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            P.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            P.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
            P.Add(new AmisysItem("strIds1", 0, IDs, 0));
            P.Add(new AmisysItem("strIds2", 0, IDsI, 0));
            RorarOnly.ParameterList = P;
            RorarOnly.Show();

        }

        /// <summary>
        /// Each of these handlers re-runs the grid fill so the list matches the changed option or
        /// lookup selection.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Runs Set_Color_CalculateTotal on every column header click.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Positions the lookup list relative to gbWork, sets its size and company, and limits it
        /// to the GrpHaste account group; the other ShowList handlers follow the same pattern with
        /// their own group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 170;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            alstHaste.strSectionName = "UserAccountList12";
        }

        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstSaleMan_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstSaleMan_ShowList()
        {
            alstSaleMan.X_Axis = gbWork.Location.X + 580;
            alstSaleMan.Y_Axis = gbWork.Location.Y + 170;
            alstSaleMan.W_Width = 420;
            alstSaleMan.H_Height = 350;
            alstSaleMan.objCmp = Program.MyCmp2;
            alstSaleMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSaleMan.strSectionName = "UserAccountList12";
        }
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
        private void alstTransport_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Opens the form dialog for the current row's invoice and refreshes the grid after it
        /// closes; nothing happens on the placeholder row.
        /// </summary>
        private void btnRcvdForm_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            string IdsData = "";
            // The placeholder row is the last one, so its index equals Rows.Count - 1 and it is
            // skipped.
            if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
            {
                IdsData = dataGridView1["IM_Id", dataGridView1.CurrentCell.RowIndex].Value.ToString();
            }
            else
            {
                return;
            }
            FrmCFormZENVATEC frm = new FrmCFormZENVATEC();
            frm.GvId = IdsData.ToString();
            frm.ShowDialog();
            Fill_InviceGridView();
        }
        private void cmbRcvdForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is refilled only while FilterFlag is "T", so changes to this combo at other
            // times do not trigger a reload.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = new DataGridViewRow();
            dr = dataGridView1.CurrentRow;
            intRow = dr.Index;
            // The placeholder row has no invoice behind it, so the dialog is not opened for it.
            if (intRow != dataGridView1.Rows.Count - 1)
            {
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
            }
            else
            {
                return;
            }

            // Opens the LR number dialog in Edit mode for the current invoice. Afterwards the grid
            // is reloaded and select-all is cleared so stale ticks are not reused.
            frmUpdateLRNo frm = new frmUpdateLRNo();
            frm.SaveFlag = "Edit";
            frm.Flag = "N";
            frm.ItemId = Convert.ToInt64(GvId.ToString());
            frm.ShowDialog();

            Fill_InviceGridView();
            chkSelectAll.Checked = false;
        }

        /// <summary>
        /// Positioned at the same offset as the transport list and limited to the GrpMajor account
        /// group.
        /// </summary>
        private void alstMajor_ShowList()
        {
            alstMajor.X_Axis = gbWork.Location.X + 127;
            alstMajor.Y_Axis = gbWork.Location.Y + 130;
            alstMajor.W_Width = 420;
            alstMajor.H_Height = 350;
            alstMajor.objCmp = Program.MyCmp2;
            alstMajor.GrpNo = Program.oGlobal.GrpMajor.ToString();
            alstMajor.strSectionName = "UserAccountList12";
        }

        private void alstMajor_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
    }
}
