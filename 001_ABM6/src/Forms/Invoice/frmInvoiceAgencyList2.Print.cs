/*
 * Builds report previews from the rows ticked in the first column of dataGridView1, and picks
 * which report to print from the text of cmbPrintList. Each print method walks the grid and joins
 * the IM_Id values of the ticked rows (in most methods only the visible ones) into a
 * comma-separated string. If nothing is ticked it shows a warning and stops. Otherwise it creates
 * an rptViewer, sets its report name, report path and parameter list, and shows it without
 * blocking. button1_Click sends each combo choice to one of these methods, and some choices first
 * require a customer, agent or transport value. Most methods then clear every tick and
 * chkSelectAll, and all of them report exceptions in a message box and through
 * Program.oGlobal.objLog using the form field LogMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Reflection;
using ABM_6.Reports.Master;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList2 :Form
    {
         #region Print_Invoice_QUERY
         /// <summary>
         /// Collects the ticked invoice ids, then opens frmInvoiceMultiTypeNew modally. From that
         /// dialog it reads the item types, a second id string and one or two report names, then
         /// opens one viewer or two viewers that receive the same parameters.
         /// </summary>
         public void Print_Invoice_QUERY()
         {
             try
             {
                 // The loop stops before the grid's last row, which dataGridView1_CellEnter also
                 // keeps read-only so it cannot be ticked.
                 int intRecs = dataGridView1.Rows.Count - 1;
                 int intSel = 0;
                 string Ids="";  
                 string Ids1 = "";

                 List<long> oIds = new List<long>();
                 for (int i = 0; i < intRecs; i++)
                 {
                     long ID = 0;
                                      
                     // Convert.ToBoolean turns a null cell value into false, so rows never ticked
                     // are skipped; values such as true, "True" or 1 count as ticked.
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         // long.Parse throws if the IM_Id cell is empty or not numeric, and the
                         // exception jumps to the catch block below, so nothing is printed.
                         ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        
                         // Each id is followed by a comma, so ticked ids 12 and 40 build "12,40,".
                         Ids += ID.ToString() + ",";
                         intSel = intSel + 1;
                     }
                 }
                 if (intSel == 0)
                 {
                     MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     return;
                 }
                
                
                 // Drops the trailing comma ("12,40," becomes "12,40"); the intSel check above
                 // guarantees at least one id was appended, so the string is never empty here.
                 Ids = Ids.Substring(0, Ids.Length - 1);
                 

                 // ShowDialog blocks until the dialog closes, so item, Ids and ReportNameInvoice
                 // are read only after the user has finished with it.
                 frmInvoiceMultiTypeNew t=new frmInvoiceMultiTypeNew();
                  t.SectionName="InvoiceAgencyList";
                  t.ShowDialog();
                 itemType = t.item;
               
                 Ids1 = t.Ids;
                


                 ReportNameInvoice = t.ReportNameInvoice;


                 // An empty item array ends the method before any viewer is created, so the grid
                 // ticks stay as they were.
                 if (itemType.Length == 0)
                 {
                     return;
                 }
                
               
                 int cou=itemType.Length;

                 // The header flag is "Y" only when rbtnWithAdd is checked, and "N" in every other
                 // case.
                 string ShowHeader = "N";

                 if (rbtnWithAdd.Checked)
                 {
                     ShowHeader = "Y";
                 }
                 else
                 {
                     ShowHeader = "N";
                 }
                 


                 rptViewer oFrm = new rptViewer();

                 // The dialog returns report names without an extension, so ".rpt" is appended to
                 // each one before use.
                 oFrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                 string Report2 = ReportNameInvoice[0].ToString() + ".rpt";

                 // With only one report name, Report2 stays equal to the first name, which sends
                 // control into the single-viewer branch below.
                 if (ReportNameInvoice.Length > 1)
                 {
                     Report2 = ReportNameInvoice[1].ToString() + ".rpt";
                 }

                 // Example: names {"A"} or {"A","A"} open one viewer for A.rpt; names {"A","B"} go
                 // to the else branch and open A.rpt and B.rpt side by side.
                 if (Report2 == oFrm.ReportName)
                 {
                     oFrm.ReportPath = Program.oGlobal.RptPath;

                     // The DMFactor value comes from key MaxCounter1 in section InvoiceAgencyList
                     // of the company ini file, with "20" passed as the last argument of the read.
                     String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");

                     List<AmisysItem> ParameterList = new List<AmisysItem>();
                     // strIds1 carries the ids ticked in this grid and strIds2 carries the id
                     // string returned by the dialog; both go to the report unchanged.
                     ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                     ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
                     ParameterList.Add(new AmisysItem("strIds2", 0, Ids1, 0));
                     ParameterList.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                     ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));

                     oFrm.ParameterList = ParameterList;

                     oFrm.Show();
                 }
                 else
                 {
                     oFrm.ReportPath = Program.oGlobal.RptPath;

                     // In the two-report branch DMFactor is read from section DBSalesInvoiceList
                     // instead of InvoiceAgencyList.
                     String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                     List<AmisysItem> ParameterList = new List<AmisysItem>();
                     ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                     ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
                     ParameterList.Add(new AmisysItem("strIds2", 0, Ids1, 0));
                     ParameterList.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                     ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));

                     oFrm.ParameterList = ParameterList;

                     // Show does not block, so execution continues at once and the second viewer
                     // opens while the first is still visible.
                     oFrm.Show();

                     // A new viewer instance is needed for the second report, because the first
                     // one is already shown with its own name and parameter list.
                     oFrm = new rptViewer();
                     oFrm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                     oFrm.ReportPath = Program.oGlobal.RptPath;

                     DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                     ParameterList = new List<AmisysItem>();
                     ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                     ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
                     ParameterList.Add(new AmisysItem("strIds2", 0, Ids1, 0));
                     ParameterList.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                     ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));

                     oFrm.ParameterList = ParameterList;

                     oFrm.Show();
                 }
             }
             catch (Exception ex)
             {
                 // Produces text such as "Err ~ <form name> ~  Print_Invoice_QUERY()  :
                 // <message> Source : <source>", which is shown to the user and also written to
                 // the exception log.
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
         #endregion Print_Invoice_QUERY


        
        #region Print_Invoice_QUERY_new
        /// <summary>
        /// Shared by the InvoiceList, covering-letter, agentwise and transport choices. Only the
        /// report file differs between them; it is chosen from cmbPrintList, and the parameters
        /// carry the period, the active filters and the ticked visible ids.
        /// </summary>
        public void Invoice_ListNew()
        {
            int intRecs;

            try
            {
                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;

             
                intRecs = dataGridView1.Rows.Count - 1;

                int intSel = 0;
                long[] arrID = new long[intRecs];
                List<long> oId = new List<long>();
                string Ids = "";

                // Unlike Print_Invoice_QUERY, this loop covers every row, including the last one.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // Rows hidden by filtering are skipped even if they are still ticked, so
                        // only rows the user can see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrID[intSel] = ID;

                            Ids += ID.ToString() + ",";

                            intSel = intSel + 1;
                        }
                    }
                }
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
               
                Ids = Ids.Substring(0, Ids.Length - 1);

                // The flag starts as "Y" and stays "Y" when neither radio button is checked; it
                // becomes "N" only when rbtnWithoutAdd is checked.
                string ShowHeader = "Y";

                if (rbtnWithAdd.Checked)
                {
                    ShowHeader = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    ShowHeader = "N";
                }



                // This file is used when the combo text matches none of the four below. Each
                // compared text, including "Coverting Letter", must stay identical to the string
                // tested in button1_Click.
                string reportName = "TransportStatementListNew.rpt";

                if (cmbPrintList.Text == "InvoiceList")
                {
                    reportName = "InvoiceAgencyList1.Rpt";
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    reportName = "CoveringLetter1.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    reportName = "LetterForLRNew1.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    reportName = "TransportStatementList1.rpt";
                }


                // Each active filter appends a label. With customer A1 and transport X selected,
                // SubHeader becomes " Cust - A1  Transport - X": one leading space for the first
                // label and two before each label after it.
                string SubHeader = "";

                // A list counts as selected only when its SelId is above zero, so a list that
                // shows text but has no positive id adds nothing.
                if (alstCustomer.SelId > 0)
                {
                    SubHeader = SubHeader + " Cust - " + alstCustomer.SelText;
                }
                if (alstCustParty.SelId > 0)
                {

                    SubHeader = SubHeader + "  Cust - " + alstCustParty.SelText;
                }
                if (alstSupplier1.SelId > 0)
                {
                    SubHeader = SubHeader + "  Supp - " + alstSupplier1.SelText;
                }
                if (alstSupplierParty.SelId > 0)
                {

                    SubHeader = SubHeader + "  Supp - " + alstSupplierParty.SelText;
                }

                if (alstAgent.SelId > 0)
                {
                    SubHeader = SubHeader + "  Agent - " + alstAgent.SelText;
                }
                if (txtTransport.Text != "")
                {
                    SubHeader = SubHeader + "  Transport - " + txtTransport.Text.ToString();
                }

                if (txtCity.Text != "")
                {
                    SubHeader = SubHeader + "  City - " + txtCity.Text.ToString();
                }


                rptViewer oFrm = new rptViewer();
                oFrm.ReportName = reportName;

                // ToShortDateString follows the current culture, so the period text printed on the
                // report depends on the machine's date settings.
                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;

                    oFrm.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                    // The footer here uses Program.CmpName, whereas Print_Invoice_QUERY passes
                    // Program.oGlobal.CmpName.
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, PrintPeriod, 0));
                    ParameterList.Add(new AmisysItem("SubHeader", 0, SubHeader, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    

                    oFrm.ParameterList = ParameterList;
                    oFrm.Show();

                    // After the viewer is shown, the ticks are cleared: writing 0 into each
                    // first-column cell makes Convert.ToBoolean read it as false on the next
                    // print.
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Print_Invoice_QUERY_new

        #region Print_CustDueList

        /// <summary>
        /// Prints the customer due list for the ticked visible rows. The combo text "Cust-dueList"
        /// selects CustomerDueListNew1.rpt, and any other text that reaches this method, such as
        /// "Cust-dueList1" from button1_Click, selects CustomerDueListNew2.rpt.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count - 1;


                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;

              

                int intSel = 0;
                long[] arrID = new long[intRecs];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrID[intSel] = ID;
                            Ids += ID.ToString() + ",";
                            intSel = intSel + 1;
                        }
                    }
                }
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                Ids = Ids.Substring(0, Ids.Length - 1);
               
                // This report always gets "Y"; the radio buttons have no effect here.
                string ShowHeader = "Y";

                ShowHeader = "Y";

                rptViewer oFrm = new rptViewer();

                if (cmbPrintList.Text == "Cust-dueList")
                {
                    oFrm.ReportName = "CustomerDueListNew1.rpt";
                }
                else
                {
                    oFrm.ReportName = "CustomerDueListNew2.rpt";
                }

                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;


                oFrm.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "F" here and in the other due-list and payment methods,
                // while the invoice methods leave it unset.
                oFrm.DirectPrint = "F";

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                // Here the ids are passed under the name "StrIds", unlike the "strIds1" used by
                // the invoice reports; the name is case-sensitive text in the parameter list.
                ParameterList.Add(new AmisysItem("StrIds", 0, Ids, 0));

                oFrm.ParameterList = ParameterList;
                oFrm.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Print_CustDueList

        #region Print_SuppDueList

        /// <summary>
        /// Follows the same steps as Print_CustDueList but always prints SuppDueListNew1.rpt, with
        /// the header forced to "Y" and the ids passed as "StrIds".
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count - 1;


                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;
               

                int intSel = 0;
                long[] arrID = new long[intRecs];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrID[intSel] = ID;
                            Ids += ID.ToString() + ",";
                            intSel = intSel + 1;
                        }
                    }
                }

                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
               
                Ids = Ids.Substring(0, Ids.Length - 1);
                
                string ShowHeader = "Y";

                ShowHeader = "Y";


                rptViewer oFrm = new rptViewer();

                oFrm.ReportName = "SuppDueListNew1.rpt";

                
                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;


                oFrm.ReportPath = Program.oGlobal.RptPath;
                oFrm.DirectPrint = "F";

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                ParameterList.Add(new AmisysItem("StrIds", 0, Ids, 0));


                oFrm.ParameterList = ParameterList;
                oFrm.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Print_SuppDueList

        #region Print_AgentDueList

        /// <summary>
        /// Follows the same steps as the other due lists but always prints AgentDueListNew1.rpt,
        /// with only HeaderVisible and StrIds as parameters.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count - 1;

                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;

                int intSel = 0;
                long[] arrID = new long[intRecs];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrID[intSel] = ID;
                            Ids += ID.ToString() + ",";
                            intSel = intSel + 1;
                        }
                    }
                }
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Ids = Ids.Substring(0, Ids.Length - 1);
               
                string ShowHeader = "Y";

                ShowHeader = "Y";

               
                rptViewer oFrm = new rptViewer();

                oFrm.ReportName = "AgentDueListNew1.rpt";

                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;


                oFrm.ReportPath = Program.oGlobal.RptPath;
                oFrm.DirectPrint = "F";

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                ParameterList.Add(new AmisysItem("StrIds", 0, Ids, 0));

                oFrm.ParameterList = ParameterList;
                oFrm.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Print_AgentDueList

        #region Print_InvoiceListdetailNew

        /// <summary>
        /// Runs in two passes. The first pass refuses the whole print if any ticked visible row has
        /// "reference" in column 5. The second pass collects the ids and opens
        /// InvoiceListDetailAgencyNew.rpt.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            int intRecs;

            try
            {
                String Ids = "";

                intRecs = dataGridView1.Rows.Count - 1;
                // The refusal check stops before the last row, while the id-collecting loop below
                // covers all rows.
                for (int i = 0; i < intRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null test comes before ToString because an empty cell has a null
                            // value. The comparison is exact and case-sensitive, so "Reference"
                            // would not block printing.
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // Returning here leaves the ticks in place, so the user can
                                    // untick the reference rows and try again.
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;
               
                

                int intSel = 0;
                long[] arrID = new long[intRecs];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            Ids += ID.ToString() + ",";
                            arrID[intSel] = ID;
                            intSel = intSel + 1;
                        }
                    }
                }
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                
                string ShowHeader = "Y";


                // Same header rule as Invoice_ListNew: "Y" unless rbtnWithoutAdd is checked.
                if (rbtnWithAdd.Checked)
                {
                    ShowHeader = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    ShowHeader = "N";
                }


                rptViewer oFrm = new rptViewer();
                oFrm.ReportName = "InvoiceListDetailAgencyNew.rpt";

                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;


                oFrm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
               

                oFrm.ParameterList = ParameterList;
                oFrm.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Print_InvoiceListdetailNew

        #region Print_BillWisepayment

        /// <summary>
        /// Prints the bill-against-payment report for the ticked visible rows. It adds the period,
        /// an optional agent sub-header and a string of bank account ids to the parameters.
        /// </summary>
        private void Print_BillWisepayment()
        {

            try
            {
                int intRecs = dataGridView1.Rows.Count - 1;


                DateTime dtFromDate = this.amPeriod.FromDate;
                DateTime dtToDate = this.amPeriod.ToDate;
               
                int intSel = 0;
                long[] arrID = new long[intRecs];
                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            arrID[intSel] = ID;
                            Ids += ID.ToString() + ",";
                            intSel = intSel + 1;
                        }
                    }
                }
                if (intSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
              
                Ids = Ids.Substring(0, Ids.Length - 1);

                
                string ShowHeader = "Y";

            
                ShowHeader = "Y";


                string BankAccId = "";
                // The bank account ids come back from Program.ObjAccountDL.GetIds as one string
                // for the bank group held in Program.oGlobal.GrpBank, and are passed to the report
                // as BankAccIds without change.
                BankAccId = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());

                rptViewer oFrm = new rptViewer();

                string subHeader = "";
                    // The sub-header is filled only when an agent with a positive SelId is
                    // selected; otherwise the report receives an empty string.
                    if (alstAgent.SelId > 0)
                    {
                        subHeader = "Agent : " + alstAgent.SelText;

                    }

                oFrm.ReportName = "BillAgainPayment1.rpt";

                String PrintPeriod = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString(); ;


                oFrm.ReportPath = Program.oGlobal.RptPath;
                oFrm.DirectPrint = "F";

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("Header", 0, PrintPeriod, 0));
                ParameterList.Add(new AmisysItem("subHeader", 0, subHeader, 0));
                ParameterList.Add(new AmisysItem("BankAccIds", 0, BankAccId, 0));
                

                oFrm.ParameterList = ParameterList;
                oFrm.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion Print_BillWisepayment
      
      
        /// <summary>
        /// On close, the global customer, item, supplier and agent selections are reset to 0, and
        /// Program.frmZInvoiceList gets a new instance so later code that uses it does not reach
        /// the closed form.
        /// </summary>
        private void frmInvoiceAgencyList2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceAgencyList2();
        }

        /// <summary>
        /// Sends the print button to a method chosen by the exact text of cmbPrintList; text that
        /// matches no branch does nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string str = cmbPrintList.Text.ToString();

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
            else if (cmbPrintList.Text == "InvoiceListDetail")
            {
                Print_InvoiceListdetailNew();
               
            }
            else if (cmbPrintList.Text == "Coverting Letter")
            {
                // A covering letter needs text in either customer list. Invoice_ListNew then adds
                // it to the sub-header, although it checks SelId rather than SelText.
                if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                {
                    MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    alstCustParty.Focus();
                }
                else
                    Invoice_ListNew();
            }

            else if (cmbPrintList.Text == "Agentwise List")
            {
                // The agentwise list needs an agent; when SelText is empty, focus moves to the
                // agent list and nothing is printed.
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    alstAgent.Focus();
                }
                else
                    Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Transport")
            {

                 // The transport statement needs text in txtTransport, which Invoice_ListNew then
                 // adds to the sub-header as the Transport label.
                 if (txtTransport.Text == "")
                {
                    MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtTransport.Focus();
                }
                else
                    Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Supp-DueList")
            {
                Print_SuppDueList();
            }
            else if (cmbPrintList.Text == "Cust-dueList" || cmbPrintList.Text == "Cust-dueList1")
            {
                // Both customer due-list texts come here; Print_CustDueList then uses the text
                // again to choose between the two report files.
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

        #region Get_Selected_Invoices
        /// <summary>
        /// Counts the ticked rows, stopping once a second one is found, so callers can tell none,
        /// one or several apart. Example: with rows 1, 3 and 4 ticked, intSelRecs ends at 2, intID
        /// holds row 3's IM_Id and intRow is 3. With nothing ticked, intSelRecs is 0 and intID and
        /// intRow keep their previous values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref long intID)
        {
            
            try
            {

                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // As in Print_Invoice_QUERY, the last grid row is excluded, and row visibility is
                // not checked here.
                for (int i = 0; i <intRecs-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                       intSelRecs = intSelRecs +1;
 
                       intRow = i;

                        if(intSelRecs >1)
                        {
                        return;
                        }
                        
                    }
                }
               
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion Get_Selected_Invoices

        #region dataGridView1_CellEnter
        /// <summary>
        /// Makes only the tick column editable. Entering any other column, or any cell of the last
        /// row, sets the whole grid read-only; entering column 0 of any other row makes it editable
        /// again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int r = e.RowIndex;
            if (e.ColumnIndex != 0 || r==dataGridView1.Rows.Count-1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
       
        }
        #endregion dataGridView1_CellEnter

        /// <summary>
        /// Disposes the designer components container only when called with disposing true and the
        /// container exists, then lets the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
    }
}
