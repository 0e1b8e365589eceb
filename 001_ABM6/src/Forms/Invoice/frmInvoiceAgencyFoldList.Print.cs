/*
 * Holds the print and SMS actions of the invoice agency list form. btnPrintNew_Click reads the
 * label chosen in cmbPrintList and hands control to one print routine, and btnSMSSeviceNew_Click
 * sends messages for the grid's current row. Most print routines follow one pattern. They scan
 * dataGridView1 for rows whose first-column checkbox is ticked and join those rows' IM_Id values
 * into a comma-separated string, or stop with a message when nothing is ticked. They then pick a
 * .rpt file, fill a list of AmisysItem parameters and show it in a new rptViewer. The six report
 * routines with their own try/catch clear every checkbox after showing the report and send
 * failures both to a message box and to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using ABM_6.Forms.Invoice;
using CrystalDecisions.Shared;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldList : Form
    {
        /// <summary>
        /// Prints the "Bills &amp; Payments New" report for the ticked, visible invoice rows. It
        /// passes the chosen period as a header line, the selected agent as a sub-header and the
        /// ids of the bank-group accounts.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                #region CheckBox_checking
                // IntId is sized one less than the row count, and only its first RecCount slots
                // are filled. Any slots past that stay 0.
                int n = dataGridView1.Rows.Count - 1;
                DateTime fromDt = amPeriod.FromDate;DateTime toDt = amPeriod.ToDate;
                int RecCount = 0;
                long[] IntId = new long[n];
                String sIMIds = "";
                // Every row is examined, but a row counts only when its checkbox is ticked and it
                // is visible. A ticked row hidden by filtering is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id, and the catch
                            // below reports it.
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IntId[RecCount] = itemnoid;
                            // Each id is appended with a trailing comma. Rows with IM_Id 12 and 40
                            // give "12,40,".
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            RecCount++;
                        }
                    }

                // RecCount is 0 when no visible row is ticked. The method then returns before any
                // viewer is created.
                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                // Drops the final comma, so "12,40," becomes "12,40". This relies on the check
                // above having guaranteed at least one id.
                sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);

                // This report always gets "Y", whatever the address radio buttons say. The invoice
                // list routines read rbtnWithAdd and rbtnWithoutAdd instead.
                String headerHide = "Y";
                headerHide = "Y";

                
                string strbankaccounts = "";

                // Fetches the ids of the accounts in the global bank group as one string, which
                // the report receives as BankAccIds.
                strbankaccounts = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());

               
                
                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();

                String ss = "";
                // The sub-header stays an empty string unless an agent is selected. With an agent
                // selected it reads "Agent : " followed by the agent's text.
                if (alstAgent.SelId > 0)
                {
                    ss = "Agent : " + alstAgent.SelText;
                }

                oView.ReportName = "BillAgainPayment1.rpt";
               
                String Header;
                // Produces text like "From :  01/04/2023   To :  31/03/2024". ToShortDateString
                // follows the current culture's short date pattern.
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";

                // Each AmisysItem carries a parameter name and its value as the third argument.
                // This report takes its id list as strIds1, while the due-list reports take it as
                // StrIds.
                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
                parameterList3.Add(new AmisysItem("Header", 0, Header, 0));
                parameterList3.Add(new AmisysItem("subHeader", 0, ss, 0));
                parameterList3.Add(new AmisysItem("BankAccIds", 0, strbankaccounts, 0));
                oView.ParameterList = parameterList3;
                
                oView.Show();
                // After the viewer is shown, the select-all box is unchecked and every row's
                // checkbox is set to 0, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                  
            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~  Print_BillWisepayment()  :
                // <message> Source : <source>". The method name is read through reflection, so the
                // text names whichever method caught the error.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region "All PrintMethod"

         /// <summary>
         /// Dispatches on the label chosen in cmbPrintList. Some labels are first checked for a
         /// required filter, and each then calls the routine that builds that report. A label that
         /// matches no branch does nothing.
         /// </summary>
         private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string printType = cmbPrintList.Text.ToString();
               // "Invoice" and "InvoiceNew" are tested in their own if/else chain, and a second,
               // separate chain starts below. Because no label appears in both chains, at most one
               // routine runs per click.
               if (cmbPrintList.Text == "Invoice")
               {
                   this.Print_Report();
               }
               else  if (cmbPrintList.Text == "InvoiceNew")
               {
                   this.print_InvoiceAgency();
               }
               // Both invoice list labels go to Invoice_ListNew, which reads cmbPrintList.Text
               // again to choose between the plain and the signature report.
               if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text == "InvoiceList-Signature")
               {
                   this.Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "InvoiceListDetail")
               {
                   Print_InvoiceListdetailNew();
               }
               else if (cmbPrintList.Text == "Coverting Letter")
               {
                   // A covering letter needs a customer from either alstCustomer or alstCustParty.
                   // Only when both are empty does the user get a message and the focus move to
                   // alstCustParty.
                   if (alstCustomer.SelText== "" && alstCustParty.SelText == "")
                   {
                       MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       alstCustParty.Focus(); return;
                   }
                   this.Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "Agentwise List")
               {
                   // The agent-wise list is refused while no agent text is selected.
                   if (alstAgent.SelText == "")
                   {
                       MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       alstAgent.Focus(); return;
                   }
                   this.Invoice_ListNew();

               }
               else if (cmbPrintList.Text == "Transport")
               {
                   // The transport statement needs text in txtTransport before Invoice_ListNew
                   // runs.
                   if (txtTransport.Text == "")
                   {
                       MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       txtTransport.Focus();
                       return;
                   }
                   this.Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "Supp-DueList")
               {
                   // Reuses the supplier and customer due-list button handlers by passing them
                   // this click's sender and event arguments.
                   this.btnSuppDueList_Click(sender, e);
               }
               else if (cmbPrintList.Text == "Cust-DueList")
               {
                   this.btnDueList_Click(sender, e);
               }
               else if (cmbPrintList.Text == "Agent-dueList")
               {
                   this.AgentDueList();
               }
               else if (cmbPrintList.Text == "Supp-DueListNew" || cmbPrintList.Text=="Supp-DueListTotal")
               {
                   this.Print_SuppDueList();
               }
               else if (cmbPrintList.Text == "Cust-DueListNew" || cmbPrintList.Text == "Cust-DueListNew1" || cmbPrintList.Text == "Cust-DueListTotal")
               {
                   this.Print_CustDueList();
               }
               else if (cmbPrintList.Text == "Agent-dueListNew")
               {
                   this.Print_AgentDueList();
               }
               else if (cmbPrintList.Text == "Bills & Payments")
               {
                   this.Print_BillPaymentDetails();
               }
                
               else if (cmbPrintList.Text == "Bills & Payments New")
               {
                   this.Print_BillWisepayment();
               }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside print_Invoice and print_InvoiceAgency end up here,
                // because those two routines have no try/catch of their own.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                              ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         /// <summary>
         /// Prints the ticked invoices with InvoiceDReport.rpt. The ids go to the viewer as a long
         /// array through intid, with Rptid set to a one-element array holding 1, rather than as a
         /// comma-separated parameter.
         /// </summary>
         public void print_Invoice()
        {
            #region CheckBox_checking
            int n = dataGridView1.Rows.Count - 1;
            int RecCount = 0;
            long[] IntId = new long[n];
            List<long> lstId = new List<long>();
            // The loop stops before the last grid row and does not test row visibility, unlike the
            // list routines.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                long itemnoid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    IntId[RecCount] = itemnoid;
                    RecCount++;
                }
            }
            // Ticked ids fill IntId from slot 0 upward. The rest of the array stays 0 and is
            // handed to the viewer as it is.
            if (RecCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            #endregion

            long[] rltpt = new long[1];
            rltpt[0] = 1;

            string headerHide = "N";
            // HeaderVisible is "Y" only when rbtnWithAdd is checked. Otherwise it stays "N".
            if (rbtnWithAdd.Checked == true)
                headerHide = "Y";
            else if (rbtnWithoutAdd.Checked == true)
                headerHide = "N";

            ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
            oView.ReportName = "InvoiceDReport.rpt";
            oView.ReportPath = Program.oGlobal.RptPath;
            oView.DirectPrint = "F";
            // DMFactor is the value read for InvoiceAgencyList/MaxCounter1 from the company INI
            // file, with "20" given as the last argument. It travels to the report as a string.
            String MaxDMCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");

            
            List<AmisysItem> parameterList3 = new List<AmisysItem>();
            parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
            parameterList3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            parameterList3.Add(new AmisysItem("DMFactor", 0, MaxDMCounter, 0));
            oView.ParameterList = parameterList3;

            // The selection is not cleared here, so the ticked rows stay ticked after printing.
            oView.intid = IntId;
            oView.Rptid = rltpt;
            oView.Show();
        }

         /// <summary>
         /// Prints invoices through one or two report files chosen in a frmInvoiceMultiTypeNew
         /// dialog. The ticked ids go to each report as strIds1, and a second report also gets the
         /// dialog's own id string as strIds2.
         /// </summary>
         public void print_InvoiceAgency()
         {
             #region CheckBox_checking
             int n = dataGridView1.Rows.Count - 1;
             int RecCount = 0;
             String sIMIds = "";
             String sIMIds1 = "";
             long[] IntId = new long[n];
             List<long> lstId = new List<long>();
             // As in print_Invoice, the last grid row is not examined and visibility is not
             // checked.
             for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
             {
                 long itemnoid = 0;
                 if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                 {
                     itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                     IntId[RecCount] = itemnoid;
                     sIMIds = sIMIds + itemnoid.ToString() + ",";
                     RecCount++;
                 }
             }
             if (RecCount == 0)
             {
                 MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return;
             }
             // At least one id is known to be present here, so trimming the final comma always
             // leaves the ids, for example "7,9".
             sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);


             #endregion

             // The dialog runs modally with the section name "InvoiceAgencyList". Its item, Ids,
             // ReportNameInvoice and itemid values are read only after it closes.
             frmInvoiceMultiTypeNew oCombo = new frmInvoiceMultiTypeNew();
             oCombo.SectionName = "InvoiceAgencyList";           

             oCombo.ShowDialog();
             // itemType and ReportNameInvoice are form-level fields, so they keep the dialog's
             // answers after this method returns.
             itemType = oCombo.item;
             sIMIds1 = oCombo.Ids;
             ReportNameInvoice = oCombo.ReportNameInvoice;
             // When the dialog returns no item types, the method stops without showing any report.
             if (itemType.Length == 0)
             {
                 return;
             }

             int Ilength = itemType.Length;
             long[] IntId1 = new long[Ilength];
             IntId1 = oCombo.itemid;

            string headerHide = "N";
             if (rbtnWithAdd.Checked == true)
                 headerHide = "Y";
             else if (rbtnWithoutAdd.Checked == true)
                 headerHide = "N";

             ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
             // Each entry in ReportNameInvoice is a file name without extension. ".rpt" is
             // appended, so "InvoiceA" becomes "InvoiceA.rpt".
             oView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
             String ReportName1; ReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
             // ReportName1 is the second name when one exists, otherwise the first. With names
             // ["A","B"] it becomes "B.rpt" and differs from "A.rpt", which leads to the
             // two-report branch. ["A"] or ["A","A"] makes them equal and prints one report.
             if (ReportNameInvoice.Length > 1)
                 ReportName1  = ReportNameInvoice[1].ToString() + ".rpt";
           // Single-report case: one viewer receives the header flag, the company name as footer,
           // DMFactor and the ticked ids.
           if(ReportName1 == oView.ReportName)
           {
             oView.ReportPath = Program.oGlobal.RptPath;
             oView.DirectPrint = "F";
             String MaxDMCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
             List<AmisysItem> parameterList3 = new List<AmisysItem>();
             parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
             parameterList3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
             parameterList3.Add(new AmisysItem("DMFactor", 0, MaxDMCounter, 0));
             parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
             oView.ParameterList = parameterList3;           

             oView.Show();
           }
           else
           {
                // Two-report case: the first viewer keeps the first report name and the same four
                // parameters. DirectPrint is not assigned on this viewer.
                oView.ReportPath = Program.oGlobal.RptPath;
             String MaxDMCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
             List<AmisysItem> parameterList3 = new List<AmisysItem>();
             parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
             parameterList3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
             parameterList3.Add(new AmisysItem("DMFactor", 0, MaxDMCounter, 0));
             parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
             oView.ParameterList = parameterList3;           

             oView.Show();

             // A new viewer is created for the second report name. It gets the same parameters
             // plus strIds2, taken from the dialog's Ids, so both reports are open together.
             oView = new ABM_6.Reports.Master.rptViewer();
             oView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
             oView.ReportPath = Program.oGlobal.RptPath;
             oView.DirectPrint = "F";
             MaxDMCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
             parameterList3 = new List<AmisysItem>();
             parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
             parameterList3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
             parameterList3.Add(new AmisysItem("DMFactor", 0, MaxDMCounter, 0));
             parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
              parameterList3.Add(new AmisysItem("strIds2", 0, sIMIds1, 0));
             oView.ParameterList = parameterList3;           

             oView.Show(); 
           }
         }

        
        /// <summary>
        /// Prints the invoice list variants (plain, signature, covering letter, agent-wise letter
        /// and transport statement) for the ticked, visible rows. The period goes in as the header
        /// and a sub-header lists every active filter.
        /// </summary>
        public void Invoice_ListNew()
        {
            try
            {
                DateTime fromDt = amPeriod.FromDate;
                DateTime toDt = amPeriod.ToDate;
                #region CheckBox_checking
                int n = dataGridView1.Rows.Count - 1;
                int RecCount = 0;
                long[] IntId = new long[n];
                List<long> lstId = new List<long>();
                String sIMIds = "";
                // Every row is scanned, and only ticked rows that are visible contribute ids.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IntId[RecCount] = itemnoid;
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            RecCount++;
                        }
                    }

                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion
                sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);


                // rbtnWithoutAdd is tested last, so it decides the flag whenever it is checked.
                // With neither button checked the flag stays "Y".
                String headerHide = "Y";
                if (rbtnWithAdd.Checked == true)
                    headerHide = "Y";
                if (rbtnWithoutAdd.Checked == true)
                    headerHide = "N";

                // Fallback report used when cmbPrintList.Text matches none of the labels tested
                // below.
                String reportname = "TransportStatementListNew.rpt";

                if (cmbPrintList.Text == "InvoiceList")
                {
                   reportname = "InvoiceAgencyList1.Rpt";
                    // For "InvoiceList", the generic report is replaced only when at least one
                    // customer or supplier list has a selection.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        // Because && binds tighter than ||, this is true whenever alstCustParty is
                        // set. It is also true when alstCustomer is set and neither supplier list
                        // is.
                        if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            reportname = "InvoiceAgencyListCust1.Rpt";
                        }
                        // Runs after the customer test and overwrites its choice. With
                        // alstCustParty and alstSupplierParty both set, both tests pass and the
                        // supplier report is used.
                        if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            reportname = "InvoiceAgencyListSupp1.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    reportname = "CoveringLetter1.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    reportname = "LetterForLRNew1.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    reportname = "TransportStatementList1.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList-Signature")
                {
                    reportname = "rptInvoiceAgencyListSignature.rpt";
                }


                // Filters are appended in a fixed order: customer, customer party, supplier,
                // supplier party, agent, transport, city. A customer and a city give " Cust -
                // <name>  City - <city>".
                String ss = "";
                if (alstCustomer.SelId > 0)
                {
                    ss = ss + " Cust - " + alstCustomer.SelText;
                }
                if (alstCustParty.SelId > 0)
                {
                    ss = ss + "  Cust - " + alstCustParty.SelText;
                }
                if (alstSupplier1.SelId > 0)
                {
                    ss = ss + "  Supp - " + alstSupplier1.SelText;
                }
                if (alstSupplierParty.SelId > 0)
                {
                    ss = ss + "  Supp - " + alstSupplierParty.SelText;
                }
                if (alstAgent.SelId > 0)
                {
                    ss = ss + "  Agent - " + alstAgent.SelText;
                }
                // The transport and city filters come from free text boxes and are added whenever
                // they are not empty.
                if (txtTransport.Text != "")
                {
                    ss = ss + "  Transport - " + txtTransport.Text.ToString();
                }
                if (txtCity.Text != "")
                {
                    ss = ss + "  City - " + txtCity.Text.ToString();
                }
                

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                oView.ReportName = reportname;
                String Header;
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;


                // Unlike the due lists, these reports also get the company name as FooterName, and
                // they take the sub-header as SubHeader.
                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameterList3.Add(new AmisysItem("Header", 0, Header, 0));
                parameterList3.Add(new AmisysItem("SubHeader", 0, ss, 0));
                parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
                oView.ParameterList = parameterList3;
                oView.Show();

                
                // Clears every checkbox once the report is shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one of three customer due-list reports for the ticked, visible rows. Besides the
        /// id list as StrIds, it passes the period both as separate FromDate and ToDate short-date
        /// strings and as a combined header.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                #region CheckBox_checking
                int n = dataGridView1.Rows.Count - 1;
                DateTime fromDt = amPeriod.FromDate;DateTime toDt = amPeriod.ToDate;
                int RecCount = 0;
                long[] IntId = new long[n];
                String sIMIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IntId[RecCount] = itemnoid;
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            RecCount++;
                        }
                    }

                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);

                // HeaderVisible is fixed at "Y" for the due lists.
                String headerHide = "Y";
                headerHide = "Y";

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();

                // "Cust-DueListNew" maps to CustomerDueListNew1.rpt and "Cust-DueListTotal" to
                // CustomerDueListTotal.rpt. Any other label, such as "Cust-DueListNew1", falls
                // through to CustomerDueListNew2.rpt.
                if (cmbPrintList.Text == "Cust-DueListNew")
                {
                    oView.ReportName = "CustomerDueListNew1.rpt";  
                }
                   
                else if (cmbPrintList.Text == "Cust-DueListTotal")
                {
                    oView.ReportName = "CustomerDueListTotal.rpt";
                }
                
                else
                {
                    oView.ReportName = "CustomerDueListNew2.rpt";
                }
                String Header;
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";

                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("StrIds", 0, sIMIds, 0));
                // The dates go in as culture-formatted text, not as DateTime values.
                parameterList3.Add(new AmisysItem("FromDate", 0, fromDt.ToShortDateString(), 0));
                parameterList3.Add(new AmisysItem("ToDate", 0, toDt.ToShortDateString(), 0));
                parameterList3.Add(new AmisysItem("Header", 0, Header, 0));
                oView.ParameterList = parameterList3;
                oView.Show();
                  
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the supplier due list, either as totals or in detail, for the ticked, visible
        /// rows. It adds a Y/N flag taken from chkWithPymtDays.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                #region CheckBox_checking
                int n = dataGridView1.Rows.Count - 1;
                DateTime fromDt = amPeriod.FromDate;DateTime toDt = amPeriod.ToDate;
                int RecCount = 0;
                long[] IntId = new long[n];
                String sIMIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IntId[RecCount] = itemnoid;
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            RecCount++;
                        }
                    }

                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);

                String headerHide = "Y";
                headerHide = "Y";

                // PymtDaysFlag is "Y" when chkWithPymtDays is checked and "N" otherwise.
                String strIsPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                    strIsPymtDays = "Y";
                else
                    strIsPymtDays = "N";


                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                // Only the exact label "Supp-DueListTotal" selects the totals report.
                // "Supp-DueListNew" and any other label use rptSupplierDueListA.rpt.
                if (cmbPrintList.Text == "Supp-DueListTotal")
                {
                    oView.ReportName = "SupplierDueListTotal.rpt";
                }
                else
                {
                    oView.ReportName = "rptSupplierDueListA.rpt";
                }
                String Header;
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;                
                oView.DirectPrint = "F";

                // No period is sent to this report. Header is built above but is not added to the
                // list.
                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("StrIds", 0, sIMIds, 0));
                parameterList3.Add(new AmisysItem("PymtDaysFlag", 0, strIsPymtDays, 0));              
                oView.ParameterList = parameterList3;
                oView.Show();
                 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the agent-wise due list for the ticked, visible rows. It takes the same three
        /// parameters as the supplier due list: header flag, StrIds and the payment-days flag.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                #region CheckBox_checking
                int n = dataGridView1.Rows.Count - 1;
                DateTime fromDt = amPeriod.FromDate;DateTime toDt = amPeriod.ToDate;
                int RecCount = 0;
                long[] IntId = new long[n];
                String sIMIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IntId[RecCount] = itemnoid;
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            RecCount++;
                        }
                    }

                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion

                sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);

                String headerHide = "Y";
                headerHide = "Y";

                // Same Y/N rule as in Print_SuppDueList, driven by chkWithPymtDays.
                String strIsPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                    strIsPymtDays = "Y";
                else
                    strIsPymtDays = "N";

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                oView.ReportName = "rptAgentWiseDueListA.rpt";
                String Header;
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;
                oView.DirectPrint = "F";

                // The id list goes in under StrIds, matching the other due lists rather than the
                // strIds1 used by the invoice reports.
                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("StrIds", 0, sIMIds, 0));
                parameterList3.Add(new AmisysItem("PymtDaysFlag", 0, strIsPymtDays, 0));
                oView.ParameterList = parameterList3;
                oView.Show();
                 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetailAgencyNew.rpt for the ticked, visible rows, with only the header
        /// flag and the id list as parameters.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string sIMIds = "";

                int n = dataGridView1.Rows.Count - 1;
                DateTime fromDt = amPeriod.FromDate;DateTime toDt = amPeriod.ToDate;
                int RecCount = 0;
                long[] IntId = new long[n];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long itemnoid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            itemnoid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            sIMIds = sIMIds + itemnoid.ToString() + ",";
                            IntId[RecCount] = itemnoid;
                            RecCount++;
                        }
                    }

                if (RecCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // At this point at least one id and its trailing comma have been appended, so the
                // trim always runs and leaves, for example, "3,8".
                if (sIMIds.Length > 0)
                {
                    sIMIds = sIMIds.Substring(0, sIMIds.Length - 1);
                }

                // rbtnWithoutAdd wins when checked. Otherwise the flag stays "Y".
                String headerHide = "Y";
                if (rbtnWithAdd.Checked == true)
                    headerHide = "Y";
                if (rbtnWithoutAdd.Checked == true)
                    headerHide = "N";

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                oView.ReportName = "InvoiceListDetailAgencyNew.rpt";
                String Header;
                Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                oView.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> parameterList3 = new List<AmisysItem>();
                parameterList3.Add(new AmisysItem("HeaderVisible", 0, headerHide, 0));
                parameterList3.Add(new AmisysItem("strIds1", 0, sIMIds, 0));
                oView.ParameterList = parameterList3;
                oView.Show();
                 
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                               ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
         /// <summary>
         /// Sends SMS messages for the grid's current row. A frmsms dialog returns two pairs of
         /// parallel arrays: message kinds with their texts for the main recipients, then the same
         /// for the agent.
         /// </summary>
         private void btnSMSSeviceNew_Click(object sender, EventArgs e)
         {
             try
             {
                 DataGridViewRow drow = new DataGridViewRow();

                 // The current row's index is stored in the form-level intRow field and used to
                 // read that row's IM_Id.
                 drow = dataGridView1.CurrentRow;

                 intRow = drow.Index;

                 // A row with no IM_Id value, such as an empty row, sends nothing.
                 if (dataGridView1["IM_Id", intRow].Value == null)
                 {
                     return;
                 }

                 String[] strMobileNo;
                 String[] smsmsg;
                 String[] strMobileNoAgent;
                 String[] smsmsgAgent;
                 Forms.Invoice.frmsms oFrmsms = new Forms.Invoice.frmsms();
                 bool flag = false;
                 // The arrays are read only after the modal dialog closes. A null or empty array
                 // skips its loop.
                 oFrmsms.ShowDialog();
                 strMobileNo = oFrmsms.Item;
                 smsmsg = oFrmsms.SMSDescription;
                 strMobileNoAgent = oFrmsms.ItemA;
                 smsmsgAgent = oFrmsms.SMSAgentDescriptionAgent;
                 if (strMobileNo != null && strMobileNo.Length > 0)
                 {
                     // Entry i of strMobileNo names the message kind, either "L.R." or "Due", and
                     // entry i of smsmsg holds its text. Any other kind is ignored.
                     for (int i = 0; i < strMobileNo.Length; i++)
                     {
                         if (strMobileNo[i] == "L.R.")
                         {
                             flag = sendSMS_LRNo(smsmsg[i]);
                             // A true result from a send routine ends the whole handler at once,
                             // so later entries and every agent message are skipped.
                             if (flag == true)
                             {
                                 return;
                             }
                         }
                         else if (strMobileNo[i] == "Due")
                         {
                             flag = sendSMS_Due(smsmsg[i]);
                             if (flag == true)
                             {
                                 return;
                             }
                         }
                     }
                 }
                 if (strMobileNoAgent != null && strMobileNoAgent.Length > 0)
                 {
                     // The agent loop runs only when no main-recipient send returned true. It maps
                     // "L.R." and "Due" to the agent variants of the send routines the same way.
                     for (int i = 0; i < strMobileNoAgent.Length; i++)
                     {
                         if (strMobileNoAgent[i] == "L.R.")
                         {
                             flag = sendSMS_LRNo_Agent(smsmsgAgent[i]);
                             if (flag == true)
                             {
                                 return;
                             }
                         }
                         else if (strMobileNoAgent[i] == "Due")
                         {
                             flag = sendSMS_Due_Agent(smsmsgAgent[i]);
                             if (flag == true)
                             {
                                 return;
                             }
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
    }
}
