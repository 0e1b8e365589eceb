/*
 * Turns the rows ticked in the first column of the invoice grid into report requests. Each print
 * method collects ids from the third column, packs them with option flags into a list of named
 * AmisysItem parameters, and shows a rptViewer set to a .rpt file under the global report path.
 * Both agent reports skip hidden rows and rows whose second cell is coloured light yellow, send
 * the ids as one comma-joined string, then clear every tick. The delivery-challan print passes the
 * ids as an array instead. Errors are shown in a message box and written to the global exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using Weldano;
using System.Data.OleDb;

using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : Form
    {
        #region print_AgentWiseOutstandingNew

        /// <summary>
        /// Shows the agent-wise due list for ticked, visible, non-yellow rows. The header and
        /// payment-days flags are read from the form's option controls.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int iHowMany = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;

                int intSelRecords = 0;

                Int64[] intids = new Int64[iHowMany];
                string strIds = "";

                // This loop covers every grid row, the last one included. Example: ticked
                // qualifying rows with ids 5 and 9 build the string "5,9,".
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 ctlId = 0;

                        // Colours are compared by their string form, so only a back colour whose
                        // text equals LightYellow's excludes the row.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The third column must hold integer text; anything else makes
                                // Parse throw, and the catch block reports it.
                                ctlId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                intids[intSelRecords] = ctlId;
                                strIds = strIds + ctlId.ToString() + ",";
                                intSelRecords++;
                            }
                        }
                    }
                }

                if (intSelRecords > 0)
                {
                    // Removes the trailing comma, so "5,9," becomes "5,9". This runs only when at
                    // least one id was added, so the string is never empty here.
                    strIds = strIds.Substring(0, strIds.Length - 1);


                    // The default is "Y". The without-address check comes last, so if both options
                    // were checked the result would be "N".
                    string headervisible = "Y";

                    if (OptWithAddress.Checked == true)
                    {
                        headervisible = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        headervisible = "N";
                    }

                    string sPmtFlag = "N";

                    if (chkWithPymtDays.Checked == true)
                    {
                        sPmtFlag = "Y";
                    }
                    else
                    {
                        sPmtFlag = "N";
                    }


                    rptViewer rpt = new rptViewer();
                    rpt.ReportName = "rptAgentWiseDueList.rpt";
                    String str3 = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> amiList = new List<AmisysItem>();


                    // Parameters are passed by name. strIds1 carries the comma-joined id list, and
                    // PymtDaysFlag carries the "Y"/"N" payment-days choice.
                    amiList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                    amiList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    amiList.Add(new AmisysItem("PymtDaysFlag", 0, sPmtFlag, 0));

              
                    rpt.ParameterList = amiList;
                    rpt.Show();

                    // After the viewer opens, select-all is cleared and every row's tick cell is
                    // set to 0, which Convert.ToBoolean later reads as false.
                    chkSelectAll.Checked = false;

                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {

                    // Reached when no row was ticked, or when every ticked row was hidden or
                    // coloured light yellow.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }

            }
            catch (Exception ex)
            {
                // The log text joins the form name, the method name, the exception message and its
                // source. It is shown to the user and then written to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message+ " Source : "+ex.Source;
                MessageBox.Show( LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion

        #region Print_agentCustSummary




        #region print_AgentCustSummariesNew

        /// <summary>
        /// Shows either the agent summary or the agent-customer summary for ticked, visible,
        /// non-yellow rows. The dropdown text chooses the report.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string DropdownSelectedText = cmbPrintList.Text.ToString();

                int iHowMany = dataGridView1.Rows.Count - 1;


                #region code to Check SelectedRows any row is not there is Show Reference True and Agent Summary New then 

                // When show-reference is ticked and the dropdown reads "Agent summaryNew", any
                // ticked visible row whose sixth column says "reference" stops the whole print
                // before any ids are collected. This loop stops at Count minus 2, so the last grid
                // row is not checked.
                if (chkShowreference.Checked == true)
                {

                    for (int i = 0; i <= iHowMany - 1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (DropdownSelectedText == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference" && DropdownSelectedText == "Agent summaryNew")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }


                }
                #endregion


                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;

                int intSelRecords = 0;

                Int64[] intids = new Int64[iHowMany];
                string strIds = "";

                // Unlike the reference check above, this collection loop includes the last row.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 ctlId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ctlId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                intids[intSelRecords] = ctlId;
                                strIds = strIds + ctlId.ToString() + ",";
                                intSelRecords++;
                            }
                        }
                    }
                }

                if (intSelRecords > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);


                    string headervisible = "Y";

                    if (OptWithAddress.Checked == true)
                    {
                        headervisible = "Y";
                    }
                    if (optWithoutAdd.Checked == true)
                    {
                        headervisible = "N";
                    }


                    rptViewer rpt = new rptViewer();

                    // Only the exact text "Agent Summary" picks AgentSummary1.rpt. Any other text,
                    // including "Agent summaryNew" with its different casing, picks
                    // AgentCustSummary1.rpt.
                    if (DropdownSelectedText == "Agent Summary")
                    {
                        rpt.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                         rpt.ReportName = "AgentCustSummary1.rpt";
                    }

                    String str3 = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> amiList = new List<AmisysItem>();


                    // This report gets no payment-days parameter, only the header flag and the id
                    // list.
                    amiList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                    amiList.Add(new AmisysItem("strIds1", 0, strIds, 0));

                    rpt.ParameterList = amiList;
                    rpt.Show();

                    chkSelectAll.Checked = false;

                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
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


        #endregion



        #endregion

        #region --Print invoice d1-

        /// <summary>
        /// Prints the D1 invoice report for ticked rows. Unlike the agent reports, it applies no
        /// colour or visibility filter and does not clear the ticks afterwards.
        /// </summary>
        public void Print_DelivaryChallan1()
        {
            int iHowMany = dataGridView1.Rows.Count - 1;
            int intSelRecords = 0;

            Int64[] intids = new Int64[iHowMany];
            List<Int64> mainIds = new List<Int64>();

            // Runs up to Count minus 2, so the last grid row is never read.
            for (int i = 0; i <= iHowMany - 1; i++)
            {
                Int64 intId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                    // Ids fill the array from index 0. Slots after the last selected row keep
                    // their default 0, so three ticks in a five-slot array leave two zeros at the
                    // end.
                    intids[intSelRecords] = intId;
                    intSelRecords++;
                }

            }

            if (intSelRecords == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                // A one-element array holding 1 is handed to the viewer as Rptid alongside the id
                // array.
                Int64[] Rptids = new Int64[1];
                Rptids[0] = 1;

                // The default here is "N", unlike the agent reports. Because of the else-if, the
                // with-address option wins if both are checked.
                string headervisible = "N";

                if (OptWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    headervisible = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                rpt.ReportName = "InvoiceD1Report.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;

                // With preview unticked, DirectPrint is set to "T". With preview ticked,
                // DirectPrint is left at whatever the viewer starts with.
                if (chkPrintPreview.Checked == false)
                {
                    rpt.DirectPrint = "T";
                }

                // Reads key MaxCounter1 from section SalesInvoiceList of the company INI, falling
                // back to "20" when the key is absent. The text is passed on unchanged as the
                // DMFactor parameter.
                String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

              


                List<AmisysItem> amiList = new List<AmisysItem>();


                amiList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                amiList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                
                rpt.ParameterList = amiList;


                
                rpt.intid = intids;
                rpt.Rptid = Rptids;
                rpt.Show();

            }


        }

        #endregion

        #region --

        /// <summary>
        /// Clears the four global selection ids and points Program.frmZInvoiceList at a fresh
        /// instance of this form instead of the closed one.
        /// </summary>
        private void frmListInvoiceBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.oGlobal.SelectedCustomerId = (Int64)0;
            Program.oGlobal.SelectedItemId = (Int64)0;
            Program.oGlobal.SelectedSupplierId = (Int64)0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceList = new frmListInvoiceBELSAREX();

        }


        #endregion

        #region Get_Selected_Purchase_Invoice

        /// <summary>
        /// Counts ticked rows and reports the id through the ref parameters. The loop skips the
        /// last grid row and returns as soon as a second tick is found, so intSelRecs ends as 0, 1
        /// or 2. Example: ticks on rows 1 and 4 give intSelRecs 2, with intID and intRow taken from
        /// row 4. With no ticks, intID keeps the caller's value and intRow is not changed.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i <= Rows - 2; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {


                        // intID is overwritten on each tick, so it ends up holding the id of the
                        // last ticked row the loop reached.
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());


                        intSelRecs = intSelRecs + 1;
                        intRow = i;

                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }


            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region region chkWithPymtDays_Click
        
        /// <summary>
        /// The same checkbox also sets the PymtDaysFlag parameter of the agent due list, so the
        /// grid and that report follow one setting.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {

            Fill_InviceGridView();

        }

        #endregion


    }
}
