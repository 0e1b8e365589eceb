/*
 * Takes the rows ticked in column 0 of dataGridView1, joins their IM_Id values into a
 * comma-separated list and passes it, with options from the form, to an rptViewer that previews,
 * prints directly or e-mails the chosen report. btnPrintNew_Click is the entry point and routes on
 * cmbPrintList.Text. When chkEmail is ticked it first checks that all ticked rows share one
 * IM_CustId and stores that customer's AD_Email in the shared MailId field, which the print
 * methods read later. Each print method follows the same steps: collect ids, stop with a message
 * if none are ticked, drop the trailing comma, build the parameter list, then call Load_Function
 * for e-mail or Show otherwise. The remaining handlers refresh the grid, toggle a bill's manual
 * clear status and reset global selections when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Reflection;
using ABM_6.Reports;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        #region StandardFunctions

        /// <summary>
        /// Prints one or two invoice layouts for the ticked rows. The layout choice comes from
        /// frmInvoiceMultiTypeNew, which fills itemType, Ids and ReportNameInvoice. Those values
        /// are stored in form fields, and strIds2 is sent to the report alongside the grid ids in
        /// strIds1. An empty itemType ends the method without printing anything.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {

            Int64 intRows;
            int intCount;
            // The loop stops before Rows.Count - 1, so the grid's last row is never read.
            intRows = dataGridView1.Rows.Count - 1;
            intCount = 0;
            string strIds = "";
            string strOrders = "";
            List<Int64> IdsArray = new List<Int64>();


            for (int i = 0; i < intRows; i++)
            {
                Int64 intID = 0;
                // Column 0 is the tick box. For example, ticked rows with IM_Id 15 and 22 build
                // "15,22," here, which is trimmed to "15,22" below.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + intID.ToString() + ",";
                    intCount++;
                }
            }
            // No ticked rows means no id string, so the method stops here before the dialog opens.
            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The count check above guarantees at least one "id," entry, so cutting the last
            // character always removes a comma and never works on an empty string.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm2 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frm2.SectionName = "DBSalesGInvoiceList";
            // The text "Invoice" maps to flag "0". Any other list text gives its last character,
            // so "Invoice3" sets InvoiceFlag to "3".
            if (strFlag == "Invoice")
            {
                frm2.InvoiceFlag = "0";
            }
            else
            {
                frm2.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }

            // ShowDialog blocks until the dialog closes, so the three values read next are the
            // ones the user left in it.
            frm2.ShowDialog();
            itemType = frm2.item;
            strOrders = frm2.Ids;
            ReportNameInvoice = frm2.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }

            int i1 = itemType.Length;
            #region InvItemType
            string HeaderVisible = "N";
            // HeaderVisible is sent to the report as "Y" or "N", depending on whether
            // ChkWithAddress is ticked.
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            rptViewer objJobRpt1 = new rptViewer();


            #region - Invoice
            // ReportNameInvoice[0] is always the first layout. InvoiceType2 starts equal to it and
            // changes only when a second name is supplied.
            objJobRpt1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string InvoiceType2 = ReportNameInvoice[0].ToString() + ".rpt";

            if (ReportNameInvoice.Length > 1)
                InvoiceType2 = ReportNameInvoice[1].ToString() + ".rpt";

            // MaxCounter1 is read from the DBSalesGInvoiceList section and defaults to "20" when
            // the key is absent. It is sent as the DMFactor parameter.
            string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> par1 = new List<AmisysItem>();

            // With a single name, or two equal names, InvoiceType2 matches ReportName and one
            // report is produced. Otherwise the else branch prints the first layout and then the
            // second. That branch runs only when ReportNameInvoice has more than one entry, so
            // ReportNameInvoice[1] exists there.
            if (InvoiceType2 == objJobRpt1.ReportName)
            {
                objJobRpt1.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint "T" is set only when chkPrintPreview is unticked. When it is ticked,
                // the viewer is left in its default mode.
                if (chkPrintPreview.Checked == false)
                {
                    objJobRpt1.DirectPrint = "T";
                }

                // State and StateCode are fixed literals rather than settings. ChargesGroup comes
                // from the global GST configuration, and FooterName and strGSTNo come from the
                // program's company data.
                par1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                par1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                par1.Add(new AmisysItem("strIds2", 0, strOrders, 0));
                par1.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                par1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                par1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                par1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                par1.Add(new AmisysItem("StateCode", 0, "24", 0));
                par1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objJobRpt1.ParameterList = par1;
                // MailId is filled only by btnPrintNew_Click. Calling this method directly with
                // chkEmail ticked sends the report to whatever address was last stored.
                if (chkEmail.Checked)
                {
                    objJobRpt1.blnmail = true;
                    objJobRpt1.ToEmail = MailId;
                    objJobRpt1.Load_Function();
                }
                else
                {
                    objJobRpt1.Show();
                }
            }
            else
            {
                // The first layout of a pair is set up with the same parameters as the
                // single-report branch above.
                objJobRpt1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objJobRpt1.DirectPrint = "T";
                }
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                par1 = new List<AmisysItem>();
                par1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                par1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                par1.Add(new AmisysItem("strIds2", 0, strOrders, 0));
                par1.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                par1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                par1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                par1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                par1.Add(new AmisysItem("StateCode", 0, "24", 0));
                par1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objJobRpt1.ParameterList = par1;
                if (chkEmail.Checked)
                {
                    objJobRpt1.blnmail = true;
                    objJobRpt1.ToEmail = MailId;
                    objJobRpt1.Load_Function();
                }
                else
                {
                    objJobRpt1.Show();
                }
                #endregion

                #region - TaxInvoice
                // A new rptViewer is created for the second layout. It gets the same parameter
                // values as the first and differs only in ReportName, which is
                // ReportNameInvoice[1].
                objJobRpt1 = new rptViewer();
                objJobRpt1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objJobRpt1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objJobRpt1.DirectPrint = "T";
                }
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                par1 = new List<AmisysItem>();
                par1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                par1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                par1.Add(new AmisysItem("strIds2", 0, strOrders, 0));
                par1.Add(new AmisysItem("DMFactor", 0, DMFactor1, 0));
                par1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                par1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                par1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                par1.Add(new AmisysItem("StateCode", 0, "24", 0));
                par1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objJobRpt1.ParameterList = par1;
                // Each layout is sent or shown separately, so e-mail mode produces two
                // Load_Function calls to the same address.
                if (chkEmail.Checked)
                {
                    objJobRpt1.blnmail = true;
                    objJobRpt1.ToEmail = MailId;
                    objJobRpt1.Load_Function();
                }
                else
                {
                    objJobRpt1.Show();
                }
                #endregion
            }


            #endregion
        }

        /// <summary>
        /// Prints a packing slip for the ticked rows that are visible; rows hidden by a filter are
        /// ignored even when ticked. A ticked visible row whose column 5 is null or holds
        /// "reference" aborts the whole print with a message, even when other ticked rows are
        /// valid.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intRows;
            int intCount;
            intRows = dataGridView1.Rows.Count - 1;
            intCount = 0;
            List<Int64> IdsArray = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < intRows; i++)
            {
                Int64 intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Only rows whose column 5 holds some other value are added to strIds, and
                        // the first rejected row ends the method.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intID.ToString() + ",";
                            intCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;


            }
            // The intCount check above guarantees a trailing comma exists to remove.
            strIds = strIds.Substring(0, strIds.Length - 1);
            #region InvItemType
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            // The spaced heading text is sent as the Header parameter of the packing slip report.
            string HeaderName = "P A C K I N G   S L I P";
            #endregion

            rptViewer objJobRpt1 = new rptViewer();
            // "Packing Slip-Double" selects the double layout. Any other list text uses
            // rptPackingSlip.Rpt.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objJobRpt1.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                objJobRpt1.ReportName = "rptPackingSlip.Rpt";
            }

            objJobRpt1.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objJobRpt1.DirectPrint = "T";
            }
            // DMFactor is read from the ChallanList section instead of DBSalesGInvoiceList, still
            // from key MaxCounter1 with default "20".
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> par3 = new List<AmisysItem>();
            par3.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            par3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            par3.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            par3.Add(new AmisysItem("Header", 0, HeaderName, 0));
            par3.Add(new AmisysItem("strIds1", 0, strIds, 0));
            objJobRpt1.ParameterList = par3;
            if (chkEmail.Checked)
            {
                objJobRpt1.blnmail = true;
                objJobRpt1.ToEmail = MailId;
                objJobRpt1.Load_Function();
            }
            else
            {
                objJobRpt1.Show();
            }
        }

        /// <summary>
        /// Click handler of the print button. Any exception from the checks or from the chosen
        /// print method is caught, shown to the user and written to the exception log, so a failing
        /// report leaves the form open.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator entry of the print list does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                #region E-Way Bill
                // Printing runs after the e-mail check below.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // These three e-way bill options return before the e-mail check, so they never
                    // need a customer address.
                    Generate_EwayBill();
                    return;
                }// End of E-WayBill
                #endregion

                // E-mail pre-check: all ticked rows must share one customer, and that customer
                // must have an e-mail address before any report runs.
                if (chkEmail.Checked)
                {
                    int FindSelectColumns1 = 0;
                    Int64 IMCusId1 = 0;
                    // Unlike the print loops, this loop reads every row, including the last one.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            // The first ticked row fixes IMCusId1 and each later ticked row is
                            // compared with it. Ticked rows for customers 40, 40 and 41 stop with
                            // the warning at the third row.
                            if (FindSelectColumns1 == 0)
                            {
                                IMCusId1 = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (IMCusId1 != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            FindSelectColumns1++;
                        }
                    }

                    // Reached only when no row is ticked, because any mismatch has already
                    // returned.
                    if (FindSelectColumns1 <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    DataTable objOut = new DataTable();
                    // Rows[0] is read without checking the row count. If no row comes back, the
                    // resulting exception is handled by the catch block below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(IMCusId1, ref objOut);
                    // MailId is cleared first, so an account with no AD_Email leaves it empty.
                    MailId = "";
                    if (objOut.Rows[0]["AD_Email"] != null && objOut.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = objOut.Rows[0]["AD_Email"].ToString();
                    }
                    // A blank address stops here, so no report is sent with an empty ToEmail.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // These print variants run after the e-mail check, so with chkEmail ticked they
                // also need a single customer with an address.
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                // Invoice and Invoice1 to Invoice4 all go to Print_Invoice1, which turns the text
                // into the flag for the layout dialog.
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3" || cmbPrintList.Text == "Invoice4")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "TCS Summary" || cmbPrintList.Text == "GST Summary-HSNDetails" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    // All six summary entries share Print_GSTSummary, which picks the report file
                    // from the same list text.
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "E-WayBill-Transport" || cmbPrintList.Text == "Challan Trasport" || cmbPrintList.Text == "Challan-Double" || cmbPrintList.Text == "Packing Slip" || cmbPrintList.Text == "Packing Slip-Double" || cmbPrintList.Text == "Packing Slip-Triplicate" || cmbPrintList.Text == "Transport")
                {
                    // All challan, packing slip and transport entries go to
                    // Print_DelivaryChallan_Double.
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {


                    // Any list text not matched above, other than the separator and e-way bill
                    // entries, falls through to Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the failing method name, the exception message
                // and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a GST or TCS summary of the ticked, visible rows for the amPeriod date range,
        /// then unticks every row. This method never sets DirectPrint, so chkPrintPreview has no
        /// effect here.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int intRows = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int intCount = 0;

                // This loop covers every row, including the last, and skips ticked rows that are
                // hidden.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intID2 = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intID2 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intID2.ToString() + ",";
                            intCount++;
                        }
                    }
                }
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // The initial "Y" is always replaced, so only ChkWithAddress decides the value
                // sent.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                rptViewer objJobRpt1 = new rptViewer();
                // Each summary option maps to its own report file. The customer-wise options use
                // the files ending in _Cust.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objJobRpt1.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objJobRpt1.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // Header reads "From :  <date>   To :  <date>". ToShortDateString formats the
                // dates with the current culture, as do the separate FromDate and ToDate
                // parameters.
                string Header = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                objJobRpt1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> par1 = new List<AmisysItem>();
                par1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                par1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                par1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                par1.Add(new AmisysItem("Header", 0, Header, 0));
                par1.Add(new AmisysItem("FromDate", 0, dtFromDate.ToShortDateString(), 0));
                par1.Add(new AmisysItem("ToDate", 0, dtToDate.ToShortDateString(), 0));
                // The "--ALL--" filter sends an empty SubHeader. Any specific registration filter
                // text is printed as the sub-heading.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    par1.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    par1.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                objJobRpt1.ParameterList = par1;
                if (chkEmail.Checked)
                {
                    objJobRpt1.blnmail = true;
                    objJobRpt1.ToEmail = MailId;
                    objJobRpt1.Load_Function();
                }
                else
                {
                    objJobRpt1.Show();
                }

                // After printing, chkSelectAll is cleared and 0 is written to column 0 of every
                // row. Convert.ToBoolean reads that 0 as unticked, so the next print needs a new
                // selection.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Uses the same selection rules as Print_DelivaryChallan but always prints
        /// rptInvoiceChallan.Rpt. It reads ChallanList key MaxCounter instead of MaxCounter1 and
        /// sends the list text itself as Header. It always calls Show, so chkEmail is never
        /// honoured here.
        /// </summary>
        public void Print_Challan()
        {
            int intRows;
            int intCount;
            intRows = dataGridView1.Rows.Count - 1;
            intCount = 0;
            List<Int64> IdsArray = new List<Int64>();
            string strIds = "";
            for (int i = 0; i < intRows; i++)
            {
                Int64 intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intID.ToString() + ",";
                            intCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;


            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            #region InvItemType
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            #endregion
            rptViewer objJobRpt1 = new rptViewer();
            objJobRpt1.ReportName = "rptInvoiceChallan.Rpt";
            objJobRpt1.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objJobRpt1.DirectPrint = "T";
            }
            // The key differs from the packing slip's MaxCounter1, so the two reports can be given
            // different DMFactor values in the company settings.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> par3 = new List<AmisysItem>();
            par3.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            par3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            par3.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            par3.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            par3.Add(new AmisysItem("strIds1", 0, strIds, 0));
            objJobRpt1.ParameterList = par3;
            objJobRpt1.Show();
        }

        #endregion 
        #region  Form Events

        /// <summary>
        /// Zeroes the shared customer, item, supplier and agent ids in Program.oGlobal. It then
        /// stores a fresh instance in Program.frmZGInvoiceList, so code that later opens that field
        /// gets a new form rather than the closed one.
        /// </summary>
        private void frmGInvoiceSSCOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceSSCOrderList();
        }

        /// <summary>
        /// Reports how many rows are ticked, up to two. intSelRecs ends as 0, 1 or 2, where 2 means
        /// "more than one". intID and the intRow field hold the last ticked row examined.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRows;
                intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (intRows - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        // intRow is a form field, so this call also moves the row that other
                        // handlers such as btnManualClear_Click later read.
                        intRow = i;
                        // The loop exits at the second ticked row. With rows 3, 7 and 9 ticked it
                        // stops at row 7, leaving intSelRecs 2 and intID from row 7.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptGInvoiceHDReport.rpt for the ticked rows, using the same id collection as
        /// Print_Invoice1 but without the layout dialog.
        /// </summary>
        public void Print_HasteInvoice()
        {

            Int64 intRows;
            int intCount;
            intRows = dataGridView1.Rows.Count - 1;
            intCount = 0;
            Int64[] intInvs = new Int64[intRows];
            List<Int64> IdsArray = new List<Int64>();
            string strIds = "";
            string OrderId = "";
            for (int i = 0; i < intRows; i++)
            {
                Int64 intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // intCount also serves as the next free index, so ticked ids are packed at the
                    // start of intInvs in grid order.
                    intInvs[intCount] = intID;
                    strIds = strIds + intID.ToString() + ",";
                    intCount++;
                }
            }
            if (intCount <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);

            int IdanyArrayLength = 1;
            Int64[] IdsArray4 = new Int64[IdanyArrayLength];
            IdsArray4[0] = 1;
            // OrderId is fixed at "1" and sent as strIds2, unlike Print_Invoice1, where strIds2
            // comes from the layout dialog.
            OrderId = "1";
            #region InvItemType
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            #endregion

            rptViewer objJobRpt1 = new rptViewer();
            objJobRpt1.ReportName = "rptGInvoiceHDReport.rpt";
            objJobRpt1.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objJobRpt1.DirectPrint = "T";
            }

            // DMFactor uses the same DBSalesGInvoiceList MaxCounter1 setting as the invoice
            // layouts.
            string DMFactor2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> par3 = new List<AmisysItem>();
            par3.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            par3.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            par3.Add(new AmisysItem("DMFactor", 0, DMFactor2, 0));
            par3.Add(new AmisysItem("strIds1", 0, strIds, 0));
            par3.Add(new AmisysItem("strIds2", 0, OrderId, 0));
            par3.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            objJobRpt1.ParameterList = par3;
            if (chkEmail.Checked)
            {
                objJobRpt1.blnmail = true;
                objJobRpt1.ToEmail = MailId;
                objJobRpt1.Load_Function();
            }
            else
            {
                objJobRpt1.Show();
            }
        }

        /// <summary>
        /// Toggling the payment-days option reloads the whole grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear flag of the current row's bill after asking for confirmation.
        /// It then refreshes the grid and resets GvId.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                // The row at index Rows.Count - 1 is rejected, matching the print loops that skip
                // the last row.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // A LightYellow background in column 3 blocks clearing. The colours are compared
                // through their ToString text.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string strcheque = "F";

                // strcheque is the row's IM_RMClear value and defaults to "F" when empty. Flag
                // defaults to "F" the same way.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strcheque = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }


                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Flag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // A bill whose Flag is "C" without a manual clear is reported as already clear and
                // cannot be toggled here.
                if (Flag == "C" && strcheque == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                // "T" means the bill was cleared manually, so the question offers to undo it.
                // Passing "F" to ManualClear_Bill unclears the bill.
                if (strcheque == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);


                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                // Passing "T" marks the bill as manually cleared. The call runs
                                // only when GvId holds a positive id.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);


                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            break;
                    }
                }


                // The grid reload and GvId reset run whichever answer the user gave, so the
                // display always reflects the stored state.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                              " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T". With any other value,
                // changing the commission filter has no effect.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                              " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Clicking a column header re-sorts the grid, so the row colours and totals are recomputed
        /// through Set_Color_CalculateTotal.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #endregion
    }
}
