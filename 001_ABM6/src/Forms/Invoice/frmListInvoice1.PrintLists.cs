/*
 * Turns the checked rows of the invoice grid into report runs, and keeps the grid's colours and
 * filters in step. The print methods walk dataGridView1 and take the IM_Id of each checked,
 * visible row. They join those ids into a comma list. Some paths pass that list to an rptViewer as
 * report parameters. Others store rows through Program.ObjInvoiceDL and open an rptViewerCustomer
 * that receives only the machine id in item[0]. Set_Color_CalculateTotal gives LightYellow to the
 * first cells of rows from another year, and btnInvoiceList1_Click later reads that colour to
 * split rows between two insert calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;


using ABM6_Invoice.Defination;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Splits the checked, visible rows by column 5. Rows whose text there is "IO" go into
        /// RefIds; all others go into Ids. Each non-empty list opens its own rptViewer, so one call
        /// can show one or two report windows. Both report files come from the same cmbPrintList
        /// choice. Example: checked ids 12 and 15, with "IO" in column 5 on row 15, give Ids "12"
        /// and RefIds "15", and two viewers open.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string Ids = "";
                string RefIds = "";
                DateTime frmDate = amPeriod.FromDate;
                DateTime to = amPeriod.ToDate;

                // n is one less than the row count, matching the final row that
                // Set_Color_CalculateTotal styles apart from the data rows. m and p count the
                // filled slots of id and refid, and they double as the selection counts.
                int n = dataGridView1.Rows.Count - 1;

                int m = 0;
                int p = 0;
                Int64[] id = new Int64[n];
                Int64[] refid = new Int64[n];

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    // Column 0 is the check box, and Convert.ToBoolean turns a null cell into
                    // false, so rows never touched count as unchecked. Hidden rows are skipped
                    // even when checked, so a filter that hides a row also drops it from the
                    // print.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 ids = 0;
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            // Column 5 is read with ToString, so a null cell there throws and the
                            // catch reports it. Only an exact "IO" match goes to the RefIds side.
                            if (dataGridView1[5, k].Value.ToString() == "IO")
                            {
                                ids = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                // Each id is appended with a trailing comma, building text such as
                                // "12,15,". The last comma is trimmed after the loop.
                                RefIds += ids.ToString() + ",";
                                refid[p] = ids; p++;

                            }
                            else
                            {
                                ids = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                Ids += ids.ToString() + ",";
                                id[m] = ids; m++;
                            }
                        }

                    }
                }


                // A selection on either side is enough. With nothing selected, the user is warned
                // and the method returns before any viewer opens or any check mark is cleared.
                if (m > 0 || p > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Trims the trailing comma, so "12,15," becomes "12,15". The length test keeps
                // Substring from being called with -1 on an empty list.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                if (RefIds.Length > 0)
                {
                    RefIds = RefIds.Substring(0, RefIds.Length - 1);
                }

                // Both check boxes become "Y" or "N" text, the form in which they are passed as
                // report parameters.
                string HeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }


                string HeaderVisible1 = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    HeaderVisible1 = "Y";
                }
                else
                {
                    HeaderVisible1 = "N";
                }

                // strReportName is used with Ids and strReportName1 with RefIds. Any cmbPrintList
                // text not matched below keeps the pair set on the next lines.
                string strReportName = "";
                string strReportName1 = "";

                strReportName = "rptInvoiceList.rpt";
                strReportName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName = "rptCustomerWiseSummary.rpt";
                    strReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName = "rptAgentWiseSummary.rpt";
                    strReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName = "rptCustDueList.rpt";
                    strReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // This choice sets only the first name, so RefIds still print with
                    // OPReferenceList1.rpt.
                    strReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName = "rptCustDueListL.rpt";
                    strReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName = "rptAgentWiseDueList.rpt";
                    strReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName = "AgentCustSummary1.rpt";
                    strReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName = "AgentSummary1.rpt";
                    strReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // For this choice and the next one, both lists use the same report file.
                    strReportName = "AgentCommOutStanding.rpt";
                    strReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strReportName = "CommissionBillSummary.rpt";
                    strReportName1 = "CommissionBillSummary.rpt";
                }

                // The header text uses ToShortDateString, so its format follows the machine's
                // culture. The Todate parameter below uses a fixed yyyy-MM-dd format instead.
                string x = "From :  " + frmDate.ToShortDateString() + "   To :  " + to.ToShortDateString();


                rptViewer objViewer = new rptViewer();
                List<AmisysItem> list = new List<AmisysItem>();

                // Runs only when non-IO rows were chosen. OrderBy is "D" and HeaderName is
                // "CUSTOMER DUE LIST" here, whichever report was picked, and strIds1 carries the
                // trimmed Ids text.
                if (Ids.Length > 0)
                {
                    objViewer.ReportName = strReportName;
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    list.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    list.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    list.Add(new AmisysItem("PymtDaysFlag", 0, HeaderVisible1, 0));
                    list.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    list.Add(new AmisysItem("Header", 0, x, 0));
                    string todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    list.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));
                    String headername = "CUSTOMER DUE LIST";
                    list.Add(new AmisysItem("HeaderName", 0, headername, 0));
                    String srtBankCashAccIds = "";
                    // The bank and cash group numbers are joined with a comma, for example "5,6"
                    // for groups 5 and 6, and handed to GetIds. Its result becomes the BankAccIds
                    // parameter.
                    srtBankCashAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    list.Add(new AmisysItem("BankAccIds", 0, srtBankCashAccIds, 0));
                    list.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));

                    objViewer.ParameterList = list;

                    objViewer.Show();
                }

                // New viewer and list objects are created rather than reused, so the first
                // window's parameter list is left as it was. This viewer gets only three
                // parameters, with RefIds under the same strIds1 name.
                if (RefIds.Length > 0)
                {

                    objViewer = new rptViewer();
                    objViewer.ReportName = strReportName1;
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    list.Add(new AmisysItem("strIds1", 0, RefIds, 0));
                    list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    objViewer.ParameterList = list;

                    objViewer.Show();

                }
                // Clears every check mark and chkSelectAll, so the next print starts with nothing
                // selected. The 0 written here reads back as false in the Convert.ToBoolean test.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Builds text of the form "Err ~ form ~ method() : message Source : source", shows
                // it and writes it to the exception log. Windows shown before the failure stay
                // open, and check marks stay as they were.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the same two id sets but sends them to one rptViewer, both as comma text in
        /// strIds1 and as arrays through intid and intRefid. In this method, "IO" rows go to Ids
        /// and refid, and other rows go to RefIds and id. That pairing of text lists is the reverse
        /// of Print_InvoiceListNew.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string Ids = "";
                string RefIds = "";

                DateTime frmDate = amPeriod.FromDate;
                DateTime to = amPeriod.ToDate;
                int n = dataGridView1.Rows.Count - 1;


                int m = 0, p = 0;
                // The arrays keep their full length n. Slots past m or p stay 0, and the viewer
                // receives the arrays with those trailing zeros.
                Int64[] id = new Int64[n];
                Int64[] refid = new Int64[n];

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 ids = 0;
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            if (dataGridView1[5, k].Value.ToString() == "IO")
                            {

                                ids = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                refid[p] = ids;
                                Ids += ids.ToString() + ",";
                                p++;

                            }
                            else
                            {
                                ids = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                id[m] = ids;
                                RefIds += ids.ToString() + ",";
                                m++;


                            }

                        }
                    }
                }

                if (m > 0 || p > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" instead of "", so strIds1 carries at least one number.
                // For example, checking only non-IO rows gives Ids "0".
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "0";
                }
                if (RefIds.Length > 0)
                {
                    RefIds = RefIds.Substring(0, RefIds.Length - 1);
                }
                else
                {
                    RefIds = "0";
                }


                string HeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string HeaderVisible1 = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    HeaderVisible1 = "Y";
                }
                else
                {
                    HeaderVisible1 = "N";
                }

                rptViewer objViewer = new rptViewer();

                // Only two cmbPrintList values change the report here. Any other choice, including
                // the due-list ones, prints rptInvoiceList.rpt.
                objViewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objViewer.ReportName = "rptAgentWiseSummary.rpt";
                }


                string x = "From :  " + frmDate.ToShortDateString() + "   To :  " + to.ToShortDateString();
                objViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                list.Add(new AmisysItem("strIds1", 0, Ids, 0));
                list.Add(new AmisysItem("PymtDaysFlag", 0, HeaderVisible1, 0));
                list.Add(new AmisysItem("OrderBy", 0, "D", 0));
                list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                list.Add(new AmisysItem("Header", 0, x, 0));
                objViewer.ParameterList = list;
                // Set before Show, like ParameterList. id holds the non-IO ids and refid holds the
                // "IO" ids.
                objViewer.intid = id;
                objViewer.intRefid = refid;

                objViewer.Show();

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

        /// <summary>
        /// Stores the checked rows through ObjInvoiceDL in two passes, then opens an
        /// rptViewerCustomer that receives the machine id rather than an id list. The first pass
        /// runs only when chkShowreference is ticked. It takes rows whose column 1 is LightYellow
        /// and calls Insert_DataFromReference_In_RptInvoice. The second pass takes the other
        /// checked rows and calls Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string srtRprtName = "";
                Int64 ids = 0;
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is kept in intRow. When the grid has no current row, dr is null and
                // reading Index throws into the catch.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Runs ahead of both inserts, before the method knows whether anything is
                // selected.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                int count = 0;
                string Ids = "";

                Ids = "";


                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < rc; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {

                            ids = 0;
                            // Colours are compared by their ToString text, such as "Color
                            // [LightYellow]". Only cells given exactly Color.LightYellow match,
                            // and those come from the other-year branch of
                            // Set_Color_CalculateTotal.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    ids = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    Ids += ids.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }

                    // count gates the call, so the reference insert is made only with at least one
                    // id.
                    if (count > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }



                // count is not reset, so after this pass it holds the total from both passes, and
                // the check below passes if either pass found rows. The != test keeps first-pass
                // rows out of this list. With chkShowreference clear, LightYellow rows are taken
                // by neither pass.
                Ids = "";
                for (int j = 0; j < rc; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        ids = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                ids = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                Ids += ids.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }

                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);
                }
                else
                {
                    Ids = "";
                }

                // Reached after the delete and any inserts above have run, so the warning for an
                // empty selection comes after those ObjInvoiceDL calls.
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                rptViewerCustomer objViewer = new rptViewerCustomer();


                // Any choice other than "Cust Due List" prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objViewer.ReportName = "InvoiceList.rpt";
                    srtRprtName = "InvoiceList.rpt";
                }
                else
                {
                    objViewer.ReportName = "CustWiseInvoiceList.rpt";
                    srtRprtName = "CustWiseInvoiceList.rpt";
                }

                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                // Only item[0] is filled, with the machine id. The count 3 is passed both to the
                // viewer and to the direct print call.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview unticked, the report goes straight to the printer through the
                // static MyDirect_PrintToPrinter, using the local item array. With preview ticked,
                // the machine id is written into the viewer's own item array and the viewer is
                // shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(srtRprtName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objViewer.item[0] = Program.oGlobal.MacId.ToString();

                    objViewer.Show();
                }

                //for check all
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < rowcount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects every checked, visible row into one list, with no split on "IO", and shows a
        /// single rptViewer. Unlike Print_InvoiceListNew, it adds no CurrentYear, Todate or account
        /// parameters.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int n = dataGridView1.Rows.Count - 1;
                DateTime frmDate = amPeriod.FromDate;
                DateTime to = amPeriod.ToDate;
                int m = 0;
                Int64[] id = new Int64[n];
                string Ids = "";

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 ids = 0;
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            ids = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            id[m] = ids;
                            Ids += ids.ToString() + ",";
                            m++;
                        }
                    }
                }


                if (!(m > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // No length test is needed here, because m > 0 means at least one "id," was
                // appended. For example, "7," becomes "7".
                Ids = Ids.Substring(0, Ids.Length - 1);

                string HeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string HeaderVisible1 = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    HeaderVisible1 = "Y";
                }
                else
                {
                    HeaderVisible1 = "N";
                }

                rptViewer objViewer = new rptViewer();

                // "Cust Due List" gives rptCustDueList.rpt, and every other choice gives
                // rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objViewer.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    objViewer.ReportName = "rptCustDueListL.rpt";

                }

                string x = "From :  " + frmDate.ToShortDateString() + "   To :  " + to.ToShortDateString();
                objViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                list.Add(new AmisysItem("strIds1", 0, Ids, 0));
                list.Add(new AmisysItem("PymtDaysFlag", 0, HeaderVisible1, 0));
                list.Add(new AmisysItem("Header", 0, x, 0));
                list.Add(new AmisysItem("OrderBy", 0, "D", 0));
                String headername = "CUSTOMER DUE LIST";
                list.Add(new AmisysItem("HeaderName", 0, headername, 0));
                objViewer.ParameterList = list;
                objViewer.Show();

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

        /// <summary>
        /// Gets the selection from Get_Selected_Invoices, which returns the comma list and sets
        /// count through ref. Unlike btnInvoiceList1_Click, it checks count before calling
        /// Delete_rpt_invoice, so an empty selection makes no ObjInvoiceDL call. SalesRegister.rpt
        /// is then printed or previewed in the same way, keyed on the machine id.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string path = "";
                string RprtNamewithpath = "";
                List<Int64> id = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string Ids = "";
                int count = 0;

                Ids = Get_Selected_Invoices(ref count);

                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete comes before the insert of the selected ids, and both finish before
                // the viewer is created.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice objQry = new ABM6_Invoice.Defination.Invoice();
                path = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // The form field Originaldup is set to "Original" before the insert and the report
                // run.
                Originaldup = "Original";
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);

                rptViewerCustomer objViewer = new rptViewerCustomer();

                objViewer.ReportName = "SalesRegister.rpt";
                RprtNamewithpath = "SalesRegister.rpt";


                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Same split as the invoice list: direct print with the local array, or a preview
                // that fills the viewer's own item[0].
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RprtNamewithpath, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objViewer.item[0] = Program.oGlobal.MacId.ToString();

                    objViewer.Show();
                }

                //for check all
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < rowcount; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid on a change only while FilterFlag is "T". Changes made while it holds
        /// any other text leave the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
                       
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the scope from the filter lists. A customer picked in alstFilter (SelId &gt; 0)
        /// gives Flag "C" with that id. Otherwise Flag is "A" with alstagent.SelId, which may
        /// itself be 0. Grid check marks play no part here. The rows come from
        /// Insert_DueData_In_RptInvoiceNew over the amPeriod range, and CustomerDueList.rpt opens
        /// with the machine id.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                Int64 Id = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //if Customer Id > 0 Then it is Customer Wise Collection List 
                //else Agent Wise Collection List

                if (alstFilter.SelId > 0)
                {
                    Flag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }

                // Runs after Delete_rpt_invoice, so the delete-then-insert order holds before the
                // viewer opens.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer objViewer = new rptViewerCustomer();
                objViewer.ReportName = "CustomerDueList.rpt";
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                objViewer.item[0] = Program.oGlobal.MacId.ToString();

                objViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same gate as cmbSales: the grid refills only while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each data row from its amounts and leaves the final row to the program-wide
        /// last-row colours. PendingAmt 0 gives LightGreen, PendingAmt below IM_BillAmt gives
        /// LightBlue, and anything else gives LightPink. For example, bill 1000 with pending 400 is
        /// LightBlue, and pending 1000 is LightPink.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // PendingAmt is read through ToString, so a null cell throws and stops all
                        // colouring at that row through the catch.
                        if(Convert.ToDouble(dataGridView1["PendingAmt",i].Value.ToString()) == 0)
                        {                            

                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;

                            // For a settled row, the AgentName cell turns Green when IM_Id and
                            // IT_RefId match as text. Otherwise it turns YellowGreen only when
                            // IM_CommAmt is present, non-empty and above 0.
                            if (dataGridView1["IM_Id", i].Value.ToString() == dataGridView1["IT_RefId", i].Value.ToString())
                            {
                                dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.Green;
                            }
                            else
                                if (dataGridView1["IM_CommAmt", i].Value != null && dataGridView1["IM_CommAmt", i].Value.ToString() != "" )
                                {
                                     if ( Convert.ToDouble(dataGridView1["IM_CommAmt", i].Value) > 0 )
                                        {
                                            dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.YellowGreen;
                                        }
                                }
                        }
                        else
                            if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value))
                            {

                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            }



                            // This block and the IM_Year block after it sit outside the PendingAmt
                            // if/else chain, so they run for every row whatever its pending
                            // amount. Their cell styles take precedence over the row's default
                            // colour. IM_GrAmt above 0 paints cells 0 to 7 dark blue with white
                            // text.
                            if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value) > 0)
                            {
                                dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                                dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                                dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;

                            }

                            // Rows whose IM_Year text differs from Program.CurrentYear get
                            // LightYellow on cells 0, 1, 3 and 4. btnInvoiceList1_Click reads the
                            // colour of cell 1 to pick these rows out. Because this comes after
                            // the dark-blue block, a row matching both shows LightYellow on those
                            // four cells.
                            if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                            {
                                dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                                dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                                dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                                dataGridView1[4, i].Style.BackColor = Color.LightYellow;

                            }


                    }
                }


                // The final row is styled after the loop, since the loop stops before it.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Uses the same flag choice, delete and due-data call as btnDueList_Click, but opens
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                Int64 Id = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstFilter.SelId > 0)
                {
                    Flag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer objViewer = new rptViewerCustomer();
                objViewer.ReportName = "AgentDueList.rpt";
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                objViewer.item[0] = Program.oGlobal.MacId.ToString();

                objViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void label14_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Refills the grid on every text change, with no FilterFlag test. This includes the change
        /// made when the city picker writes its choice.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmList as a modal picker of city keywords and writes the chosen text into
        /// txtCity. If the text changes, txtCity_TextChanged fires and the grid reloads.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objsel;
                frmList frmList = new frmList();
                frmList.strKeyCode = "City";
                frmList.Text = "City";
                frmList.intKeyNo = 2;
                // KeyValue 65 to 90 are the A to Z keys. Such a key is passed in as the picker's
                // starting text; any other key opens the picker with none.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> itlist = new List<Keyword>();
                // Keyword group 2 is loaded and copied into AmisysItem pairs of value and group
                // number for the picker.
                itlist = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Somelist = new List<AmisysItem>();
                for (int i = 0; i < itlist.Count; i++)
                {
                    Somelist.Add(new AmisysItem(itlist[i].KeyValue__Z_KeyValue, itlist[i].GrpNo__Z_GrpNo));

                }
                frmList.Myitems = Somelist;
                // The picker is placed relative to gbContainer, 710 to the right and 30 up, with a
                // size of 300 by 350.
                frmList.X_Axis = gbContainer.Location.X + 710;
                frmList.Y_Axis = gbContainer.Location.Y - 30;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                objsel = frmList.SelItem;
                // If the picker closes with SelItem null, reading Text throws and the catch shows
                // and logs the error.
                txtCity.Text = objsel.Text;
                // Sends TAB so that focus moves to the next control once a city is chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes "Invoice" to Read_InvoiceData_ToPrintNew, then clears all check marks, as the
        /// other print paths do.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                //Clear check mark
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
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
        



    }
}
