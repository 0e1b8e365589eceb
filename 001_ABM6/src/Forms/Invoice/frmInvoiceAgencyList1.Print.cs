/*
 * Prints reports from the rows ticked in the first column of the invoice grid. Each print method
 * collects the IM_Id (or, for envelopes, IM_CPartyId) of every ticked and visible row into a
 * comma-separated string, passes it with other values as named parameters to a new rptViewer,
 * shows the viewer, then unticks every row. button1_Click picks the print method from the exact
 * text in cmbPrintList. Shared state is the grid's tick column, the amPeriod date range, the
 * address radio buttons, the agent and transport pickers, and values held on Program.oGlobal.
 * Every print method catches any exception, shows it and writes it through Program.oGlobal.objLog.
 */
#region NameSpaces

using System ;
using System.Windows.Forms ;
using System.Data.SqlClient ;
using Microsoft.Office.Interop.Excel ;
using System.Reflection ;

using Weldano ;
using ABM_6.Reports.Master ;
using System.Collections.Generic;

#endregion

namespace ABM_6.Forms.Invoice
{
    #region  frmInvoiceList

    public partial class frmInvoiceAgencyList1 : System.Windows.Forms.Form
    {
        #region  Reports
        /// <summary>
        /// Builds the envelope report from the party id column IM_CPartyId instead of the invoice
        /// id, and passes only the StrIds parameter; no date filter or header flag is sent.
        /// </summary>
        public void Invoice_Envelope()
        {
            try
            {
               
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;

                // The grid's row count minus one sizes the id array, while the loop below walks
                // every row, including the last.
                int iNoRows = dataGridView1.Rows.Count - 1;
                int iRecord = 0;
                long[] Invid = new long[iNoRows];
                List<long> InvidList = new List<long>();
                string strIds = "";
                // A row counts only when it is both ticked and visible, so rows hidden by a filter
                // are skipped even if they are still ticked.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    // Convert.ToBoolean accepts the cell's boolean tick value and also the integer
                    // 0 that the reset loop writes back, which reads as false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Ids are party ids, so two ticked invoices for the same party add the
                            // same id twice, e.g. "7,7".
                            lngID = long.Parse(dataGridView1["IM_CPartyId", i].Value.ToString());
                            Invid[iRecord] = lngID;
                            strIds = strIds + lngID.ToString() + ",";
                            iRecord = iRecord + 1;
                        }
                    }
                }
                // With nothing ticked and visible, the method warns and returns before any viewer
                // is created.
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, e.g. "12,15," becomes "12,15"; this is valid only
                // because the check above guarantees at least one id was appended.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strRptName = "rptEnvelopeInvoice.rpt";

                // Form.Show opens the viewer without blocking, so the code below clears the
                // selection while the report window is still open.
                rptViewer oForm = new rptViewer();
                oForm.ReportName = strRptName;
                oForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                oForm.ParameterList = parameterList;
                oForm.Show();
                // Clears the select-all box and writes 0 into the tick cell of every row, so the
                // next print starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                // Builds the message from the form name, the running method's name found by
                // reflection, and the exception's message and source. It is shown and logged, and
                // the selection reset above does not run, so ticks stay in place.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a customer due list for the ticked invoices. It passes the ids, the amPeriod
        /// range as text, a date filter fragment, a header flag and an account value. cmbPrintList
        /// decides which of two report files is used.
        /// </summary>
        private void Print_CustDueList()
        {
          
            try
            {
                int iNoRows = dataGridView1.Rows.Count - 1;
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;
                int iRecord = 0;
                long[] lngID = new long[iNoRows];
                string strIds = "";
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngIDT = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse on the cell text throws for an empty or non-numeric
                            // IM_Id, and a null cell throws at ToString. Either way the catch
                            // block is reached before any report opens.
                            lngIDT = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lngID[iRecord] = lngIDT;
                            strIds = strIds + lngIDT.ToString() + ",";
                            iRecord = iRecord + 1;
                        }
                    }
                }
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strQueryFilter = "";
                string strChkAllAddrss = "";
                // The fixed yyyy-MM-dd pattern keeps the date text independent of the machine's
                // short-date setting, unlike the From/To text built with ToShortDateString further
                // down.
                string strFromDate = datFrmDate.ToString("yyyy-MM-dd");
                string strToDate = datToDate.ToString("yyyy-MM-dd");

                // A text fragment for a query on rows aliased IM. BETWEEN includes both end dates,
                // so invoices dated exactly on the from or to date are kept.
                strQueryFilter = " and IM.IM_Date between ('" + strFromDate + "') and ('" + strToDate + "') ";
                // Program.oGlobal.chrg2 is sent as text under the report parameter named
                // SaleRAccId.
                strChkAllAddrss = Program.oGlobal.chrg2.ToString() ;
                string chkHeaderVisible;
                chkHeaderVisible = "Y";

                rptViewer objfrmrptviwer = new rptViewer();

                // Only the exact text "Cust-dueList" selects CustomerDueListNew1.rpt. Any other
                // text, which from button1_Click can only be "Cust-dueList1", selects
                // CustomerDueListNew2.rpt.
                if(cmbPrintList.Text == "Cust-dueList")
                {
                    objfrmrptviwer.ReportName = "CustomerDueListNew1.rpt";
                }
                else
                {
                    objfrmrptviwer.ReportName = "CustomerDueListNew2.rpt";
                }

                string subHeader = "From :  " + datFrmDate.ToShortDateString() + "   To :  " + datToDate.ToShortDateString();
                objfrmrptviwer.ReportPath = Program.oGlobal.RptPath;                
                // DirectPrint is set to the text "F"; the envelope and invoice-detail prints leave
                // the viewer's own value for it unchanged.
                objfrmrptviwer.DirectPrint = ("F");
                List<AmisysItem> parmeterList = new List<AmisysItem>();
                // Each AmisysItem carries a report parameter name and its value, and the names
                // must match those defined in the .rpt file. The customer, supplier and agent
                // lists all send the same six names.
                parmeterList.Add(new AmisysItem("HeaderVisible", 0, chkHeaderVisible, 0));
                parmeterList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                parmeterList.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                parmeterList.Add(new AmisysItem("FromDate", 0, strFromDate, 0));
                parmeterList.Add(new AmisysItem("ToDate", 0, strToDate, 0));
                parmeterList.Add(new AmisysItem("SaleRAccId", 0, strChkAllAddrss, 0));
                objfrmrptviwer.ParameterList = parmeterList;
                objfrmrptviwer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }            
            }

            catch (Exception err)
            {
                // The tick columns are not cleared when an exception lands here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow and parameters as the customer due list, but it serves three combo choices by
        /// choosing among three report files.
        /// </summary>
        private void Print_SuppDueList()
        {
           
            try
            {
                int iNoRows = dataGridView1.Rows.Count - 1;
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;
                int iRecord = 0;
                long[] lngID = new long[iNoRows];
                string strIds = "";
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngIDT = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngIDT = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lngID[iRecord] = lngIDT;
                            strIds = strIds + lngIDT.ToString() + ",";
                            iRecord = iRecord + 1;
                        }
                    }
                }
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strQueryFilter = "";
                string strChkAllAddrss = "";
                string strFromDate = datFrmDate.ToString("yyyy-MM-dd");
                string strToDate = datToDate.ToString("yyyy-MM-dd");
                strQueryFilter = " and IM.IM_Date between ('" + strFromDate + "') and ('" + strToDate + "') ";
                strChkAllAddrss = Program.oGlobal.chrg2.ToString() ;

                string chkHeaderVisible;
                chkHeaderVisible = "Y";

                rptViewer objfrmrptviwer = new rptViewer();
                // The supplier due-list file is the default, which button1_Click leaves in place
                // for "Supp-DueList". The two payment-list choices below replace it.
                objfrmrptviwer.ReportName = "SuppDueListNew1.rpt";

                // "Supp-PymtList" and "Cust-PymtList" both come through this method, so the
                // customer payment list also uses the IM_Id values and date filter built here.
                if (cmbPrintList.Text == "Supp-PymtList")
                {
                    objfrmrptviwer.ReportName = "SuppPaymentListNew1.rpt";
                }
                else if (cmbPrintList.Text == "Cust-PymtList")
                {
                    objfrmrptviwer.ReportName = "CustPaymentListNew1.rpt";
                }

                string subHeader = "From :  " + datFrmDate.ToShortDateString() + "   To :  " + datToDate.ToShortDateString();
                objfrmrptviwer.ReportPath = Program.oGlobal.RptPath;                
                objfrmrptviwer.DirectPrint = ("F");
                List<AmisysItem> parmeterList = new List<AmisysItem>();
                parmeterList.Add(new AmisysItem("HeaderVisible", 0, chkHeaderVisible, 0));
                parmeterList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                parmeterList.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                parmeterList.Add(new AmisysItem("FromDate", 0, strFromDate, 0));
                parmeterList.Add(new AmisysItem("ToDate", 0, strToDate, 0));
                parmeterList.Add(new AmisysItem("SaleRAccId", 0, strChkAllAddrss, 0));
                objfrmrptviwer.ParameterList = parmeterList;
                objfrmrptviwer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Agent due list: the same id collection, date filter and six parameters as the customer
        /// and supplier lists, always with AgentDueListNew1.rpt.
        /// </summary>
        private void Print_AgentDueList()
        {
            
            try
            {
                int iNoRows = dataGridView1.Rows.Count - 1;
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;
                int iRecord = 0;
                long[] lngID = new long[iNoRows];
                string strIds = "";
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngIDT = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngIDT = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lngID[iRecord] = lngIDT;
                            strIds = strIds + lngIDT.ToString() + ",";
                            iRecord = iRecord + 1;
                        }
                    }
                }
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strQueryFilter = "";
                string strChkAllAddrss = "";
                string strFromDate = datFrmDate.ToString("yyyy-MM-dd");
                string strToDate = datToDate.ToString("yyyy-MM-dd");
                strQueryFilter = " and IM.IM_Date between ('" + strFromDate + "') and ('" + strToDate + "') ";
                strChkAllAddrss = Program.oGlobal.chrg2.ToString();

                string chkHeaderVisible;
                chkHeaderVisible = "Y";

                rptViewer objfrmrptviwer = new rptViewer();
                // The report file is fixed here, unlike the customer and supplier lists, whose
                // file depends on cmbPrintList.
                objfrmrptviwer.ReportName = "AgentDueListNew1.rpt";
                string subHeader = "From :  " + datFrmDate.ToShortDateString() + "   To :  " + datToDate.ToShortDateString();
                objfrmrptviwer.ReportPath = Program.oGlobal.RptPath;                
                objfrmrptviwer.DirectPrint = ("F");
                List<AmisysItem> parmeterList = new List<AmisysItem>();
                parmeterList.Add(new AmisysItem("HeaderVisible", 0, chkHeaderVisible, 0));
                parmeterList.Add(new AmisysItem("StrIds", 0, strIds, 0));
                parmeterList.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                parmeterList.Add(new AmisysItem("FromDate", 0, strFromDate, 0));
                parmeterList.Add(new AmisysItem("ToDate", 0, strToDate, 0));
                parmeterList.Add(new AmisysItem("SaleRAccId", 0, strChkAllAddrss, 0));
                objfrmrptviwer.ParameterList = parmeterList;
                objfrmrptviwer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
          /// Prints the detailed invoice list. A first pass refuses the whole print if any ticked,
          /// visible row is marked "reference". A second pass collects IM_Id values. The radio
          /// buttons decide the header flag.
          /// </summary>
          public void Print_InvoiceListdetailNew()
        {
           
            try
            {
                string strInvIds = "";
                int iNoRows = dataGridView1.Rows.Count - 1;
                // This pass stops before the last grid row, while the id-collecting pass below
                // includes it.
                for (int i = 0; i < iNoRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is read by position, and the null check keeps empty cells
                            // from throwing. One matching row cancels the whole print before any
                            // id is gathered, so nothing is printed partially.
                            if (dataGridView1[5, i].Value !=null && dataGridView1[5, i].Value.ToString()=="reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;
                int iRecord = 0;
                long[] lngID = new long[iNoRows];
                // Same checked-and-visible rule as the other print methods, building strInvIds and
                // counting iRecord.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngIDT = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngIDT = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvIds = strInvIds + lngIDT.ToString() + ",";
                            lngID[iRecord] = lngIDT;
                            iRecord = iRecord + 1;
                        }
                    }
                }
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // strInvIds is never empty once iRecord is above zero, so this always trims the
                // final comma.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                // Starts at "Y", and "Y" is kept when neither radio button is checked.
                // rbtnWithoutAdd is tested last, so it decides the flag if both report as checked.
                string chkHeaderVisible = "Y";
                if (rbtnWithAdd.Checked)
                {
                    chkHeaderVisible = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    chkHeaderVisible = "N";
                }
                rptViewer objfrmrptviwer = new rptViewer();
                objfrmrptviwer.ReportName = "InvoiceListDetailAgencyNew.rpt";

                string subHeader = "From :  " + datFrmDate.ToShortDateString() + "   To :  " + datToDate.ToShortDateString();
                objfrmrptviwer.ReportPath = Program.oGlobal.RptPath;                
                List<AmisysItem> parmeterList = new List<AmisysItem>();
                parmeterList.Add(new AmisysItem("HeaderVisible", 0, chkHeaderVisible, 0));
                // The ids go under strIds1 rather than StrIds, which is the name this report file
                // must define.
                parmeterList.Add(new AmisysItem("strIds1", 0, strInvIds, 0));

                objfrmrptviwer.ParameterList = parmeterList;
                objfrmrptviwer.Show();                
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints a bill-against-payment report for the ticked invoices. It adds a bank account id
        /// list from the account layer and a header line built from the date range. When an agent
        /// is picked, it adds a sub-header line naming that agent.
        /// </summary>
        private void Print_BillWisepayment()
        {
           
            try
            {
                int iNoRows = dataGridView1.Rows.Count - 1;
                DateTime datFrmDate = amPeriod.FromDate;
                DateTime datToDate = amPeriod.ToDate;
                int iRecord = 0;
                long[] lngID = new long[iNoRows];
                string strIds = "";
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngIDT = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngIDT = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lngID[iRecord] = lngIDT;
                            strIds = strIds + lngIDT.ToString() + ",";
                            iRecord = iRecord + 1;
                        }
                    }
                }
                if (iRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
              
                string chkHeaderVisible = "Y";
              
                chkHeaderVisible = "Y";
                string BankAccIds = "";
                // Program.ObjAccountDL.GetIds is called with the text of Program.oGlobal.GrpBank,
                // and its string result is sent as BankAccIds.
                BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());

                rptViewer objfrmrptviwer = new rptViewer();
                
                string subHeader1 = "";
                // SelId above zero means an agent is picked; otherwise the sub-header stays empty
                // and the report receives an empty string.
                if (alstAgent.SelId > 0)
                {
                    subHeader1 = "Agent : " + alstAgent.SelText;
                }
                objfrmrptviwer.ReportName = "BillAgainPayment1.rpt";
                string subHeader = "From :  " + datFrmDate.ToShortDateString() + "   To :  " + datToDate.ToShortDateString();
                objfrmrptviwer.ReportPath = Program.oGlobal.RptPath;
             
                objfrmrptviwer.DirectPrint = ("F");

                List<AmisysItem> parmeterList = new List<AmisysItem>();
                parmeterList.Add(new AmisysItem("HeaderVisible", 0, chkHeaderVisible, 0));
                parmeterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                // Here the "From : ... To : ..." text built with ToShortDateString is sent as
                // Header, so its look follows the machine's date settings.
                parmeterList.Add(new AmisysItem("Header", 0, subHeader, 0));
                parmeterList.Add(new AmisysItem("subHeader", 0, subHeader1, 0));
                parmeterList.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));


                objfrmrptviwer.ParameterList = parmeterList;
                objfrmrptviwer.Show();                
                chkSelectAll.Checked = false;
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }       
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region User Defined Functions
        #endregion

        #region Event Functions
        /// <summary>
        /// When the form closes, the customer, item, supplier and agent selections on
        /// Program.oGlobal are reset to 0. The shared Program.frmZInvoiceList reference is replaced
        /// with a new, unshown instance.
        /// </summary>
        private void frmInvoiceAgencyList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceAgencyList1();
        }
       
        /// <summary>
        /// Chooses the print routine by exact, case-sensitive match on cmbPrintList.Text. Text that
        /// matches no branch does nothing. "InvoiceList", "Coverting Letter", "Agentwise List" and
        /// "Transport" all call Invoice_ListNew.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string strcmbitems = cmbPrintList.Text.ToString();

            if (cmbPrintList.Text == "Invoice")
            {
                Print_Report();
            }
            else if (cmbPrintList.Text == "InvoiceNew")
            {
                Print_Invoice_QUERY();
            }
            else if (cmbPrintList.Text == "InvoiceList")
            {
                Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Envelope")
            {
                Invoice_Envelope();
            }
            else if (cmbPrintList.Text == "InvoiceListDetail")
            {
                Print_InvoiceListdetailNew();
            }
          else if (cmbPrintList.Text == "Coverting Letter")
            {
                Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Agentwise List")
            {
                // "Agentwise List" needs an agent picked in alstAgent. If none is picked, focus
                // moves to the picker and nothing prints.
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstAgent.Focus();
                    return;
                }
                else
                {
                    Invoice_ListNew();
                }

            }
            else if (cmbPrintList.Text == "Transport")
            {
                // "Transport" needs text in txtTransport. If it is empty, focus moves there and
                // nothing prints.
                if (txtTransport.Text == "")
                {
                    MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtTransport.Focus();
                    return;
                }
                else
                {
                    Invoice_ListNew();
                }
            }
            else if (cmbPrintList.Text == "Supp-DueList" || cmbPrintList.Text == "Supp-PymtList" || cmbPrintList.Text=="Cust-PymtList")
            {
                Print_SuppDueList();
            }
            else if ( cmbPrintList.Text == "Cust-dueList" ||  cmbPrintList.Text == "Cust-dueList1")
            {
                Print_CustDueList();
            }
            else if (cmbPrintList.Text == "Agent-dueList")
            {
                Print_AgentDueList();
            }
            else if (cmbPrintList.Text == "Bills & Payments")
            {
                Print_BillWisepayment();
            }
        }
     
        /// <summary>
        /// Reports how many invoices are ticked, stopping early once a second one is found, so
        /// intSelRecs ends as 0, 1 or 2. intID holds the last ticked IM_Id seen and intRow holds
        /// its row index. With no ticks, intID and intRow keep their previous values. Unlike the
        /// print methods, row visibility is ignored here.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
           
            try
            {
                int iNoRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop stops before the last grid row, the same row that
                // dataGridView1_CellEnter never makes editable.
                for (int i = 0; i < iNoRows - 1; i++) 
                {                    
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow=i;
                        // Returning at the second tick is enough for a caller that only needs to
                        // know whether exactly one invoice is selected.
                        if(intSelRecs>1)
                        {
                        return;
                        }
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
        /// Makes the whole grid read-only except while a cell in the tick column of any row other
        /// than the last is entered. Users can therefore only tick rows and cannot edit other
        /// cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            if ((e.ColumnIndex == 0) && (iRow != dataGridView1.Rows.Count - 1))
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }
        /// <summary>
        /// Accepts only the digits '0' to '9' (codes 48 to 57) and backspace (code 8); every other
        /// typed key is swallowed, including '.' and '-', so only whole numbers can be typed.
        /// </summary>
        private void txtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion
    }
    #endregion  
}
