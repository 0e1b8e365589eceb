/*
 * Builds report-viewer and SMS actions for this invoice list form from the rows ticked in
 * dataGridView1's first column. Every method collects the ticked rows' IM_Id values into a
 * comma-separated string with the trailing comma removed, warns and stops if nothing is ticked,
 * and then either opens rptViewer windows with a parameter list or hands the IDs to the SMS
 * routines. The print methods read the form's radio buttons, check boxes, period picker, party
 * selectors and report combo to pick the report file and its parameters. Most print methods then
 * untick every row so the next action starts with an empty selection. btnSMSSeviceNew_Click asks
 * frmsms which messages to send and calls sendSMS_LRNo and its siblings in order; a true result
 * from any of them stops all further sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Invoice.Defination;


namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : Form
    {

         /// <summary>
         /// Prints the ticked invoices through one or two reports chosen in frmInvoiceMultiTypeNew,
         /// and stores that dialog's item, Ids and report-name results in the itemType and
         /// ReportNameInvoice fields. It has no try/catch, so a non-numeric IM_Id or a failure
         /// inside the dialog or viewer propagates to the caller.
         /// </summary>
         public void print_InvoiceAgency()
        {
            // The loop runs to Rows.Count - 1, so the grid's final row is never read here; with 4
            // rows only rows 0 to 2 are checked.
            int i = dataGridView1.Rows.Count - 1;
            int j = 0;  
            string strIds = "";
            string strIds1 = "";
            long[] m_Id = new long[i];
            List<long> lstIMIds = new List<long>();
            for (int M = 0; M < i; M++)
            {
                long mId = 0;
                // Column 0 holds the tick box; only rows whose value converts to true contribute
                // IDs, and hidden rows are not skipped in this method.
                if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                {
                    mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                    m_Id[j] = mId;
                    // The list grows as "12," then "12,15," for ticked IDs 12 and 15; j counts the
                    // ticks so the empty case can be caught below.
                    strIds = strIds + mId.ToString() + ",";
                    j++;
                }
            }
            // With nothing ticked the method warns and returns before any dialog opens, which also
            // keeps the Substring below from running on an empty string.
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Drops the single trailing comma, so "12,15," becomes "12,15", the form the report
            // parameters receive.
            strIds = strIds.Substring(0, strIds.Length - 1);
            // The dialog is modal; its item, Ids, ReportNameInvoice and itemid properties are read
            // only after ShowDialog returns, and SectionName tells it which list it is serving.
            frmInvoiceMultiTypeNew o_frmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
            o_frmInvoiceMultiTypeNew.SectionName = "InvoiceAgencyList";
            o_frmInvoiceMultiTypeNew.ShowDialog();
            itemType = o_frmInvoiceMultiTypeNew.item;
            strIds1 = o_frmInvoiceMultiTypeNew.Ids;
            ReportNameInvoice = o_frmInvoiceMultiTypeNew.ReportNameInvoice;

            // An empty item array from the dialog ends the method without printing, so closing the
            // dialog with no choice prints nothing.
            if (itemType.Length == 0)
            {
                return;
            }

            int lenItemCnt = itemType.Length;
            long[] lTwoWayItemId = new long[lenItemCnt];
            lTwoWayItemId = o_frmInvoiceMultiTypeNew.itemid;

            // HeaderVisible is "N" unless the with-address radio button is checked; the
            // without-address branch also yields "N".
            string WithAdd = "N";

            if (rbtnWithAdd.Checked)
            {
                WithAdd = "Y";
            }
            else if (rbtnWithoutAdd.Checked)
            {
                WithAdd = "N";
            }

            ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();

            // The first report name gets ".rpt" appended; p1 starts equal to it and changes only
            // when the dialog returned a second name.
            o_rptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string p1 = ReportNameInvoice[0].ToString() + ".rpt";

            if (ReportNameInvoice.Length > 1)
            {
                p1 = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // One viewer is shown when there is a single report name or both names are identical;
            // for example {"A"} or {"A","A"} gives one viewer for A.rpt, while {"A","B"} takes the
            // else branch and shows two.
            if (p1 == o_rptViewer.ReportName)
            {
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                o_rptViewer.DirectPrint = "F";
                // MaxCounter1 is read from the company INI file's InvoiceAgencyList section,
                // falling back to "20" when the key is absent, and is passed on as DMFactor.
                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");


                // The single-report case passes the ticked IDs as strIds1 together with the header
                // flag, the company name as footer and the INI value.
                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParamList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();
            }

            else
            {

                // In the two-report case the first viewer gets the same four parameters but its
                // DirectPrint is left at the viewer's default, while the second viewer below sets
                // it to "F".
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");


                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParamList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                // A new viewer object is created for the second report so the first window keeps
                // its own name and parameter list.
                o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                o_rptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                o_rptViewer.DirectPrint = "F";

                MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");

                objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParamList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                // Only the second report receives strIds2, which holds the Ids string returned by
                // the multi-type dialog rather than the grid selection.
                objParamList.Add(new AmisysItem("strIds2", 0, strIds1, 0));

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();
            }

        }


        /// <summary>
        /// Prints one list report for the ticked, visible rows; the report file depends on the
        /// print-list combo text and on which customer or supplier selectors hold a value, and the
        /// header texts come from the period and filter controls.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {
                DateTime dFrom = amPeriod.FromDate;
                DateTime dTo = amPeriod.ToDate;
                int i = dataGridView1.Rows.Count - 1;
                int j = 0;
                long[] m_Id = new long[i];
                List<long> lstIMIds = new List<long>();
                string strIds = "";
                // This loop covers every row, and only visible ticked rows add an ID, so rows
                // hidden by a filter are left out even when ticked.
                for (int M = 0; M < dataGridView1.Rows.Count; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        if (dataGridView1.Rows[M].Visible)
                        {
                            mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                            m_Id[j] = mId;
                            strIds = strIds + mId.ToString() + ",";
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                // HeaderVisible defaults to "Y"; the two checks run in sequence, so a checked
                // without-address button always leaves "N".
                string WithAdd = "Y";
                if (rbtnWithAdd.Checked)
                {
                    WithAdd = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    WithAdd = "N";
                }

                // TransportStatementListNew.rpt is used when the combo text matches none of the
                // options below; the comparisons are exact and case-sensitive string matches.
                String RptName = "TransportStatementListNew.rpt";
                if (cmbPrintList.Text == "InvoiceList")
                {
                    RptName = "InvoiceAgencyList1.Rpt";
                    // For "InvoiceList" the general report is the default and is replaced only
                    // when the party filters point to one side.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        // Customer-only filtering picks the customer variant; for example
                        // alstCustomer.SelId = 7 with both supplier selectors at 0 gives
                        // InvoiceAgencyListCust1.Rpt.
                        if ((alstCustParty.SelId != 0 || alstCustomer.SelId != 0) && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            RptName = "InvoiceAgencyListCust1.Rpt";
                        }
                        // Supplier-only filtering picks the supplier variant; when both sides or
                        // neither side are set the general InvoiceAgencyList1.Rpt remains.
                        if ((alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0) && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)

                        {
                            RptName = "InvoiceAgencyListSupp1.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    RptName = "CoveringLetter1.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    RptName = "LetterForLRNew1.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    RptName = "TransportStatementList1.rpt";
                }
                else if(cmbPrintList.Text == "InvoiceList-Signature")
                {
                    RptName = "rptInvoiceAgencyListSignature.rpt";
                }
                // Builds the sub-header from each filter that is set; customer "A" and agent "B"
                // give " Cust - A  Agent - B". Unlike the report choice above, these checks
                // require SelId > 0.
                string mHeader = "";

                if (alstCustomer.SelId > 0)
                {
                    mHeader = mHeader + " Cust - " + alstCustomer.SelText;
                }
                if (alstCustParty.SelId > 0)
                {
                    mHeader = mHeader + "  Cust - " + alstCustParty.SelText;
                }
                if (alstSupplier1.SelId > 0)
                {
                    mHeader = mHeader + "  Supp - " + alstSupplier1.SelText;
                }
                if (alstSupplierParty.SelId > 0)
                {
                    mHeader = mHeader + "  Supp - " + alstSupplierParty.SelText;
                }
                if (alstAgent.SelId > 0)
                {
                    mHeader = mHeader + "  Agent - " + alstAgent.SelText;
                }
                if (txtTransport.Text != "")
                {
                    mHeader = mHeader + "  Transport - " + txtTransport.Text.ToString();
                }
                if (txtCity.Text != "")
                {
                    mHeader = mHeader + "  City - " + txtCity.Text.ToString();
                }

                ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                o_rptViewer.ReportName = RptName;
                // The date text uses ToShortDateString, so its format follows the current culture
                // settings.
                string subHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " +
                               dTo.ToShortDateString();
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;


                // This viewer receives the date range as Header and the filter summary as
                // SubHeader, in addition to the flag, footer and ID list.
                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParamList.Add(new AmisysItem("Header", 0, subHeader, 0));
                objParamList.Add(new AmisysItem("SubHeader", 0, mHeader, 0));                               
                objParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                // After the viewer opens, the select-all box is cleared and every row's tick value
                // is set to 0, including rows the filter hid.
                chkSelectAll.Checked = false;
                for ( i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception objErr)
            {
                // Any exception is turned into a message holding the form name, the current method
                // name, the error text and its source; it is shown to the user and written to the
                // exception log, and nothing is printed afterwards.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens CustomerDueListNew1.rpt for the ticked, visible rows, with the header always shown
        /// and the IDs passed as StrIds, then clears the selection.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int i = dataGridView1.Rows.Count - 1;
                DateTime dFrom = amPeriod.FromDate;
                DateTime dTo = amPeriod.ToDate;
                int j = 0;
                long[] m_Id = new long[i];
                string strIds = "";
                for (int M = 0; M < dataGridView1.Rows.Count; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        if (dataGridView1.Rows[M].Visible)
                        {
                            mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                            m_Id[j] = mId;
                            strIds = strIds + mId.ToString() + ",";
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                // The address radio buttons are not read here; the due list always gets
                // HeaderVisible "Y".
                string WithAdd = "Y";
                WithAdd = "Y";

                ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                o_rptViewer.ReportName = "CustomerDueListNew1.rpt";
                string subHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " +
                               dTo.ToShortDateString();
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                o_rptViewer.DirectPrint = "F";

                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));                            
                // The ID list goes to a parameter named StrIds, not strIds1 as in the invoice list
                // reports.
                objParamList.Add(new AmisysItem("StrIds", 0, strIds, 0));

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptSupplierDueListA.rpt for the ticked, visible rows, adding the payment-days flag
        /// from chkWithPymtDays, then clears the selection.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int i = dataGridView1.Rows.Count - 1;
                DateTime dFrom = amPeriod.FromDate;
                DateTime dTo = amPeriod.ToDate;
                int j = 0;
                long[] m_Id = new long[i];
                string strIds = "";
                for (int M = 0; M < dataGridView1.Rows.Count; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        if (dataGridView1.Rows[M].Visible)
                        {
                            mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                            m_Id[j] = mId;
                            strIds = strIds + mId.ToString() + ",";
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                string WithAdd = "Y";
                WithAdd = "Y";

                // PymtDaysFlag is "Y" only while chkWithPymtDays is checked, otherwise "N".
                string WithPymtDays = "N";

                if (chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else { WithPymtDays = "N"; }

                ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                o_rptViewer.ReportName = "rptSupplierDueListA.rpt";
                string subHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " +
                               dTo.ToShortDateString();
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                o_rptViewer.DirectPrint = "F";

                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));                             
                // The same three parameters are built here as in the agent due list; only the
                // report file differs.
                objParamList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                objParamList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                

                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptAgentWiseDueListA.rpt with the ticked, visible IDs, a fixed "Y" header flag and
        /// the payment-days flag, then unticks every row.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                int i = dataGridView1.Rows.Count - 1;
                DateTime dFrom = amPeriod.FromDate;
                DateTime dTo = amPeriod.ToDate;
                int j = 0;
                long[] m_Id = new long[i];
                string strIds = "";
                for (int M = 0; M < dataGridView1.Rows.Count; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        if (dataGridView1.Rows[M].Visible)
                        {
                            mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                            m_Id[j] = mId;
                            strIds = strIds + mId.ToString() + ",";
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                string WithAdd = "Y";
                WithAdd = "Y";

                string WithPymtDays = "N";

                if (chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else { WithPymtDays = "N"; }

                ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                // The agent due report is opened with DirectPrint "F", as in the other due lists.
                o_rptViewer.ReportName = "rptAgentWiseDueListA.rpt";
                string subHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " +
                               dTo.ToShortDateString();
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;
                o_rptViewer.DirectPrint = "F";

                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                objParamList.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));


                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetailAgencyNew.rpt for the ticked, visible rows with only the header
        /// flag and the ID list as parameters, then clears the selection.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                int i = dataGridView1.Rows.Count - 1;
                DateTime dFrom = amPeriod.FromDate;
                DateTime dTo = amPeriod.ToDate;
                int j = 0;
                long[] m_Id = new long[i];
                for (int M = 0; M < dataGridView1.Rows.Count; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        if (dataGridView1.Rows[M].Visible)
                        {
                            mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                            strIds = strIds + mId.ToString() + ",";
                            m_Id[j] = mId;
                            j++;
                        }
                    }
                }

                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Reaching this point needs j > 0, so the string always holds at least one ID and
                // a trailing comma to remove.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // The address choice follows the radio buttons as in Invoice_ListNew: "Y" by
                // default and "N" when without-address is checked.
                string WithAdd = "Y";

                if (rbtnWithAdd.Checked)
                {
                    WithAdd = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    WithAdd = "N";
                }

                ABM_6.Reports.Master.rptViewer o_rptViewer = new ABM_6.Reports.Master.rptViewer();
                o_rptViewer.ReportName = "InvoiceListDetailAgencyNew.rpt";
                string subHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " +
                               dTo.ToShortDateString();
                o_rptViewer.ReportPath = Program.oGlobal.RptPath;



                List<AmisysItem> objParamList = new List<AmisysItem>();
                objParamList.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                objParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));


                o_rptViewer.ParameterList = objParamList;
                o_rptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends SMS messages chosen in frmsms: first the customer message types paired with
        /// SMSDescription by index, then the agent types paired with SMSAgentDescriptionAgent. Each
        /// sender works on the ticked rows, not only on the current row.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // The current row is needed only for its index, which is stored in the intRow
                // field and used to check that it holds an invoice ID.
                row = (DataGridViewRow)dataGridView1.CurrentRow;
                intRow = row.Index;
                // A current row with no IM_Id value ends the handler before the SMS dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] itemId;
                string[] SMSItemId;
                string[] SMSDescriptionAgent;
                string[] SMSDescription;
                frmsms objfrmsms = new frmsms();
                bool lerr = false;
                // The dialog is modal; its four arrays are read after it closes, and any of them
                // may be null when nothing was chosen.
                objfrmsms.ShowDialog();
                itemId = objfrmsms.Item;
                SMSDescription = objfrmsms.SMSDescription;
                SMSItemId = objfrmsms.ItemA;
                SMSDescriptionAgent = objfrmsms.SMSAgentDescriptionAgent;

                // Item names other than "L.R." and "Due" are skipped; entries are sent in the
                // order the dialog returned them.
                if (itemId != null)
                {
                    if (itemId.Length > 0)
                    {
                        for (int i = 0; i < itemId.Length; i++)
                        {
                            if (itemId[i] == "L.R.")
                            {
                                // A true return means the sender stopped on a missing selection,
                                // missing number or error, and the whole handler ends, so later
                                // customer and all agent messages are not sent.
                                lerr = sendSMS_LRNo(SMSDescription[i]);
                                if (lerr == true)
                                {
                                    return;
                                }
                            }
                            else if (itemId[i] == "Due")
                            {
                                lerr = sendSMS_Due(SMSDescription[i]);
                                if (lerr == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // Agent messages are sent only after every customer message has gone out, with the
                // same stop-on-true rule.
                if (SMSItemId != null)
                {
                    if (SMSItemId.Length > 0)
                    {
                        for (int k = 0; k < SMSItemId.Length; k++)
                        {
                            if (SMSItemId[k] == "L.R.")
                            {
                                lerr = sendSMS_LRNo_Agent(SMSDescriptionAgent[k]);
                                if (lerr == true)
                                {
                                    return;
                                }
                            }
                            else if (SMSItemId[k] == "Due")
                            {
                                lerr = sendSMS_Due_Agent(SMSDescriptionAgent[k]);
                                if (lerr == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends one L.R. message per customer invoice found for the ticked rows: it fills the
        /// template's @ placeholders with that invoice's data and sends it to the customer's
        /// enabled mobile numbers. It returns true when the caller must stop, namely no ticked
        /// rows, a customer without any usable number, or an exception; otherwise it returns false.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool err = false;
                int i = dataGridView1.Rows.Count;
                string InvIds = "";
                int j = 0;
                // Every ticked row is counted, whether visible or not, and the loop runs over all
                // rows of the grid.
                for (int M = 0; M < i; M++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, M].Value) == true)
                    {
                        long mId = 0;
                        mId = long.Parse(dataGridView1["IM_Id", M].Value.ToString());
                        InvIds = InvIds + mId.ToString() + ",";
                        j++;
                    }
                }
                // With no ticks the user is told to select a record and true is returned, which
                // stops the calling handler.
                if (j > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return (true);
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoiceCust = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvIds != "")
                {
                    // The call fills lstAccount by ref and returns the invoices; both lists are
                    // read with the same index n, so the account at position n must belong to the
                    // invoice at position n.
                    lstInvoiceCust = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, InvIds);
                    for (int n = 0; n < lstInvoiceCust.Count; n++)
                    {
                        string SMSDescription = SMSDesc;
                        string SMSTemplate1 = "";
                        string strMobNo1 = "";
                        // Up to three contact numbers are joined with commas, each used only when
                        // its flag char is 'T' and the number is non-empty; flags T, F, T with
                        // numbers m1, m2, m3 give "m1,m3".
                        if (((baseAccount)lstAccount[n]).AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (((baseAccount)lstAccount[n]).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)lstAccount[n]).AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strMobNo1 = ((baseAccount)lstAccount[n]).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }                   
                        if (((baseAccount)lstAccount[n]).AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (((baseAccount)lstAccount[n]).AccDetails.CtMob2__AD_CtMob2 != null && ((baseAccount)lstAccount[n]).AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (strMobNo1 != "")
                                {
                                    strMobNo1 = strMobNo1 + "," + ((baseAccount)lstAccount[n]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    strMobNo1 = ((baseAccount)lstAccount[n]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (((baseAccount)lstAccount[n]).AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (((baseAccount)lstAccount[n]).AccDetails.CtMob3__AD_CtMob3 != null && ((baseAccount)lstAccount[n]).AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strMobNo1 != "")
                                {
                                    strMobNo1 = strMobNo1 + "," + ((baseAccount)lstAccount[n]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strMobNo1 = ((baseAccount)lstAccount[n]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }

                        // A customer with no usable number stops the whole run with a prompt;
                        // messages already sent to earlier customers in the list are not undone.
                        if (strMobNo1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            err = true;
                            return (true);
                        }
                        // Walks the template from one @ to the next: the literal text before each
                        // @ is trimmed and appended, then the token up to the next space is
                        // replaced by invoice data or copied as is, and the loop repeats until no
                        // @ remains.
                        bool read = SMSDescription.Contains("@");
                        int cnt1 = 0;
                        while (read)
                        {
                            string strvar = "";
                            // Because the prefix is trimmed, spaces around placeholders are not
                            // carried over; "Dear @CustName sent" yields "Dear" then the customer
                            // name with no space between them.
                            int xyint = SMSDescription.IndexOf("@");
                            strvar = SMSDescription.Substring(0, xyint);
                            SMSTemplate1 = SMSTemplate1 + strvar.Trim();
                            SMSDescription = SMSDescription.Substring(xyint);
                            // A token at the very end has no following space, so its end is taken
                            // as the string length; only the exact remainder "@Cmpname." keeps
                            // ssNo at -1 and reaches the else branch below.
                            int ssNo = SMSDescription.IndexOf(" ");
                            if (ssNo < 0 && SMSDescription != "@Cmpname.")
                            {
                                ssNo = SMSDescription.Length;
                            }
                            if (ssNo > 0)
                            {
                                strvar = SMSDescription.Substring(0, ssNo);
                                // Only the transport name is followed by an added space; the other
                                // substitutions are appended directly.
                                if (strvar == "@trana")
                                {
                                    SMSTemplate1 = SMSTemplate1 + ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).TransportName__IM_Transport.ToString() + " ";
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@L.R.No")
                                {
                                    SMSTemplate1 += ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).LRNo__IM_LRNo.ToString();
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@LRDate")
                                {
                                    SMSTemplate1 += ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@Agent")
                                {
                                    SMSTemplate1 += ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).AgentName.ToString();
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@CustName")
                                {
                                    SMSTemplate1 += ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).CustName.ToString();
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@SuppName")
                                {
                                    SMSTemplate1 += ((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).SuppName.ToString();
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else if (strvar == "@#")
                                {
                                    // The token "@#" becomes a line break in the message.
                                    SMSTemplate1 += Environment.NewLine;
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                else
                                {
                                    // An unrecognised token such as "@Rate" is copied literally, @
                                    // included, and parsing continues after it.
                                    SMSTemplate1 += strvar;
                                    SMSDescription = SMSDescription.Substring(ssNo);
                                }
                                // When only " @Cmpname." is left, the company name is added after
                                // " ~ " and the remainder is cleared, which ends the loop.
                                if (SMSDescription == " @Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSTemplate1 = SMSTemplate1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This handles a template whose remaining text is exactly
                                // "@Cmpname." with no leading space, adding the company name the
                                // same way.
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSTemplate1 = SMSTemplate1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            read = SMSDescription.Contains("@");
                        }
                        // Text after the last placeholder is trimmed and appended; for example "LR
                        // @L.R.No sent" ends with "sent" after the LR number.
                        SMSTemplate1 = SMSTemplate1 + SMSDescription.Trim();
                        // Each invoice gets its own message, sent with the joined numbers and the
                        // invoice number.
                        Send_Message(SMSTemplate1.ToString(), strMobNo1,((ABM6_Invoice.BaseInvoice)lstInvoiceCust[n]).InvNo__IM_InvNo.ToString());
                    }
                }
                // err is set to true only just before an early return, so a completed run always
                // returns false here.
                return (err);
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After an exception is shown and logged, true is returned so the handler stops
                // sending further message types.
                return (true);
            }
        }
    }
}
